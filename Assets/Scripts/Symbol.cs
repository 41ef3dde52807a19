using UnityEngine;
/// <summary>
/// Comparison sign between two values; defult stands for no sign chosen.
/// </summary>
public enum Symbol  {
    Less,//小于号
    equal,//等于号
    more,//大于号
    defult//默认
}

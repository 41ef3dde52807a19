/*
 * Forwards this toggle's stored index to the object named unitPanel, sending SelectedUnitToggle or
 * UnselectedCellToggle depending on whether the toggle is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitTitlehoose : MonoBehaviour
{
    private int _index = 0;
    public Toggle _unitToggle;
    //初始化 专题文本 值和序号
    public void RefTextData(int _Data)
    {
        _index = _Data;
    }

    //Toggle 是否选中
    public void ToggleIsOn()
    {
        if (_unitToggle.isOn)
        {
            GameObject.Find("unitPanel").SendMessage("SelectedUnitToggle", _index);
        }
        else
        {
            GameObject.Find("unitPanel").SendMessage("UnselectedCellToggle", _index);
        }
    }
}

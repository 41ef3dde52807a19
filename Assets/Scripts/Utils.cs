/*
 * Holds static state shared by the scene scripts: display labels for volumes and topics, the
 * current topic and its results, the loaded practice and error records, and the music and platform
 * flags. Static fields keep their values across scenes until some script assigns them again.
 */
using System.Collections.Generic;
using UnityEngine;
public class Utils
{
    /// <summary>
    /// Set by ChooseKnowledgeMenu as group*10+position, or copied from a saved practice record.
    /// </summary>
    public static int topicTitleIndex = 0;
    /// <summary>
    /// Indexed by title number 0–11. VolumeOne creates titles 0–4, VolumeTwo creates 5–11, and
    /// chooseWhichOneClick uses the same numbers for its heading.
    /// </summary>
    public static string[] volumeText = { "100以内的加法和减法（二）", "表内乘法（一）",   "表内乘法（二）",  "期末综合练习", "单位换算", "表内除法（一）", "表内除法（二）", "混合运算",  "有余数的除法",   "万以内数的认识", "期末综合练习","单位换算"};
    /// <summary>
    /// Each Text array pairs position by position with its Ex array. ChooseKnowledgeMenu takes the
    /// count from the Text array, so the Ex array must not be shorter. Empty example strings leave
    /// the second line blank.
    /// </summary>
    public static string[] addAndSubtractText = { "不进位加", "进位加", "不退位减", "退位减", "连加、连减", "加减混合", "加减混合（带括号）", "单元练习"};
    public static string[] addAndSubtractEx = { "例如：23+15=", "例如：27+35=", "例如：79-15=", "例如：63-17=", "例如：22+23+15=;88-14-23=", "例如：83-14+23=", "例如：98-(23+15)=" ,"" };
    public static string[] multiplicationOneText = { "2~6的乘法口诀","2~6的乘加、乘减","单元练习"};
    public static string[] multiplicationOneEx = {"例如：2X5=", "例如：3X4+14=;5X6-22=",""};
    public static string[] multiplicationTwoText = { "7~9的乘法口诀", "7~9的乘加、乘减", "单元练习" };
    public static string[] multiplicationTwoEx = { "例如：7X7=", "例如：8X7+11=;8X9-28=","" };
    public static string[] unitConversionText = { "米和厘米比较大小", "时分比较大小"};
    public static string[] unitConversionEx = { "例如：2米 >80厘米", "例如：1时<70分 " };
    public static string divisionOneText = "用2~6的乘法口诀求商";
    public static string[] divisionTwoText = { "用7~9的乘法口诀求商", "单元练习"};
    public static string[] divisionTwoEx = {"例题：12 ÷ 3 =  ；3 × 4 =","" };
    public static string[] mixedOperatioText = { "加减混合运算","乘除混合运算", "乘加乘减、除加除减", "带括号的混合运算", "单元练习"};
    public static string[] mixedOperatioEx = { "例题：12 + 3 - 4 =  ","例题：3 × 4 ÷ 2 =", "例题：3 × 4 + 2 = ; 32 ÷ 4 + 2 = ;", "例题：3 × (4 + 2) = ; 32 ÷ (4 + 2 )= ","" };
    public static string remainderText = "有余数的除法";
    public static string knowNumberText = "整百整千数加减法";
    public static string unitConversionTwoText = "千克与克大小比较";
    public static int titleIndex = 0; //记录知识点的编号

    public static string topicTitle = ""; //标题值
    public static string topicTitleEx = ""; //标题例子
    public static int topicNum = 0; //题目个数值
    public static int rightNum = 0; //最终正确值
    public static int wrongNum = 0; //最终错误值
    public static string answerTimeText = ""; //练习代价时间

    public static List<string> topicList = new List<string>();
    public static List<int> boolList = new List<int>();
    /// <summary>
    /// Filled from Practice.json by InitAllData and rewritten by PracticeRecords. Its order decides
    /// how records are grouped under time headers.
    /// </summary>
    public static List<PracticeRecordData> practiceDataList = new List<PracticeRecordData>();

    public static List<string> errorList = new List<string>();
    public static List<ErrorData> errorDataList = new List<ErrorData>();
    public static bool isError = false;

    public static List<ErrorData> errorTitleDataList = new List<ErrorData>();
    public static List<ErrorData> SelectedDataList = new List<ErrorData>();
    public static bool isMusic = true;

    /// <summary>
    /// Selects persistentDataPath instead of the desktop paths in InitAllData and PracticeRecords.
    /// </summary>
    public static bool isApp = true; //手机发布前一定要改   手机发布前一定要改为true
}

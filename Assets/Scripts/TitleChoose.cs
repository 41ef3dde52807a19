/*
 * Drives the topic-selection screen. A caller passes a title index to TitleContorlValue.
 * chooseTitleText maps that index to a topic text, a numeric topic code and a default question
 * count, and writes them to static fields on Utils for the practice and print code to read later.
 * The count popup is filled by TopicNumChooseClick from one of three tables picked by that code,
 * and ToggleNumChooseClick copies the chosen label back into Utils.topicNum. SetComputeViewActive
 * then spawns the practice panel, and the print methods turn the current code and count into text
 * sent to AndroidManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleChoose : MonoBehaviour
{

    public Button chooseBtn;
    public Text chooseText;
    public Text topicNumText;
    public GameObject chooseTexture;
    public GameObject topicNum; //题目数量，ToggleGroup Object
    public Toggle[] toggleNum; //题目数量
    //数量
    int[] danYuanNum = { 20, 40, 60, 100 };
    /// <summary>
    /// danYuanNum, qiMoNum and usuallyNum are the popup option tables, one value per toggle; entry
    /// i labels toggleNum[i], so each table needs at least as many entries as there are toggles.
    /// </summary>
    int[] qiMoNum = { 40, 60, 80, 120 };
    int[] usuallyNum = { 10, 20, 30, 40 };
    private GameObject CanvasView;
    /// <summary>
    /// Index last passed to TitleContorlValue; it picks the chooseTitleText case and is handed to
    /// the chooseBG popup.
    /// </summary>
    private int currentTitleIndex = 0;
    private string appPath;
    void Start()
    {
        CanvasView = GameObject.Find("Canvas");
        if (Utils.isApp)
        {
            appPath = Application.persistentDataPath+ "/Titel.pdf";
        }
        else {
            appPath = "C:/Users/Administrator/Desktop/Titel.pdf";
        }
      
        // Start runs once, so InitClickShow decides about the listener with currentTitleIndex as
        // it stands now (0 unless TitleContorlValue ran earlier); later index changes don't rewire
        // the button.
        InitClickShow();
    }
 
    /// <summary>
    /// 选择标题类型
    /// </summary>
    /// <param name="index"></param>
    public void TitleContorlValue(int index)
    {
        Utils.titleIndex = index;
        currentTitleIndex = index;

        chooseTitleText();
    }

    // 单位换算的选择按钮
    void InitClickShow()
    {
    // Titles 0, 1, 2, 4, 6 and 7 make the button open the chooseBG popup; for any other index the
    // choose graphic is hidden and no listener is added.
    if(currentTitleIndex == 0||
            currentTitleIndex == 1 ||
                currentTitleIndex == 2 ||
                currentTitleIndex == 4 ||
                currentTitleIndex == 6 ||
        currentTitleIndex == 7)
        {
            chooseBtn.onClick.AddListener(delegate ()
            {
                KnowledgeChooseClick();
            });
        }
        else chooseTexture.SetActive(false);

    }

    /// <summary>
    /// 选择相关标题的文本内容
    /// </summary>
    void chooseTitleText() {

        Debug.Log("chooseTitleText");
        // Each case sets the shown text, Utils.topicTitle, a topic code in Utils.topicTitleIndex
        // and a default count; the code is what later screens switch on, e.g. case 4 sets 30,
        // which UnitConversion turns into metre/centimetre questions. Cases 3, 5, 8, 9, 10 and 11
        // don't set Utils.topicTitleEx, so it keeps the previous selection's value.
        switch (currentTitleIndex)
        {
            case 0:
                chooseText.text = Utils.addAndSubtractText[0];
                Utils.topicTitle = Utils.addAndSubtractText[0];
                Utils.topicTitleEx = Utils.addAndSubtractEx[0]; //个位进位加法
                Utils.topicTitleIndex = 0;

                //默认题目数量
                Utils.topicNum = 10;
                topicNumText.text = "10";
                break;
            case 1:
                chooseText.text = Utils.multiplicationOneText[0];
                topicNumText.text = "10";
                Utils.topicTitle = Utils.multiplicationOneText[0];
                Utils.topicTitleEx = Utils.multiplicationOneEx[0]; //口算
                Utils.topicTitleIndex = 10;
                
                Utils.topicNum = 10;
                break;
            case 2:
                chooseText.text = Utils.multiplicationTwoText[0];
                topicNumText.text = "10";
                Utils.topicTitle = Utils.multiplicationTwoText[0];
                Utils.topicTitleEx = Utils.multiplicationTwoEx[0]; //口算
                Utils.topicTitleIndex = 20;
               
                Utils.topicNum = 10;
                break;
            // Codes 100 and 105 (also set in case 10) get the qiMoNum options in
            // TopicNumChooseClick, whose first entry matches this default of 40.
            case 3:
                chooseText.text = Utils.volumeText[3];
                topicNumText.text = "40";         
                Utils.topicTitle = Utils.volumeText[3];
                Utils.topicTitleIndex = 100;
               
                Utils.topicNum = 40;
                break;
            case 4:
                chooseText.text = Utils.unitConversionText[0];
                topicNumText.text = "10";
                Utils.topicTitle = Utils.unitConversionText[0];
                Utils.topicTitleEx = Utils.unitConversionEx[0]; //长度单位换算
                Utils.topicTitleIndex = 30;
                
                Utils.topicNum = 10;
                break;
            case 5:
                chooseText.text = Utils.divisionOneText;
                topicNumText.text = "10";
                Utils.topicTitle = Utils.divisionOneText;

                Utils.topicTitleIndex = 101;
                
                Utils.topicNum = 10;
                break;
            case 6:
                chooseText.text = Utils.divisionTwoText[0];
                topicNumText.text = "10";
                Utils.topicTitle = Utils.divisionTwoText[0];
                Utils.topicTitleEx = Utils.divisionTwoEx[0]; //整除
                Utils.topicTitleIndex = 40;
               
                Utils.topicNum = 10;
                break;
            case 7:
                chooseText.text = Utils.mixedOperatioText[0];
                topicNumText.text = "10";
                Utils.topicTitle = Utils.mixedOperatioText[0];
                Utils.topicTitleEx = Utils.mixedOperatioEx[0]; //口算
                Utils.topicTitleIndex = 50;
               
                Utils.topicNum = 10;
                break;
            case 8:
                chooseText.text = Utils.remainderText;
                topicNumText.text = "10";
                Utils.topicTitle = Utils.remainderText;

                Utils.topicTitleIndex = 102;
               
                Utils.topicNum = 10;
                break;
            case 9:
                chooseText.text = Utils.knowNumberText;
                topicNumText.text = "10";
                Utils.topicTitle = Utils.knowNumberText;

                Utils.topicTitleIndex = 103;
              
                Utils.topicNum = 10;
                break;
            case 10:
                chooseText.text = Utils.volumeText[10];
                topicNumText.text = "40";
                Utils.topicTitle = Utils.volumeText[10];

                Utils.topicTitleIndex = 105;
              
                Utils.topicNum = 40;
                break;
            case 11:
                chooseText.text = Utils.unitConversionTwoText;
                topicNumText.text = "10";
                Utils.topicTitle = Utils.unitConversionTwoText;
                Utils.topicTitleIndex = 104;
              
                Utils.topicNum = 10;
                break;

        }
    }

    /// <summary>
    /// 弹出 口算-笔算类型弹窗
    /// </summary>
    public void KnowledgeChooseClick()
    {
        // The popup goes under the object named mainPanel and receives the current title index;
        // the count popup is closed so both aren't open together.
        GameObject chooseBG = Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/chooseBG"));
        chooseBG.transform.SetParent(GameObject.Find("mainPanel").transform, false);
        chooseBG.transform.localScale = new Vector3(1, 1, 1);
        chooseBG.name = "chooseBG";
        chooseBG.GetComponent<chooseWhichOneClick>().NewTitle(currentTitleIndex);
        topicNum.SetActive(false);
    }

    /// <summary>
    /// 刷新第三单元测试选项标题数量
    /// </summary>
    public void RefreshVolumeChoose() {
        // These five codes must match the unit-test list in TopicNumChooseClick, or the default
        // and the offered options disagree; e.g. code 12 gives 20, code 30 gives 10.
        if (Utils.topicTitleIndex == 7 || Utils.topicTitleIndex == 12 || Utils.topicTitleIndex == 22 || Utils.topicTitleIndex == 41 || Utils.topicTitleIndex == 54)
        {
            Utils.topicNum = danYuanNum[0];//默认题数为20
            topicNumText.text = "20";

        }
        else {
            Utils.topicNum = usuallyNum[0];//默认题数为10
            topicNumText.text = "10";
        }

        chooseText.text = Utils.topicTitle;
    }

    /// <summary>
    /// 题目数量选择 Button触发事件
    /// /// </summary>
    public void TopicNumChooseClick() {

        topicNum.SetActive(true);
      
        // Labels come from the table picked by the current code, so toggleNum must not hold more
        // than four entries; with code 100 the toggles read 40, 60, 80, 120.
        for (int i = 0; i < toggleNum.Length; i++)
        {
            //如果是单元测试
            if (Utils.topicTitleIndex == 7 || Utils.topicTitleIndex == 12 || Utils.topicTitleIndex == 22 || Utils.topicTitleIndex == 41 || Utils.topicTitleIndex==54)
            {
                toggleNum[i].GetComponentInChildren<Text>().text = "" + danYuanNum[i];
            }
            //期末测试
            else if(Utils.topicTitleIndex == 100 || Utils.topicTitleIndex == 105)
            {
                toggleNum[i].GetComponentInChildren<Text>().text = "" + qiMoNum[i];
            }
            else
            {
                toggleNum[i].GetComponentInChildren<Text>().text = "" + usuallyNum[i];
            }
        }
    }
    /// <summary>
    /// ToggleGroup选择按钮
    /// </summary>
    public void ToggleNumChooseClick() {

        string mText = "";

        // If several toggles are on, the last one wins; if none is, Utils.topicNum and the label
        // keep their old values. int.Parse relies on the labels being plain numbers, as
        // TopicNumChooseClick writes them.
        for (int i = 0; i < toggleNum.Length; i++)
        {
            if (toggleNum[i].isOn)
            {
                mText = toggleNum[i].GetComponentInChildren<Text>().text;
                topicNumText.text = mText;
                Utils.topicNum = int.Parse(mText);//选择当前题目数量
                Debug.Log("toggleNum:" + i + ";mText:" + mText);//正常按顺序来
            }
        }
        topicNum.SetActive(false);//选择之后，设为false

    }


    /// <summary>
    /// 进入计算题目页面
    /// </summary>
    public void SetComputeViewActive()
    {
        // Renamed to computePanel because UnitConversion finds and destroys it by that name when a
        // set ends or is left.
        GameObject computePanel = Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/computePanel"));
        computePanel.transform.SetParent(CanvasView.transform, false);
        computePanel.transform.localPosition = new Vector3(0, 0, 0);
        computePanel.transform.localScale = new Vector3(1, 1, 1);
        computePanel.name = "computePanel";
 
        //背景音乐
        if (Utils.isMusic)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }

    }

    //在外部对其初始化，否则会出现再次开启出现的效果问题


    private void OnDisable()
    {
        // Hides the count popup whenever this screen turns off, so it isn't already open when the
        // screen returns.
        topicNum.SetActive(false);
    }


    /// <summary>
    /// 打印口算题目式保存
    /// </summary>
    public void PrintTheMathTitle() {

        string isBuyPrint ="isBuyPrint_" +Utils.topicTitleIndex;
        PrintTopic title = new PrintTopic();
        // The print text is the topic title, a slash, then what PrintTopic builds from the current
        // code and count.
        string printText = Utils.topicTitle+"/"+ title.CreateTopicInfo(Utils.topicTitleIndex, Utils.topicNum);
        AndroidManager.GetInstance().PrintTheTitle(printText);
    }

    public void IsBuyPrintSuccess()
    {
        string isBuyPrint = "isBuyPrint_" + Utils.topicTitleIndex;
        string isBuyPrintBool = "print";
        // Marks this topic code under a key such as isBuyPrint_30 for code 30, then prints exactly
        // as PrintTheMathTitle does.
        PlayerPrefs.SetString(isBuyPrint, isBuyPrintBool);
        PrintTopic title = new PrintTopic();
        string printText = Utils.topicTitle + "/" + title.CreateTopicInfo(Utils.topicTitleIndex, Utils.topicNum);
        AndroidManager.GetInstance().PrintTheTitle(printText);
    }
}

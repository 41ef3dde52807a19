/*
 * Runs one timed practice set of unit-comparison questions. A generator chosen by
 * Utils.topicTitleIndex writes each question into the startLeftQues/startRightQues/startSymbol
 * fields. Those fields hold the question after the one on screen: it is previewed as a tip, then
 * copied onto the board when the player moves on. Each confirmed or skipped answer is appended to
 * the parallel topicList and boolList. NextQuestion advances until the count taken from
 * Utils.topicNum is used up. The set then opens the result panel, stores totals on Utils, writes
 * the practice history to a JSON file and destroys the practice panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 单位换算
/// Runs one timed set of unit comparison questions; the player picks &lt;, &gt; or = for each
/// question.
/// </summary>
public class UnitConversion : MonoBehaviour
{

    private Text remain;
    private Text leftNum;
    private Text rightNum;
    private Text resultNum;
    private Text inputNum;
    private Text time;//实时时间
    private Text tipsQuestion;//下一道题目的左数量，提示文本
    private Text tipsText;//下一道题目的右数量，提示文本

    private GameObject tipsQuestionObj;// 提示问题的gameObject

    public GameObject rightWrongImage;//正确与否display图标
    public GameObject exitPanel;

    public Text[] btnSymbolArray; //符号按钮的文本
    /// <summary>
    /// Each generator overwrites these fields, so callers copy them onto the board or into the tip
    /// fields before generating again.
    /// </summary>
    private string startLeftQues;   //左边开始数量
    private string startRightQues;  //右边开始数量，左右可以替换
    private string tipsLeftQues;   //左边开始数量
    private string tipsRightQues;  //右边开始数量，左右可以替换

    private Symbol startSymbol;  //开始数量的正确符号
    private Symbol tipsSymbol;  //开始数量的正确符号

    /// <summary>
    /// Correct symbol for the question currently on the board, compared with mySymbol in
    /// ConfirmBtn.
    /// </summary>
    private Symbol resultData; //储存计算正确的结果

    /// <summary>
    /// Set by SkipQuestion or ConfirmBtn and cleared by NextQuestion, so NextQuestion advances once
    /// per answer.
    /// </summary>
    private bool isNextQuestion;//是否是下一题
    /// <summary>
    /// One-based number of the question on the board; it passes topicNum by one when the set ends.
    /// </summary>
    private int remainNum = 1;

    private int topicNum;  //题目数量
    private Symbol mySymbol; //储存选择的符号
    private bool isStartCompute; //是否开始计算
    private float spendTime; //实时时间
    private float totalTime;  //总计时间
    private int minute;// 实时时间转化后的分钟
    private int second;// 实时间秒
    /// <summary>
    /// False from a confirmed answer until NextQuestion runs, which blocks a second confirm or a
    /// skip during the half-second delay.
    /// </summary>
    private bool isConfirmBtn = true;  //是否点击了确认按钮
    //日期
    private string dayText;
    //题目数据，正确与否
    private List<string> topicList = new List<string>();
    /// <summary>
    /// Parallel to topicList: 1 for a correct answer, 0 for a wrong or skipped one, at the same
    /// index as its question text.
    /// </summary>
    private List<int> boolList = new List<int>();
    private List<string> _errorList = new List<string>();
    private string appPath;
    private string appErrorPath;
    private string windowPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    private string windowErrorPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Error.json";
    private Sprite rightImage, wrongImage; //正确与否图片
    private AudioSource aduioSource; //音频
    private AudioClip aduioRight, aduioWrong; //正确与否音效
                                              //练习记录相关数据

    private int correctNum;
    private int wrongNum;
    void Start()
    {
        remain = GameObject.Find("remainNum").GetComponent<Text>();
        leftNum = GameObject.Find("num_left").GetComponent<Text>();
        rightNum = GameObject.Find("num_right").GetComponent<Text>();
        resultNum = GameObject.Find("num_unit").GetComponent<Text>();
        inputNum = GameObject.Find("inputSymbol").GetComponent<Text>();
        time = GameObject.Find("unitTime").GetComponent<Text>();
        tipsQuestionObj = GameObject.Find("unitNext");
        tipsQuestion = tipsQuestionObj.GetComponent<Text>();
        tipsText = GameObject.Find("uText").GetComponent<Text>();

        inputNum.text = "";//初始化开始输入为空

        // The counter starts as 1/10 for a 10-question set.
        topicNum = Utils.topicNum;
        remain.text = remainNum + "/" + topicNum;

        isNextQuestion = false;
        rightImage = Resources.Load<Sprite>("Textures/right");
        wrongImage = Resources.Load<Sprite>("Textures/wrong");
        aduioSource = gameObject.GetComponent<AudioSource>();
        aduioRight = Resources.Load<AudioClip>("Aduio/select");
        aduioWrong = Resources.Load<AudioClip>("Aduio/beep");
        // Generates the first question, puts it on the board, then ShowQuestion(0) generates the
        // second as the preview; codes without a generator leave the start fields as they were.
        CallTheCorrespondingMethod();//选择相应的方法
        leftNum.text = startLeftQues;
        rightNum.text = startRightQues;
        resultData = startSymbol;
        ShowQuestion(0);
        //存储相关代码
        ClearSomeTemporaryData();
        // appPath and appErrorPath stay unset on desktop, where the desktop paths are used
        // instead.
        if (Utils.isApp)
        {
            appPath = Application.persistentDataPath +"/Practice.json";
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }
            isStartCompute = true;//开始计time
    }
    /// <summary>
    /// 因为有时候，在练习和其他界面转换的时候，清理一些数据从新添加
    /// </summary>
    private void ClearSomeTemporaryData() {

        if (topicList.Count > 0)
        {
            topicList.Clear();
            boolList.Clear();
        }

    }

    /// <summary>
    /// 初始化显示，提示期待的问题
    /// </summary>
    /// <param name="index"></param>
    void ShowQuestion(int index)
    {
        CallTheCorrespondingMethod();
        tipsLeftQues = startLeftQues;
        tipsRightQues = startRightQues;

        // The preview hides once the board moves to the last question: with topicNum 10,
        // NextQuestion passes 9 when going to question 10, and 9 > 8. With topicNum 1 it hides at
        // once.
        if (index > topicNum - 2)
        {
            tipsQuestionObj.SetActive(false);
            Debug.Log(111);
        }
        else
        {
            tipsQuestion.text = tipsLeftQues;
            tipsText.text = tipsRightQues;
            tipsSymbol = startSymbol;
        }
    }

    /// <summary>
    /// 跳过该问题，不算进去
    /// </summary>
    public void SkipQuestion()
    {
        // A skip while a confirmed answer waits for its next question would record it twice.
        if (!isConfirmBtn)
        {
            return;
        }
        // A skipped question is stored with a circle in place of the symbol and counted as not
        // correct.
        isNextQuestion = true;
        topicList.Add(leftNum.text+" ◯ "+ rightNum.text);
        Debug.Log(leftNum.text +" "+rightNum.text);
        boolList.Add(0);
       
        NextQuestion();
    }

    /// <summary>
    /// 删除按钮点击事件
    /// </summary>
    public void DeleteTextBtn()
    {
        inputNum.text = "";
    }


    /// <summary>
    /// 确认按钮点击事件
    /// </summary>
    public void ConfirmBtn()
    {
        string myS = inputNum.text;

        // The picked symbol is copied between the two quantities even when this confirm is then
        // ignored.
        resultNum.text = myS;

        if (myS != "" && isConfirmBtn == true)
        {
            isNextQuestion = true;
            rightWrongImage.SetActive(true);//显示是否正确
            topicList.Add(leftNum.text+" "+myS+" "+ rightNum.text);
            Debug.Log(leftNum.text + myS + rightNum.text);
            //判断符号选择是否正确
            if (mySymbol == resultData)
            {
                ////播放符号选择正确音频
                if (Utils.isMusic)
                {
                    aduioSource.clip = aduioRight;
                    aduioSource.Play();
                }

                rightWrongImage.GetComponent<Image>().sprite = rightImage;
                boolList.Add(1);
            }
            else
            {
                ////播放符号选择错误音频
                if (Utils.isMusic)
                {
                    aduioSource.clip = aduioWrong;
                    aduioSource.Play();
                }

                rightWrongImage.GetComponent<Image>().sprite = wrongImage;
                boolList.Add(0);
            }

            //下一题
            Invoke("NextQuestion", 0.5f);
            // Cleared right after NextQuestion is scheduled half a second out, so the right/wrong
            // icon stays visible and taps in that gap are ignored.
            isConfirmBtn = false;
        }
    }

    /// <summary>
    /// 下一题按钮点击事件
    /// </summary>
    public void NextQuestion()
    {
        if(isNextQuestion == true)//使按钮不会重复极短时间的点击，导致数字少于疑问
        {
         
            isNextQuestion = false;
            isConfirmBtn = true;
            rightWrongImage.SetActive(false);//关闭显示正确与否图片

            // The board takes the pending question from the start fields, and ShowQuestion then
            // generates the one after it.
            leftNum.text = startLeftQues;
            rightNum.text = startRightQues;
            resultData = startSymbol; //默认下一题为比较大小的题目
            ShowQuestion(remainNum);//显示下一题，提示文字           
            DeleteTextBtn(); //清除掉输入
            resultNum.text = ""; //清除掉题目结果
            remainNum++;
        remain.text = remainNum + "/" + topicNum;

        // With 10 questions, answering the tenth makes remainNum 11: the timer stops, the result
        // panel opens, results are saved and the practice panel is destroyed.
        if (remainNum > topicNum){//已经做过最后一道小学题目，

                isStartCompute = false; //结束时，结束计用时间
                //创建，弹出结束结算页面
                GoToOverView();
                //调用内存之间，错误数据就作为已经得知的数据
                MemoryPracticeTopic();
                //销毁当前计算页面
                CloseAndDestory();
            }
        }
    }
             
    /// <summary>
    /// 结束计算，进入计算结果页面，弹出计算结果
    /// </summary>
    public void GoToOverView()
    {
        GameObject overPanelUnit = Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/overPanel"));
        overPanelUnit.transform.SetParent(GameObject.Find("Canvas").transform, false);
        overPanelUnit.transform.localPosition = new Vector3(0, 0, 0);
        overPanelUnit.transform.localScale = new Vector3(1, 1, 1);

    }
    /// <summary>
    ///关闭当前正在进行的计算面板
    /// </summary>
    public void CloseAndDestory() {
        //关闭当前正在计算的页面  //添加也要添加退出时的处理 
        Destroy(GameObject.Find("computePanel"));
    }
    /// <summary>
    /// 开启过程面板
    /// </summary>
    public void OpenTipsPanel()
    {
        // Showing the exit panel pauses the timer; CloseTipsPanel resumes it, and ExitErrorPanel
        // leaves without saving any result.
        exitPanel.SetActive(true);
        isStartCompute = false;
    }

    /// <summary>
    /// 关闭过程面板
    /// </summary>
    public void CloseTipsPanel() {
        exitPanel.SetActive(false);
        isStartCompute = true; //过程面板关闭后，如果替换方法后，关闭时有bug
    }
    /// <summary>
    /// 退出该计算题目面板
    /// </summary>
    public void ExitErrorPanel() {
        exitPanel.SetActive(false);
        isStartCompute = true;
        CloseAndDestory();
    }

    /// <summary>
    /// 输入小于符号
    /// </summary>
    public void InputLess()
    {
        mySymbol = Symbol.Less;
        // btnSymbolArray holds the button labels in the order less, more, equal.
        TheSyProcessing(btnSymbolArray[0].text); //输入符号的处理
    }

    /// <summary>
    /// 输入大于符号
    /// </summary>
    public void InputMore()
    {
        mySymbol = Symbol.more;
        TheSyProcessing(btnSymbolArray[1].text);
    }

    /// <summary>
    /// 输入等于符号
    /// </summary>
    public void InputEqual()
    {
        mySymbol = Symbol.equal;
        TheSyProcessing(btnSymbolArray[2].text);
    }

    /// <summary>
    /// 输入符号的后续处理
    /// </summary>
    void TheSyProcessing(string s)
    {
        // Only a one-character label is shown as input, while mySymbol has already been set by the
        // caller either way.
        if (s.Length < 2) {
            inputNum.text = s;
        }
    }


    #region 计算时间
    private void Update()
    {
        if (isStartCompute)
        {
            spendTime += Time.deltaTime;
            // E.g. 65.3 s gives minute 1 and second 5, shown as 1:05; the zero is added only when
            // second is below 10.
            minute = (int)(spendTime / 60);
            second = (int)(spendTime % 60);

            if (second > 9)
            {
                time.text = minute + ":" + second;

            }
            else
            {
                time.text = minute + ":0" + second;
            }
        }
    }
    #endregion

    #region 练习数据存储
    /// <summary>
    /// 保存练习数据到本地
    /// </summary>
    private void MemoryPracticeTopic()
    {
        // Any entry other than 1, skips included, counts as wrong.
        for (int i = 0; i < boolList.Count; i++)
        {
            Debug.Log(boolList[i]);
            if (boolList[i] == 1)
            {
                correctNum++;

            }
            else
            {
                wrongNum++;

            }
        }

        Utils.rightNum = correctNum;
        Utils.wrongNum = wrongNum;
        // Utils receives these same list objects; no copies are made here.
        Utils.topicList = topicList;
        Utils.boolList = boolList;
        //时间存储
        Utils.answerTimeText = minute + ":" + second;

             PracticeRecordData practiceData = new PracticeRecordData();
             practiceData.practiceTitleIndex = Utils.topicTitleIndex;
             practiceData.practiceTitleName = Utils.topicTitle;
             practiceData.practiceTitleEX = Utils.topicTitleEx;
             practiceData.rightNum = correctNum;
             practiceData.errorNum = wrongNum;
             // Use time is stored like answerTimeText above, without the on-screen zero padding,
             // e.g. 1:5.
             practiceData.practiceUseTime = minute + ":" + second;
             practiceData.practiceTime = DateTime.Now.Month + "月" + DateTime.Now.Day + "日";
             practiceData.practiceRecordList = topicList;
             practiceData.practiceBoolList = boolList;

        // Both branches put the new record first, so the list runs newest to oldest.
        if (Utils.practiceDataList.Count > 0)
        {
            //添置第一位；用以展示最新的数据
            Utils.practiceDataList.Insert(0, practiceData);

        }
        else
        {
            //数据集合中没有数据时，直接添加
            Utils.practiceDataList.Add(practiceData);
        }
        //判断是手机还是电脑
        if (Utils.isApp)
        {
            // The whole history list is serialised each time, replacing the file's previous
            // content.
            MemoryPracticeTopicForApp(appPath);
        }
        else
        {
            MemoryPracticeTopicForApp(windowPath);
        }
    }
    /// <summary>
    /// 将练习数据存储到本地
    /// </summary>
    private void MemoryPracticeTopicForApp(string path)
    {
        PracticeRecordList practiceList = new PracticeRecordList();
        practiceList.PracticeRecordJson = Utils.practiceDataList;
        string json = JsonUtility.ToJson(practiceList);
        // JsonUtility serialises the wrapper object, with the records in its PracticeRecordJson
        // field.
        System.IO.File.WriteAllText(path, json, System.Text.Encoding.UTF8);
    }



    /// <summary>
    /// 保存错题数据到本地
    /// </summary>
    private void MemoryWrongInterface()
    {

        ErrorData errorData = new ErrorData();
        // Utils.titleIndex both names the entry through Utils.volumeText and decides which group
        // the wrong-question screen puts it in.
        errorData.errorTitleIndex = Utils.titleIndex;
        errorData.errorTitleName = Utils.volumeText[Utils.titleIndex];
        errorData.errorTopicName = Utils.topicTitle;
        errorData.errorTopicIndex = Utils.topicTitleIndex;
        errorData.errorRecordList = _errorList;

        Utils.errorDataList.Add(errorData);
        //判断是手机还是电脑
        if (Utils.isApp)
        {
            MemoryWrongInterfaceForApp(appErrorPath);
        }
        else
        {
            MemoryWrongInterfaceForApp(windowErrorPath);
        }

    }

    /// <summary>
    /// 将错题数据存储到本地
    /// </summary>
    /// <param name="path"></param>
    private void MemoryWrongInterfaceForApp(string path)
    {
        ErrorDataList errorList = new ErrorDataList();
        errorList.ErrorJson = Utils.errorDataList;
        string json = JsonUtility.ToJson(errorList);
        System.IO.File.WriteAllText(path, json, System.Text.Encoding.UTF8);

    }

    #endregion
    /// <summary>
    /// 公斤与克的方法
    /// </summary>
    void KilogramsAndGrams()
    {
        // Integer Random.Range excludes its upper bound, so kilograms is 2 to 9 and the coin flip
        // below returns 1 or 2.
        int kilograms = UnityEngine.Random.Range(2, 10);
        // grams is within 500 g of the kilograms in steps of 100, e.g. 3 kg gives 2500 to 3500 g,
        // so about one question in eleven is equal.
        int grams = (kilograms * 1000) + (UnityEngine.Random.Range(-5, 6) * 100);

        // On 1 the kilogram side goes left; otherwise the sides swap and so does the expected
        // symbol.
        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            startLeftQues = kilograms.ToString() + "千克";
            startRightQues = grams.ToString()+"克";

            if (kilograms*1000>grams)
            {
                startSymbol = Symbol.more;
            }
            else if(kilograms * 1000 == grams)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.Less;
            }
            
        }
        else
        {
            startLeftQues = grams.ToString() + "克";
            startRightQues =kilograms.ToString() + "千克";

            if (kilograms * 1000 > grams)
            {
                startSymbol = Symbol.Less;
            }
            else if (kilograms * 1000 == grams)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.more;
            }
         
        }
    }

    /// <summary>
    /// 米与厘米的方法
    /// </summary>
    void MetersAndCentimeters() {
        // meters is 1 to 9.
        int meters = UnityEngine.Random.Range(1, 10);
        // centimeters stays under 100 while meters is at least 1, so the metre side is always the
        // larger one.
        int centimeters = UnityEngine.Random.Range(1, 100);

        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            startLeftQues = meters.ToString() + "米";
            startRightQues = centimeters.ToString()+"厘米";

            if (meters * 100 > centimeters)
            {
                startSymbol = Symbol.more;
            }
            else if (meters * 100 == centimeters)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.Less;
            }
           
        }
        else
        {
            startLeftQues = centimeters.ToString() + "厘米";
            startRightQues = meters.ToString() + "米";


            if (meters * 100 > centimeters)
            {
                startSymbol = Symbol.Less;
            }
            else if (meters * 100 == centimeters)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.more;
            }
          
        }
    }
    /// <summary>
    /// 小时与分钟的方法
    /// </summary>
    void HoursAndMinutes()
    {
        // hours is 1 to 3, minutes 5 to 25 in steps of 5, otherMinutes 1 to 99; the time side is
        // at least 65 minutes, so 1时10分 against 70分 is equal and against 99分 is more, and with 2
        // or 3 hours the time side is always larger.
        int hours = UnityEngine.Random.Range(1, 4);
        int minutes = (5*UnityEngine.Random.Range(1, 6));
        int otherMinutes = UnityEngine.Random.Range(1, 100);

        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            startLeftQues = hours.ToString() + "时"+ minutes.ToString() +"分";

            startRightQues = otherMinutes.ToString() + "分";

            if (hours*60+ minutes > otherMinutes)
            {
                startSymbol = Symbol.more;
            }
            else if (hours * 60 + minutes == otherMinutes)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.Less;
            }
        }
        else
        {
            startLeftQues = otherMinutes.ToString() + "分";
            startRightQues = hours.ToString() + "时" + minutes.ToString() + "分";

            if (hours * 60 + minutes > otherMinutes)
            {
                startSymbol = Symbol.Less;
            }
            else if (hours * 60 + minutes == otherMinutes)
            {
                startSymbol = Symbol.equal;
            }
            else
            {
                startSymbol = Symbol.more;
            }

        }
    }


    //选择相应的方法
    void CallTheCorrespondingMethod()
    {
        // Codes 30, 31 and 104 each have a generator; any other code leaves the start fields
        // unchanged, null if nothing has set them.
        switch (Utils.topicTitleIndex)
        {

            case 30:
                //调用米和厘米
                MetersAndCentimeters();
                break;
            case 31:
                //调用小时和分钟的方法
                HoursAndMinutes();
                break;
            case 104:
                //调用千克和克的方法
                KilogramsAndGrams();
                break;
        }
    }





}

/*
 * Runs one timed mental-arithmetic session. It generates questions for the topic in
 * Utils.topicTitleIndex, takes digit-button input, checks each answer, and at the end saves the
 * results as JSON and opens a summary panel. Every generator writes its question text into
 * startQues and its integer answer into startData, and callers copy them out at once because the
 * next generation overwrites both. Two questions are live at a time: leftNum with resultData is
 * the one being answered, and tipsQuestion with tipsData is the preview that NextQuestion
 * promotes. ConfirmBtn or SkipQuestion records the outcome in the parallel lists topicList and
 * boolList and sets isNextQuestion, which NextQuestion needs before it advances.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System;

/// <summary>
/// 数学口算
/// </summary>
public class NumCompute : MonoBehaviour
{
    //剩余
    private Text remain;
    //第几题
    private int remainNum = 1;
    //是否开始计时
    private bool isStartCompute;
    //输入数字
    private bool isConfirmBtn = true;
    //左边数字
    private Text leftNum;
    //题目
    private Text resultNum;
    //输入文本
    private Text inputNum;
    //时间
    private Text time;
    //提示位置
    private Text tipsQuestion;
    /// <summary>
    /// The preview's GameObject, switched off once there is no later question left to preview.
    /// </summary>
    private GameObject tipsQuestionObj;
    //对错图片
    public GameObject rightOrWrongImage;
    /// <summary>
    /// Confirmation panel opened by OpenTipsPanel; the timer stays paused while it is shown.
    /// </summary>
    public GameObject exitPanel;
    //10个按钮
    public Text[] btnArray;
    //计算题目的式子
    private string startQues;
    //提示框计算题目的式子
    private string tipsQues;
    //计算的结果数据
    private int startData;
    //提示计算结果的数据
    private int tipsData;
    //数学计算
    private VolumeUtils add;
    //输出的时候应该是的数值
    private int resultData;
    //是否进入下一题
    private bool isNextQuestion;
    //题目的数量
    private int topicNum;
    //答题时间
    private float spendTime;
    //题目总共的用时
    private float totalTime;
    //分
    private int minute;
    //秒
    private int second;
    //保存数据的路径
    private string appPath;
    //错题数据保存路径
    private string appErrorPath;

    //题目的式子
    private List<string> topicList = new List<string>();
    //对错的判断，1 为对，0 为错
    private List<int> boolList = new List<int>();

    //错误题目字符串
    private List<string> _errorList = new List<string>();

    //对错图片
    private Sprite rightImage;
    /// <summary>
    /// Loaded in Start from Resources and swapped into rightOrWrongImage by ComputeNum according to
    /// the checked answer.
    /// </summary>
    private Sprite wrongImage;
    //音频
    AudioSource aduioSource;
    /// <summary>
    /// Played on this GameObject's AudioSource only when Utils.isMusic is set, so a missing
    /// AudioSource only matters with sound on.
    /// </summary>
    private AudioClip aduioRight;
    private AudioClip aduioWrong;

    //正确个数
    private int correctNum;
    //错误个数
    private int wrongNum;

    //Windows路径，仅调试时
    private string windowPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    /// <summary>
    /// Desktop paths, used whenever Utils.isApp is false; appPath and appErrorPath are assigned
    /// only when it is true, so each pair is read only under its own flag.
    /// </summary>
    private string windowErrorPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Error.json";

    /// <summary>
    /// Finds the UI by GameObject name, so the scene must hold objects named remainNum, num_1,
    /// num_3, inputNum, time and tips, each with a Text component. The first question goes straight
    /// into leftNum and resultData before ShowQuestion(0) builds the preview; that order matters
    /// because ShowQuestion compares its candidate against leftNum.text.
    /// </summary>
    void Start()
    {
        add = new VolumeUtils();

        remain = GameObject.Find("remainNum").GetComponent<Text>();
        leftNum = GameObject.Find("num_1").GetComponent<Text>();
        resultNum = GameObject.Find("num_3").GetComponent<Text>();
        inputNum = GameObject.Find("inputNum").GetComponent<Text>();
        time = GameObject.Find("time").GetComponent<Text>();
        tipsQuestionObj = GameObject.Find("tips");
        tipsQuestion = tipsQuestionObj.GetComponent<Text>();

        rightImage = Resources.Load<Sprite>("Textures/right");
        wrongImage = Resources.Load<Sprite>("Textures/wrong");

        aduioSource = this.gameObject.GetComponent<AudioSource>();
        aduioRight = Resources.Load<AudioClip>("Aduio/select");
        aduioWrong = Resources.Load<AudioClip>("Aduio/beep");

        //读取储存的题目数
        topicNum = Utils.topicNum;

        //剩余数
        remain.text = remainNum + "/" + topicNum;
        //清空输入
        inputNum.text = "";
        //初始化进入下一题这个参数
        isNextQuestion = false;

        //根据题目的类型显示左边的题目
        CallTheCorrespondingMethod();

        // Copied out now, because ShowQuestion is about to regenerate startQues and startData for
        // the preview.
        leftNum.text = startQues;
        resultData = startData;

        //显示下一个问题
        ShowQuestion(0);
        //清除临时数据
        ClearSomeTemporaryData();

        //判断是手机还是PC
        if (Utils.isApp)
        {
            //JSON 文件储存路径：persistentDataPath/Practice.json
            appPath = Application.persistentDataPath + "/Practice.json";

            //JSON 文件储存路径：persistentDataPath/Error.json
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }
        Debug.Log(appPath);

        //是否启动计时器
        isStartCompute = true;
    }
    //清除下临时数据
    private void ClearSomeTemporaryData()
    {
        // Both lists are cleared together so that their entries stay index-aligned.
        if (topicList.Count > 0)
        {
            topicList.Clear();
            boolList.Clear();
        }
    }

    //显示下一个问题
    private void ShowQuestion(int index)
    {
        // Builds the preview for the question after the current one. index counts the questions
        // already finished (0 from Start, remainNum from NextQuestion), so the preview is question
        // index+2. It exists only while index <= topicNum-2: with topicNum 10, ShowQuestion(8)
        // previews question 10 and ShowQuestion(9) hides the box. With topicNum 1, the box is
        // hidden at once. The retry loop compares only with leftNum.text, so a question can still
        // repeat one asked earlier.
        CallTheCorrespondingMethod();
        tipsQues = startQues;

        //生成下一个问题不能和上一个问题相同
        while (leftNum.text == tipsQues)
        {
            CallTheCorrespondingMethod();
            tipsQues = startQues;
        }

        //预留一个未显示的题，加入题目的索引大于动态生成的最大数，则关闭提示框
        if (index > topicNum -2)
        {
            // When hidden, tipsQues has already been replaced while tipsData keeps its old value.
            // NextQuestion copies that pair in only on the final advance, which ends the session
            // in the same call.
            tipsQuestionObj.SetActive(false);
            Debug.Log(111);
            return;
        }
        tipsQuestion.text = tipsQues;
        tipsData = startData;
    }

    void Update()
    {
        //启动计时器
        if (isStartCompute)
        {
            // Accumulates only while isStartCompute is true, so the exit dialog and the end of the
            // session both pause it.
            spendTime += Time.deltaTime;

            // The cast applies before the division: 125.7 s becomes 125, giving minute 2 and
            // second 5, which the padding branch shows as 2:05.
            minute = (int)spendTime / 60;
            second = (int)spendTime % 60;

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

    /// <summary>
    /// Digit-button handlers. Each appends the label of its btnArray entry, so btnArray needs at
    /// least ten entries, and the character typed is whatever that label shows.
    /// </summary>
    public void InputText()
    {
        TheDataProcessing(btnArray[0].text);
    }
    public void InputText_1()
    {
        TheDataProcessing(btnArray[1].text);
    }
    public void InputText_2()
    {
        TheDataProcessing(btnArray[2].text);
    }
    public void InputText_3()
    {
        TheDataProcessing(btnArray[3].text);
    }
    public void InputText_4()
    {
        TheDataProcessing(btnArray[4].text);
    }
    public void InputText_5()
    {
        TheDataProcessing(btnArray[5].text);
    }
    public void InputText_6()
    {
        TheDataProcessing(btnArray[6].text);
    }
    public void InputText_7()
    {
        TheDataProcessing(btnArray[7].text);
    }
    public void InputText_8()
    {
        TheDataProcessing(btnArray[8].text);
    }
    public void InputText_9()
    {
        TheDataProcessing(btnArray[9].text);
    }

    //数据处理函数
    private void TheDataProcessing(string s)
    {
        // Appends only while the result stays under five characters. "123" plus "4" becomes
        // "1234", and further presses are dropped, which also keeps int.Parse in ComputeNum within
        // int range.
        string str = inputNum.text + s;
        if (str.Length < 5)
        {
            inputNum.text = str;
        }
    }

    //跳过这一题
    public void SkipQuestion()
    {
        // A skip while a confirmed answer waits for its next question would record it twice.
        if (!isConfirmBtn)
        {
            return;
        }
        // Sets the flag that NextQuestion requires. The question text is logged with no answer,
        // counted as wrong in boolList and kept in _errorList.
        isNextQuestion = true;
        topicList.Add(leftNum.text);

        Debug.Log(leftNum.text);
        boolList.Add(0);
        //保存错误信息，下一目录展示
        _errorList.Add(leftNum.text);

        // Advances immediately, whereas ConfirmBtn waits 0.6 s so that the right/wrong mark can be
        // seen.
        NextQuestion();
    }

    //删除
    public void DeleteTextBtn()
    {
        // Clears the whole entry rather than one character; NextQuestion also calls this to reset
        // input for the next question.
        inputNum.text = "";
    }
    //确定按钮
    public void ConfirmBtn()
    {
        string str = inputNum.text;
        // The typed text is echoed into the answer slot of the equation even when it is empty or
        // the press is then ignored.
        resultNum.text = str;

        // isConfirmBtn stays false from here until the delayed NextQuestion runs. During that 0.6
        // s, repeat presses are ignored and SkipQuestion returns early.
        if (str != "" && isConfirmBtn)
        {
            //输出数字
            ComputeNum(str);
            // Invoke finds the method by its name string, so renaming NextQuestion would break
            // this call without any compile error.
            Invoke("NextQuestion", 0.6f);
            isConfirmBtn = false;
        }
    }

    private void ComputeNum(string s)
    {
        isNextQuestion = true;
        // The comparison is numeric, so a typed "07" matches an expected answer of 7.
        int resultNumber = int.Parse(s);

        rightOrWrongImage.SetActive(true);

        // The record is the question text with the typed answer appended: "3+4=" and "8" give
        // "3+4=8". boolList gets the matching 1 or 0 at the same index.
        topicList.Add(leftNum.text + s);
        Debug.Log(leftNum.text + s);

        // resultData belongs to the question on screen, set from startData in Start or from
        // tipsData in NextQuestion.
        if (resultData == resultNumber)
        {
            if(Utils.isMusic)
            {
                aduioSource.clip = aduioRight;
                aduioSource.Play();
            }
            rightOrWrongImage.GetComponent<Image>().sprite = rightImage;
            boolList.Add(1);
        }
        else
        {
            if(Utils.isMusic)
            {
                aduioSource.clip = aduioWrong;
                aduioSource.Play();
            }

            rightOrWrongImage.GetComponent<Image>().sprite = wrongImage;

            boolList.Add(0);
            // Wrong answers keep the typed value, so the error list shows what was entered.
            _errorList.Add(leftNum.text + s);
        }
    }
    //下一题
    public void NextQuestion()
    {
        // Does nothing unless ComputeNum or SkipQuestion has set isNextQuestion. The delayed
        // Invoke and any other call therefore advance at most once per recorded answer.
        if (isNextQuestion)
        {
            isNextQuestion = false;
            isConfirmBtn = true;
            rightOrWrongImage.SetActive(false);
            // The preview becomes the current question before ShowQuestion overwrites tipsQues and
            // tipsData with the next preview.
            leftNum.text = tipsQues;
            resultData = tipsData;

            ShowQuestion(remainNum);

            DeleteTextBtn();
            resultNum.text = "";

            // Incremented after ShowQuestion(remainNum), so the preview index lags by one. With
            // topicNum 10, answering question 10 makes remainNum 11 and ends the session.
            remainNum++;
            remain.text = remainNum + "/" + topicNum;

            // End of session: the timer stops and the summary panel is created. The practice
            // record is then saved, Error.json is written only if something was wrong or skipped,
            // and computePanel is destroyed.
            if (remainNum > topicNum)
            {
                //停止计时
                isStartCompute = false;

                //显示综合页面
                GoToOverView();

                //保存练习数据
                MemoryPracticeTopic();
                if (_errorList.Count > 0)
                {
                    //保存错误信息于界面
                    MemoryWrongInterface();
                }
                //关闭加销毁当前页面
                CloseAndDestory();
            }
        }
    }

    //显示综合页面
    public void GoToOverView()
    {
        // Requests ad 1 from AndroidManager, then places the overPanel prefab under the object
        // named Canvas. SetParent with false keeps the prefab's local values, which are then reset
        // to position 0 and scale 1.
        AndroidManager.GetInstance().ShowAD(1);

        GameObject overPanel = Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));
        overPanel.transform.SetParent(GameObject.Find("Canvas").transform, false);
        overPanel.transform.localPosition = new Vector3(0, 0, 0);
        overPanel.transform.localScale = new Vector3(1, 1, 1);
    }

    //关闭当前界面
    public void CloseAndDestory()
    {
        // Destroys by scene name rather than through this.gameObject, so the panel must be named
        // computePanel.
        Destroy(GameObject.Find("computePanel"));
    }

    public void OpenTipsPanel()
    {
        // Requests ad 2, then shows the exit confirmation and pauses the timer.
        AndroidManager.GetInstance().ShowAD(2);

        exitPanel.SetActive(true);

        //暂停计时
        isStartCompute = false;
    }
    //关闭提示框
    public void CloseTipsPanel()
    {
        exitPanel.SetActive(false);
        //重启计时
        isStartCompute = true;
    }
    public void ExitErrorPanel()
    {
        // Leaves without calling MemoryPracticeTopic or MemoryWrongInterface, so nothing from this
        // session is recorded.
        exitPanel.SetActive(false);
        //重启计时
        isStartCompute = true;

        CloseAndDestory();
    }
    //保存当前练习题的记录
    private void MemoryPracticeTopic()
    {
        // Tallies boolList into correctNum and wrongNum. Both start at zero and this runs once per
        // session, so they end up as the session totals.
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
        // Utils receives these same list objects, not copies.
        Utils.rightNum = correctNum;
        Utils.wrongNum = wrongNum;
        Utils.topicList = topicList;
        Utils.boolList = boolList;
        // Built from the same minute and second as the on-screen timer but without zero padding:
        // minute 2, second 5 gives "2:5".
        Utils.answerTimeText = minute + ":" + second;

        PracticeRecordData jsonData = new PracticeRecordData();

        jsonData.practiceTitleIndex = Utils.topicTitleIndex;                                         //专题Index
        jsonData.practiceTitleName = Utils.topicTitle;                                              //专题名称
        jsonData.practiceTitleEX = Utils.topicTitleEx;                                              //专题标题
        jsonData.rightNum = correctNum;                                                             //正确个数
        jsonData.errorNum = wrongNum;                                                               //错误个数
        jsonData.practiceUseTime = minute + ":" + second;                                           //用时时间
        jsonData.practiceTime = DateTime.Now.Month + "月" + DateTime.Now.Day + "日";                //练习时间
        jsonData.practiceRecordList = topicList;
        jsonData.practiceBoolList = boolList;

        // The new record goes to the front, so the list runs newest first.
        if (Utils.practiceDataList.Count > 0)
        {
            Utils.practiceDataList.Insert(0, jsonData);
        }
        else
        {
            Utils.practiceDataList.Add(jsonData);
        }
        
        if(Utils.isApp)
        {
            // The whole accumulated Utils.practiceDataList is written, not just this record.
            MemoryPracticeTopicForApp(appPath);
        }
        else
        {
            MemoryPracticeTopicForApp(windowPath);
        }
    }

    private void MemoryPracticeTopicForApp(string path)
    {
        // JsonUtility cannot serialize a bare List at the top level, so the list is wrapped in
        // PracticeRecordList. WriteAllText then replaces any existing file.
        string json = JsonUtility.ToJson(new PracticeRecordList()
        {
            PracticeRecordJson = Utils.practiceDataList
        });

        System.IO.File.WriteAllText(path, json, Encoding.UTF8);
    }

    //保存错误界面
    private void MemoryWrongInterface()
    {
        // Error records are appended at the end, unlike practice records. errorTitleName reads
        // Utils.volumeText at Utils.titleIndex, which must be a valid index there.
        ErrorData errorDatas = new ErrorData();

        errorDatas.errorTitleIndex = Utils.titleIndex;                                              //专题初始序号
        errorDatas.errorTitleName = Utils.volumeText[Utils.titleIndex];                             //专题的名称
        errorDatas.errorTopicName = Utils.topicTitle;                                               //专题题目的名称
        errorDatas.errorTopicIndex = Utils.topicTitleIndex;                                         //专题题目的序号
        errorDatas.errorRecordList = _errorList;                                                    //错误题目的记录
        Utils.errorDataList.Add(errorDatas);

        if (Utils.isApp)
        {
            MemoryWrongInterfaceForApp(appErrorPath);
        }
        else
        {
            MemoryWrongInterfaceForApp(windowErrorPath);
        }
    }

    private void MemoryWrongInterfaceForApp(string path)
    {
        string json = JsonUtility.ToJson(new ErrorDataList()
        {
            ErrorJson = Utils.errorDataList
        });

        System.IO.File.WriteAllText(path, json, Encoding.UTF8);

    }

    /// <summary>
    /// Fills startQues and startData for the topic in Utils.topicTitleIndex; an index without a
    /// case leaves both as they were. Index 41 picks Division_I or Division_II with even odds,
    /// because Random.Range with ints excludes its upper bound.
    /// </summary>
    private void CallTheCorrespondingMethod()
    {
        switch (Utils.topicTitleIndex)
        {
            case 0:
                DontAddAndSub();
                break;
            case 1:
                AddAndSub();
                break;
            case 2:
                DontAbdicateSub();
                break;
            case 3:
                AbdicateSub();
                break;
            case 4:
                EvenAddAndSub();
                break;
            case 5:
                IntroduceAHybrid();
                break;
            case 6:
                MyAddAndSubParenthesis();
                break;
            case 7:
                DanYuanLianxi();
                break;
            case 10:
                Multiplication_I();
                break;
            case 11:
                Multiplication_AddAndSub();
                break;
            case 12:
                ChengFaDanYuanLianXi_1();
                break;
            case 20:
                Multiplication_II();
                break;
            case 21:
                Multiplication_II_AddAndSub();
                break;
            case 22:
                ChengFaDanYuanLianXi_2();
                break;
            case 40:
                Division_II();
                break;
            case 41:
                if (UnityEngine.Random.Range(0, 2) > 0)
                {
                    Division_I();
                }
                else
                {
                    Division_II();
                }
                break;
            case 50:
                JiaJianHunHe();
                break;
            case 51:
                ChengChuHunHe();
                break;
            case 52:
                ChengChuJiaJian();
                break;
            case 53:
                KuoHaoHunHe();
                break;
            case 54:
                HunHeYunSuan();
                break;
            case 100:
                FinalExamOne();
                break;
            case 101:
                Division_I();
                break;
            case 102:
                Remainder();
                break;
            case 103:
                TenThousand();
                break;
            case 105:
                FinalExamTwo();
                break;
            default:
                break;
        }
    }

    //第一个不进位加法
    private void DontAddAndSub()
    {
        // Each generator asks VolumeUtils for operands, then builds the text and the answer from
        // the same fields, so the shown equation and the checked answer agree. For example, numA
        // 23 and numB 14 give "23+14=" and 37.
        add.DontCarryAdd();
        startQues = add.numA + "+" + add.numB + "=";
        startData = add.numA + add.numB;
    }

    //第一个进位加法
    private void AddAndSub()
    {
        add.CarryAdd();
        startQues = add.numA + "+" + add.numB + "=";
        startData = add.numA + add.numB;
    }
    //不退位减法
    private void DontAbdicateSub()
    {
        add.DontAbdicateSubtract();
        startQues = add.numA + "-" + add.numB + "=";
        startData = add.numA - add.numB;
    }

    //退位减法
    private void AbdicateSub()
    {
        add.AbdicateSubtract();
        startQues = add.numA + "-" + add.numB + "=";
        startData = add.numA - add.numB;
    }
    private void EvenAddAndSub()
    {
        // Range(0, 2) returns 0 or 1, so addition and subtraction are equally likely.
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            EvenAdd();
        }
        else
        {
            EvenSub();
        }
    }

    private void EvenAdd()
    {
        add.MyEvenAdd();
        startQues = add.numA + "+" + add.numB + "+" + add.numC + "=";
        startData = add.numA + add.numB + add.numC;
    }

    private void EvenSub()
    {
        add.MyEvenSub();
        startQues = add.numA + "-" + add.numB + "-" + add.numC + "=";
        startData = add.numA - add.numB - add.numC;
    }
    private void IntroduceAHybrid()
    {
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Introduce_1();
        }
        else
        {
            Introduce_2();
        }
    }
    private void Introduce_1()
    {
        add.IntroduceAHybrid_I();
        startQues = add.numA + "+" + add.numB + "-" + add.numC + "=";
        startData = add.numA + add.numB - add.numC;
    }

    private void Introduce_2()
    {
        add.IntroduceAHybrid_II();
        startQues = add.numA + "-" + add.numB + "+" + add.numC + "=";
        startData = add.numA - add.numB + add.numC;
    }

    private void MyAddAndSubParenthesis()
    {
        // Returns 0, 1 or 2, one value per parenthesis form below.
        int tempNum = UnityEngine.Random.Range(0, 3);

        switch (tempNum)
        {
            case 0:
                Parenthesis_1();
                break;
            case 1:
                Parenthesis_2();
                break;
            case 2:
                Parenthesis_3();
                break;
            default:
                break;
        }
    }

    private void Parenthesis_1()
    {
        // Reuses the EvenSub operands, since a-b-c equals a-(b+c). For example, 20, 3 and 5 give
        // "20-(3+5)=" and 12.
        add.MyEvenSub();
        startQues = add.numA + "-(" + add.numB + "+" + add.numC + ")=";
        startData = add.numA - (add.numB + add.numC);
    }
    private void Parenthesis_2()
    {
        add.AddAndSubParenthesis_I();
        startQues = add.numA + "-(" + add.numB + "-" + add.numC + ")=";
        startData = add.numA - (add.numB - add.numC);
    }
    private void Parenthesis_3()
    {
        // The operands are placed in the order C, A, B: numA 9, numB 4, numC 6 give "6+(9-4)=" and
        // 11.
        add.IntroduceAHybrid_II();
        startQues = add.numC + "+(" + add.numA + "-" + add.numB + ")=";
        startData = add.numC + (add.numA - add.numB);
    }
    private void DanYuanLianxi()
    {
        // Returns 1 to 11, one value per basic add/subtract form.
        int tempData = UnityEngine.Random.Range(1, 12);

        switch (tempData)
        {
            case 1:
                DontAddAndSub();
                break;
            case 2:
                AddAndSub();
                break;
            case 3:
                DontAbdicateSub();
                break;
            case 4:
                AbdicateSub();
                break;
            case 5:
                EvenAdd();
                break;
            case 6:
                EvenSub();
                break;
            case 7:
                Introduce_1();
                break;
            case 8:
                Introduce_2();
                break;
            case 9:
                Parenthesis_1();
                break;
            case 10:
                Parenthesis_2();
                break;
            case 11:
                Parenthesis_3();
                break;
            default:
                break;
        }
    }

    private void Multiplication_I()
    {
        add.MultiplicationOne();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "=";
        startData = add.multiplicationA * add.multiplicationB;
    }

    private void Multiplication_AddAndSub()
    {
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            MultiplicationAddAndSub_1();
        }
        else
        {
            MultiplicationAddAndSub_2();
        }
    }

    private void MultiplicationAddAndSub_1()
    {
        add.MultiplicationAndAddOne();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "+" + add.multiplicationC + "=";
        startData = add.multiplicationA * add.multiplicationB + add.multiplicationC;
    }
    private void MultiplicationAddAndSub_2()
    {
        add.MultiplicationAndSubOne();

        // The larger side goes first, so the answer is never negative. A 3, B 4, C 15 give
        // "15-3×4=" and 3, while C 5 gives "3×4-5=" and 7. A tie takes this branch and gives 0.
        if (add.multiplicationC >= add.multiplicationB * add.multiplicationA)
        {
            startQues = add.multiplicationC + "-" + add.multiplicationA + "×" + add.multiplicationB + "=";
            startData = add.multiplicationC - (add.multiplicationA * add.multiplicationB);
        }
        else
        {
            startQues = add.multiplicationA + "×" + add.multiplicationB + "-" + add.multiplicationC + "=";
            startData = add.multiplicationA * add.multiplicationB - add.multiplicationC;
        }
    }

    private void ChengFaDanYuanLianXi_1()
    {
        int tempData = UnityEngine.Random.Range(1, 4);
        switch (tempData)
        {
            case 1:
                Multiplication_I();
                break;
            case 2:
                MultiplicationAddAndSub_1();
                break;
            case 3:
                MultiplicationAddAndSub_2();
                break;
            default:
                break;
        }
    }

    private void Multiplication_II()
    {
        add.MultiplicationTwo();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "=";
        startData = add.multiplicationA * add.multiplicationB;
    }
    private void Multiplication_II_AddAndSub()
    {
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            MultiplicationII_AddAndSub_1();
        }
        else
        {
            MultiplicationII_AddAndSub_2();
        }
    }

    private void MultiplicationII_AddAndSub_1()
    {
        add.MultiplicationAndAddTwo();
        startQues = add.multiplicationA + "×" + add.multiplicationB + "+" + add.multiplicationC + "=";
        startData = add.multiplicationA * add.multiplicationB + add.multiplicationC;
    }
    private void MultiplicationII_AddAndSub_2()
    {
        add.MultiplicationAndSubTwo();

        // Same larger-side-first ordering as MultiplicationAddAndSub_2, using the
        // MultiplicationAndSubTwo operands.
        if (add.multiplicationC >= add.multiplicationB * add.multiplicationA)
        {
            startQues = add.multiplicationC + "-" + add.multiplicationA + "×" + add.multiplicationB + "=";
            startData = add.multiplicationC - (add.multiplicationA * add.multiplicationB);
        }
        else
        {
            startQues = add.multiplicationA + "×" + add.multiplicationB + "-" + add.multiplicationC + "=";
            startData = add.multiplicationA * add.multiplicationB - add.multiplicationC;
        }
    }

    private void ChengFaDanYuanLianXi_2()
    {
        // Returns 1 to 3, one value per second-stage multiplication form.
        int tempData = UnityEngine.Random.Range(1, 4);
        switch (tempData)
        {
            case 1:
                Multiplication_II();
                break;
            case 2:
                MultiplicationII_AddAndSub_1();
                break;
            case 3:
                MultiplicationII_AddAndSub_2();
                break;
            default:
                break;
        }
    }

    private void FinalExamOne()
    {
        // Returns 1 to 17, covering every add/subtract form and both multiplication stages.
        int tempData = UnityEngine.Random.Range(1, 18);

        switch (tempData)
        {
            case 1:
                DontAddAndSub();
                break;
            case 2:
                AddAndSub();
                break;
            case 3:
                DontAbdicateSub();
                break;
            case 4:
                AbdicateSub();
                break;
            case 5:
                EvenAdd();
                break;
            case 6:
                EvenSub();
                break;
            case 7:
                Introduce_1();
                break;
            case 8:
                Introduce_2();
                break;
            case 9:
                Parenthesis_1();
                break;
            case 10:
                Parenthesis_2();
                break;
            case 11:
                Parenthesis_3();
                break;
            case 12:
                Multiplication_I();
                break;
            case 13:
                MultiplicationAddAndSub_1();
                break;
            case 14:
                MultiplicationAddAndSub_2();
                break;
            case 15:
                Multiplication_II();
                break;
            case 16:
                MultiplicationII_AddAndSub_1();
                break;
            case 17:
                MultiplicationII_AddAndSub_2();
                break;
            default:
                break;
        }
    }

    private void Division_I()
    {
        // One chance in three of a plain multiplication question instead of a division.
        int tempData = UnityEngine.Random.Range(1, 4);

        if (tempData == 1)
        {
            Multiplication_I();
        }
        else
        {
            add.UseMultiplicationGetValueOne();
            startQues = add.divisionA + "÷" + add.divisionB + "=";
            // Integer division: any remainder is dropped, so 7 and 2 would give 3.
            startData = add.divisionA / add.divisionB;
        }
    }

    private void Division_II()
    {
        int tempData = UnityEngine.Random.Range(1, 4);

        if (tempData == 1)
        {
            Multiplication_II();
        }
        else
        {
            add.UseMultiplicationGetValueTwo();
            startQues = add.divisionA + "÷" + add.divisionB + "=";
            startData = add.divisionA / add.divisionB;
        }
    }

    private void JiaJianHunHe()
    {
        int tempData = UnityEngine.Random.Range(1, 4);

        switch (tempData)
        {
            case 1:
                EvenAddAndSub();
                break;
            case 2:
                IntroduceAHybrid();
                break;
            case 3:
                MyAddAndSubParenthesis();
                break;
            default:
                break;
        }
    }

    private void ChengChuHunHe()
    {
        // C# evaluates × and ÷ left to right, as written: 8÷2×3 gives 12 and 6×4÷3 gives 8,
        // matching the displayed order.
        int tempData = UnityEngine.Random.Range(1, 5);

        switch (tempData)
        {
            case 1:
                add.MulAndDiv_1();
                startQues = add.divisionA + "×" + add.divisionB + "×" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB * add.divisionC;
                break;
            case 2:
                add.MulAndDiv_2();
                startQues = add.divisionA + "÷" + add.divisionB + "÷" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB / add.divisionC;
                break;
            case 3:
                add.MulAndDiv_3();
                startQues = add.divisionA + "×" + add.divisionB + "÷" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB / add.divisionC;
                break;
            case 4:
                add.MulAndDiv_4();
                startQues = add.divisionA + "÷" + add.divisionB + "×" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB * add.divisionC;
                break;
            default:
                break;
        }
    }

    private void ChengChuJiaJian()
    {
        // Returns 1 to 6. C# precedence matches the written form, so 20-3×4 computes 3×4 first and
        // gives 8, and the ÷ cases group the same way.
        int tempData = UnityEngine.Random.Range(1, 7);

        switch (tempData)
        {
            case 1:
                add.MulAndAdd();
                startQues = add.divisionA + "×" + add.divisionB + "+" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB + add.divisionC;
                break;
            case 2:
                add.MulAndSub_1();
                startQues = add.divisionA + "×" + add.divisionB + "-" + add.divisionC + "=";
                startData = add.divisionA * add.divisionB - add.divisionC;
                break;
            case 3:
                add.MulAndSub_2();
                startQues = add.divisionA + "-" + add.divisionB + "×" + add.divisionC + "=";
                startData = add.divisionA - add.divisionB * add.divisionC;
                break;
            case 4:
                add.DivAndAdd();
                startQues = add.divisionA + "÷" + add.divisionB + "+" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB + add.divisionC;
                break;
            case 5:
                add.DivAndSub_1();
                startQues = add.divisionA + "÷" + add.divisionB + "-" + add.divisionC + "=";
                startData = add.divisionA / add.divisionB - add.divisionC;
                break;
            case 6:
                add.DivAndSub_2();
                startQues = add.divisionA + "-" + add.divisionB + "÷" + add.divisionC + "=";
                startData = add.divisionA - add.divisionB / add.divisionC;
                break;
            default:
                break;
        }
    }

    private void KuoHaoHunHe()
    {
        // The text and the expression are grouped alike: 3, 9 and 4 in case 1 give "3×(9-4)=" and
        // 15.
        int tempData = UnityEngine.Random.Range(1, 5);

        switch (tempData)
        {
            case 1:
                add.MulAndParentheses_1();
                startQues = add.divisionA + "×(" + add.divisionB + "-" + add.divisionC + ")=";
                startData = add.divisionA * (add.divisionB - add.divisionC);
                break;
            case 2:
                add.DivAndParentheses_2();
                startQues = "(" + add.divisionA + "-" + add.divisionB + ")÷" + add.divisionC + "=";
                startData = (add.divisionA - add.divisionB) / add.divisionC;
                break;
            case 3:
                add.DivMulAndParentheses_3();
                startQues = add.divisionA + "÷(" + add.divisionB + "-" + add.divisionC + ")=";
                startData = add.divisionA / (add.divisionB - add.divisionC);
                break;
            case 4:
                add.DivMulAndParentheses_4();
                startQues = add.divisionA + "÷(" + add.divisionB + "+" + add.divisionC + ")=";
                startData = add.divisionA / (add.divisionB + add.divisionC);
                break;
            default:
                break;
        }
    }

    private void HunHeYunSuan()
    {
        // Returns 1 to 4, choosing one of the four mixed-operation groups.
        int tempData = UnityEngine.Random.Range(1, 5);

        switch (tempData)
        {
            case 1:
                JiaJianHunHe();
                break;
            case 2:
                ChengChuHunHe();
                break;
            case 3:
                ChengChuJiaJian();
                break;
            case 4:
                KuoHaoHunHe();
                break;
            default:
                break;
        }
    }

    //带余除法
    private void Remainder()
    {
        // The question text already shows divisionC after the equals sign, followed by dots, so
        // the typed answer is checked against the remainder. For example, 17 and 5 expect 2.
        add.DivAddRemainder();
        startQues = add.divisionA + "÷" + add.divisionB + "=" + add.divisionC + "......";
        startData = add.divisionA % add.divisionB;
    }

    private void TenThousand()
    {
        // Returns 1 or 2, so addition and subtraction are equally likely.
        int tempData = UnityEngine.Random.Range(1, 3);

        if (tempData == 1)
        {
            add.TenThousandAdd();
            startQues = add.divisionA + "+" + add.divisionB + "=";
            startData = add.divisionA + add.divisionB;
        }
        else
        {
            add.TenThousandSub();
            startQues = add.divisionA + "-" + add.divisionB + "=";
            startData = add.divisionA - add.divisionB;
            Debug.Log("add.divisionB =" + add.divisionB);
        }
    }
    //总练习2
    private void FinalExamTwo()
    {
        // Returns 1 to 8, one value per second-term topic group.
        int tempData = UnityEngine.Random.Range(1, 9);

        switch (tempData)
        {
            case 1:
                Division_I();
                break;
            case 2:
                Division_II();
                break;
            case 3:
                JiaJianHunHe();
                break;
            case 4:
                ChengChuHunHe();
                break;
            case 5:
                ChengChuJiaJian();
                break;
            case 6:
                KuoHaoHunHe();
                break;
            case 7:
                Remainder();
                break;
            case 8:
                TenThousand();
                break;
            default:
                break;
        }
    }
}

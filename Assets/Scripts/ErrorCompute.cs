/*
 * Runs a timed drill over recorded wrong answers. Start finds the UI texts and loads sprites and
 * sounds, then loads the first stored problem and works out its expected answer. Digit buttons
 * build the typed input, and ConfirmBtn scores it and moves the listIndex/textIndex cursor through
 * Utils.SelectedDataList. Half a second later NextWrongQuestion clears the screen and loads the
 * next problem. After topicNum problems it removes empty error sets, copies the tallies to Utils,
 * writes Utils.errorDataList as JSON, opens the overview panel and destroys the compute panel.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using UnityEngine.UI;

public class ErrorCompute : MonoBehaviour
{

    //剩余的题目数
    private int remainNum = 1;
    /// <summary>
    /// Shows the current problem number over the total, e.g. "3/10".
    /// </summary>
    private Text remain;

    //判断是否开始计时
    private bool isStartCompute;

    //显示左边的数字
    private Text leftNum;

    //显示结果的数字文本
    private Text resultNum;

    //显示输入的数字文本
    private Text inputNum;

    //计算时间
    private Text time;

    //认真批改图
    public GameObject rightOrWrongImage;

    //退出时询问是否要退出界面
    public GameObject exitPanel;

    //按钮文本数组
    public Text[] btnArray;

    //总题数
    private int topicNum;

    /// <summary>
    /// true表示不是点击确认按钮切换
    /// false表示是通过点击确认按钮切换
    /// 走的unity的按钮事件
    /// 这是防止点击多次
    /// </summary>
    private bool isNextQuestion = false;

    /// <summary>
    /// Index of the current set in Utils.SelectedDataList; it wraps back to 0 after the last set.
    /// </summary>
    private int listIndex = 0;

    /// <summary>
    /// Index of the current record within that set's errorRecordList; it resets to 0 when it passes
    /// the end.
    /// </summary>
    private int textIndex = 0;

    //题目的正确答案
    private int resultData;

    //将记录的题目文件保存到安卓设备
    private string appPath;
    private string appErrorPath;

    //题目花费时间
    private float spendTime;
    private float totalTime;
    private int minute;
    private int second;

    /// <summary>
    /// False between a confirm and the delayed NextWrongQuestion, so a second confirm or a skip in
    /// that half second is ignored.
    /// </summary>
    private bool isConfirmBtn = true;

    /// <summary>
    /// Save path used when Utils.isApp is false.
    /// </summary>
    private string windowErrorPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Error.json";

    /// <summary>
    /// Each entry is the question text plus the typed answer; boolList holds 1 or 0 for the same
    /// entry at the same position.
    /// </summary>
    private List<string> topicList = new List<string>();

    private List<int> boolList = new List<int>();

    private int numIndex;

    //对勾和叉的图片
    private Sprite rightImage;
    private Sprite wrongImage;

    string topicName = "";

    //播放器
    AudioSource aduioSource;
    //正确的音效
    AudioClip aduioRight;
    //错误的音效
    AudioClip aduioWrong;

    //正确和错误的题数
    private int correctNum;
    private int wrongNum;

    void Start()
    {

        remain = GameObject.Find("remainNum").GetComponent<Text>();

        leftNum = GameObject.Find("num_1").GetComponent<Text>();

        resultNum = GameObject.Find("num_3").GetComponent<Text>();

        inputNum = GameObject.Find("inputNum").GetComponent<Text>();

        time = GameObject.Find("time").GetComponent<Text>();

        rightImage = Resources.Load<Sprite>("Textures/right");

        wrongImage = Resources.Load<Sprite>("Textures/wrong");

        aduioSource = this.gameObject.GetComponent<AudioSource>();

        aduioRight = Resources.Load<AudioClip>("Aduio/select");

        aduioWrong = Resources.Load<AudioClip>("Aduio/beep");

        topicNum = Utils.topicNum;

        remain.text = remainNum + "/" + topicNum;

        inputNum.text = "";

        isNextQuestion = false;

        //手机设备
        if (Utils.isApp)
        {
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }

        isStartCompute = true;

        ErrorComing();

    }

    /// <summary>
    /// Formats elapsed time as minutes and seconds. For example, 75.4 s gives minute 1, second 15
    /// and "1:15", while 65 s gives "1:05". Counting stops whenever isStartCompute is false.
    /// </summary>
    void Update()
    {
        if (isStartCompute)
        {
            spendTime += Time.deltaTime;
            minute = (int)(spendTime / 60);
            second = (int)(spendTime % 60);
            if (second > 9)
                time.text = minute+":"+ second;
            else
                time.text = minute + ":0" + second;
        }

    }

    //错题修正的呈现
    private void ErrorComing()
    {
        // Only delegates to ErrorUnitCompute.
        ErrorUnitCompute();
    }

    //单位换算
    private void ErrorUnitCompute()
    {
        //如果该题集的错题记录数大于零这可以继续展开练习
        if (Utils.SelectedDataList[listIndex].errorRecordList.Count > 0)
        {
            //获取题目
            string errorContent = Utils.SelectedDataList[listIndex].errorRecordList[textIndex];

            string[] spiltStr;

            string removeStr;

            //判断是否是最小公倍数
            if (Utils.SelectedDataList[listIndex].errorTopicIndex == 102)
            {
                // For a record such as "17÷5=3......2", the text before the first '.' gives the
                // display "17÷5=3......". The left side of '=' becomes "17%5", so the expected
                // answer is the remainder, 2.
                spiltStr = errorContent.Split('.');

                leftNum.text = spiltStr[0] + "......";
                //记录题目 练习完了记录到错题集修正页面
                topicName = spiltStr[0] + "......";

                spiltStr = errorContent.Split('=');

                removeStr = spiltStr[0].Replace('÷', '%');

            }
            else
            {
                //等于号分割
                spiltStr = errorContent.Split('=');

                leftNum.text = spiltStr[0] + "=";
                //记录题目 练习完了记录到错题集修正页面
                topicName = spiltStr[0] + "=";

                removeStr = spiltStr[0].Replace('×', '*');

                removeStr = removeStr.Replace('÷', '/');
            }
            //使用插件计算
            resultData = GameDevWare.Dynamic.Expressions.CSharp.CSharpExpression.Evaluate<int>(removeStr);
            Debug.Log("resultData:" + resultData);
        }
    }


    /// <summary>
    /// 确认按钮
    /// </summary>
    public void ConfirmBtn()
    {
        //题目的计算结果文本框的数据
        string resultData = inputNum.text;

        resultNum.text = resultData;
        //如果点击确认按钮就切换到下一道题
        if (resultData != "" && isConfirmBtn)
        {
            //表示是点击确认按钮切换
            isNextQuestion = true;

            //转化为整数 将后台的题目答案转化为整数
            int trueResult = int.Parse(resultData);

            rightOrWrongImage.SetActive(true);

            //记录这道题目
            topicList.Add(topicName + resultData);


            //true
            if (this.resultData == trueResult)
            {
                correctNum++;
                boolList.Add(1);
                //判断是否开启音乐
                if (Utils.isMusic)
                {
                    aduioSource.clip = aduioRight;
                    aduioSource.Play();
                }
                rightOrWrongImage.GetComponent<Image>().sprite = rightImage;

                //记录正确了 将之前的题删掉 数据同步
                Utils.SelectedDataList[listIndex].errorRecordList.Remove(Utils.SelectedDataList[listIndex].errorRecordList[textIndex]);

            }
            else
            {
                wrongNum++;
                boolList.Add(0);

                if (Utils.isMusic)
                {
                    aduioSource.clip = aduioWrong;
                    aduioSource.Play();
                }

                rightOrWrongImage.GetComponent<Image>().sprite = wrongImage;

                //记录错误 那么原始数据中已经记录了错题
                textIndex++;

            }

            //说明到达原始数据的边界了 判断下一题的数据就取到了0开始取
            if (textIndex >= Utils.SelectedDataList[listIndex].errorRecordList.Count)
            {
                listIndex++;
                textIndex = 0;
            }

            //说明到达原始数据集的边界 判断下一次的数据集，那么就从0个题集开始判断
            if (listIndex >= Utils.SelectedDataList.Count)
            {
                listIndex = 0;
            }


            // The delay keeps the right or wrong mark visible before the next problem loads.
            Invoke("NextWrongQuestion", 0.5f);

            isConfirmBtn = false;
        }
    }

    public void NextWrongQuestion()
    {
        rightOrWrongImage.SetActive(false);

        isConfirmBtn = true;

        DeleteTextBtn();

        resultNum.text = "";

        remainNum++;
        remain.text = remainNum + "/" + topicNum;

        // With topicNum 10, the tenth answer raises remainNum to 11, and that ends the drill.
        if (remainNum > topicNum)
        {

            //把错题的空的用户数据集删掉
            for (int i = 0; i < Utils.errorDataList.Count; i++)
            {
                if (Utils.errorDataList[i].errorRecordList.Count == 0)
                {
                    Utils.errorDataList.Remove(Utils.errorDataList[i]);
                    // Removing shifts later elements down, so i steps back to avoid skipping the
                    // element now at i.
                    i--;
                }

            }


            isStartCompute = false;

            Utils.answerTimeText = minute + ":" + second;
            //将修正界面的数据传过去
            MemoryWrongInterface();

            // The overview panel is created under Canvas before computePanel, which holds this
            // script, is destroyed.
            GoToOverView();
            CloseAndDestory();
        }
        else
        {
            ErrorUnitCompute();
        }

    }


    // 10个按钮的实现方式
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


    /// <summary>
    /// Appends a digit only while the result stays under five characters: "123"+"4" is accepted,
    /// but "1234"+"5" is ignored.
    /// </summary>
    private void TheDataProcessing(string s)
    {
        string mystr = inputNum.text + s;
        if (mystr.Length < 5)
        {
            inputNum.text = mystr;
        }
    }

    /// <summary>
    /// Skipping goes to the next question without scoring it; like a wrong answer it moves the
    /// list indices on. It is ignored while a confirmed answer waits for its next question.
    /// </summary>
    public void SkipQuestion()
    {
        if (!isConfirmBtn)
        {
            return;
        }
        //表示是点击确认按钮切换是通过点击确认按钮切换
        isNextQuestion = true;

        // Unlike ConfirmBtn, skipping adds nothing to topicList, boolList or the tallies.
        textIndex++;
        if (textIndex >= Utils.SelectedDataList[listIndex].errorRecordList.Count)
        {
            // The modulo wraps to set 0 after the last set, matching the two checks in ConfirmBtn.
            listIndex = (listIndex + 1) % Utils.SelectedDataList.Count;
            textIndex = 0;
        }

        NextWrongQuestion();
    }

    public void DeleteTextBtn()
    {
        inputNum.text = "";
    }

    //进入总览界面
    public void GoToOverView()
    {
        //先从Resources中的预制体转化为游戏中的物体
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));

        //然后将场景中的Canvas节点赋值给该物体的父类
        go.transform.SetParent(GameObject.Find("Canvas").transform, false);//可以直接设置自己父类需要的坐标位置

        //重置坐标
        go.transform.localPosition = new Vector3(0, 0, 0);

        go.transform.localScale = new Vector3(1, 1, 1);

    }

    /// <summary>
    /// 关闭预制体并销毁自身
    /// </summary>
    public void CloseAndDestory()
    {
        // computeManager.Start reads this flag to decide which panel to activate.
        Utils.isError = false;
        // Destroys the panel found by name, not just this component's object.
        Destroy(GameObject.Find("computePanel"));
    }

    /// <summary>
    /// 显示走马灯
    /// </summary>
    public void OpenTipsPanel()
    {
        exitPanel.SetActive(true);
        //暂停计时器
        isStartCompute = false;
    }

    /// <summary>
    /// 关闭走马灯
    /// </summary>
    public void CloseTipsPanel()
    {
        exitPanel.SetActive(false);
        //走马灯关闭后可以继续计时
        isStartCompute = true;
    }

    /// <summary>
    /// 退出按钮的关闭界面
    /// </summary>
    public void ExitErrorPanel()
    {

        exitPanel.SetActive(false);

        //走马灯关闭后可以继续计时
        isStartCompute = true;

        // Leaves without writing results or showing the overview.
        CloseAndDestory();

    }

    //准备参数 游戏过程中不断记录做题的正确答案和错误数量
    //游戏结束的时候 将记录的值保存到临时的接口中 用于总览界面的数据呈现
    private void MemoryWrongInterface()
    {


        Utils.rightNum = correctNum;
        Utils.wrongNum = wrongNum;
        // The lists are handed over as references, not copied.
        Utils.topicList = topicList;

        //设置标题
        Utils.topicTitle = "错题集修正";
        Utils.topicNum = topicNum;
        Utils.boolList = boolList;

        //记录时间
        Utils.answerTimeText = minute + ":" + second;


        //保存数据到手机的错题本文件中
        //同时将数据保存到手机本地

        if (Utils.isApp)
        {
            // appErrorPath is only set in Start when Utils.isApp is true, which matches this
            // branch.
            MemoryWrongInterfaceForApp(appErrorPath);
        }
        else
        {
            MemoryWrongInterfaceForApp(windowErrorPath);
        }

    }

    private void MemoryWrongInterfaceForApp(string path)
    {

        //错题本写入本地文件
        //先从数据转化为json格式用于存储
        ErrorDataList itemArrayList = new ErrorDataList { ErrorJson = Utils.errorDataList };
        //然后将json数据转化为字符串
        string strJsonErr = JsonUtility.ToJson(itemArrayList);
        //将json数据转化为字符
        File.WriteAllText(path, strJsonErr, Encoding.UTF8);

    }
}

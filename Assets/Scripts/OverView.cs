/*
 * Shows the result screen after a practice round. Start looks up the summary labels and the scroll
 * content by object name, loads the right and wrong sprites, fills the labels from the static
 * Utils fields, then builds one formula row per entry in Utils.topicList. The two buttons either
 * open a new computePanel or close this view, and both destroy this object.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 脚本用于查看练习之后的结果。
/// </summary>
public class OverView : MonoBehaviour
{
    private Text elementText, totalNum, rightText, timeText;
    GameObject overContent;
    Sprite rightImage, wrongImage;
    void Start()
    {
        elementText = GameObject.Find("title_1").GetComponent<Text>();
        totalNum = GameObject.Find("totalNumber").GetComponent<Text>();
        rightText = GameObject.Find("rightNum").GetComponent<Text>();
        timeText = GameObject.Find("timeNum").GetComponent<Text>();

        overContent = GameObject.Find("showContent");
        rightImage = Resources.Load<Sprite>("Textures/right");
        wrongImage = Resources.Load<Sprite>("Textures/wrong");

        elementText.text = Utils.topicTitle;
        totalNum.text = "" + Utils.topicNum;
        rightText.text = "" + Utils.rightNum;
        // The time text must hold at least one ':' because both parts are read. For example
        // "05:30" shows as "05分30秒".
        string[] tmpTime = Utils.answerTimeText.Split(':');
        timeText.text = tmpTime[0] + "分" + tmpTime[1] + "秒";

        ShowTheFormula();

    }

    //关闭查看并销毁
    public void CloseAndDestory()
    {
        GameObject.Destroy(gameObject);
    }


    private void ShowTheFormula()
    {
        for (int i = 0; i < Utils.topicList.Count; i++)
        {
            GameObject ele = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/formula"));
            ele.transform.SetParent(overContent.transform, false);
            ele.transform.localPosition = new Vector3(0, 0, 0);
            ele.transform.localScale = new Vector3(1, 1, 1);
            ele.GetComponent<Text>().text = Utils.topicList[i];
            // Marks are set only when boolList has entries, and then entry i is read for topic i.
            // A value of 1 gets the right sprite and any other value gets the wrong one; with no
            // entries the row's icon is cleared.
            if (Utils.boolList.Count > 0)
            {
                if (Utils.boolList[i] == 1)
                {
                    ele.GetComponentInChildren<Image>().sprite = rightImage;
                }
                else
                {
                    ele.GetComponentInChildren<Image>().sprite = wrongImage;
                }
            }
            else
            {
                ele.GetComponentInChildren<Image>().sprite = null;
            }
        }
        // Integer division sets the content height to 50 units per row, rounded down: 7 topics
        // give 100*7/2 = 350.
        overContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 100 * Utils.topicList.Count / 2);
    }

    public void AnswerTheQuestionAgain()
    {
        GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/computePanel"));
        // The new panel goes under the object named "Canvas" and keeps its local layout; the
        // rename lets it be found later by that exact name.
        obj.transform.SetParent(GameObject.Find("Canvas").transform, false);
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.name = "computePanel";
        GameObject.Destroy(gameObject);
    }

    public void ShareTheApp()
    {
        AndroidManager.GetInstance().ShareApp();
    }
}

/*
 * Fills one practice-history row from a PracticeRecordData and keeps that record's values. When
 * the row is clicked, it copies them into the shared Utils fields and opens an overPanel prefab on
 * the Canvas. It also carries a deletion toggle: PracticeRecords shows it through ToggleActiveTrue
 * with the row's object name, and DeleteChoose reports each change back through
 * PracticeRecords.deleteNum and a GetTheToggleValue message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PracticePrefabs : MonoBehaviour
{
    public Text _elText;
    public Text _exText;
    public Text _rightText;
    public Text _timeText;

    private string topicTitle;
    private int topicNum;
    private int topicTitleIndex;
    private string answerTimeText; 
    private int rightNum;

    private List<string> topicList = new List<string>();
    private List<int> boolList = new List<int>();
    public void RefTextData(PracticeRecordData pra)
    {
        // The total is right plus wrong answers; for example, 7 right and 3 wrong shows 10.
        int topicNum = pra.rightNum + pra.errorNum;
        _elText.text = pra.practiceTitleName; //标题
        _exText.text = pra.practiceTitleEX;
        _rightText.text = "答对" + pra.rightNum + "题" + "（共" + topicNum +"题）";
        // practiceUseTime is split at ':' into minutes and seconds, so "02:35" shows as 02分35秒. A
        // value without ':' makes s[1] throw.
        string[] s = pra.practiceUseTime.Split(':');
        _timeText.text = "用时" + s[0] + "分" + s[1] + "秒";
        //转移用到的值：
        this.topicTitle = pra.practiceTitleName;
        this.topicNum = topicNum;
        this.topicTitleIndex = pra.practiceTitleIndex;
        // The record's own list objects are kept, not copies, so Utils later refers to the same
        // lists as the record.
        this.topicList = pra.practiceRecordList;
        this.boolList = pra.practiceBoolList;
        this.answerTimeText = pra.practiceUseTime;
        this.rightNum = pra.rightNum;
    }

    public void OnPracticeClick()
    {
        Utils.topicTitle = this.topicTitle;
        Utils.topicTitleIndex = this.topicTitleIndex;
        Utils.topicNum = this.topicNum;
        Utils.topicList = this.topicList;
        Utils.boolList = this.boolList;
        Utils.rightNum = this.rightNum;
        Utils.answerTimeText = this.answerTimeText;
        Debug.Log("OnPracticeClick_topicList:" + topicList[0]);
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/overPanel"));
        go.transform.SetParent(GameObject.Find("Canvas").transform, false);
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
    }
    public GameObject toggle;
    private string deleteName;
    public void ToggleActiveTrue(bool isActive , string name) //每次外面开启该按钮前，要设置该物体的名字
    {
        toggle.SetActive(isActive);
        this.deleteName = name;
    }

    public void DeleteChoose() //删除有关的
    {
        // A tick sends +1 and an untick sends -1. The static field is set before the message is
        // sent, and SendMessage runs the receiver synchronously, so GetTheToggleValue reads this
        // value.
        if (toggle.GetComponent<Toggle>().isOn)
        {
            PracticeRecords.deleteNum = 1; //开始计数
        }
        else
        {
            PracticeRecords.deleteNum = -1;
        }
        GameObject.Find("PracticeRecordsPanel").SendMessage("GetTheToggleValue", deleteName);
    }

    public void ToggleActiveFalse()
    {
        toggle.SetActive(false);
    }
}

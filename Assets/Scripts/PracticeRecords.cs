/*
 * Defines the serializable practice record types and shows the saved practice history as a list,
 * with a date header before each run of records that share practiceTime. Every OnEnable rebuilds
 * the rows from Utils.practiceDataList and names each row "PracticePre_" plus its list index;
 * selective deletion later uses those names to find the records to keep. Deletion takes three
 * steps: SetClearPanel shows a toggle on each row, GetTheToggleValue collects the ticked names,
 * and DeleteTheToggleChoose removes those rows. It then drops headers left without rows, rebuilds
 * the shared list from the surviving rows and rewrites Practice.json.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
//把模型数据封装并且序列化
[System.Serializable]
public class PracticeRecordData
{
    public int practiceTitleIndex;
    public string practiceTitleName; //标题名称
    public string practiceTitleEX; //标题名称
    public string practiceUseTime;
    public int rightNum;
    public int errorNum;
    public List<string> practiceRecordList;
    public List<int> practiceBoolList;
    public string practiceTime;

    
}
[System.Serializable]
public class PracticeRecordList
{
    /// <summary>
    /// The key "PracticeRecordJson" must match what InitAllData parses from the same file.
    /// </summary>
    public List<PracticeRecordData> PracticeRecordJson;
}

public class PracticeRecords : MonoBehaviour
{
    public Text myPracticeText;
    public GameObject deleteText;
    public GameObject clearPanel;
    public GameObject deletePanel;
    /// <summary>
    /// GameObject.Find returns only active objects, so "Content_Practice" and "tipsText" must be
    /// active when Awake runs. _tipsText is toggled later, so it cannot be looked up while hidden.
    /// </summary>
    GameObject practiceContent;

    GameObject _tipsText;


    /// <summary>
    /// Holds header and row objects in creation order, which is also their on-screen order. Header
    /// pruning and index recovery both depend on that order.
    /// </summary>
    List<GameObject> practiceContentChilds = new List<GameObject>();//记录practiceContent下的子物体
    void Awake()
    {
        practiceContent = GameObject.Find("Content_Practice");
        _tipsText = GameObject.Find("tipsText");
    }
    void OnEnable()
    {
        InitPracticeRecords();
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, but the tracking list is emptied at once so
    /// the rebuild starts clean.
    /// </summary>
    void DeleteChilds ()
    {
        for (int i = 0; i <practiceContentChilds.Count; i++)
        {
            Destroy(practiceContentChilds[i]);
        }
        practiceContentChilds.Clear();
        Debug.Log("DeleteChilds:" + practiceContentChilds.Count);
    }

    public void InitPracticeRecords()
    {
        DeleteChilds();
        // Utils.practiceDataList must not be null here; an empty list shows the tip text instead
        // of rows.
        int num = Utils.practiceDataList.Count;
        int allTopicNum = 0;
        int rightTopicNum = 0;

        if (num == 0)
        {
            _tipsText.SetActive(true);
            myPracticeText.text = "";
            deleteText.SetActive(false);
        }
        else
        {
            _tipsText.SetActive(false);
            deleteText.SetActive(true);
            for (int i = 0; i < num; ++i)
            {
                // A header is drawn before the first record and whenever practiceTime differs from
                // the previous record. For example, times A, A, B give header A, row 0, row 1,
                // header B, row 2. Only neighbours are compared, so records with equal times must
                // be adjacent to share a header.
                if (i == 0)
                {
                    CreateTimeRecords(Utils.practiceDataList[i]); //先画时间
                    
                }else if (!Utils.practiceDataList[i-1].practiceTime.Equals(Utils.practiceDataList[i].practiceTime))
                {
                    CreateTimeRecords(Utils.practiceDataList[i]); //先画时间
                    
                }
                CreatePracticeRecords(Utils.practiceDataList[i], i);
                allTopicNum = Utils.practiceDataList[i].rightNum + Utils.practiceDataList[i].errorNum + allTopicNum;
                rightTopicNum = Utils.practiceDataList[i].rightNum + rightTopicNum;
            }
            myPracticeText.text = "我的练习（已练" + allTopicNum + "题，其中" + rightTopicNum + "题答对）";
        }

        // The height allows 250 units per record row; headers add nothing.
        practiceContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, num * 250);
        Debug.Log("InitPracticeRecords:" + num);
    }

    void CreateTimeRecords(PracticeRecordData prd)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/timeText"));
        go.transform.SetParent(practiceContent.transform, false);
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.GetComponent<Text>().text = prd.practiceTime;
        practiceContentChilds.Add(go);
    }

    void CreatePracticeRecords(PracticeRecordData prd, int i)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/PracticePre"));
        go.name = "PracticePre_" + i;
        go.transform.SetParent(practiceContent.transform, false);
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.GetComponent<PracticePrefabs>().RefTextData(prd);
        practiceContentChilds.Add(go);
    }

    /// <summary>
    /// Every record row shows its toggle and receives its own name, so the name later returned by
    /// GetTheToggleValue identifies the row.
    /// </summary>
    public void SetClearPanel()
    {
        clearPanel.SetActive(true);
        foreach (GameObject go in practiceContentChilds)
        {
            if (go.name.Contains("PracticePre"))
            {
                go.GetComponent<PracticePrefabs>().ToggleActiveTrue(true, go.name);
            }
        }
    }

    /// <summary>
    /// Set by PracticePrefabs.DeleteChoose just before it sends GetTheToggleValue: 1 for a tick, -1
    /// for an untick.
    /// </summary>
    public static int deleteNum;
    /// <summary>
    /// Running count of ticked rows, shown in "clearText". It also gates DeleteTheToggleChoose.
    /// </summary>
    private int showDeleteNum;
    List<string> deleteList = new List<string>();
    public void GetTheToggleValue(string str)
    {
        Debug.Log("GetTheToggleValueAdd:" + str);
        // For example, tick two rows and untick one: 1 + 1 - 1 leaves 1.
        showDeleteNum += deleteNum;
        GameObject.Find("clearText").GetComponent<Text>().text = "清除记录(" + showDeleteNum + ")";
        Debug.Log("num:" + showDeleteNum);
        if (deleteNum == 1)
        {
            deleteList.Add(str);
        }else
        {
            // On an untick, the row's name is removed from the pending list.
            for (int i = 0; i < deleteList.Count; i++)
            {
                if (deleteList[i] == str)
                {
                    deleteList.Remove(deleteList[i]);
                }
            }
        }
    }
    public void DeleteTheToggleChoose()
    {
        // Nothing happens unless at least one row is ticked.
        if (showDeleteNum > 0)
        {
            for (int i = 0; i < deleteList.Count; i++)
            {
                for (int j = 0; j < practiceContentChilds.Count; j++)
                {
                    // Rows are matched by object name, which is "PracticePre_" plus the record's
                    // original index. Each match is destroyed and the count goes down by one.
                    if (practiceContentChilds[j].name == deleteList[i])
                    {
                        showDeleteNum--;
                        Destroy(practiceContentChilds[j]);
                        practiceContentChilds.Remove(practiceContentChilds[j]);
                    }
                }
            }
            deleteList.Clear();
            for (int i = 0; i < practiceContentChilds.Count; i++)
            {
                Debug.Log(practiceContentChilds[i].name);
            }
            GameObject.Find("clearText").GetComponent<Text>().text = "清除记录(" + showDeleteNum + ")";
            // Headers are pruned before ClearUtilList reads the surviving names, so only real rows
            // and headers that still have rows remain.
            DeleteTimePrefabs();
            ClearUtilList();
        }
        
    }

    /// <summary>
    /// A header directly followed by another header, or left last, has no rows under it and is
    /// removed. For example, [hA, r0, hB, r1] minus r0 becomes [hA, hB, r1], and hA is dropped.
    /// Instantiated headers keep the "timeText" prefab name with "(Clone)" appended, so Contains
    /// finds them.
    /// </summary>
    void DeleteTimePrefabs()
    {
        // Rows always follow a header, so a single remaining child is a header with nothing under
        // it.
        if (practiceContentChilds.Count == 1)
        {
            Destroy(practiceContentChilds[practiceContentChilds.Count - 1]);
            practiceContentChilds.Remove(practiceContentChilds[practiceContentChilds.Count - 1]);
        }
        else if (practiceContentChilds.Count > 1)
        {
            for (int i = 1; i < practiceContentChilds.Count; i++)
            {
                if (practiceContentChilds[i].name.Contains("timeText") && practiceContentChilds[i - 1].name.Contains("timeText"))
                {
                    Destroy(practiceContentChilds[i - 1]);
                    practiceContentChilds.Remove(practiceContentChilds[i - 1]);
                }
            }

            if (practiceContentChilds[practiceContentChilds.Count - 1].name.Contains("timeText"))
            {
                Destroy(practiceContentChilds[practiceContentChilds.Count - 1]);
                practiceContentChilds.Remove(practiceContentChilds[practiceContentChilds.Count - 1]);
            }
        }

        // With nothing left, the view returns to its empty state.
        if (practiceContentChilds.Count == 0)
        {
            clearPanel.SetActive(false);
            deletePanel.SetActive(false);
            deleteText.SetActive(false);
            _tipsText.SetActive(true);
            myPracticeText.text = "";
        }
    }

    void ClearUtilList()
    {
        List<PracticeRecordData> cleanPracticeDataList = new List<PracticeRecordData>(); //保存要的practice预制内容
        for (int i = 0; i < practiceContentChilds.Count; i++)
        {
            string[] nameString = practiceContentChilds[i].name.Split('_');
            string str = practiceContentChilds[i].name;
            if (str.Contains("timeText"))
            {
                Debug.Log(str);
            }
            else
            {
                // The number after the underscore is the row's index in the old
                // Utils.practiceDataList. The list has not been replaced yet, so surviving
                // "PracticePre_2" copies record 2. Header names are skipped.
                int index = int.Parse(nameString[nameString.Length-1]);
                cleanPracticeDataList.Add(Utils.practiceDataList[index]);
                Debug.Log(str);
            }
        }
        Utils.practiceDataList.Clear(); //先彻底release掉
        Utils.practiceDataList = cleanPracticeDataList;
        clearPanel.SetActive(false);
        // Rebuilding renumbers the rows 0..n-1 so their names match the new list before the next
        // deletion.
        InitPracticeRecords();
        if (Utils.isApp)
        {
            // The file is overwritten with the reduced list, at the same location InitAllData
            // reads.
            path = Application.persistentDataPath + "/Practice.json";
            MemoryPracticeTopicForAppAgain(path);
        }
        else
        {
            MemoryPracticeTopicForAppAgain(windowPath);
        }
    }

    public void CloseClear()
    {
        clearPanel.SetActive(false);
        foreach (GameObject go in practiceContentChilds)
        {
            if (go.name.Contains("PracticePre"))
            {
                go.GetComponent<PracticePrefabs>().ToggleActiveTrue(false, go.name);
            }
        }
    }

    public void SetDeletePanel()
    {
      
        deletePanel.SetActive(true);
    }

    string windowPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    string path;
    /// <summary>
    /// Resets the view, the pending deletion names and the counter, then saves an empty list so the
    /// next launch loads no records.
    /// </summary>
    public void ClearAllPracticeRecords()
    {
        clearPanel.SetActive(false);
        deletePanel.SetActive(false);
        deleteText.SetActive(false);
        _tipsText.SetActive(true);
        myPracticeText.text = "";
        DeleteChilds();
        deleteList.Clear();
        showDeleteNum = 0;
        Utils.practiceDataList = new List<PracticeRecordData>();
        if (Utils.isApp)
        {
            path = Application.persistentDataPath + "/Practice.json";
            MemoryPracticeTopicForAppAgain(path);
        }
        else
        {
            MemoryPracticeTopicForAppAgain(windowPath);
        }
    }

    void MemoryPracticeTopicForAppAgain(string path)
    {
        // The list is wrapped in PracticeRecordList, giving the same shape InitAllData parses
        // back. File.WriteAllText replaces any existing content.
        string json = JsonUtility.ToJson(new PracticeRecordList { PracticeRecordJson = Utils.practiceDataList });
        File.WriteAllText(path, json, System.Text.Encoding.UTF8);
    }
}

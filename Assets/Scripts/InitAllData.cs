/*
 * Defines the serializable error record types and, at scene start, loads saved practice and error
 * records from JSON into Utils. Awake picks the file locations: persistentDataPath when
 * Utils.isApp is set, otherwise the desktop paths from the field initializers. It also restores
 * the music setting from PlayerPrefs. Start, which Unity runs after every Awake, reads both files
 * and then asks AndroidManager to show an ad.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
//在游戏运行时数据
[System.Serializable]
public class ErrorData
{
    public string errorTitleName; //记录标题
    public int errorTitleIndex;
    public string errorTopicName; //记录做错题
    public int errorTopicIndex; //记录做错题的次数
    public List<string> errorRecordList; //记录每次做错的题
}

[System.Serializable]
public class ErrorDataList
{
    /// <summary>
    /// JsonUtility matches JSON keys to field names, so the saved file must use the key
    /// "ErrorJson".
    /// </summary>
    public List<ErrorData> ErrorJson;
}

public class InitAllData : MonoBehaviour
{
    /// <summary>
    /// These desktop paths are used only when Utils.isApp is false.
    /// </summary>
    string windowPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Practice.json";
    string windowErrorPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "/Error.json";
    //在游戏发布后的地址为Android目录下的data目录下
    string appPath;
    string appErrorPath;
    private void Awake()
    {
        if (Utils.isApp)
        {
            appPath = Application.persistentDataPath + "/Practice.json";
            appErrorPath = Application.persistentDataPath + "/Error.json";
        }
        //记录背景音乐的选择
        if (PlayerPrefs.GetInt("music") == 1)
        {
            Utils.isMusic = true;
        }
        else
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so music starts off until the user
            // switches it on. This overrides the true initial value in Utils.
            Utils.isMusic = false;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if (Utils.isApp)
        {
            ReadPracticeTopicForApp(appPath);
            ReadErrorDataForApp(appErrorPath);
        }
        else
        {
            ReadPracticeTopicForApp(windowPath);
            ReadErrorDataForApp(windowErrorPath); 
        }
        //初始化的时候先显示广告页面
        AndroidManager.GetInstance().ShowAD(0);
    }

    void ReadPracticeTopicForApp(string path)
    {

        // When the file is absent, Utils.practiceDataList keeps its current value, which at launch
        // is the empty list from Utils.
        if (File.Exists(path))
        {
            StreamReader reader = new StreamReader(path);
            if (reader == null)
            {
                Utils.practiceDataList = null;
                return;
            }
            string msg = reader.ReadToEnd();
            // An empty file is skipped and leaves the list unchanged. Non-empty text is parsed as
            // a PracticeRecordList wrapper and its inner list replaces the shared one.
            if (msg.Length > 0)
            {
                Utils.practiceDataList = JsonUtility.FromJson<PracticeRecordList>(msg).PracticeRecordJson;
            }
            reader.Close();
        }
    }

    void ReadErrorDataForApp(string path)
    {
        
        // The same pattern as the practice file. A missing or empty Error.json leaves
        // Utils.errorDataList as it was.
        if (File.Exists(path))
        {
            StreamReader reader = new StreamReader(path);
            if (reader == null)
            {
                Utils.errorDataList = null;
                return;
            }
            string msg = reader.ReadToEnd();
            if (msg.Length > 0)
            {
                Utils.errorDataList = JsonUtility.FromJson<ErrorDataList>(msg).ErrorJson;
            }
            reader.Close();
        }
    }

    public void GetAppWay(string way)
    {
    }
}

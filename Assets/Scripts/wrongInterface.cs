/*
 * Rebuilds the wrong-question list each time its object is enabled. Old entries are destroyed,
 * then Utils.errorDataList is grouped by errorTitleIndex and one unitPrefab is created per
 * non-empty group; when the list is empty, the chapter panel is hidden and a tip shown instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class wrongInterface : MonoBehaviour
{
    private List<GameObject> errorDataChilds = new List<GameObject>();
    public GameObject _chapterPanel;
    public GameObject _tips;
    private GameObject errorContent;

    private int num;

    void Awake()
    {
        // Looked up once in Awake, so an active object named Content_Wrong must exist when this
        // one wakes.
        errorContent = GameObject.Find("Content_Wrong");
    }
    void OnEnable()
    {
        InitErrorData();
 
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitErrorData()
    {
        DeleteChilds();
        //错误数据集合中有数据
        if (Utils.errorDataList.Count > 0)
        {
            _chapterPanel.SetActive(true);
            _tips.SetActive(false);
            SortTheData();
        }
        else {
            _chapterPanel.SetActive(false);
            _tips.SetActive(true);
        }
    }

    /// <summary>
    /// 根据分类进行排序
    /// </summary>
    private void SortTheData()
    {
        int l = Utils.errorDataList.Count;
        num = 0;
     
        // Groups follow the order of Utils.volumeText indices; entries whose errorTitleIndex lies
        // outside 0 to volumeText.Length - 1 end up in no group.
        for (int j = 0; j < Utils.volumeText.Length; j++)
        {

            List<ErrorData> mList = new List<ErrorData>();
            for (int i = 0; i < l; i++)
            {
                if (j == Utils.errorDataList[i].errorTitleIndex)
                {
                    mList.Add(Utils.errorDataList[i]);

                }
            }
            if (mList.Count > 0)
            {
                num++;
                CreateErrorUnit(mList);
            }
        }
        // The scroll content is sized at 150 units per group, e.g. 3 groups give a height of 450.
        errorContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 150 * num);
    }
    /// <summary>
    /// 创建错题预设件
    /// </summary>
    /// <param name="DataList"></param>
    private void CreateErrorUnit(List<ErrorData> DataList)
    {
        GameObject errorUnit = Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/unitPrefab"));
        errorUnit.transform.SetParent(errorContent.transform, false);
        errorUnit.transform.localPosition = new Vector3(0, 0, 0);
        errorUnit.transform.localScale = new Vector3(1, 1, 1);

        errorUnit.GetComponent<UnitPre>().RefTextData(DataList);

        errorDataChilds.Add(errorUnit);

    }
    //清理生成的错题预制件
    private void DeleteChilds()
    {
        // Entries from the previous enable are destroyed first so they don't pile up.
        for (int i = 0; i < errorDataChilds.Count; i++)
        {
            Destroy(errorDataChilds[i]);
        }
        errorDataChilds.Clear();
    }


}

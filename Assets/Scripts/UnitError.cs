/*
 * Shows one unit's wrong questions as a scrollable list and tracks which topics the user picks.
 * RefTextData fills Content_Unit with a header for each topic that has records, followed by one
 * row per recorded question. Each header is given its topic index, which SelectedUnitToggle and
 * UnselectedCellToggle look up to keep chooseNum and SelectedDataList in step. The selection then
 * feeds either IntensiveExercises, which hands it to Utils and opens the practice panel, or
 * PrintWrongQuestion, which sends it to AndroidManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitError : MonoBehaviour
{
    public Text _unit;
    public Text _num;
    public Text _chooseNum;
    public Toggle _selectAll;
    /// <summary>
    /// Question count over all topics, copied from RefTextData's local total and shown when
    /// select-all is turned on.
    /// </summary>
    private int totalnum = 0;
    /// <summary>
    /// Question count in the currently picked topics; IntensiveExercises only proceeds when it is
    /// above zero.
    /// </summary>
    private int chooseNum = 0;
    /// <summary>
    /// Number of question rows created; it is never reset, so a second RefTextData call adds to the
    /// earlier count.
    /// </summary>
    private int mHeight = 0;
    public GameObject btnTips;
    List<ErrorData> _theDataList = new List<ErrorData>();
    /// <summary>
    /// Every header and row instantiated, in creation order; select-all finds the headers in it by
    /// name.
    /// </summary>
    List<GameObject> UnitErrorChilds = new List<GameObject>();
    /// <summary>
    /// Topics picked for practice or printing; this same list object is handed to Utils.
    /// </summary>
    List<ErrorData> SelectedDataList = new List<ErrorData>();

    //展示数据
    public void RefTextData(List<ErrorData> _errorData)
    {
        int totalnum = 0;
        this._theDataList = _errorData;
        _chooseNum.text = "全选（已选择0道题）";
        // The title comes from the first entry, so the list must hold at least one.
        _unit.text = _theDataList[0].errorTitleName;
        for (int i = 0; i < _theDataList.Count; i++)
        {
            // Topics with no records get neither a header nor rows.
            if (_theDataList[i].errorRecordList.Count > 0)
            {
                totalnum += _theDataList[i].errorRecordList.Count;

                CreateTopicUnit(_theDataList[i].errorTopicName, i);

                for (int j = 0; j < _theDataList[i].errorRecordList.Count; j++)
                {
                    // Keeps only the part before the first '=', so "3+4=7" becomes "3+4=" and the
                    // answer is hidden.
                    string Question = _theDataList[i].errorRecordList[j].Split('=')[0] + "=";
                    mHeight += 1;
                    CreateFormulaUnit(Question);
                }
            }
        }
       
        _num.text ="共"+ totalnum.ToString() + "道题";
        this.totalnum = totalnum;

        Debug.Log("UnitError:" + _errorData.Count);
        // Height counts only question rows at 105 each, so 4 rows give 420; headers add nothing.
        GameObject.Find("Content_Unit").GetComponent<RectTransform>().sizeDelta = new Vector2(0, 105 * mHeight);
    }
    //创建题目小类
    void CreateTopicUnit(string topic,int index)
    {
        GameObject tagUnit = Instantiate(Resources.Load<GameObject>("Prefabs/titleChoose"));
        tagUnit.transform.SetParent(GameObject.Find("Content_Unit").transform, false);
        tagUnit.transform.localScale = new Vector3(1, 1, 1);
        tagUnit.GetComponentInChildren<Text>().text = topic;
        // i is the topic's position in _theDataList, the index the selection handlers use.
        tagUnit.GetComponent<UnitTitlehoose>().RefTextData(index);
        UnitErrorChilds.Add(tagUnit);
    }
    //创建公式单元
    void CreateFormulaUnit(string formula)
    {
        GameObject formulaUnit = Instantiate(Resources.Load<GameObject>("Prefabs/formulaUnit"));
        formulaUnit.transform.SetParent(GameObject.Find("Content_Unit").transform, false);
        formulaUnit.transform.localScale = new Vector3(1, 1, 1);
        formulaUnit.GetComponentInChildren<Text>().text = formula;
        UnitErrorChilds.Add(formulaUnit);

    }
    //关闭并销毁自身
    public void CloseAndDestory() {
        Destroy(this.gameObject);
    }

    //被选择小题Toggle事件
    public void SelectedUnitToggle(int index)
    {
        Debug.Log("SelectedUnitToggle:"+index);
        // Adds all of the topic's records, so picking a topic with 3 records raises the count by
        // 3.
        chooseNum+= _theDataList[index].errorRecordList.Count;
        SelectedDataList.Add(_theDataList[index]);
        _chooseNum.text = "全选（已选择" + chooseNum + "道题）";
    }

    //考虑取消小题Toggle事件
    public void UnselectedCellToggle(int index)
    {
        Debug.Log("UnselectedCellToggle:" + index);
        chooseNum -= _theDataList[index].errorRecordList.Count;
        SelectedDataList.Remove(_theDataList[index]);
        _chooseNum.text = "全选（已选择" + chooseNum + "道题）";
    }

    //选择全部小题
    public void SelectedAllUnitToggle() {
        if (_selectAll.isOn)
        {
            _chooseNum.text = "全选（已选择" + totalnum + "道题）";
            for (int i=0;i< UnitErrorChilds.Count;i++) {
                // Instantiate names clones after the prefab with a "(Clone)" suffix, so headers
                // match "titleChoose" while question rows from formulaUnit do not.
                if (UnitErrorChilds[i].name.Contains("titleChoose")) {
                    UnitErrorChilds[i].GetComponentInChildren<Toggle>().isOn = true;
                }
            }
            // The list is rebuilt rather than added to, so topics already picked one by one are
            // not listed twice.
            SelectedDataList.Clear();
            for (int i = 0; i < _theDataList.Count; i++)
            {
                if (_theDataList[i].errorRecordList.Count > 0)
                {
                    SelectedDataList.Add(_theDataList[i]);
                }
            }
        }
        else {
            _chooseNum.text = "全选（已选择0道题）";
            for (int i = 0; i < UnitErrorChilds.Count; i++)
            {
                if (UnitErrorChilds[i].name.Contains("titleChoose"))
                {
                    UnitErrorChilds[i].GetComponentInChildren<Toggle>().isOn = false;
                }
            }
            SelectedDataList.Clear();
        }
    }
    //打开强化界面
    public void IntensiveExercises()
    {
        if (chooseNum > 0)
        {
            // Passes the selection through static Utils fields before this panel destroys itself.
            Utils.isError = true;
            Utils.topicNum = chooseNum;
            Utils.SelectedDataList = this.SelectedDataList;
            SetComputeViewActive();
            CloseAndDestory();

        }
        else {
            btnTips.SetActive(true);
            btnTips.GetComponentInChildren<Text>().text = "未选择练习的题目哦！";
            // Invoke finds TipsVisible by name, so renaming that method stops the tip from hiding
            // after 2 seconds.
            Invoke("TipsVisible", 2);
        }
    }

    void SetComputeViewActive()
    {
        GameObject ComputePanel = Instantiate(Resources.Load<GameObject>("Prefabs/computePanel"));
        ComputePanel.transform.SetParent(GameObject.Find("Canvas").transform, false);
        ComputePanel.transform.localPosition = new Vector3(0, 0, 0);
        ComputePanel.transform.localScale = new Vector3(1, 1, 1);
        // Drops the "(Clone)" suffix that Instantiate adds to the name.
        ComputePanel.name = "computePanel";
    }

    public void PrintWrongQuestion() {
        if (SelectedDataList.Count > 0)
        {
            // Builds the title, a slash, then each question ending in "=;". For example, title U1
            // with records 3+4=7 and 5-2=3 gives "U1/3+4=;5-2=;". The title is taken from the
            // first picked topic only.
            string tag = SelectedDataList[0].errorTitleName + "/";
            for (int i = 0; i < SelectedDataList.Count; i++)
            {
                for (int j = 0; j < SelectedDataList[i].errorRecordList.Count; j++)
                {
                    string Question = SelectedDataList[i].errorRecordList[j].Split('=')[0] + "=;";
                    tag += Question;
                }
            }
            Debug.Log(tag);
            AndroidManager.GetInstance().PrintTheTitle(tag);

        }
        else
        {
            btnTips.SetActive(true);
            btnTips.GetComponentInChildren<Text>().text = "未选择打印的题目哦！";
            Invoke("TipsVisible", 2);
        }
    }

    void TipsVisible(){
        btnTips.SetActive(false);
    }
}

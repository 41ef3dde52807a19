/*
 * Summary card for one unit of wrong questions. RefTextData keeps the list and shows its title and
 * total record count. A click opens a unitPanel under wrongInterfacePanel and hands that same list
 * to UnitError.RefTextData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitPre : MonoBehaviour {

    public Text _unit;
    public Text _num;
    List<ErrorData> _theDataList = new List<ErrorData>();
    //展示数据
    public void RefTextData(List<ErrorData> _errorData)
    {
        int totalnum = 0;
        this._theDataList = _errorData;
        // Needs at least one entry for the title; empty topics add zero to the total.
        _unit.text = _theDataList[0].errorTitleName;
        for (int i = 0; i < _theDataList.Count; i++)
        {
            totalnum += _theDataList[i].errorRecordList.Count;
        }     
        _num.text = totalnum + "道错题";
        Debug.Log("UnitPre:" + _errorData.Count);
    }
    //单元单击事件
    public void UnitOnClick() {
        GameObject unitPanel = Instantiate(Resources.Load<GameObject>("Prefabs/unitPanel"));
        unitPanel.name = "unitPanel";
        unitPanel.transform.SetParent(GameObject.Find("wrongInterfacePanel").transform,false);
        unitPanel.transform.localScale = new Vector3(1, 1, 1);
        unitPanel.GetComponent<UnitError>().RefTextData(this._theDataList);
    }
}

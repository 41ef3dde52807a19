/*
 * Picks the panel to show on start: error review when Utils.isError is set, unit conversion for
 * topic index 30, 31 or 104, and the number panel otherwise. DraftBtn opens the draft panel.
 */
using UnityEngine;

public class computeManager : MonoBehaviour
{
    public GameObject numCompute;

    /// <summary>
    /// 单位换算
    /// </summary>
    public GameObject unitConversion;

    public GameObject errorCompute;

    //走马灯
    public GameObject tipsPanel;

    //草稿纸
    public GameObject draftPanel;

    void Start()
    {
        if (Utils.isError)
        {
            errorCompute.SetActive(true);
        }
        else
        {
            if (Utils.topicTitleIndex == 30 || Utils.topicTitleIndex == 31 || Utils.topicTitleIndex == 104)
                unitConversion.SetActive(true);
            else
                numCompute.SetActive(true);

        }

    }

    public void DraftBtn()
    {
        draftPanel.SetActive(true);
    }
}

/*
 * Builds the list of selectable topic panels for one knowledge group and records the topic the
 * user picks. Start takes the number after the last underscore in this object's name and passes
 * the matching pair of title and example arrays from Utils to CreateChoosePanels.
 * CreateChoosePanels instantiates one choosePanel prefab per title under "aContent_" plus that
 * number and puts every panel's toggle in this object's ToggleGroup. Turning a toggle on calls
 * OnToggleClick, which writes the choice into the shared Utils fields, asks "BGImage" to refresh
 * and destroys "chooseBG".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ChooseKnowledgeMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        string[] list = gameObject.transform.name.Split('_');
        // int.Parse throws when the last underscore-separated part is not a number. A name with no
        // underscore is parsed whole. An index outside 0–5 matches no branch, so no panels are
        // created.
        int index = int.Parse(list[list.Length - 1]);
        // Each branch passes the same number as flag. Panels for group n therefore go into
        // "aContent_n" and get names starting at n*10.
        if (index == 0)
        {
            CreateChoosePanels(Utils.addAndSubtractText.Length, Utils.addAndSubtractText, Utils.addAndSubtractEx, 0);
        }else if (index == 1)
        {
            CreateChoosePanels(Utils.multiplicationOneText.Length, Utils.multiplicationOneText, Utils.multiplicationOneEx, 1);
        }else if (index == 2)
        {
            CreateChoosePanels(Utils.multiplicationTwoText.Length, Utils.multiplicationTwoText, Utils.multiplicationTwoEx, 2);
        }
        else if (index == 3)
        {
            CreateChoosePanels(Utils.unitConversionText.Length, Utils.unitConversionText, Utils.unitConversionEx, 3);
        }
        else if (index == 4)
        {
            CreateChoosePanels(Utils.divisionTwoText.Length, Utils.divisionTwoText, Utils.divisionTwoEx, 4);
        }
        else if (index == 5)
        {
            CreateChoosePanels(Utils.mixedOperatioText.Length, Utils.mixedOperatioText, Utils.mixedOperatioEx, 5);
        }
    }
    
    
    /// <summary>
    /// count comes from the title array's length and ex is read at the same positions, so ex must
    /// be at least as long as s.
    /// </summary>
    void CreateChoosePanels(int count, string[] s , string [] ex, int flag)
    {
        
        for (int i = 0; i < count; ++i)
        {
            GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/choosePanel"));
            go.transform.parent = GameObject.Find("aContent_" + flag ).transform;
            // Assigning transform.parent keeps the world pose, so local position and scale are
            // reset afterwards to put the panel at the container origin at unit scale.
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.Find("title_1").GetComponent<Text>().text = s[i];
            go.transform.Find("title_2").GetComponent<Text>().text = ex[i];
            // The name packs group and position as flag*10+i. For example, group 3, second title
            // gives "31", which OnToggleClick parses back into Utils.topicTitleIndex. The names
            // stay distinct only while a group has fewer than ten titles.
            go.name = (flag*10 +i).ToString();
            go.transform.Find("chooseBtn").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
            go.transform.Find("chooseBtn").GetComponent<Toggle>().onValueChanged.
                AddListener(delegate (bool isOn)
                {
                    // The texts are read from the panel when the click happens, so the handler
                    // reports whatever the panel shows.
                    OnToggleClick(go.transform.Find("title_1").GetComponent<Text>().text, go.transform.Find("title_2").GetComponent<Text>().text, go.name, isOn);
                });
        } 
    }

    public void OnToggleClick(string topicTitle, string topicTitleEx , string index, bool b)
    {
        // Within a ToggleGroup, the toggle that switches off also fires with false, so only the
        // switch-on event changes the selection.
        if (b)
        {
            Utils.topicTitleIndex = int.Parse(index);
            Utils.topicTitle = topicTitle;
            Utils.topicTitleEx = topicTitleEx;
            GameObject.Find("BGImage").SendMessage("RefreshVolumeChoose");
            Destroy(GameObject.Find("chooseBG"), 0.3f);
        }
        
    }
}

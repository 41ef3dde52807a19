/*
 * Sets up one expandable title row. The number after the last underscore in its object name picks
 * a logo sprite and a label from Utils.volumeText. Its toggle joins the ToggleGroup of the object
 * whose name GetValueFromVolume supplied. Turning the toggle on shows showBg, enlarges the row and
 * passes the title index to TitleChoose; turning it off hides showBg and shrinks the row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class TitleContorl : MonoBehaviour
{
    // Start is called before the first frame update
    public Image logo;
    public GameObject showBg;
    GameObject volume;
    public Toggle open;
    public Text knowledgeText;
    int currentTitleIndex;
    string parentName;
    int spriteIndex;
    void Start()
    {
        string[] number = gameObject.transform.name.Split('_');
        currentTitleIndex = int.Parse(number[number.Length - 1]);
        // Indices from 5 up belong to the second volume, so sprite numbers restart at 0. For
        // example, title 7 loads logo_2 and title 3 loads logo_3.
        if (currentTitleIndex > 4)
        {
            spriteIndex = currentTitleIndex - 5;
            logo.sprite = Resources.Load<Sprite>("Textures/logo_" + spriteIndex);
        }
        else
        {
            logo.sprite = Resources.Load<Sprite>("Textures/logo_" + currentTitleIndex);
        }
        
        knowledgeText.text = Utils.volumeText[currentTitleIndex];
        
        // parentName must be set before Start runs. The volume scripts call GetValueFromVolume
        // right after Instantiate, before the new object's first Start.
        open.GetComponent<Toggle>().group = GameObject.Find(parentName).GetComponent<ToggleGroup>();
        open.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool isOn)
        {
            OpenTitle(isOn);
        });

    }

    public void GetValueFromVolume(string name)
    {
        this.parentName = name; //获取传来的volume1/2名字，为了获取他的toggleGroup
    }
    public void OpenTitle(bool isOn)
    {
        
            if (isOn)
            {
                showBg.SetActive(true);
                // The row is 750 wide. It is 550 tall when open and 130 when closed, so the list
                // reflows around the expanded section.
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(750, 550);
                showBg.GetComponent<TitleChoose>().TitleContorlValue(currentTitleIndex);
                //打开的时候显示，显示是哪一个，
            }
            else
            {
                showBg.SetActive(false);
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(750, 130);
                //关闭的时候为了节省空间，要变小
            }
        
    }
}

/*
 * Shows one panel from chooseChild for a chosen title index and sets the heading from
 * Utils.volumeText. NewTitle maps title indices 0, 1, 2, 4, 6 and 7 to panels 0–5. Any other index
 * leaves both the panels and the heading unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class chooseWhichOneClick : MonoBehaviour
{
    public GameObject[] chooseChild;
    public Text title;
    int currentTitleIndex;
    public void NewTitle(int index)
    {
        Debug.Log(index);
        currentTitleIndex = index;
        switch (index)
        {
            case 0:
                ChooseChildSetActive(0); //加减法
                break;
            case 1:
                ChooseChildSetActive(1); //乘法1-2
                break;
            case 2:
                ChooseChildSetActive(2); //乘法2-2
                break;
            case 4:
                ChooseChildSetActive(3); //除法1-2
                break;
            case 6:
                ChooseChildSetActive(4); //混合运算
                break;
            case 7:
                ChooseChildSetActive(5);
                break;
        }
        
    }

    void ChooseChildSetActive(int index)
    {
        // The heading uses the title index, not the panel index; for example, title 4 shows
        // volumeText[4] with panel 3.
        title.text = Utils.volumeText[currentTitleIndex];
        // Every other panel is deactivated, so at most one panel is visible after a call.
        for (int i = 0; i < chooseChild.Length; i++)
        {
            if (i == index)
            {
                
                chooseChild[i].SetActive(true);
            }
            else
            {
                
                chooseChild[i].SetActive(false);
            }
        }
    }

    public void CloseAndDestory()
    {
        Destroy(gameObject);
    }
}

/*
 * Drives the settings panel. It matches the two music toggles to Utils.isMusic, disables the
 * ad-removal button once a purchase is recorded, and forwards purchase, share and exit requests to
 * AndroidManager. Music choices are saved under the PlayerPrefs key "music" (1 on, 0 off), the key
 * InitAllData reads at startup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MySetPanel : MonoBehaviour
{
    public GameObject setPanel;
    public GameObject versionPanel;
    public Button vipBtn;
    public Button allVersionBtn;
    public Toggle musicOn;
    public Toggle musicOff;
    // Start is called before the first frame update
    void Start()
    {
        if (Utils.isMusic)
        {
            musicOn.isOn = true;
            musicOff.isOn = false;
        }
        else
        {
            musicOn.isOn = false;
            musicOff.isOn = true;
        }
        // Only whether the key exists matters, not its value.
        if (PlayerPrefs.HasKey("isBuyAds"))
        {
            vipBtn.interactable = false;
            vipBtn.GetComponentInChildren<Text>().text = "付费去广告(已支付)";
        }
    }

    public void VipAppPay()
    {
        AndroidManager.GetInstance().MyGetJavaFunc(0);
    }

    //购买成功 付费后回调
    public void VipPaySuccess(string result)
    {
        // The result string is only logged. Any call to this method marks the purchase and locks
        // the button.
        Debug.Log("result:" + result);

        PlayerPrefs.SetString("isBuyAds", "yes");
        vipBtn.interactable = false;
        vipBtn.GetComponentInChildren<Text>().text = "付费去广告(已支付)";
    }

    public void ShareApp()
    {
        AndroidManager.GetInstance().ShareApp();
    }

    public void VersionApp()
    {
        versionPanel.SetActive(true);
    }

    public void SetApp()
    {
        setPanel.SetActive(true);
    }

    public void MusicON()
    {
        // Switching between the two toggles fires both handlers. Checking isOn lets only the
        // toggle that just turned on write the setting.
        if (musicOn.isOn)
        {
            PlayerPrefs.SetInt("music", 1);
            Utils.isMusic = true;
        }
    }

    public void MusicOFF()
    {
        if (musicOff.isOn)
        {
            PlayerPrefs.SetInt("music", 0);
            Utils.isMusic = false;
        }
    }

    public void ExitApp()
    {
        AndroidManager.GetInstance().ExitApp();
    }
}

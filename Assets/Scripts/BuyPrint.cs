/*
 * Panel button handlers: one calls the Android manager's Java function with argument 1, the other
 * destroys this object.
 */
using UnityEngine;

public class BuyPrint : MonoBehaviour
{
    public void NeedBuyPrint()
    {
        AndroidManager.GetInstance().MyGetJavaFunc(1);
    }

    public void CloseBuyPrint()
    {
        Destroy(gameObject);
    }

}

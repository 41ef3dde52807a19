using UnityEngine;
using UnityEngine.UI;

public class ErrorInterface : MonoBehaviour
{
    public GameObject wrongInterface;
    // Start is called before the first frame update

    
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// wrongInterface must be assigned in the Inspector.
    /// </summary>
    public void ShowWrongInterface()
    {
        wrongInterface.SetActive(true);
    }
}

using UnityEngine;

/// <summary>
/// Holds the download base address and the download buttons; the frame methods do nothing.
/// </summary>
public class VersionDownLoad : MonoBehaviour
{
    string downWay = "http://downloads.example:8090/download/";
    public GameObject[] downBtn;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}

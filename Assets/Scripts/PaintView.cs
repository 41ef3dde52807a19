/*
 * Draws freehand strokes with the mouse. Each press creates a PaintBrush instance, and each held
 * frame appends the cursor's world position to its LineRenderer. Every stroke is kept in lineInfo
 * so ClearLine can destroy them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PaintView : MonoBehaviour
{

    private GameObject clone;
    private LineRenderer line;
    private Vector3 mouseWorldPos;
    private int index = 0;
    private GameObject tf;
    private List<GameObject> lineInfo;
    void Start()
    {
        lineInfo = new List<GameObject>();
        tf = Resources.Load<GameObject>("Prefabs/PaintBrush");
    }
    void Update()
    {
        //生成画刷
        if (Input.GetMouseButtonDown(0))
        {

            // The new stroke keeps the prefab's position but takes this object's rotation.
            clone = GameObject.Instantiate(tf, tf.transform.position, transform.rotation);
            line = clone.GetComponent<LineRenderer>();
            line.startWidth = 0.05f;
            index = 0;
            lineInfo.Add(clone);
        }
        //按住鼠标绘画
        if (Input.GetMouseButton(0))
        {
            // index is the stroke's point count and restarts at 0 on each press, so point n goes
            // into slot n-1.
            index++;
            line.positionCount = index;
            // Points are placed 15 units in front of the main camera.
            mouseWorldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 15f));//将鼠标屏幕坐标转换为世界坐标
            line.SetPosition(index - 1, mouseWorldPos);
        }
    }

    //清除画线痕迹
    public void ClearLine()
    {
        for(int i=0; i<lineInfo.Count; i++)
        {
            Destroy(lineInfo[i]);
        }
        lineInfo.Clear();
    }
    //关闭画板界面
    public void Close()
    {
        ClearLine();
        this.gameObject.SetActive(false);
    }
}

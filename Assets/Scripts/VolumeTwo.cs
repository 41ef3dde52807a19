/*
 * Creates title rows 5 to 11 under "Content_2" whenever this object is enabled and destroys them
 * when it is disabled. Each row is named "titlePrefabs_" plus its index, which TitleContorl
 * parses, and receives this object's name so its toggle can join this object's ToggleGroup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class VolumeTwo : MonoBehaviour
{
    
    
    private List<GameObject> titleChilds = new List<GameObject>();
    //volume只要是生成就ok
    private void OnEnable()
    {
        
            InitChilds();
        
    }

    void DeleteChilds()
    {
        for (int i = 0; i < titleChilds.Count; ++i)
        {
            Destroy(titleChilds[i]);
        }
        // Clearing the list ensures the next enable starts from an empty list.
        titleChilds.Clear();
    }

    void InitChilds()
    {
        for (int i = 5; i < 12; i++)
        {
            GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/titlePrefabs"));
            
            go.transform.SetParent(GameObject.Find("Content_2").transform, false);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.name = "titlePrefabs_" + i;
            go.GetComponent<TitleContorl>().GetValueFromVolume(gameObject.name); //设置了下次执行的时候要调用的父类名称
            titleChilds.Add(go);
        }
    }
    private void OnDisable()
    {
        DeleteChilds();
    }
}

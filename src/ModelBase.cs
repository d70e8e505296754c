/*
 * Base for draggable models. Awake caches the camera on the object tagged Player. OnMouseDown, run
 * as a coroutine, moves the object with the pointer while the left button is held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModelBase : MonoBehaviour
{
    [HideInInspector]
    public Camera ca;
   

    public void Ww()
    {

    }
    protected virtual void Awake()
    {
        ca = GameObject.FindWithTag("Player").GetComponent<Camera>();
    }
    // Use this for initialization
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

    }
    public IEnumerator OnMouseDown()//事件

    {

        //screenSpace这个就是你要移动物体外形的Z轴位置，你可以转一点点角度就知道，screenSpace作用是获取物体在世界坐标系的Z轴位置
        Vector3 screenSpace = ca.WorldToScreenPoint(transform.position);
        // The offset keeps the grabbed point under the pointer, so the object does not snap its
        // centre to the cursor.
        Vector3 offset = transform.position - ca.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        while (Input.GetMouseButton(0))
        {

            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = ca.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = curPosition;
            // The loop ends on the first fixed step after the left button is released.
            yield return new WaitForFixedUpdate();
        }

    }
}

/*
 * Tints a placement cube red while it overlaps any collider not tagged Role, and green once the
 * last recorded obstacle leaves. Object_Up and Object_Down move the parent object vertically in
 * two-unit steps. They act only while that object is the one selected in UiManager.OptForObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BuildingSize : MonoBehaviour
{
    RaycastHit hit;
    public GameObject ObjectControl;
    public string lastTag;
    public GameObject ter;
    Vector3 BoxV3;

    /// <summary>
    /// 放置砖块碰撞检测
    /// 碰撞到非Role物体时标红，并记录其标签
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        if(other!=null)
        {
            if (other.tag != "Role")
            {
                // Accessing material creates a per-renderer material instance, so the tint affects
                // only this cube.
                gameObject.GetComponent<Renderer>().material.color = Color.red;
                lastTag = other.tag;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // lastTag holds only the last tag seen. Exit turns the cube green only if the leaving
        // collider has that tag. If another obstacle still overlaps, OnTriggerStay turns it red
        // again on the next physics step.
        if (lastTag!=null)//判断是否有碰撞
        {
            if (other.tag==lastTag)
            {
                if (other.tag != "Role")
                {
                    gameObject.GetComponent<Renderer>().material.color = Color.green;
                    lastTag = null;
                }

            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other!=null)
        {
            if (other.tag != "Role")
            {
                gameObject.GetComponent<Renderer>().material.color = Color.red;
                lastTag = other.tag;
            }
        }
    }
    /// <summary>
    /// Raises the parent to two units above the other object's parent. This happens when the other
    /// object is ground tagged Cover, or a building whose category lies between QUCLType and
    /// WALLPAPERPLATE. Example: a Cover whose parent is at y 0 puts this parent at y 2.
    /// </summary>
    public void Object_Up(GameObject other)
    {
        if (UiManager._Instance.OptForObject!=null)
        {
            if (ObjectControl != UiManager._Instance.OptForObject)
            {
                return;
            }
            // Ignores BeiJiChuan-tagged objects and the selected object itself, and returns early
            // for characters, enemies, sources and the player.
            if (other.tag != "BeiJiChuan" && other.gameObject != ObjectControl.gameObject)
            {
                if (other.tag == "Role" || other.tag == "Enemy" || other.tag == "Source" || other.tag == "Player")
                {
                    return;
                }
                float pD = other.transform.parent.localPosition.y;
                float myZ = transform.parent.localPosition.y;
                if (other.tag == "Cover")//地面检测
                {
                    transform.parent.position = new Vector3(transform.parent.position.x, other.transform.parent.position.y + 2, transform.parent.position.z);
                }
                else
                {
                    if (other.tag!= "Player")
                    {
                        // Any other object reaching this point must carry ObjectControlManager,
                        // whose type and category decide whether the move happens.
                        if(other.GetComponent<ObjectControlManager>().type==(int)ObjType.Building)
                        {
                            if(other.GetComponent<ObjectControlManager>().Category<=(int)BuildType.WALLPAPERPLATE&& other.GetComponent<ObjectControlManager>().Category>=(int)BuildType.QUCLType)
                            {
                                transform.parent.position = new Vector3(transform.parent.position.x, other.transform.parent.position.y + 2, transform.parent.position.z);
                            }
                            
                        }
                    }
                }
                
             
                
            }
        }

    }
    /// <summary>
    /// Lowers the parent by two units whatever the other object is, as long as its tag is not
    /// excluded. The y &gt;= 2 checks keep it from going below zero. Example: y 2 goes to 0, while
    /// y 0 or 1 stays put.
    /// </summary>
    public void Object_Down(GameObject other)
    {
        if (UiManager._Instance.OptForObject != null)
        {
            if (ObjectControl != UiManager._Instance.OptForObject)
            {
                return;
            }
            if (other.tag != "BeiJiChuan" && other.gameObject != ObjectControl.gameObject && other.tag != "Role" && other.tag != "Enemy" && other.tag != "Source")
            {
                if (other.tag == "Cover")
                {
                    if (transform.parent.position.y >= 2)
                    {
                        transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y - 2, transform.parent.position.z);
                    }
                }
                else
                {
                    Debug.Log(other.tag);
                    Debug.Log(other.name);
                    if (transform.parent.position.y >= 2)
                    {
                        transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y - 2, transform.parent.position.z);
                    }
                }
            }
        }

    }
}

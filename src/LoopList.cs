using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 循环列表: shows preList through items of the prefab Item under Content, one item per entry,
/// reusing the items that are already there.
/// </summary>
public abstract class LoopList : MonoBehaviour
{
    public GameObject Item;//列表项预制件
    public Transform Content;//列表容器
    protected List<Book> preList = new List<Book>();

    public virtual void getData()
    {
    }

    protected virtual void updatePre(Transform pre, int num)
    {
    }

    /// <summary>
    /// 显示数据: one item per entry, the spare ones hidden.
    /// </summary>
    public void showData()
    {
        for (int i = 0; i < preList.Count || i < Content.childCount; i++)
        {
            if (i >= preList.Count)
            {
                Content.GetChild(i).gameObject.SetActive(false);
                continue;
            }
            Transform pre = i < Content.childCount ? Content.GetChild(i) : Instantiate(Item, Content).transform;
            pre.gameObject.SetActive(true);
            updatePre(pre, i);
        }
    }
}

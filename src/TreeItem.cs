using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
//类解释
/// <summary>
/// Item类
/// </summary>
public class TreeItem : MonoBehaviour
{
    public Button Btn;

    public int str;

    /// <summary>
    /// Start overwrites any Inspector value of Btn with this object's own Button.
    /// </summary>
    void Start()
    {
        //初始化这个按钮
        Btn = this.gameObject.GetComponent<Button>();
        //绑定按钮
        Btn.onClick.AddListener(OnChick);
    }

    public void OnChick()
    {
        
    }
}

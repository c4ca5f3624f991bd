using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
//类解释
/// <summary>
/// Item类
/// </summary>
public class TreeItem : MonoBehaviour
{
    public Button End;

    public int str;

    /// <summary>
    /// Start overwrites any Inspector value of End with this object's own Button.
    /// </summary>
    void Start()
    {
        //初始化这个按钮
        End = this.gameObject.GetComponent<Button>();
        //绑定按钮
        End.onClick.AddListener(OnChick);
    }

    public void OnChick()
    {
        
    }
}

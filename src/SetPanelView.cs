/*
 * Connects a settings panel to its controller. Init gets the manager on the same GameObject,
 * resolves the two buttons and three sliders under Bg, and binds their events. Refresh runs last,
 * after every reference and listener is in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPanelView : MonoBehaviour
{
    public SetPanelManager SetPanelmanager;//主类脚本
    public Button BackBtn;//返回按钮
    public Button ResetBtn;//恢复按钮
    public Slider MusicSlider;//音量滑动条
    public Slider SoundSlider;//音效滑动条
    public Slider LightSlider;//明度滑动条

    //初始化脚本
    public void Init()
    {
        SetPanelmanager = gameObject.GetComponent<SetPanelManager>();
        FindUI();
        EventBind();
        SetPanelmanager.SetPanelctrl.Refresh();
    }
    //查找UI
    public void FindUI()
    {
        // Transform.Find returns null for a missing path, so a renamed child makes the
        // GetComponent call on that line throw.
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        ResetBtn = transform.Find("Bg/ResetBtn").GetComponent<Button>();
        MusicSlider = transform.Find("Bg/MusicSlider").GetComponent<Slider>();
        LightSlider = transform.Find("Bg/LightSlider").GetComponent<Slider>();
        SoundSlider = transform.Find("Bg/SoundSlider").GetComponent<Slider>();
    }

    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(SetPanelmanager.SetPanelctrl.Back);
        ResetBtn.onClick.AddListener(SetPanelmanager.SetPanelctrl.GoHome);
        
        //音量
        MusicSlider.onValueChanged.AddListener((value) => {
            SetPanelmanager.SetPanelctrl.MusicSlider();
        });
        
        //音效
        SoundSlider.onValueChanged.AddListener((value) => {
            SetPanelmanager.SetPanelctrl.SoundSlider();
        });

        //明度
        LightSlider.onValueChanged.AddListener((value) => {
            SetPanelmanager.SetPanelctrl.LightSlider();
        });
    }
    
}

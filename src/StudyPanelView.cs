/*
 * Sets up a study panel. Init gets the manager. FindUI resolves the back and study buttons, six
 * text fields, the Tp image and the scroll Content under Bg, and loads the ShowItem and Grid
 * prefabs from Resources. EventBind routes the buttons to the controller's Back and Study.
 */
using UnityEngine;
using UnityEngine.UI;
public class StudyPanelView : MonoBehaviour
{
    public StudyPanelManager StudyPanelmanager;//主类脚本
    public Button BackBtn;//返回按钮
    public Button StudyBtn;//学习按钮
    public Text Name;//文本
    public Text Exp;//文本
    public Text Gold;//文本
    public Text Title;//文本
    public Text Ep;//文本
    public Text Result;//文本
    public GameObject ShowItem;//预制件
    public GameObject Grid;//预制件
    public GameObject Content;//视图容器
    public Image Tp;//背景


    //初始化脚本
    public void Init()
    {
        StudyPanelmanager = gameObject.GetComponent<StudyPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();//返回按钮
        StudyBtn = transform.Find("Bg/StudyBtn").GetComponent<Button>();//学习按钮
        Name = transform.Find("Bg/Name").GetComponent<Text>();//文本
        Exp = transform.Find("Bg/Exp").GetComponent<Text>();//文本
        Gold = transform.Find("Bg/Gold").GetComponent<Text>();//文本
        Title = transform.Find("Bg/Title").GetComponent<Text>();//文本
        Ep = transform.Find("Bg/Ep").GetComponent<Text>();//文本
        Result = transform.Find("Bg/Result").GetComponent<Text>();//文本
        // Resources.Load gives null when no asset has that name, and the as cast gives null when
        // the asset is not a GameObject, so either prefab field can be null here without an error.
        ShowItem = Resources.Load("ShowItem") as GameObject;
        Grid = Resources.Load("Grid") as GameObject;
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        Tp = transform.Find("Bg/Tp").GetComponent<Image>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(StudyPanelmanager.StudyPanelctrl.Back);
        StudyBtn.onClick.AddListener(StudyPanelmanager.StudyPanelctrl.Study);
    }


}

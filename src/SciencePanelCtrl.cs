using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 科技: the books of one type (BookType) in a recycled list (TestList); Science 0 shows the building
/// drawings and 1 the item recipes. Picking one (SciencePanelItem) marks it and shows what it
/// builds or makes and what that costs.
/// </summary>
public class SciencePanelCtrl : MonoBehaviour
{
    public SciencePanelManager SciencePanelmanager;
    public int BookType = 1;//书的类型
    public int Science;//0 建筑 1 道具
    public int isBuild;//选中的建筑图纸
    public int isProp;//选中的道具配方
    public TestList TestList;//书列表
    public Text Name;//名字
    public Text Cost;//花费
    public Text Tips;//说明

    public void Init()
    {
        SciencePanelmanager = gameObject.GetComponent<SciencePanelManager>();
        Name = transform.Find("Bg/Des/Name").GetComponent<Text>();
        Cost = transform.Find("Bg/Des/Cost").GetComponent<Text>();
        Tips = transform.Find("Bg/Des/Tips").GetComponent<Text>();
        TestList = transform.Find("Bg/Scroll View/Viewport/Content").GetComponent<TestList>();
        TestList.Content = TestList.transform;
        TestList.Item = Resources.Load("SciencePanelItem") as GameObject;
        transform.Find("Bg/BackBtn").GetComponent<Button>().onClick.AddListener(Back);
        transform.Find("Bg/BuildBtn").GetComponent<Button>().onClick.AddListener(() => Show(1, 0));
        transform.Find("Bg/PropBtn").GetComponent<Button>().onClick.AddListener(() => Show(2, 1));
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 切换类型
    /// </summary>
    public void Show(int type, int science)
    {
        BookType = type;
        Science = science;
        Name.text = "";
        Cost.text = "";
        Tips.text = "";
        TestList.Init();
    }

    public void RefreshBuild()
    {
        Describe(isBuild);
    }

    public void RefreshProp()
    {
        Describe(isProp);
    }

    public void ReBuildShow()
    {
        TestList.getData();
        TestList.showData();
    }

    public void RePropShow()
    {
        TestList.getData();
        TestList.showData();
    }

    /// <summary>
    /// 书的详情: its name, its materials against what the pack holds, and its time and power.
    /// </summary>
    private void Describe(int id)
    {
        Book book = DataManager._Instance.book.Find(b => b.Id == id);
        if (book == null)
        {
            return;
        }
        Name.text = Tools.StrHin(book.NameTX);
        string cost = "";
        int[,] props = { { book.PropAId, book.PropAQTY }, { book.PropBId, book.PropBQTY }, { book.PropCId, book.PropCQTY },
                         { book.PropDId, book.PropDQTY }, { book.PropEId, book.PropEQTY }, { book.PropFId, book.PropFQTY } };
        for (int i = 0; i < props.GetLength(0); i++)
        {
            if (props[i, 0] > 0)
            {
                cost += Tools.StrHin(Tools.PropName(props[i, 0])) + " " + Tools.PropNum(props[i, 0]) + "/" + props[i, 1] + "  ";
            }
        }
        Cost.text = cost;
        Tips.text = Science == 0 ? Tools.StrHin(708) + book.BuiNum + "  " + Tools.StrHin(709) + book.BuiMJ : Tools.StrHin(666) + book.PropTime + "  " + Tools.StrHin(555) + book.PropEp;
    }
}

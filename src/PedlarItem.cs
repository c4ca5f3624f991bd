/*
 * A shop row that buys or sells a fixed stack of one item for gold. Type 1 buys and any other
 * value sells. Init sets the button label, and a click checks the player's gold or items, moves
 * gold and items through Tools, saves the account, greys the icon and sets Max to 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 杂货铺栏位脚本
/// </summary>
public class PedlarItem : MonoBehaviour
{
    /// <summary>
    /// 栏位按键
    /// </summary>
    public Button Btn;

    /// <summary>
    /// 物品ID
    /// </summary>
    public int Id, Type, PropId, Number, Gold;

    /// <summary>
    /// 按键文本
    /// </summary>
    Text BtnText;

    /// <summary>
    /// 图标
    /// </summary>
    Image Prop;

    /// <summary>
    /// 最多售卖或售出数量
    /// </summary>
    public int Max = 1;
    /// <summary>
    /// Caches the button, its label and the icon by child path. Init looks the label up again on
    /// its own, so it works even before Start has run.
    /// </summary>
    void Start()
    {
        Btn = transform.Find("Button").GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
        BtnText = transform.Find("Button/Text").GetComponent<Text>();
        Prop = transform.Find("Prop").GetComponent<Image>();
    }
    public void Init()
    {
        if (Type == 1)//买
        {
            transform.Find("Button/Text").GetComponent<Text>().text = Tools.StrHin(539);
        }
        else//卖
        {
            transform.Find("Button/Text").GetComponent<Text>().text = Tools.StrHin(540);
        }
    }
    public void OnChick()
    {
        // Max acts as a once-only switch: any value above zero allows one finished trade, after
        // which it drops to 0 and later clicks do nothing. A failed check leaves it unchanged, so
        // the player can try again.
        if (Max > 0)
        {
            if (Type == 1)//买
            {
                // An exact amount is enough: 100 gold against a price of 100 buys the item and
                // leaves 0.
                if (UiManager._Instance.playerdata.AcctonArchive[0].Gold >= Gold)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    Tools.PlayerGatherTWO(PropId, Number);//获得道具

                    //刷新存档
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    Prop.GetComponent<Image>().color = Color.gray;
                    BtnText.GetComponent<Text>().text = Tools.StrHin(535);
                    Max = 0;
                }
                else//钱不够
                {
                    Tools.HinPanel(Tools.StrHin(536));
                }
            }
            else//卖
            {
                // Tools.PlayerPackMackNumber decides whether the player holds Number of PropId.
                // Only then are the items taken and gold added.
                if (Tools.PlayerPackMackNumber(PropId, Number))
                {
                    Tools.PlayerCosProp(PropId, Number);//消耗道具
                    //刷新存档
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold += Gold;
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    Prop.GetComponent<Image>().color = Color.gray;
                    BtnText.GetComponent<Text>().text = Tools.StrHin(537);
                    Max = 0;
                }
                else//道具不够
                {
                    Tools.HinPanel(Tools.StrHin(538));
                }
            }
        }
    }
}

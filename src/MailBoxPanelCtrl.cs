/*
 * Rebuilds the mail list from the player's mail data, giving each row a title, a state label and
 * the mail's Id and State on its MailItem component.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailBoxPanelCtrl : MonoBehaviour
{

    public MailBoxPanelManager MailBoxPanelmanager;

    public void Init()
    {
        MailBoxPanelmanager = gameObject.GetComponent<MailBoxPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each call clears the old rows and instantiates one new row per mail under MailBox, but for a
    /// deleted one (state 4).
    /// </summary>
    public void Refresh()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // runs and every old row is reached.
        for (int i = 0; i < MailBoxPanelmanager.MailBoxPanelview.MailBox.transform.childCount; i++)
        {
            Destroy(MailBoxPanelmanager.MailBoxPanelview.MailBox.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].state == 4) continue;
            GameObject mail = Instantiate(MailBoxPanelmanager.MailBoxPanelview.Mail,MailBoxPanelmanager.MailBoxPanelview.MailBox.transform);
            mail.transform.Find("Title").GetComponent<Text>().text = Tools.StrHin(621);
            // States 0 and 1 each get their own label; any other listed state, such as 2 or 3,
            // shares the third.
            if (UiManager._Instance.playerdata.maildata[i].state == 0)
            {
                mail.transform.Find("State").GetComponent<Text>().text = Tools.StrHin(622);
            }
            else if (UiManager._Instance.playerdata.maildata[i].state == 1)
            {
                mail.transform.Find("State").GetComponent<Text>().text = Tools.StrHin(623);
            }
            else
            {
                mail.transform.Find("State").GetComponent<Text>().text = Tools.StrHin(624);
            }
            // Both values are copied when the row is built, so a row keeps its old State until
            // Refresh runs again after a change.
            mail.GetComponent<MailItem>().Id = UiManager._Instance.playerdata.maildata[i].Id;
            mail.GetComponent<MailItem>().State = UiManager._Instance.playerdata.maildata[i].state;
        }
    }
}

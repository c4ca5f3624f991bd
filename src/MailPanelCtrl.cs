/*
 * Shows one mail, whose Id is also a task Id, and moves it through its states: 0 before it is
 * opened, 1 opened, 2 accepted, 3 declined and 4 deleted. Refresh fills the text from the task
 * table and picks the buttons for the current state. OnMail and OffMail write the new state into
 * both the saved mail list and the State field, then call Refresh. Each state change is saved with
 * Tools.UpdateAccount, and Back clears Id and State.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MailPanelCtrl : MonoBehaviour
{

    public MailPanelManager MailPanelmanager;

    public int Id;//邮件的id

    public int State;//邮件当前下状态

    public void Init()
    {
        MailPanelmanager = gameObject.GetComponent<MailPanelManager>();
    }

    public void Back()
    {
        // Clearing Id makes a later Refresh close the panel at once instead of drawing an old
        // mail.
        Id = 0;
        State = 0;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds the task with this id to the player's list at State 1 and Number 0 unless the player
    /// already has it; an id missing from the task table adds and saves nothing.
    /// </summary>
    public void OnTask(int id)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayrTask[i].Id == id)
            {
                return;
            }
        }

        for (int j = 0; j < DataManager._Instance.task.Count; j++)
        {
            if (DataManager._Instance.task[j].Id == id)
            {
                PlayrTask pt = new PlayrTask();
                pt.Id = id;
                pt.State = 1;
                pt.Number = 0;
                UiManager._Instance.playerdata.PlayrTask.Add(pt);
                Tools.UpdateAccount(DataManager._Instance.Curret);
                return;
            }
        }
    }

    /// <summary>
    /// Accepts the mail: the first mail with the current Id goes to state 2 and its task is given
    /// to the player. If no mail matches, nothing is saved, but Refresh still redraws with the
    /// unchanged State.
    /// </summary>
    public void OnMail()
    {
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].Id == Id)
            {
                UiManager._Instance.playerdata.maildata[i].state = 2;
                Tools.UpdateAccount(DataManager._Instance.Curret);
                State = 2;//当前下状态 接受任务后保存 否则显示在没有刷新
                // OnTask saves again after adding the task, so on this path the account is written
                // twice.
                OnTask(Id);
                break;
            }
        }
        Refresh();
    }
    /// <summary>
    /// Declines the mail by setting state 3, which Refresh shows with the Del button; unlike
    /// OnMail, no task is given.
    /// </summary>
    public void OffMail()
    {
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].Id == Id)
            {
                UiManager._Instance.playerdata.maildata[i].state = 3 ;
                Tools.UpdateAccount(DataManager._Instance.Curret);
                State = 3;
                break;
            }
        }
        Refresh();
    }

    /// <summary>
    /// A declined mail (state 3) has no task and is deleted at once: it stays as state 4, which the
    /// box does not list and which keeps it from being delivered again. Otherwise removal needs the
    /// player's task with this id to be at state 3. Any other state shows tip 630. Without a
    /// matching task, nothing happens.
    /// </summary>
    public void DelMail()
    {
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].Id == Id)
            {
                // This check comes before the task search because OffMail gives no task, so the
                // loop below would find no match for a declined mail.
                if (UiManager._Instance.playerdata.maildata[i].state == 3)// 已拒绝
                {
                    UiManager._Instance.playerdata.maildata[i].state = 4;// 已删除
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    // The box is rebuilt before Back clears Id, and state 4 rows are skipped
                    // there, so this mail's row goes away at once.
                    UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
                    Back();
                    break;
                }
                for (int j = 0; j < UiManager._Instance.playerdata.PlayrTask.Count; j++)
                {
                    if (UiManager._Instance.playerdata.PlayrTask[j].Id == UiManager._Instance.playerdata.maildata[i].Id)
                    {
                        if (UiManager._Instance.playerdata.PlayrTask[j].State == 3)
                        {
                            // Each removal from maildata is followed by breaks out of both loops,
                            // so no index is read after the list shrinks.
                            UiManager._Instance.playerdata.maildata.Remove(UiManager._Instance.playerdata.maildata[i]);
                            Tools.UpdateAccount(DataManager._Instance.Curret);
                            UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
                            Back();
                            break;
                        }
                        else
                        {
                            Tools.HinPanel(Tools.StrHin(630));
                            break;
                        }
                    }
                }
                break;
            }
        }
    }

    public void Refresh()
    {
        // Id 0 means no mail is loaded, as after Back, so the panel closes instead of drawing.
        if (Id == 0)
        {
            Back();
            return;
        }
        // If no task has this Id, the panel keeps whatever it showed before.
        for (int i = 0; i < DataManager._Instance.task.Count; i++)
        {
            if (DataManager._Instance.task[i].Id == Id)
            {
                MailPanelmanager.MailPanelview.HeadIcon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.task[i].NpcIcon);
                MailPanelmanager.MailPanelview.Name.text = Tools.StrHin(DataManager._Instance.task[i].NpcName);
                MailPanelmanager.MailPanelview.MailText.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                // Opening a state 0 mail marks it as state 1 in the saved data; the State field is
                // updated too, so the branch below shows ON and OFF in the same call.
                if (State == 0)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.maildata.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.maildata[j].Id == Id)
                        {
                            UiManager._Instance.playerdata.maildata[j].state = 1;
                            Tools.UpdateAccount(DataManager._Instance.Curret);
                            State = 1;
                            break;
                        }
                    }
                }
                // State 1 offers ON and OFF; states 2 and 3 hide them and show Del with a status
                // text. Any other State leaves the widgets as they were.
                if (State == 1)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.text = null;
                }
                else if (State == 2)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(627);
                }
                else if (State == 3)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(628);
                }
                break;
            }
        }
    }

}

/*
 * Refresh scans the task table for the task this NPC should show and stores it in TaskId. TakeTask
 * acts only on that TaskId, so Refresh must run first. Accepting adds a PlayrTask at State 1;
 * handing in sets State 3 and grants gold, experience and an optional item. Every TakeTask saves
 * the account and redraws both panels.
 */
using UnityEngine;

/// <summary>
/// 任务: the task the NPC the player talks to offers for the player's level (OpenNpc), or one taken
/// that is handed in to it (EndNpc), a done one first, with its progress; TakeTask accepts it, or,
/// once its NpcNum are counted, hands it in for its rewards.
/// </summary>
public class TaskPanelCtrl : MonoBehaviour
{
    public TaskPanelManager TaskPanelmanager;
    public int NpcId;//对话的NPC
    public int TaskId;//当前任务

    public void Init()
    {
        TaskPanelmanager = gameObject.GetComponent<TaskPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        TaskPanelView view = TaskPanelmanager.TaskPanelview;
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        // Defaults used when no task matches: tip 711 and an empty progress line.
        TaskId = 0;
        view.ShowTips.text = Tools.StrHin(711);
        view.PropTips.text = "";
        foreach (Task task in DataManager._Instance.task)
        {
            PlayrTask own = UiManager._Instance.playerdata.PlayrTask.Find(t => t.Id == task.Id);
            // PassId 0 means no prerequisite; otherwise that task must already be handed in (State
            // 3).
            bool passed = task.PassId == 0 || UiManager._Instance.playerdata.PlayrTask.Exists(t => t.Id == task.PassId && t.State == 3);
            // 在OpenNpc接取，接了以后在EndNpc交付
            if ((own == null ? task.OpenNpc : task.EndNpc) != NpcId || archive.LV < task.MinLv || archive.LV > task.MaxLv || !passed || (own != null && own.State == 3))
            {
                continue;
            }
            // 完成了的任务先交付
            bool done = own != null && own.Number >= task.NpcNum;
            // Once a task is chosen, later ones replace it only if they are done. If task A is
            // open but not done and task B is done, B is shown.
            if (TaskId != 0 && !done)
            {
                continue;
            }
            TaskId = task.Id;
            view.ShowTips.text = Tools.StrHin(own == null ? task.OnTX : task.TipsTX);
            view.PropTips.text = Tools.StrHin(task.Title) + " " + (own == null ? 0 : own.Number) + "/" + task.NpcNum;
            // Stops at the first done task so it cannot be replaced.
            if (done)
            {
                break;
            }
        }
    }

    public void TakeTask()
    {
        Task task = DataManager._Instance.task.Find(t => t.Id == TaskId);
        if (task == null)
        {
            return;
        }
        PlayrTask own = UiManager._Instance.playerdata.PlayrTask.Find(t => t.Id == TaskId);
        if (own == null)
        {
            // Number starts at 0 and is compared with NpcNum when handing in.
            UiManager._Instance.playerdata.PlayrTask.Add(new PlayrTask { Id = TaskId, State = 1, Number = 0 });
            Tools.HinPanel(Tools.StrHin(710));
        }
        else if (own.Number >= task.NpcNum)
        {
            // State 3 keeps the task out of every later Refresh.
            own.State = 3;
            Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
            archive.Gold += task.Gold;
            archive.Exp += task.Exp;
            if (task.PropId > 0)
            {
                Tools.PlayerGatherTWO(task.PropId, task.PropNum);
            }
            // Runs after Exp is added so the level-up check sees the new total.
            Tools.PlayerIncreaseExp();
            Tools.HinPanel(Tools.StrHin(task.OffTX));
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(630));
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Refresh();
    }
}

/*
 * Shows a timed progress bar while the player works on an object. ReadCountDown stores the Toil
 * and target, and LateUpdate drives CountDownTime each frame. When the time runs out, the object's
 * BotanyInteraction data is added to playerdata.recordMaterials and saved, and Back closes the
 * panel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

public class ReadPanelCtrl : MonoBehaviour
{

    public ReadPanelManager ReadPanelmanager;
    private float time;
    private bool isDownTime;
    private Toil toil;
    private GameObject ReadGo;

    public void Init()
    {
        ReadPanelmanager = gameObject.GetComponent<ReadPanelManager>();
    }

    /// <summary>
    /// Starts a countdown for T on go. A CostTime of 0 or less hides the slider; otherwise the
    /// slider sits over the player's screen position, 2 pixels higher.
    /// </summary>
    public void ReadCountDown(Toil T, GameObject go)
    {
        ResetRead();
        if (T.CostTime <= 0)
        {
            ReadPanelmanager.ReadPanelview.Slider.gameObject.SetActive(false);
        }
        else
        {
            Vector3 viewpos = Camera.main.WorldToScreenPoint(UiManager._Instance.player.transform.position);
            ReadPanelmanager.ReadPanelview.Slider.transform.position = new Vector3(viewpos.x, viewpos.y + 2, viewpos.z);
            ReadPanelmanager.ReadPanelview.Slider.gameObject.SetActive(true);
        }
        ReadGo = go;
        toil = T;
        isDownTime = true;
    }

    private void LateUpdate()
    {
        if (isDownTime)
        {
            CountDownTime(toil.CostTime, ReadGo);
        }
    }

    /// <summary>
    /// t is CostTime in seconds, and the slider shows elapsed time over t, so 1.5 s of a 3 s toil
    /// gives 0.5. Once time passes t it restarts at 0. If go's Number is 0, nothing is recorded and
    /// the countdown runs again.
    /// </summary>
    private void CountDownTime(int t, GameObject go)
    {
        if (t > 0)
        {
            time += Time.deltaTime;
            ReadPanelmanager.ReadPanelview.Slider.value = time / t;
            if (time > t)
            {
                time = 0;
                t = 0;
                if (go.GetComponent<BotanyInteraction>().Number != 0)
                {
                    RecordMaterials recordMaterials = new RecordMaterials();
                    recordMaterials.Id = go.GetComponent<BotanyInteraction>().Id;
                    recordMaterials.Number = go.GetComponent<BotanyInteraction>().Number;
                    recordMaterials.Sole = go.GetComponent<BotanyInteraction>().getintid;
                    UiManager._Instance.playerdata.recordMaterials.Add(recordMaterials);
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    isDownTime = false;
                    Back();
                }
            }
        }
    }

    public void Back()
    {
        // Clears the animator bool named by toil.Action, so ReadCountDown must have set toil before
        // this is called.
        UiManager._Instance.player.transform.Find("Body").GetComponent<Animator>().SetBool(toil.Action, false);
        gameObject.SetActive(false);
    }

    public void ResetRead()
    {
        ReadPanelmanager.ReadPanelview.Slider.value = 0;
    }
}

/*
 * Runs the sleep panel that restores player power. Sleep toggles between starting and stopping a
 * sleep, and while sleeping, LateUpdate adds 2 power per second up to the maximum, saving the
 * account and redrawing this panel and the main panel. Ep and MaxEp cache the archive's
 * PlayerPower and MaxPlayerPower and are reread by Init, Refresh and RefreshTwo.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SleepPanelCtrl : MonoBehaviour
{
    public SleepPanelManager SleepPanelmanager;

    public int MaxEp = 1;

    public int Ep;

    /// <summary>
    /// Countdown in seconds to the next power tick; it is reset to 1 after each tick and whenever
    /// sleep stops.
    /// </summary>
    public float SleepTime = 1.0f;
    public bool isSleep;

    /// <summary>
    /// Holds the next power total before it is capped at MaxEp.
    /// </summary>
    public int Power;
    public void Init()
    {
        SleepPanelmanager = this.gameObject.GetComponent<SleepPanelManager>();
        Ep = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        MaxEp = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
    }

    public void Back()
    {
        // Refresh runs first and clears isSleep, so LateUpdate stops adding power once the panel
        // closes.
        Refresh();
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().isBusy = false;
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<SleepTree>().Sleep(0);
        SleepPanelmanager.SleepPanelview.Load.gameObject.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(0);
        UiManager._Instance.player.transform.Find("Body").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }

    public void Load()
    {
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }

    public void Sleep()
    {
        // At full power the panel closes with a hint instead of starting a sleep.
        if(MaxEp == Ep)
        {
            Back();
            Tools.HinPanel(Tools.StrHin(563));
        }
        else if (!isSleep)
        {
            SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(564);
            SleepPanelmanager.SleepPanelview.Bg.gameObject.SetActive(false);
            SleepPanelmanager.SleepPanelview.Load.gameObject.SetActive(true);
            UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(1);
            UiManager._Instance.player.transform.Find("Body").gameObject.SetActive(false);
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().isBusy = true;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<SleepTree>().Sleep(1);
            // Set last, so the next press of the same button takes the else branch and wakes the
            // player.
            isSleep = true;
            for (int i = 0; i < DataManager._Instance.guide.Count; i++)
            {

                // Only the guide entry matching the current GuideId counts. A type 6 step adds one
                // per sleep started; with Par 3, the third sleep resets the counter, moves GuideId
                // on and schedules GuideR.
                if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                {
                    if(DataManager._Instance.guide[i].Type == 6)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                        if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                        {
                            Tools.HinPanel(Tools.StrHin(619));
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                            UiManager._Instance .playerdata.AcctonArchive[0].GuideId += 1;
                            // Invoke finds the method by its string name, so renaming GuideR
                            // breaks this delayed call.
                            Invoke("GuideR", 1.0f);
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            isSleep = false;
            SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(565);
            SleepPanelmanager.SleepPanelview.Bg.gameObject.SetActive(true);
            SleepTime = 1.0f;
            Back();
        }
    }

    public void Refresh()
    {
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        isSleep = false;
        Ep = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        MaxEp = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
        SleepPanelmanager.SleepPanelview.NowEp.text = Ep.ToString() + "/" + MaxEp.ToString();

        // Both casts are needed: with ints, 3/4 would give 0, while as floats the bar shows 0.75.
        SleepPanelmanager.SleepPanelview.Ep.value = (float)Ep / (float)MaxEp;
        SleepPanelmanager.SleepPanelview.Face.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(UiManager._Instance.playerdata.Face);
        SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(565);
        SleepPanelmanager.SleepPanelview.Bg.gameObject.SetActive(true);
    }
    public void RefreshTwo()
    {
        Ep = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        MaxEp = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
        SleepPanelmanager.SleepPanelview.NowEp.text = Ep.ToString() + "/" + MaxEp.ToString();
        SleepPanelmanager.SleepPanelview.Ep.value = (float)Ep / (float)MaxEp;
    }

    /// <summary>
    /// Runs every frame but acts only while sleeping; the check uses the cached Ep, which
    /// RefreshTwo updates after each tick.
    /// </summary>
    private void LateUpdate()
    {
        if (isSleep)
        {
            if(Ep < MaxEp)
            {
                SleepTime -= Time.deltaTime;
                if (SleepTime <= 0)
                {
                    // Capped at MaxEp: with 7 of 8, 7 + 2 = 9 is not below 8, so the archive gets
                    // 8.
                    Power = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower + 2;
                    if (Power < MaxEp)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = Power;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = MaxEp;
                    }
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    RefreshTwo();
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                    SleepTime = 1.0f;
                }
            }
            else
            {
                // Sleep ends here without calling Back, so the panel stays open and the player
                // stays hidden and busy until the next press reaches the full-power branch and
                // closes it.
                SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(564);
                SleepTime = 1.0f;
                isSleep = false;
            }
        }
    }
}

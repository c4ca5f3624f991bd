/*
 * Handles the settings panel. Each slider callback looks up the current account's entry whose Id
 * matches AcctonDataId and writes the slider value into that entry's first archive and into
 * UiManager. It then applies the value to the light or the audio, serializes the whole DataManager
 * account object with Json.NET and saves it to Accout.txt. Refresh copies the stored sound and
 * music values back into the sliders. Init must run first so that the view can be reached.
 */
using UnityEngine;
using Newtonsoft.Json;

public class SetPanelCtrl : MonoBehaviour
{
    public SetPanelManager SetPanelmanager;
    public void Init()
    {
        SetPanelmanager = this.gameObject.GetComponent<SetPanelManager>();
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
    }

    public void GoHome()
    {
        Back();
        // Closes through Back first, so the camera flag is cleared before Tools.MapInto runs.
        Tools.MapInto(7004);
    }

    public void LightSlider()
    {
        string a;
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if(DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                // The archive keeps the raw slider value, which is read before the snapping below
                // changes the slider.
                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Light = SetPanelmanager.SetPanelview.LightSlider.value;
                // The slider snaps to three states. At or below 0.3 it becomes 0 and the light
                // goes off; at or above 0.7 it becomes 1 with intensity 1.6. Anything in between,
                // such as 0.45, becomes 0.5 and hands the light to LightMove, which is
                // re-initialised.
                if(SetPanelmanager.SetPanelview.LightSlider.value <= 0.3f)
                {
                    SetPanelmanager.SetPanelview.LightSlider.value = 0.0f;
                    UiManager._Instance.Directionallight.GetComponent<Light>().intensity = 0;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = false;
                }
                else if(SetPanelmanager.SetPanelview.LightSlider.value >= 0.7f)
                {
                    SetPanelmanager.SetPanelview.LightSlider.value = 1.0f;
                    UiManager._Instance.Directionallight.GetComponent<Light>().intensity = 1.6f;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = false;
                }
                else
                {
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = true;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().Init();
                    SetPanelmanager.SetPanelview.LightSlider.value = 0.5f;
                }
                // UiManager gets the snapped value, so for 0.2 the archive holds 0.2 while
                // UiManager holds 0.
                UiManager._Instance.Light = SetPanelmanager.SetPanelview.LightSlider.value;
            }
        }
        // The save runs even when no entry matched, so the file is rewritten on every call.
        a = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", a);
    }

    public void MusicSlider()
    {
        string a;
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Music = SetPanelmanager.SetPanelview.MusicSlider.value;
                UiManager._Instance.Music = SetPanelmanager.SetPanelview.MusicSlider.value;
                AudioManager.Instance.MusicVolume = SetPanelmanager.SetPanelview.MusicSlider.value;
                // Stops at the first entry that has the current id.
                break;
            }
        }
        a = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", a);
    }

    public void SoundSlider()
    {
        string a;
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Sound = SetPanelmanager.SetPanelview.SoundSlider.value;
                UiManager._Instance.Sound = SetPanelmanager.SetPanelview.SoundSlider.value;
                AudioManager.Instance.SoundVolume = SetPanelmanager.SetPanelview.SoundSlider.value;
            }
        }
        a = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", a);
    }

    public void Refresh()
    {
        // Only sound and music are restored; the light slider is left as it is.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                SetPanelmanager.SetPanelview.SoundSlider.value = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Sound;
                SetPanelmanager.SetPanelview.MusicSlider.value = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Music;
            }
        }
    }
}

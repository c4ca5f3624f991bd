using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 工具类: text lookup, hints, saving.
/// </summary>
public static class Tools
{
    /// <summary>
    /// 根据文字ID获取文字
    /// </summary>
    public static string StrHin(int textId)
    {
        for (int i = 0; i < DataManager._Instance.language.Count; i++)
        {
            if (DataManager._Instance.language[i].Id == textId)
            {
                return DataManager._Instance.language[i].StrShow;
            }
        }
        return "";
    }

    /// <summary>
    /// 文字提示: rises over the Canvas and goes (NewsTips).
    /// </summary>
    public static void HinPanel(string text)
    {
        GameObject go = Object.Instantiate(Resources.Load("NewsTips") as GameObject, UiManager._Instance.transform);
        go.transform.Find("Text").GetComponent<Text>().text = text;
        go.GetComponent<NewsTips>();
    }

    /// <summary>
    /// 保存文件到本地存档目录
    /// </summary>
    public static void Save(string fileName, string content)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), content);
    }

    /// <summary>
    /// 更新账号并保存全部账号
    /// </summary>
    public static void UpdateAccount(AcctonModel account)
    {
        int i = DataManager._Instance.acc.FindIndex(m => m.Account == account.Account);
        if (i >= 0)
        {
            DataManager._Instance.acc[i] = account;
        }
        Save("Accout.txt", JsonConvert.SerializeObject(DataManager._Instance.acc));
    }

    /// <summary>
    /// 当前存档的明度: at or below 0.3 the light is off, at or above 0.7 it is full (1.6), and in
    /// between it follows the day (LightMove), as the settings panel's light slider sets it.
    /// </summary>
    public static void PlayLight()
    {
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                float light = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Light;
                UiManager._Instance.Light = light;
                if (light <= 0.3f || light >= 0.7f)
                {
                    UiManager._Instance.Directionallight.GetComponent<Light>().intensity = light <= 0.3f ? 0 : 1.6f;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = false;
                }
                else
                {
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = true;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().Init();
                }
            }
        }
    }

    /// <summary>
    /// 生成场景物体: the worldnpc row's object at a place and rotation, with the weapon and back
    /// objects named under its Body.
    /// </summary>
    public static GameObject GenerateTWO(int getIntId, int npcId, Vector3 position, float rotationX, float rotationY, float rotationZ, string weaponRig, string weaponLeft, string backObj, int mapPropId)
    {
        for (int i = 0; i < DataManager._Instance.worldnpc.Count; i++)
        {
            if (DataManager._Instance.worldnpc[i].Id == npcId)
            {
                GameObject go = Object.Instantiate(Resources.Load("Obj/Npc/" + npcId) as GameObject);
                go.name = StrHin(DataManager._Instance.worldnpc[i].NameTX);
                go.transform.position = position;
                go.transform.rotation = Quaternion.Euler(rotationX, rotationY, rotationZ);
                foreach (string part in new string[] { weaponRig, weaponLeft, backObj })
                {
                    if (part != null)
                    {
                        go.transform.Find("Body/" + part);
                    }
                }
                return go;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据图标ID获取图片
    /// </summary>
    public static Sprite PlayerAccoutIcon(int iconId)
    {
        for (int i = 0; i < DataManager._Instance.icon.Count; i++)
        {
            if (DataManager._Instance.icon[i].Id == iconId)
            {
                return Resources.Load<Sprite>(DataManager._Instance.icon[i].Picture + "/" + DataManager._Instance.icon[i].Name);
            }
        }
        return null;
    }
}

/*
 * Keeps a camera following the player at a fixed offset, clamping the followed point so the view
 * stops at the map edges. Start and Init place the camera and record that offset. Init also loads
 * the current map's size and turns the far margins into upper limits. LateUpdate applies the clamp
 * and the offset every frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Vector3 pos;
    private void Start()
    {
        transform.position = new Vector3(UiManager._Instance.player.transform.position.x, UiManager._Instance.player.transform.position.y + 30, UiManager._Instance.player.transform.position.z);
        transform.localRotation = Quaternion.Euler(90, 225f, 0);
        pos = transform.position - UiManager._Instance.player.transform.position;

    }
    /// <summary>
    /// 初始化获取
    /// </summary>
    public void Init()
    {
        // If no map matches the player's MapId, the 80 by 80 defaults stay.
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].Id == UiManager._Instance.playerdata.MapId)
            {
                MapX = DataManager._Instance.map[i].MapX;
                MapZ = DataManager._Instance.map[i].MapZ;
                break;
            }

        }
        // An object named Camera looks straight down from height 30. Any other is tilted to 55
        // degrees and shifted equally on x and z.
        if (gameObject.name == "Camera")
        {
            transform.position = new Vector3(UiManager._Instance.player.transform.position.x, 30, UiManager._Instance.player.transform.position.z);
            transform.localRotation = Quaternion.Euler(90, 225f, 0);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(55, 225f, 0);
            transform.position = new Vector3(UiManager._Instance.player.transform.position.x + 14.851f, 30, UiManager._Instance.player.transform.position.z + 14.851f);
        }

        pos = transform.position - UiManager._Instance.player.transform.position;
        fanwei();

    }
    #region 添加摄像头区域范围
    /// <summary>
    /// Turns the far margins into upper limits. Example: MapX 80 gives Lox 69.5, so the followed x
    /// is kept between 12.5 and 69.5.
    /// </summary>
    void fanwei()
    {
        Loz = MapZ - Loz;
        Lox = MapX - Lox;
    }
    #endregion
    float MapZ = 80;
    float MapX = 80;
    float Loz = 10.5f;//后
    float Lpz = 12.5f;
    float Lox = 10.5f;
    float Lpx = 12.5f;
    void LateUpdate()
    {
        if (UiManager._Instance.player != null)
        {
            Vector3 dis = UiManager._Instance.player.transform.position;

            // Nine cases: inside the box, past one side, or past a corner. Each clamps only the
            // out-of-range coordinates to the nearest limit before adding the offset. Example:
            // with both upper limits at 69.5, a player at x 75 and z 30 places the camera as if x
            // were 69.5.
            if (dis.x >= Lpx && dis.x <= Lox && dis.z >= Lpz && dis.z <= Loz)//正常位置
            {
                transform.position = dis + pos;
            }//在范围内，正常跟随
            else if (dis.x < Lpx && dis.z >= Lpz && dis.z <= Loz)//x轴左
            {
                dis.x = Lpx;
                transform.position = dis + pos;
            }
            else if (dis.x > Lox && dis.z >= Lpz && dis.z <= Loz)//x轴右
            {
                dis.x = Lox;
                transform.position = dis + pos;
            }
            else if (dis.x >= Lpx && dis.x <= Lox && dis.z < Lpz)//z轴下
            {
                dis.z = Lpz;
                transform.position = dis + pos;
            }
            else if (dis.x >= Lpx && dis.x <= Lox && dis.z > Loz)//z轴上
            {
                dis.z = Loz;
                transform.position = dis + pos;
            }
            else if (dis.x > Lox && dis.z > Loz)//右上
            {
                dis.x = Lox;
                dis.z = Loz;
                transform.position = dis + pos;
            }
            else if (dis.x < Lpx && dis.z > Loz)//左上
            {
                dis.x = Lpx;
                dis.z = Loz;
                transform.position = dis + pos;
            }
            else if (dis.x < Lpx && dis.z < Lpz)//左下
            {
                dis.x = Lpx;
                dis.z = Lpz;
                transform.position = dis + pos;
            }

            else if (dis.x > Lox && dis.z < Lpz)//右下
            {
                dis.x = Lox;
                dis.z = Lpz;
                transform.position = dis + pos;
            }
        }
    }
}

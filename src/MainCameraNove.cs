/*
 * Positions a camera relative to the player and keeps it inside the current map's bounds. Init
 * reads the map size for the player's MapId. It then places the camera straight above the player
 * if the object is named Camera, and at a slanted offset otherwise. It stores that offset in pos
 * and turns the far margins into upper limits. LateUpdate then does one of two things. In free
 * mode it clamps the main camera. Otherwise it follows the player, pinning each axis of the
 * player's position to the range from 15.5 to the map size minus 12.5 before adding the offset.
 */
using UnityEngine;
public class MainCameraNove : MonoBehaviour
{
    public GameObject Player;
    /// <summary>
    /// These 80 defaults stay in effect when no map entry matches the player's MapId.
    /// </summary>
    float MapZ = 80;
    float MapX = 80;
    float Loz = 12.5f;
    float Lpz = 15.5f;

    float Lox = 12.5f;
    float Lpx = 15.5f;

    public Vector3 pos;
    public bool isCameraMove;
    public bool isPolat = true;

    public void Init()
    {

        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].Id == UiManager._Instance.playerdata.MapId)
            {
                MapX = DataManager._Instance.map[i].MapX;
                MapZ = DataManager._Instance.map[i].MapZ;
                break;
            }
        }

        if (this.name == "Camera")
        {
            this.transform.position = new Vector3(UiManager._Instance.player.transform.position.x, 30, UiManager._Instance.player.transform.position.z);
            this.transform.localRotation = Quaternion.Euler(90, 225, 0);

        }
        else
        {
            this.transform.localRotation = Quaternion.Euler(55, 225, 0);
            this.transform.position = new Vector3(UiManager._Instance.player.transform.position.x + 14.851f, 30, UiManager._Instance.player.transform.position.z + 14.851f);
        }


        // Offset from the player to the camera, which both the follow code and the free-mode clamp
        // add back.
        pos = this.transform.position - UiManager._Instance.player.transform.position;
        fanwei();
    }

    private void fanwei()
    {
        // Turns the margins into upper bounds: with MapX 80, Lox becomes 80 - 12.5 = 67.5. A
        // second call would turn the values back into 12.5, so Init should run once per instance.
        Loz = MapZ - Loz;
        Lox = MapX - Lox;
    }

    private void LateUpdate()
    {
        if (isPolat)
        {
            if (isCameraMove)//自由镜头状态
            {
                // In free mode, x and z are kept within the bounds shifted by pos. The y clamp
                // uses the current y as its own lower limit, so it leaves y unchanged.
                Camera.main.transform.position = new Vector3(Mathf.Clamp(Camera.main.transform.position.x, (pos.x + Lpx), (pos.x + Lox)), Mathf.Clamp(Camera.main.transform.position.y,
                    Camera.main.transform.position.y, Camera.main.transform.position.y + 10), Mathf.Clamp(Camera.main.transform.position.z, (pos.z + Lpz), (pos.z + Loz)));
                //使当前镜头滑动幅度限制
            }
            else
            {
                if (UiManager._Instance.player != null)
                {
                    // The nine branches below cover every combination of in-range, low and high
                    // for x and z, and each one pins an out-of-range axis to its nearest bound.
                    // For example, with MapX 80 a player at x 70 is treated as x 67.5, so the
                    // camera stops while the player keeps moving.
                    Vector3 Pos = UiManager._Instance.player.transform.position;
                    //矫正摄像头不跟随三方出现黑边
                    if (Pos.x >= Lpx && Pos.x <= Lox && Pos.z >= Lpz && Pos.z <= Loz)//无边
                    {
                        this.transform.position = Pos + pos;
                    }

                    else if (Pos.x < Lpx && Pos.z >= Lpz && Pos.z <= Loz)//左
                    {
                        Pos.x = Lpx;
                        this.transform.position = Pos + pos;
                    }
                    else if (Pos.x > Lox && Pos.z >= Lpz && Pos.z <= Loz)//右
                    {
                        Pos.x = Lox;
                        this.transform.position = Pos + pos;
                    }
                    else if (Pos.x >= Lpx && Pos.x <= Lox && Pos.z < Lpz)//下
                    {
                        Pos.z = Lpz;
                        this.transform.position = Pos + pos;
                    }

                    else if (Pos.x >= Lpx && Pos.x <= Lox && Pos.z > Loz)//上
                    {
                        Pos.z = Loz;
                        this.transform.position = Pos + pos;
                    }
                    else if (Pos.x > Lox && Pos.z > Loz)//右上
                    {
                        Pos.x = Lox;
                        Pos.z = Loz;
                        this.transform.position = Pos + pos;
                    }
                    else if (Pos.x < Lpx && Pos.z > Loz)//左上
                    {
                        Pos.x = Lpx;
                        Pos.z = Loz;
                        this.transform.position = Pos + pos;
                    }
                    else if (Pos.x < Lpx && Pos.z < Lpz)//左下
                    {
                        Pos.x = Lpx;
                        Pos.z = Lpz;
                        this.transform.position = Pos + pos;
                    }
                    else if (Pos.x > Lox && Pos.z < Lpz)//右下
                    {
                        Pos.x = Lox;
                        Pos.z = Lpz;
                        this.transform.position = Pos + pos;
                    }

                }
            }
        }
    }


}

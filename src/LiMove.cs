/*
 * Sets this object's Light intensity every frame from the sky value of the sunMove component on
 * DataManager's sun object: it ramps up, holds at 4, then ramps down.
 */
using UnityEngine;

public class LiMove : MonoBehaviour
{
    public bool isDay;
    public int OneSky = 90;
    public float WhiteSky;
    public float BlackSky;

    public float sky = 0;

    public bool isNight = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Outside the open range 54 to 84 nothing is written, so the light keeps whatever
        // intensity it last had.
        if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 54 && DataManager._Instance.sun.GetComponent<sunMove>().sky < 84)
        {
            if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 54 && DataManager._Instance.sun.GetComponent<sunMove>().sky <= 60)// 日出 白天  6   54  -84
            {
                // Sunrise ramp from 0 toward 4; for example, sky 57 gives (3 / 6) * 4 = 2.
                float Speed = ((DataManager._Instance.sun.GetComponent<sunMove>().sky - 54) / 6) * (4);
                this.gameObject.GetComponent<Light>().intensity = Speed;
            }
            else if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 60 && DataManager._Instance.sun.GetComponent<sunMove>().sky <= 78)//中午
            {
                this.gameObject.GetComponent<Light>().intensity = 4;
            }
            else if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 78 && DataManager._Instance.sun.GetComponent<sunMove>().sky <= 84)//日落 白天 84  78  -54   6
            {
                // Mirror of the sunrise ramp: sky 81 gives (3 / 6) * 4 = 2, falling toward 0 as
                // sky nears 84.
                float Speed = ((84 - DataManager._Instance.sun.GetComponent<sunMove>().sky) / 6) * (4);
                this.gameObject.GetComponent<Light>().intensity = Speed;
            }
        }

    }


}

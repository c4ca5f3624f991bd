/*
 * Runs a repeating day and night cycle on the Light this script sits on while isOperation is true,
 * with sky counting elapsed seconds. Start registers the object as DataManager._Instance.sun and
 * keeps it across scene loads.
 */
using UnityEngine;

public class sunMove : MonoBehaviour
{
    public int OneSky = 90;
    public bool isOperation;
    public float WhiteSky;
    public float BlackSky;
    public float sky;
    public bool isNight;

    void Start()
    {
        DataManager._Instance.sun = this.gameObject;
        DontDestroyOnLoad(this.gameObject);//不销毁
    }
    void Update()
    {
        if (isOperation)
        {
            // Once sky reaches OneSky, it wraps to 0 and a hint panel is shown.
            if (sky >= OneSky)
            {
                sky = 0;
                Tools.HinPanel(Tools.StrHin(602));
            }
            if (sky <= 48)
            {
                sky += Time.deltaTime;
                float yj = 1;
                gameObject.GetComponent<Light>().intensity = yj;
            }
            else if (48 < sky && sky <= 54)
            {
                sky += Time.deltaTime;
                // Sunset: intensity falls from 1 to 0 over 48 to 54, so sky 51 gives (54-51)/6 =
                // 0.5. sky is advanced first, so each value uses the updated time.
                float yj = (54 - sky) / 6 * 1;
                gameObject.GetComponent<Light>().intensity = yj;
            }
            else if (54 < sky && sky <= 84)
            {
                sky += Time.deltaTime;
                if (54 < sky && sky <= 60)
                {
                    // Ambient light dims from 1 to 0.2 over 54 to 60 (sky 57 gives 0.6), stays at
                    // 0.2 until 78, and then rises back to 1 by 84.
                    float b = 1 - 0.8f * (sky - 54) / 6;
                    RenderSettings.ambientSkyColor = new Color(b, b, b);
                }
                else if (60 < sky && sky <= 78)
                {
                    RenderSettings.ambientSkyColor = new Color(0.2f, 0.2f, 0.2f);
                }
                else if (78 < sky && sky <= 84)
                {
                    float b = 0.2f + 0.8f * (sky - 78) / 6;
                    RenderSettings.ambientSkyColor = new Color(b, b, b);
                }
                float yj = 0;
                gameObject.GetComponent<Light>().intensity = yj;
            }
            else if (84 < sky && sky <= 90)
            {
                sky += Time.deltaTime;
                float yj = (sky - 84) / 6 * 1;
                gameObject.GetComponent<Light>().intensity = yj;
            }
        }
    }
}

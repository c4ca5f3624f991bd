using UnityEngine;
//类解释
/// <summary>
/// 光照跟随类
/// </summary>
public class LightMove : MonoBehaviour
{

    /// <summary>
    /// 是否开始
    /// </summary>
    public bool iskai = false;
    /// <summary>
    /// 开始的光照
    /// </summary>
    float intensity;
    /// <summary>
    /// 时间的存储
    /// </summary>
    float end;




    /// <summary>
    /// Must run before iskai is set. A positive starting intensity starts the dimming branch with a
    /// 10 second timer; zero or less starts the brightening branch.
    /// </summary>
    public void Init()
    {
        intensity = this.gameObject.GetComponent<Light>().intensity;
        if (intensity > 0)
        {
            end = 10;
        }
    }


    private void LateUpdate()
    {
        if (iskai)
        {

            if (intensity > 0)
            {
                // Dims by 0.2 every 10 seconds; from 1.0 it takes 50 seconds to reach 0.
                end = end - Time.deltaTime;
                if (end <= 0)
                {
                    if (this.gameObject.GetComponent<Light>().intensity <= 0)
                    {
                        // intensity is read again, now zero or less, so the next frame switches to
                        // the brightening branch.
                        intensity = this.gameObject.GetComponent<Light>().intensity;
                        return;
                    }
                    this.gameObject.GetComponent<Light>().intensity = this.gameObject.GetComponent<Light>().intensity - 0.2f;
                    end = 10;
                }
            }
            else
            {
                end = end + Time.deltaTime;
                if (end >= 10)
                {
                    if (this.gameObject.GetComponent<Light>().intensity >= 1.6f)
                    {
                        // At 1.6 or above, intensity becomes positive, so dimming starts again; the
                        // two branches keep alternating.
                        intensity = this.gameObject.GetComponent<Light>().intensity;
                        return;
                    }
                    this.gameObject.GetComponent<Light>().intensity = this.gameObject.GetComponent<Light>().intensity + 0.2f;
                    end = 0;
                }
            }

        }

    }
}

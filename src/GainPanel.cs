using UnityEngine;
using UnityEngine.UI;

public class GainPanel : MonoBehaviour
{
    public float lifeTime = 1.2f;

    // Update is called once per frame
    void Update()
    {
        if (lifeTime > 0f)
        {
            // The background holds alpha 0.4 until 0.8 s remain, then fades as lifeTime/2 from 0.4
            // to 0, with no jump at the switch.
            if (lifeTime < 0.8f)
            {
                Color color = new Color(0f, 0f, 0f, lifeTime / 2f);
                transform.Find("Bg").GetComponent<Image>().color = color;
            }
            else
            {
                transform.Find("Bg").GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.4f);
            }
            // Slides left by lifeTime*5 each frame, fastest at the start; the distance depends on
            // frame rate.
            transform.localPosition = new Vector3(transform.localPosition.x - lifeTime * 5f, transform.localPosition.y, transform.localPosition.z);
            lifeTime -= Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}

using UnityEngine;

public class NewsTips : MonoBehaviour
{
    // Use this for initialization
    private void Start() { }

    // Update is called once per frame
    private void Update()
    {
        // Rises 80 units per second in world space, independent of frame rate.
        transform.Translate(Vector3.up * Time.deltaTime * 80, Space.World);
        BTC -= Time.deltaTime;
        if (BTC < 0)
        {
            GameObject.Destroy(gameObject);

        }

    }
    /// <summary>
    /// Lifetime in seconds. At 1.5 seconds the label climbs about 120 units before it is destroyed.
    /// </summary>
    public float BTC = 1.5f;
}

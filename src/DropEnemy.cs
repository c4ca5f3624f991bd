/*
 * Launches a dropped object from the position of go along a parabolic hop, then repeats the hop
 * count more times from the same start, each with half the previous height and duration. After the
 * last hop it rests at the start height, at full size, with its BoxCollider enabled. It is
 * destroyed once lifeTime seconds pass, whatever stage it has reached.
 */
using UnityEngine;

public class DropEnemy : MonoBehaviour
{
    public GameObject go;
    public float lifeTime = 30;
    public float jumpDuration = 0.3f;
    public float height = 0.8f;
    private float _a;
    private float _b;
    private float _curTime;
    public int count = 0;
    private float speed_x;
    private float speed_z;
    Vector3 _homePos = Vector3.zero;
    Vector3 _tempPos = Vector3.zero;
    // Use this for initialization  
    void Start()
    {
        speed_x = Random.Range(-8f, 8f);
        speed_z = Random.Range(-8f, 8f);
        // Each sideways speed is in [-8, 8); a pair whose squared length is under 2 gets 4 added
        // to both, so (0.5, 0.5) becomes (4.5, 4.5).
        if (speed_z * speed_z + speed_x * speed_x < 2)
        {
            speed_x += 4f;
            speed_z += 4f;
        }
        transform.localScale = Vector3.one * 0.2f;
        _homePos = go.transform.position;
        CalculateAAndB();
    }

    private void CalculateAAndB()
    {
        // Height follows y = a t² + b t with a = -4h/d² and b = 4h/d, which is 0 at t = 0 and t =
        // d and peaks at h when t = d/2. For h 0.8 and d 0.3, a ≈ -35.6, b ≈ 10.7 and y(0.15) =
        // 0.8.
        _a = -4 * height / Mathf.Pow(jumpDuration, 2);
        _b = _a * -1 * jumpDuration;
    }

    // Update is called once per frame  
    void Update()
    {
        if (gameObject)
        {
            if (_curTime < jumpDuration)
            {
                _tempPos = _homePos + new Vector3(speed_x * _curTime, _a * Mathf.Pow(_curTime, 2) + _b * _curTime, speed_z * _curTime);
                transform.position = _tempPos;
                transform.localScale = (0.2f + 0.8f * _curTime / jumpDuration) * Vector3.one;
                _curTime += Time.deltaTime;
            }
            else if (count > 0)
            {
                transform.position = _homePos;
                count--;
                _curTime = 0;
                height = 0.5f * height;
                jumpDuration = 0.5f * jumpDuration;
                CalculateAAndB();
            }
            else
            {
                // This branch runs every frame after the last bounce until lifeTime expires; the
                // collider is enabled only here.
                transform.position = new Vector3(_tempPos.x, _homePos.y, _tempPos.z);
                transform.localScale = Vector3.one;
                gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }

        if (lifeTime > 0f)
        {
            lifeTime -= Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }

    }
}

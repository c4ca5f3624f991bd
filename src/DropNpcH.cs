using UnityEngine;

public class DropNpcH : MonoBehaviour
{
    public GameObject go;
    public float lifeTime = 30;
    public Vector3 openOffset = Vector3.zero;
    private float _gravity = 28f;
    public float jumpDuration = 1f;
    public float height = 0.8f;
    private float _curTime;
    private float speed_x;
    private float speed_z;
    public bool isDown = true;
    Vector3 _homePos = Vector3.zero;
    Vector3 _tempPos = Vector3.zero;
    Vector3 _openPos = Vector3.zero;

    // Use this for initialization  
    void Start()
    {
        speed_x = Random.Range(-2f, 2f);
        speed_z = Random.Range(-2f, 2f);
        _homePos = go.transform.position;
        _openPos = new Vector3(_homePos.x + openOffset.x, _homePos.y + openOffset.y, _homePos.z + openOffset.z);
        transform.position = _openPos;
        // A drop that starts within 0.2 of home lands at once, at its start's x and z.
        _tempPos = _openPos;
        // This is the fall time sqrt(2y/g) with g = 28, using the absolute start height rather
        // than the height above home. For example, y = 14 gives sqrt(1) = 1 second.
        jumpDuration = Mathf.Pow(2 * _openPos.y / _gravity, 0.5f);
    }

    // Update is called once per frame  
    void Update()
    {
        if (isDown)
        {
            // Once within 0.2 of the home height, it snaps to home y and enables its BoxCollider,
            // only after landing.
            if (_homePos.y + 0.2f < transform.position.y)
            {
                // The drop drifts sideways at speed_x and speed_z units per second, each in [-2, 2),
                // while falling under gravity 28.
                _tempPos = _openPos + new Vector3(speed_x * _curTime, -0.5f * _gravity * Mathf.Pow(_curTime, 2f), speed_z * _curTime);
                transform.position = _tempPos;
                _curTime += Time.deltaTime;
            }
            else
            {
                transform.position = new Vector3(_tempPos.x, _homePos.y, _tempPos.z);
                gameObject.GetComponent<BoxCollider>().enabled = true;
                isDown = false;
            }
        }

        // Destroyed after lifeTime seconds (default 30), even if it is still falling.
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

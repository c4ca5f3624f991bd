/*
 * Orbits a camera around target. Dragging with the left mouse button turns yaw and pitch, with
 * pitch limited to 85 degrees either way, and the scroll wheel sets the distance between 2 and 10.
 */
using UnityEngine;

public class look_cube : MonoBehaviour
{
    public Transform target;

    private float r;
    private float z;
    private float deep;

    void Start()
    {

    }
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            float y = Input.GetAxis("Mouse X");
            r += y * 5;
            float x = Input.GetAxis("Mouse Y");
            Debug.Log(x);
            z += x * 5;
            z = Mathf.Clamp(z, -85f, 85f);

        }

        float deleta = Input.GetAxis("Mouse ScrollWheel");
        deep += 5.0f * deleta;
        deep = Mathf.Clamp(deep, 2, 10);

        // Places the camera deep units behind target, rotated by pitch and yaw, and then turns it
        // to face target.
        transform.position = target.position + Quaternion.Euler(-z, r, 0) * new Vector3(0, 0, -deep);

        Vector3 dir = target.position - transform.position;
        transform.rotation = Quaternion.LookRotation(dir);
    }
}

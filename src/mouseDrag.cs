/*
 * Lets the player drag an object across the ground with the mouse. Each frame, Update casts a ray
 * from the main camera through the cursor and, while no Device-tagged trigger is touched, saves
 * the current position in old. Dragging moves the object toward the ray's hit on layer 8 at its
 * own height. The trigger callbacks freeze movement and restore old while a Device is overlapped.
 */
using UnityEngine;

public class mouseDrag : MonoBehaviour
{
    bool canMove = true;
    LayerMask mask = 1 << 8;
    private Ray clickRay;//射线
    private RaycastHit clickPoint;

    public float speed = 10f;
    private bool isCollided;
    private RaycastHit posPoint;
    private GameObject parent;
    void Start()
    {

    }

    void Update()
    {
        clickRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (!isCollided)
        {
            old = transform.position;
        }
    }
    void OnMouseDown()
    {
        if (Physics.Raycast(clickRay, out clickPoint))
        {
            OnMouseDrag();
        }
    }
    private void OnMouseUp()
    {
        canMove = true;
    }

    void OnMouseDrag()
    {
        // Without a hit on layer 8 the object stays where it is.
        if (!Physics.Raycast(clickRay, out posPoint, Mathf.Infinity, mask.value))//射线赋值给posPoint
        {
            return;
        }

        Vector3 target = posPoint.point;//射线点=终点
        Vector3 end = new Vector3(target.x, transform.position.y, target.z);

        // Moves at most speed times deltaTime per frame: with speed 10 at 60 frames per second, a
        // step is about 0.17 units.
        float step = speed * Time.deltaTime;

        if (canMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, end, step);//过渡位置
        }

        // Leaving x in [-11, 11] or z in [-11, 10] snaps the object back to old.
        if (transform.position.x > 11 || transform.position.x < -11 || transform.position.z > 10 || transform.position.z < -11)
        {
            transform.position = old;
        }
    }

    private void OnTriggerEnter(Collider e)
    {
        if (e.gameObject.tag.CompareTo("Device") == 0)
        {
            isCollided = true;
            // canMove is set back to true only in OnMouseUp, so after touching a Device the drag
            // stays frozen until the button is released.
            canMove = false;
        }
    }
    private void OnTriggerStay(Collider e)
    {
        if (e.gameObject.tag.CompareTo("Device") == 0)
        {
            isCollided = true;
            GameObject.Find("PromptCollisionText").GetComponent<Transform>().localScale = new Vector3(2, 2, 1);
            transform.position = old;
        }
    }
    private void OnTriggerExit(Collider e)
    {
        if (e.gameObject.tag.CompareTo("Device") == 0)
        {
            isCollided = false;
            GameObject.Find("PromptCollisionText").GetComponent<Transform>().localScale = new Vector3(0, 0, 0);
        }
    }
    public Vector3 old;
}

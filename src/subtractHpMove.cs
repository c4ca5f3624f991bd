using UnityEngine;

public class SubtractHpMove : MonoBehaviour {
    Vector3 des;
	// Use this for initialization
	void Start () {
        // Rises 1 unit at 1.5 units per second, about 0.67 s, then is destroyed. Exact equality
        // works because MoveTowards lands on the target.
        des = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);

    }
	
	// Update is called once per frame
	void Update () {
        if (transform.position == des)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, des, 1.5f * Time.deltaTime);
        }


	}
}

using UnityEngine;

/// <summary>
/// Counts lifeTime seconds down after Out sets isOut, then destroys the object. Out is reached by
/// name.
/// </summary>
public class ResOut : MonoBehaviour
{
    public float lifeTime = 5;

    public bool isOut = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {
        if (isOut == true)
        {
            if (lifeTime > 0)
            {
                lifeTime -= Time.deltaTime;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
    //离开时将自身摧毁
    void Out()
    {
        isOut = true;
    }
}

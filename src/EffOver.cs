using UnityEngine;

public class EffOver : MonoBehaviour
{
    //----------------------------组件
    float OverTime;

    //----------------------------方法
    // Use this for initialization
    void Start()
    {
        // Lifetime of 1.5 seconds; the object destroys itself on the first frame after the timer
        // goes below zero.
        OverTime = 1.50f;
    }

    // Update is called once per frame
    void Update()
    {
        if (OverTime < 0f)
        {
            Destroy(this.gameObject);
        }
        else
        {
            OverTime -= Time.deltaTime;
        }
    }
}

/*
 * Builds a rope from an object's direct children: the object becomes a kinematic anchor, and each
 * child gets a spring hinge joint with collision.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
    internal Rigidbody RBody;

    internal void Start()
    {
        gameObject.AddComponent<Rigidbody>(); //为此物体增加一个刚体
        RBody = gameObject.GetComponent<Rigidbody>();  //获取这个刚体对象组件
        RBody.isKinematic = true;  //开启这个刚体的动力学效果

        int count = transform.childCount;  //记录子物体的数量
        for (int i = 0; i < count; i++)  //一个循环,循环子物体的个数
        {
            Transform child = transform.GetChild(i);  //获取索引为i的子物体
            child.gameObject.AddComponent<HingeJoint>(); //给子物体添加铰链关节组件
            HingeJoint HingeJo = child.gameObject.GetComponent<HingeJoint>();  //获取子物体的铰链关节组件
            // The first child hangs from the anchor and each later child from the previous one;
            // that child already has a Rigidbody, because adding a HingeJoint adds one.
            HingeJo.connectedBody = (i == 0) ? RBody : transform.GetChild(i - 1).GetComponent<Rigidbody>();
            //检测子物体的位置,如果子物体的位置为0,说明这个物体已经到了末端,要把刚体作为数值的连接
            //如果不为0,获取子物体ID-1的刚体
            HingeJo.useSpring = true; //开启弹簧效果
            HingeJo.enableCollision = true;  //开启碰撞效果
        }
    }
}

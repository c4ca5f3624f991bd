using UnityEngine;

/// <summary>
/// 箭矢飞行: the arrow flies from where it is made to Pos along an arc of the given height, and
/// is gone when it lands. harm is what it deals to what it hits; Type 1 is the player's, 2 an
/// enemy's.
/// </summary>
public class Trajectory : MonoBehaviour
{
    public int harm;//伤害
    public Vector3 Pos;//落点
    public float height;//弧高
    public int speed = 20;//速度
    public int Type;//1 玩家 2 敌人
    public bool iskai;//是否飞行
    private Vector3 start;
    private float t;

    public void Init()
    {
        start = transform.position;
        t = 0;
        transform.LookAt(Pos);
    }

    private void Update()
    {
        if (!iskai)
        {
            return;
        }
        float distance = Vector3.Distance(start, Pos);
        t = distance > 0 ? t + speed * Time.deltaTime / distance : 1;
        if (t >= 1)
        {
            transform.position = Pos;
            iskai = false;
            Destroy(gameObject);
            return;
        }
        transform.position = start + (Pos - start) * t + Vector3.up * (height * 4 * t * (1 - t));
    }
}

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
        gameObject.GetComponent<BoxCollider>();
        gameObject.GetComponent<Rigidbody>().useGravity = false;
    }

    /// <summary>
    /// 命中: the player's arrow hurts an enemy or prey, an enemy's hurts the player; it is gone.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (Type == 1 && other.tag == "Enemy" && other.GetComponent<EnemyMoveAi>().Hp > 0)
        {
            other.GetComponent<EnemyMoveAi>().Hp -= harm;
        }
        else if (Type == 1 && other.tag == "Prey" && other.GetComponent<PreyMoveAi>().Hp > 0)
        {
            other.GetComponent<PreyMoveAi>().Hp -= harm;
        }
        else if (Type == 2 && other.tag == "Role" && UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
        {
            other.GetComponent<PlayerMoveAi>().Hp -= harm;
            UiManager._Instance.playerdata.AcctonArchive[0].Hp -= harm;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
            Tools.Dieing();
        }
        else
        {
            return;
        }
        Tools.SubtractHp(other.transform.position, harm, Type == 1 ? 0 : 1);
        Destroy(gameObject);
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

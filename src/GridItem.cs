using UnityEngine;

/// <summary>
/// 背包格子: its index and whose grid it is.
/// </summary>
public class GridItem : MonoBehaviour
{
    public int Id;//格子序号
    public int Type;//格子类型
}

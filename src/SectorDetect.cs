using UnityEngine;

/// <summary>
/// 扇形检测
/// </summary>
public static class SectorDetect
{
    /// <summary>
    /// Whether the target is within radius of self and within angle degrees of its facing (half
    /// to each side).
    /// </summary>
    public static bool UmbrellaAttact(Transform self, Transform target, float angle, float radius)
    {
        Vector3 d = target.position - self.position;
        d.y = 0;
        if (d.magnitude > radius)
        {
            return false;
        }
        if (d.magnitude == 0)
        {
            return true;
        }
        Vector3 f = self.forward;
        f.y = 0;
        float cos = Vector3.Dot(f.normalized, d.normalized);
        return cos >= Mathf.Cos(angle / 2 * Mathf.Deg2Rad);
    }
}

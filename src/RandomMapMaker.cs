using UnityEngine;

/// <summary>
/// 随机地图: block terrain over _width by _depth from the origin, each column of blocks (the
/// object GameObjectId, _AreaX by _AreaY in size) as high as a smooth noise of its place, up to
/// _maxHeight. The noise is seeded by the map, so a map is always made the same.
/// </summary>
public class RandomMapMaker : MonoBehaviour
{
    public float _width;//X长度
    public float _depth;//Z长度
    public float _maxHeight;//高度
    public float _originX;
    public float _originY;
    public float _originZ;
    public float _AreaX = 1;//方块X
    public float _AreaY = 1;//方块Z
    public int id;//地图ID
    public int GameObjectId;//方块物体ID
    public int MapId;

    public void Init()
    {
        float stepX = _AreaX > 0 ? _AreaX : 1;
        float stepZ = _AreaY > 0 ? _AreaY : 1;
        for (float x = 0; x < _width; x += stepX)
        {
            for (float z = 0; z < _depth; z += stepZ)
            {
                int height = (int)Mathf.Round(Noise(x, z) * _maxHeight);
                for (int y = 0; y <= height; y++)
                {
                    GameObject block = Tools.GenerateTWO(0, GameObjectId, new Vector3(_originX + x, _originY + y, _originZ + z), 0, 0, 0, null, null, null, 0);
                    if (block != null)
                    {
                        block.transform.SetParent(transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 0 to 1, smooth across the area.
    /// </summary>
    private float Noise(float x, float z)
    {
        float n = Mathf.Sin(x * 0.37f + id * 1.3f) * Mathf.Cos(z * 0.29f + MapId * 0.7f) + Mathf.Sin((x + z) * 0.11f + id);
        return Mathf.Clamp((n + 2) / 4, 0, 1);
    }
}

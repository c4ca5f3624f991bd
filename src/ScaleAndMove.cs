using UnityEngine;

/// <summary>
/// 相机移动: while istrue the camera keeps offset from bolltransform (the building being placed);
/// isPlot moves it to destination at speedplot and RotisPlot turns it, for the cut-scenes.
/// </summary>
public class ScaleAndMove : MonoBehaviour
{
    public bool istrue;//跟随建筑
    public Transform bolltransform;//跟随目标
    public Vector3 offset;//相对位置

    public bool isPlot;
    public float speedplot;
    public Vector3 destination;

    public bool RotisPlot;
    public float Rotspeedplot;
    public Vector3 Rotdestination;

    private void LateUpdate()
    {
        if (istrue && bolltransform != null)
        {
            transform.position = bolltransform.position + offset;
        }
        if (isPlot)
        {
            transform.position = Vector3.MoveTowards(transform.position, destination, speedplot * Time.deltaTime);
            if (Vector3.Distance(transform.position, destination) < 0.1f)
            {
                isPlot = false;
            }
        }
        if (RotisPlot)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z), Rotspeedplot);
            if (transform.rotation == Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z))
            {
                RotisPlot = false;
            }
        }
    }
}

using UnityEngine;

public class PlayerMountAi : MonoBehaviour
{
    public bool isBusy;
    public float Speed;
    // Start is called before the first frame update
    private void Start()
    {
        
    }
    /// <summary>
    /// Clears the busy flag both here and on the player's PlayerMoveAi.
    /// </summary>
    void OutBusy()
    {

        isBusy = false;
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().isBusy = false;
    }
   
}

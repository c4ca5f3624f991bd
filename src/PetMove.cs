/*
 * Keeps this object following player. Farther than 1.5 units it faces and eases toward the player,
 * and within that distance the run animation stops. isRun makes the Animator's Speed change only
 * when that state flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetMove : MonoBehaviour
{
    public float speed = 1;
    public bool isRun = false;
    public Transform player;
    void Update()
    {
        if (Vector3.Distance(player.position, transform.position) > 1.5f)
        {

            PetSmothFlow();
        }
        else {
            if(isRun){
                  isRun = false;
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            }
          
        }
    }
    void PetSmothFlow()
    {

        if (!isRun)
        {
            gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
            isRun = true;
        }
        transform.LookAt(player.position);
        // Lerp by Time.deltaTime * speed covers that fraction of the remaining gap each frame.
        // With speed 1 at 60 fps that is about 1.7%, so the pet slows as it closes in.
        transform.position = Vector3.Lerp(transform.position, player.position, Time.deltaTime * speed);
    }
    void OutBusy()
    {
       
    }
}

/*
 * Switches a tree between sleeping and awake: Sleep(1) sets the animator's isSleep bool and shows
 * an object at the end of a bone chain, and any other value clears both.
 */
using UnityEngine;

public class SleepTree : MonoBehaviour {
	
	void Start () 
	{
	}
	public void Sleep(int i)
    {
        if (i==1)
        {
            gameObject.GetComponent<Animator>().SetBool("isSleep", true);
            transform.Find("Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Bone_diaoqiao04/Bulk_025_03").gameObject.SetActive(true);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("isSleep", false);
            transform.Find("Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Bone_diaoqiao04/Bulk_025_03").gameObject.SetActive(false);
        }
    }
}

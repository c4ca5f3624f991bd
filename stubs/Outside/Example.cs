// Stand-in for the ad SDK's Example component (an ad service): it loads and shows no ad and grants
// nothing.
using UnityEngine;

public class Example : MonoBehaviour
{
    public void LoadExpressRewardAd()
    {
        Debug.Log("广告: 无广告可加载");
    }

    public void ShowExpressRewardAd()
    {
        Debug.Log("广告: 无广告可展示");
    }
}

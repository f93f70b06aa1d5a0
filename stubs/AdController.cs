// Stand-in for the game's face of the ad service, which is not rebuilt here: it prints what it
// would tell the ad service.
using UnityEngine;

public class AdController : MonoBehaviour
{
    public void HideBannerAd() => Debug.Log("Ads: hide banner");
    public void ChangeState() => Debug.Log("Ads: state " + AdConstants.currentState);
}

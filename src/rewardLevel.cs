using UnityEngine;

/// <summary>
/// Progress of the ramp level: rewards collected out of the total.
/// </summary>
public class rewardLevel : MonoBehaviour {

    public int CurrentRewardPoint;
    public int TotalRewardPoint;
}

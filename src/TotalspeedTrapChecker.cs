using UnityEngine;

/// <summary>
/// Progress of the speed trap level: SpeedTrapCount traps hit out of totalTrapCount.
/// </summary>
public class TotalspeedTrapChecker : MonoBehaviour {

    public static int SpeedTrapCount;
    public int totalTrapCount;
}

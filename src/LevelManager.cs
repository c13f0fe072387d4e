using UnityEngine;

/// <summary>
/// Holds the level's objects that GameManager reads: the ramp rewards (level 5) and the AI car (level 4).
/// </summary>
public class LevelManager : MonoBehaviour {

    public static LevelManager instance;
    public GameObject RewardLevel;
    public GameObject AICar;

    void Awake()
    {
        instance = this;
    }
}

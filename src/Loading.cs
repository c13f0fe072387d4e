using UnityEngine;

/// <summary>
/// The Loading scene's script: Levelselection.TagetOk sets LevelToGO, and this asks for that scene.
/// </summary>
public class Loading : MonoBehaviour {

    public static string LevelToGO;

	// Use this for initialization
	void Start () {
        Application.LoadLevel(LevelToGO);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fuel gauge: PetrofillValue is the tank, 1 when full. It burns with game time and shows on
/// petrolBar, so a refuel that sets only PetrofillValue shows on the next frame.
/// </summary>
public class petrolvalue : MonoBehaviour {

    public static float PetrofillValue = 1;
    // Share of a full tank burnt in one second of game time: a full tank lasts 100 s.
    public const float BurnRate = 0.01f;
    public Image petrolBar;

	// Update is called once per frame
	void Update () {
        PetrofillValue -= Time.deltaTime * BurnRate;
        if (PetrofillValue < 0)
        {
            PetrofillValue = 0;
        }
        petrolBar.fillAmount = PetrofillValue;
	}
}

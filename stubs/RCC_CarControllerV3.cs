// Stand-in for the car controller asset: no driving model, only the input switch that the game's
// scripts set.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}

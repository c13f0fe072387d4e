/*
 * Runs one driving level. It spawns the player car at the selected level's start point, hides
 * every popup, shows the target HUD for certain levels, and watches flags that switch scenes.
 * Other scripts reach it through the static instance set in Awake and raise isLevelcomple or
 * islevelfail. Update then loads the LevelComplete or LevelFail scene. The pause, resume, home and
 * replay handlers freeze or release the car through its Rigidbody drag and controller flag, and
 * reset Time.timeScale before leaving the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject PlayerCarPrefab;
    public GameObject PlayerCar;

    public int LevelNum;
    /// <summary>
    /// Assigned in Awake, so other scripts can only use it from then on, and the last GameManager
    /// to wake replaces any earlier one.
    /// </summary>
    public static GameManager instance;

    public bool islevelfail;
    /// <summary>
    /// CheckPointScript sets this once its value equals its target, and Update checks it before
    /// islevelfail.
    /// </summary>
    public bool isLevelcomple;
    /// <summary>
    /// Only read on level 2, where it shows or hides OverSpeedPopUp.
    /// </summary>
    public bool isOverSpeed;

    public bool runTimer;

    public bool isCallingLevel;

    public GameObject OverSpeedPopUp;
    public GameObject levelCompletePopUp;
    public GameObject levelFailPopUp;
    public GameObject TargetPopUp;
    public GameObject callPopup;
    public GameObject TargetHudObj;
    public GameObject PausePanel;
    public Text TargetTitleText;

    public Text TargetText;
    public Text TimerText;
    public Text TargetTextHud;
    public GameObject FuelObj;
    public GameObject MiniMapObj;
    public bl_MiniMap MapScript;
	// Use this for initialization

    void Awake()
    {
        instance = this;
        // Level 3 looks up a scene object named Level3Pos, which must exist because its transform
        // is used on the next line.
        LevelNum = PlayerPrefs.GetInt("SelectedLevel");
        GameObject Pos = GameObject.Find("Level" + LevelNum + "Pos");
         PlayerCar =(GameObject) Instantiate(PlayerCarPrefab, Pos.transform.position, Pos.transform.localRotation);
        // The minimap target is the spawned copy, so this has to follow the Instantiate call.
        MapScript.m_Target = PlayerCar;
        MiniMapObj.SetActive(true);

    }
	void Start () {
        // Everything starts hidden, and the switch below shows the target HUD for levels 2, 5, 7,
        // 12 and 14 only, and FuelObj for level 15.
        OverSpeedPopUp.SetActive(false);
        levelCompletePopUp.SetActive(false);
        levelFailPopUp.SetActive(false);
        callPopup.SetActive(false);
        TargetPopUp.SetActive(false);
        TimerText.gameObject.SetActive(false);
        TargetHudObj.gameObject.SetActive(false);
        runTimer = false;
        // For levels 5, 7, 12 and 14, Update overwrites this starting HUD text every frame.
        switch (LevelNum)
        {
            case 1:
                break;
            case 2:
                TargetHudObj.gameObject.SetActive(true);
                TargetTextHud.text = "speed: 90";
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                TargetHudObj.gameObject.SetActive(true);
                TargetTextHud.text = "Rewards: 10";
                break;
            case 6:
                break;
            case 7:
                TargetHudObj.gameObject.SetActive(true);
                TargetTextHud.text = "CheckPoints: 10";
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                break;
            case 12:
                TargetHudObj.gameObject.SetActive(true);
                TargetTextHud.text = "Rewards: 10";
                break;
            case 13:
                break;
            case 14:
                TargetHudObj.gameObject.SetActive(true);
                TargetTextHud.text = "CheckPoints: 12";
                break;
            case 15:
                FuelObj.SetActive(true);
                break;
        }
        runTimer = true;
        // timeScale persists across scene loads, so it is set back to 1 here.
        Time.timeScale = 1;

    }
    /// <summary>
    /// Shows the timer text only when a scene object named TimerLevel exists.
    /// </summary>
    void EnableTimer()
    {
        if (!GameObject.Find("TimerLevel"))
        {
            TimerText.gameObject.SetActive(false);
        }
        else
        {
            TimerText.gameObject.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update () {
        if (LevelNum == 2)
        {
            if (isOverSpeed)
            {
                if (!OverSpeedPopUp.activeInHierarchy)
                {
                    OverSpeedPopUp.SetActive(true);
                }
            }
            else
            {
                if (OverSpeedPopUp.activeInHierarchy)
                {
                    OverSpeedPopUp.SetActive(false);
                }
            }
        }
        else if (LevelNum == 5)
        {
            // Shows current over total reward points, for example "Rewards:3/10".
            TargetTextHud.text = "Rewards:" + LevelManager.instance.RewardLevel.GetComponent<rewardLevel>().CurrentRewardPoint+"/"+
                LevelManager.instance.RewardLevel.GetComponent<rewardLevel>().TotalRewardPoint;

        }
        else if (LevelNum == 7)
        {
            // The guard leaves the HUD text unchanged when the scene has no CheckPointScript.
            if (FindObjectOfType<CheckPointScript>())
            {
                TargetTextHud.text = "Checkpoints:" + FindObjectOfType<CheckPointScript>().ChechpointValue + "/" + FindObjectOfType<CheckPointScript>().TargetCheckPoint;

            }

        }
        else if (LevelNum == 12)
        {
            if (FindObjectOfType<TotalspeedTrapChecker>())
            {
                // The count is a static field, while the total comes from the instance found in
                // the scene.
                TargetTextHud.text = "Speed Trap Count:" + TotalspeedTrapChecker.SpeedTrapCount + "/" + FindObjectOfType<TotalspeedTrapChecker>().totalTrapCount;

            }

        }
        else if (LevelNum == 14)
        {
            if (FindObjectOfType<CheckPointScript>())
            {
                TargetTextHud.text = "Checkpoints:" + FindObjectOfType<CheckPointScript>().ChechpointValue + "/" + FindObjectOfType<CheckPointScript>().TargetCheckPoint;
            }

        }
        // Scene loads by name only work if these scenes are included in the build settings.
        if (isLevelcomple)
        {
            Application.LoadLevel("LevelComplete");
        }
        if (islevelfail)
        {
            Application.LoadLevel("LevelFail");

        }
    }
    /// <summary>
    /// On level 4 it also activates LevelManager's AI car.
    /// </summary>
    public void TragetOk()
    {
        TargetPopUp.SetActive(false);
        runTimer = true;
        Time.timeScale = 1;
        if (LevelNum == 4)
        {
            LevelManager.instance.AICar.SetActive(true);
        }
    }
    /// <summary>
    /// Zeroes velocity, raises drag to 100 so the car stays put, and turns off input through
    /// canControl.
    /// </summary>
    public void FreezeCar()
    {
        PlayerCar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        PlayerCar.GetComponent<Rigidbody>().drag = 100;
        PlayerCar.GetComponent<RCC_CarControllerV3>().canControl = false;

    }
    /// <summary>
    /// Drag returns to 0.05, but velocity is not restored, so the car restarts from rest.
    /// </summary>
    public void unfreezeCar()
    {
        PlayerCar.GetComponent<Rigidbody>().drag = 0.05f;
        PlayerCar.GetComponent<RCC_CarControllerV3>().canControl = true;

    }
    /// <summary>
    /// The car is frozen before time stops, and Resume undoes both steps in reverse order.
    /// </summary>
    public void PauseGame()
    {
        FreezeCar();
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void Resume()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
        unfreezeCar();
    }
    public void Home()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
        unfreezeCar();
        // Pause state and time are cleared first, so the menu scene runs at normal speed.
        Application.LoadLevel("menu");
    }
    public void Replay()
    {
        Time.timeScale = 1;
        unfreezeCar();
        // Reloads the current scene by index, so Awake spawns a fresh car.
        Application.LoadLevel(Application.loadedLevel);
    }
}

/*
 * Runs the in-level UI and fuel flow around one player car: it watches the fuel bar each frame,
 * raises the low-fuel and out-of-fuel screens, and freezes or releases the car as popups open and
 * close. FreezeCar and unfreezeCar are the shared pair every popup path goes through, and
 * refuelling by rewarded video or by spending saved cash is what releases the car after the fuel
 * runs out. Pause and home switch Time.timeScale, while the target popup and its OK button pick
 * per-level text and the next themed scene from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class Levelselection : MonoBehaviour
{
    public GameObject Car, StartPopUp, watchvideoPopup, noEnoughCash;
    public GameObject petrolObj, pausePage, outoffuelPage, TargetPopUp,helpPopup;
    public Text TargetTitleText, TargetText, lowFuel;
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static Levelselection instance = null;
    /// <summary>
    /// Start only calls gameConfigs.mee.runActions while this is false.
    /// </summary>
    public static bool showAddType = false;

    void Start()
    {
        // Assigned before anything else so other scripts can reach this object as soon as the
        // level begins.
        instance = this;
        unfreezeCar();
        // GetInt returns 0 for a missing key, so on the first run the start popup is swapped for
        // the help popup and the flag is stored so this happens only once.
        if (PlayerPrefs.GetInt("isalreadyPlayed") != 1)
        {
            StartPopUp.SetActive(false);
            helpPopup.SetActive(true);
            PlayerPrefs.SetInt("isalreadyPlayed", 1);
        }
        if (gameConfigs.mee && showAddType == false)
        {
            gameConfigs.mee.runActions(gameConfigs.INGAME_page, 2);
        }
    }
    void Update()
    {
        // The activeInHierarchy guard makes this fire once per emptying rather than on every frame
        // the bar stays at zero.
        if (!outoffuelPage.activeInHierarchy && petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount <= 0)
        {
            outoffuelPage.SetActive(true);
            FreezeCar();
        }
        // Shown once the bar is at or below a quarter; a refuel (WatchVideo or BuyFuel) hides it again.
        if (!lowFuel.gameObject.activeInHierarchy&& petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount <= 0.25f)
        {
           
            lowFuel.gameObject.SetActive(true);
        }
    }
    public void closeHelp()
    {
        helpPopup.SetActive(false);
        // Help replaces the start popup on the first run, so closing it brings the start popup
        // back.
        StartPopUp.SetActive(true);
    }
    public void watchvideopopup()
    {
        watchvideoPopup.SetActive(true);
        FreezeCar();
    }
    public void PuasePage()
    {
        pausePage.SetActive(true);
        // A time scale of 0 stops physics and scaled time until resume or Home sets it back to 1.
        Time.timeScale = 0;
    }
    public void resume()
    {
        pausePage.SetActive(false);
        Time.timeScale = 1;
    }
    public void Home()
    {
        Application.LoadLevel("menu");
        // Reset here so the menu scene does not start paused when Home is pressed from the pause
        // page.
        Time.timeScale = 1;
    }
    public void FreezeCar()
    {
        // Zeroing velocity and raising drag to 100 stops the car on the spot, and turning off
        // canControl blocks input until unfreezeCar runs.
        Car.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
        Car.GetComponent<Rigidbody>().drag = 100;
        Car.GetComponent<RCC_CarControllerV3>().canControl = false;
    }
    public void unfreezeCar()
    {
        // Only drag and control are restored, and velocity stays at whatever it is, so the car
        // starts again from rest.
        Car.GetComponent<Rigidbody>().drag = 0.05f;
        Car.GetComponent<RCC_CarControllerV3>().canControl = true;
    }
    public void CLoseStartPopup()
    {
        StartPopUp.SetActive(false);
    }
    public void WatchVideo()
    {
        // The low-fuel label is hidden before the ad even plays, whatever the ad's result.
        lowFuel.gameObject.SetActive(false);
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = result =>
            {
                    Debug.Log("UnityAdsss=" + result.ToString());
                    // Only a "Finished" result refills the tank. For any other result nothing
                    // changes, the popup stays open and the car stays frozen.
                    if (result.ToString()== "Finished")
                    {
                        // The static value and the bar are both set to 1, a full tank.
                        petrolvalue.PetrofillValue = 1;
                        petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount = petrolvalue.PetrofillValue;
                        lowFuel.gameObject.SetActive(false);
                        unfreezeCar();
                        gameConfigs.mee.jarToast("Congratulations! Fuel Filled succesfully.");
                        watchvideoPopup.SetActive(false);
                    }
            }
            };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // When no rewarded video is ready, only a toast is shown and the car stays as it was.
            gameConfigs.mee.jarToast("Video is getting ready, please wait");
        }
    }
    public void BuyFuel()
    {
        // A refill costs 1000: with 1500 saved, 500 is left, and with 999 nothing is taken and the
        // not-enough-cash popup opens.
        if(PlayerPrefs.GetInt("TotalCash")>= 1000)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 1000);
            petrolvalue.PetrofillValue = 1;
            lowFuel.gameObject.SetActive(false);
            watchvideoPopup.SetActive(false);
            unfreezeCar();
        }
        else
        {
            noEnoughCash.SetActive(true);
        }
    }
    public void CLoseWatch()
    {
        // With an empty tank the player is sent to the out-of-fuel page and the car stays frozen.
        // With fuel left the popup just closes and the car drives again.
        if (petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount <= 0)
        {
            outoffuelPage.SetActive(true);
            watchvideoPopup.SetActive(false);
        }
        else
        {
            watchvideoPopup.SetActive(false);
            unfreezeCar();
        }
    }
    public void CloseTargetPopuUp()
    {
        unfreezeCar();
        TargetPopUp.SetActive(false);
    }
    public void TagetOk()
    {
        // Theme 1 goes to CityTheme and theme 2 to ForestTheme. Any other value, including 0 when
        // the key was never saved, goes to DesertTheme.
        if (PlayerPrefs.GetInt("SelectedTheme") == 1)
        {
            Loading.LevelToGO = "CityTheme";
            // The destination is stored in Loading.LevelToGO first, and then the shared Loading
            // scene is opened.
            Application.LoadLevel("Loading");
        }
        else if (PlayerPrefs.GetInt("SelectedTheme") == 2)
        {
            Loading.LevelToGO = "ForestTheme";
            Application.LoadLevel("Loading");
        }
        else
        {
            Loading.LevelToGO = "DesertTheme";
            Application.LoadLevel("Loading");
        }
    }
    public void ShowTargetPopUp()
    {
        // The car is frozen before the switch runs, so for a level outside 1 to 15 no popup opens
        // but the car still stays frozen.
        FreezeCar();
        switch (PlayerPrefs.GetInt("SelectedLevel"))
        {
            case 1:
                {
                    TargetPopUp.SetActive(true);
                    // Each case opens the same popup and fills the body and title text for that
                    // level number.
                    TargetText.text = "Hey pick me from my home and drop me at the shopping mall.";
                    TargetTitleText.text = "Pick and Drop";
                }
                break;
            case 2:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Maintain 90 SpeedLimit And reach the Destination";
                    TargetTitleText.text = "Speed Test";
                }
                break;
            case 3:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Reach the Helicopter before it takes off.";
                    TargetTitleText.text = "Helicopter Rush";
                }
                break;
            case 4:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Follow The Car. Don't let it get away. Don't overtake the car..";
                    TargetTitleText.text = "Follow The Car";
                }
                break;
            case 5:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Collect All the Ramp Rewards.";
                    TargetTitleText.text = "Collect Ramp Level";
                }
                break;
            case 6:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Reach the Destination within the time period. Avoid the obstacles.";
                    TargetTitleText.text = "Timber Run";
                }
                break;
            case 7:
                {
                    TargetPopUp.SetActive(true);
                    // Levels 7 and 14 share a title and differ only in the checkpoint count, 10
                    // here and 12 there.
                    TargetText.text = "Clear 10 CheckPoints";
                    TargetTitleText.text = "Check Point Level";
                }
                break;
            case 8:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Climb the mounitain and reach the destination on time";
                    TargetTitleText.text = "Mountain Climbing";
                }
                break;
            case 9:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Reach the destination on time.Drive safely  Don't hurt the animals.";
                    TargetTitleText.text = "Protecting Animals";
                }
                break;
            case 10:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Don't hit the mines and reach the destination on time";
                    TargetTitleText.text = "Mines Level";
                }
                break;
            case 11:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Reach the station before the Train.";
                    TargetTitleText.text = "Train Racing";
                }
                break;
            case 12:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Hit the speed traps with the given speed or more.";
                    TargetTitleText.text = "Speed Traps";
                }
                break;
            case 13:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Reach the Station before the train leaves the station";
                    TargetTitleText.text = "Reach the Station";
                }
                break;
            case 14:
                {
                    TargetPopUp.SetActive(true);
                    TargetText.text = "Clear 12 CheckPoints";
                    TargetTitleText.text = "Check Point Level";
                }
                break;
			case 15:
				{
					TargetPopUp.SetActive(true);
					// Level 15's goal text is about refuelling, which relies on the refuel paths
					// in WatchVideo and BuyFuel.
					TargetText.text = "Refuel before fuel runs out.";
					TargetTitleText.text = "Refuel ";
				}
				break;
        }
    }

}

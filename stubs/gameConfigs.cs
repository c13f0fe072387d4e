// Stand-in for the publisher's ad and config SDK: it shows no ads and fetches no config; the actions
// of a page and a toast are only logged.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static string INGAME_page = "INGAME";

    void Awake()
    {
        mee = this;
    }

    public void runActions(string page, int count)
    {
        Debug.Log("gameConfigs: " + count + " actions of page " + page + " ran");
    }

    public void jarToast(string message)
    {
        Debug.Log("Toast: " + message);
    }
}

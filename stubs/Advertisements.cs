// Stand-in for the engine's ad service: no ad is fetched or shown. It is ready once the host calls
// Initialize, and a shown video always plays through to the end.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement: " + placementId + " played");
            options.resultCallback(ShowResult.Finished);
        }
    }
}

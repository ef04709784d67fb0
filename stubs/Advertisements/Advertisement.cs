// Stand-in for Unity Ads (UnityEngine.Advertisements): no network; every ad is ready once
// initialised, is printed when shown and always plays to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Ads initialised: " + gameId);
        }

        public static bool IsReady(string placementId = null) => initialized;

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            Debug.Log("Ad shown: " + (placementId ?? "default"));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

// Stand-in for Unity Ads (UnityEngine.Advertisements): no network; every ad is ready once
// initialised, is printed when shown and plays to the end (only a test's own call,
// AnswerForTests, makes it end another way).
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
        static ShowResult answer = ShowResult.Finished;

        /// <summary>Tests only: how the videos shown from now on end.</summary>
        public static void AnswerForTests(ShowResult result) => answer = result;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Ads initialised: " + gameId);
        }

        public static bool IsReady(string placementId = null) => initialized;

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            Debug.Log("Ad shown: " + (placementId ?? "default"));
            options?.resultCallback?.Invoke(answer);
        }
    }
}

// Stand-in for Unity's ad service (UnityEngine.Monetization): no ad is shown; every placement is
// ready once initialised, and a show reports Finished unless the host set another result for it.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Failed, Skipped, Finished }

    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class ShowAdCallbacks
    {
        public ShowAdFinishCallback finishCallback;
    }

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks showAdCallbacks) => Show(showAdCallbacks.finishCallback);

        public void Show(ShowAdFinishCallback finishCallback)
        {
            ShowResult result = Monetization.nextResult;
            Monetization.nextResult = ShowResult.Finished;
            Console.WriteLine("Ad: " + result);
            finishCallback?.Invoke(result);
        }
    }

    public static class Monetization
    {
        public static bool isInitialized;
        public static string gameId;
        /// <summary>The result of the next show, set by the host.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode)
        {
            Monetization.gameId = gameId;
            isInitialized = true;
        }

        public static bool IsReady(string placementId) => isInitialized;
        public static PlacementContent GetPlacementContent(string placementId) => isInitialized ? new ShowAdPlacementContent() : null;
    }
}

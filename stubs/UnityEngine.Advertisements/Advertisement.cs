// Stand-in for the Unity Ads service (not its code): no video exists here, so a shown ad reports
// Finished at once. Only a test's own call to SetStandInAnswer changes readiness or the result.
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
        static bool ready = true;
        static ShowResult result = ShowResult.Finished;

        public static void SetStandInAnswer(bool isReady, ShowResult showResult)
        {
            ready = isReady;
            result = showResult;
        }

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null)
                options.resultCallback(ready ? result : ShowResult.Failed);
        }
    }
}

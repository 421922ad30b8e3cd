// Stand-in for the video ads package (UnityEngine.Advertisements): ready once initialised; a shown ad reports
// Finished on the next frame. Ad services are not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool s_Initialized;
        static Runner s_Runner;

        public static bool isShowing => s_Runner != null && s_Runner.Pending.Count > 0;

        public static void Initialize(string gameId)
        {
            s_Initialized = true;
        }

        /// <summary>
        /// placementId is ignored here and in Show, while the package readies and shows ads per
        /// placement.
        /// </summary>
        public static bool IsReady(string placementId) => s_Initialized && !isShowing;

        public static void Show(string placementId, ShowOptions options)
        {
            if (s_Runner == null) s_Runner = new GameObject("Advertisement").AddComponent<Runner>();
            s_Runner.Pending.Add(new KeyValuePair<int, ShowOptions>(Time.frameCount, options));
        }

        class Runner : MonoBehaviour
        {
            public readonly List<KeyValuePair<int, ShowOptions>> Pending = new List<KeyValuePair<int, ShowOptions>>();

            void Update()
            {
                foreach (var p in Pending.ToArray())
                {
                    if (p.Key >= Time.frameCount) continue;
                    Pending.Remove(p);
                    p.Value?.resultCallback?.Invoke(ShowResult.Finished);
                }
            }
        }
    }
}

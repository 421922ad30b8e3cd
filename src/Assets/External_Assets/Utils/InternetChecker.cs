/*
 * Keeps one cached online flag for the app, reachable through Instance once this component wakes.
 * Each CheckConnection starts a coroutine that reads Unity's reachability on the next frame,
 * stores the answer and dispatches it to listeners only when it differs from the stored one.
 */
using System.Collections;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.External_Assets.Utils
{
    /// <summary>
    /// Tells whether the device is online. CheckConnection looks again on the next frame and
    /// dispatches CHANGE_STATUS when the answer changes.
    /// </summary>
    public class InternetChecker : MonoBehaviour
    {
        public static InternetChecker Instance;

        public Signal<bool> CHANGE_STATUS = new Signal<bool>();
        public bool IsInternetAvailable;
        public bool FirstCheckingInProgress = true;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            CheckConnection();
        }

        public void CheckConnection()
        {
            StartCoroutine(Check());
        }

        private IEnumerator Check()
        {
            // The reading happens a frame after the call, so IsInternetAvailable still holds the
            // old answer right after CheckConnection returns.
            yield return null;
            bool available = Application.internetReachability != NetworkReachability.NotReachable;
            // FirstCheckingInProgress forces a dispatch on the first check, even when the answer
            // is offline and so matches the default false.
            bool changed = available != IsInternetAvailable || FirstCheckingInProgress;
            IsInternetAvailable = available;
            FirstCheckingInProgress = false;
            if (changed)
            {
                CHANGE_STATUS.Dispatch(available);
            }
        }
    }
}

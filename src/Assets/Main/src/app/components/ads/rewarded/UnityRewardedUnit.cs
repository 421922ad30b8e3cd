/*
 * Wraps a Unity Ads rewarded placement, named by settings.Id, in the AdUnit lifecycle. Load checks
 * readiness once and reports either loaded or a NO FILL failure. Show plays the ad only when
 * IsLoaded holds; otherwise it starts a Load instead. Playback results come back through
 * AdCallbackhandler, which turns them into reward and close events.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace Assets.Main.src.app.components.ads.rewarded
{
    public class UnityRewardedUnit : AdUnit
    {
        private ShowOptions options;
        //----------------------------------------------------------------------------
        public UnityRewardedUnit(AdUnitSettings settings) : base(settings, EAdType.Rewarded)
        {
        }
        //----------------------------------------------------------------------------
        private void AdCallbackhandler(ShowResult result)
        {
            if (result == ShowResult.Failed)
            {
                // A failed playback goes through the load-failure path, not a separate
                // show-failure report, and closes the ad as a skip does.
                OnLoadFailed("ShowResult.Failed");
                OnClosed();
            }
            else if (result == ShowResult.Skipped)
            {
                OnClosed();
            }
            else if (result == ShowResult.Finished)
            {
                // Only a finished playback grants the reward, and it is raised before the close
                // event.
                OnRewarded();
                OnClosed();
            }
        }
        //----------------------------------------------------------------------------
        public override void Show(string placement)
        {
            base.Show(placement);

            if (IsLoaded())
        {
                options = new ShowOptions
                    {
                        resultCallback = this.AdCallbackhandler
                    };
                Advertisement.Show(this.settings.Id, options);
                // This is reported as soon as the show call returns, without waiting for the
                // result callback.
                this.OnShowed();
            }
            else
            {
                // On an unready unit, a show request only starts loading; nothing here plays the
                // ad once it loads.
                this.Load();
            }
        }  
        //----------------------------------------------------------------------------
        public override void Load()
        {
            if (!this.CanBeLoaded())
            {
                return;
            }

            base.Load();
            // Readiness is checked at call time only, so an ad that is not ready yet counts as NO
            // FILL.
            if (Advertisement.IsReady(this.settings.Id))
            {
                this.OnLoaded();
            }
            else
            {
                this.OnLoadFailed("NO FILL");
            }
        }
        //----------------------------------------------------------------------------
        public override bool IsLoaded()
        {
            // A null or empty Id keeps the unit from ever counting as loaded, whatever the base
            // state says.
            return (!string.IsNullOrEmpty (settings.Id) && base.IsLoaded ());
        }
        //----------------------------------------------------------------------------        
        public override bool IsVisible()
        {
            return (!string.IsNullOrEmpty (settings.Id) && UnityEngine.Advertisements.Advertisement.isShowing);
        }
    }
}

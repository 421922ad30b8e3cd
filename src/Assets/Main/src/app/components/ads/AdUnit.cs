/*
 * Base for one ad unit, tracking its load and visibility state and request, load, show and failure
 * counts. Load starts a grace period that CanBeLoaded checks before the next request. The On*
 * callbacks update state and notify the static AdsController: a load failure or a close can
 * restart its timer, and a show resets its index. Closing clears both the loaded and visible
 * flags, so the unit must be loaded again before the next show.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Main.src.app.components.ads
{
	/**
 * Base ad abstraction
 **/
	public abstract class AdUnit
	{
		internal AdUnitSettings settings;

		private bool isLoaded;
		private bool isVisible;
		/// <summary>
		/// Realtime deadline set by Load. Until it passes, CanBeLoaded returns false.
		/// </summary>
		private float gracePeriod;

		// Stats
		private int requested;
		/// <summary>
		/// Counters that only increase. Load, OnLoaded, OnShowed and OnLoadFailed each bump one of
		/// them.
		/// </summary>
		private int loaded;
		private int showed;
		private int failed;

		protected AdUnit (AdUnitSettings config, EAdType type)
		{
			this.settings = config;
		}

		public string SafeZone { get; private set; }

		public void DebugDetails (String header)
		{
			if(!AdsController.Config.DebugLog) return;
			// Returns early unless debug logging is on. The format puts header first, then
			// [Priority|NetworkType|TypeAd], then the id and the two flags.
			AdsController.Helpers.DebugMessage (string.Format ("{2} [{6}|{0}|{1}] {3} | LOADED: {4} | VISIBLE: {5}",
				settings.NetworkType, settings.TypeAd, header, settings.Id, this.IsLoaded (), this.IsVisible (), settings.Priority));
		}
		public int Requested ()
		{
			return requested;
		}

		public int Loaded ()
		{
			return loaded;
		}

		public int Showed ()
		{
			return showed;
		}

		public int Failed ()
		{
			return failed;
		}

		/// <summary>
		/// Dividing by at least 1 avoids division by zero. For example, 3 loaded of 4 requested
		/// gives 0.75, and 0 requested gives 0.
		/// </summary>
		public float LoadedRatio ()
		{
			return this.loaded / Mathf.Max (1, (float)this.requested);
		}

		public float ShownRatio ()
		{
			return this.showed / Mathf.Max (1, (float)this.loaded);
		}

		/// <summary>
		/// Only records the placement and logs it; isVisible becomes true later, in OnShowed.
		/// </summary>
		public virtual void Show (string placement)
		{
			SafeZone = placement;
			AdsController.Helpers.DebugMessage ("Show: " + this.settings.TypeAd + " (" + this.settings.Id + ") UseSafeZone:" + placement);
		}

		public virtual void Hide ()
		{
			this.isVisible = false;
			AdsController.Helpers.DebugMessage ("Hide: " + this.settings.TypeAd + " (" + this.settings.Id + ")");
		}

		public virtual void Load ()
		{
			AdsController.Helpers.DebugMessage ("Load: " + this.settings.TypeAd + " (" + this.settings.Id + ")");
			// Each request pushes the deadline GracePeriod seconds past the current realtime.
			this.gracePeriod = Time.realtimeSinceStartup + AdsController.Config.GracePeriod;
			this.requested++;
		}

		public virtual bool IsLoaded ()
		{
			return this.isLoaded;
		}

		public virtual bool IsVisible ()
		{
			return this.isVisible;

		}

		public virtual int Size ()
		{
			return 0;
		}

		/// <summary>
		/// Logs the seconds remaining when the grace period has not yet passed.
		/// </summary>
		internal bool CanBeLoaded ()
		{
			var result = Time.realtimeSinceStartup > this.gracePeriod;
			if (!result)
				AdsController.Helpers.DebugMessage ("CannotBeLoaded: " + this.settings.TypeAd + " (" + this.settings.Id + ") | " + (this.gracePeriod - Time.realtimeSinceStartup) + "s remaining");
			return result;
		}

		internal void OnLoaded ()
		{
			this.isLoaded = true;
			AdsController.Helpers.DebugMessage ("OnLoaded: " + this.settings.TypeAd + " (" + this.settings.Id + ")");
			this.loaded++;
		}

		internal void OnLoadFailed (string reason)
		{
			this.isLoaded = false;
			AdsController.Helpers.DebugMessage ("OnLoadFailed: " + this.settings.TypeAd + " (" + this.settings.Id + ") : " + reason);
			// The shift check is read before the failure is counted. Whenever reload-on-fail is
			// set or the controller can move to the next unit, the timer waits GracePeriod.
			var canShiftIndex = AdsController.Instance.CanShiftIndex (this.settings.TypeAd);
			this.failed++;

			// Wait a bit iff we reload on fail or can move on to the next unit
			if (AdsController.Config.ReloadOnFail || canShiftIndex)
				AdsController.Instance.ResetTimer (AdsController.Config.GracePeriod);
		}

		internal void OnShowed ()
		{
			// The event is raised before the state changes, so listeners still see isVisible as
			// false.
			AdsController.Events.OnShowed (settings.TypeAd, SafeZone);

			this.isVisible = true;
			
			AdsController.Helpers.DebugMessage ("OnShowed: " + this.settings.TypeAd + " (" + this.settings.Id + ")");
			// A successful show resets the controller's index for this ad type.
			AdsController.Instance.ResetIndex (this.settings.TypeAd);
			this.showed++;
		}

		internal void OnClosed ()
		{
			// Runs OnShown first, so listeners get the shown event and the flags are cleared
			// before the optional reload timer starts.
			OnShown ();

			AdsController.Helpers.DebugMessage ("OnClosed: " + this.settings.TypeAd + " (" + this.settings.Id + ")");

			// Wait a bit iff we need to reload
			if (AdsController.Config.ReloadOnClose)
				AdsController.Instance.ResetTimer (AdsController.Config.GracePeriod);
		}

		internal void OnRewarded ()
		{
			// Stores this unit on the controller as the one that last granted a reward.
			AdsController.Instance.LastRewarded = this;
		}

		private void OnShown ()
		{
			AdsController.Events.OnShown (settings.TypeAd, SafeZone);

			this.isVisible = false;
			this.isLoaded = false;

			// Only non-banner units switch back to "SAFE_ZONE" and drop their placement; a banner
			// keeps its SafeZone after closing.
			if(settings.TypeAd != EAdType.Banner)
			{
				AdsController.Helpers.UseZone("SAFE_ZONE");
				SafeZone = null;
			}
		}

	}
}

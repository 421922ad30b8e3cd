/*
 * Contract for a screen view: initialize from loose parameters, render a background, fade in and
 * out, and expose three completion signals.
 */
using strange.extensions.signal.impl;

namespace Assets.Main.src.app.screens {
	internal interface IScreenView {
		Signal SignalInitComplete { get; }
		Signal SignalFadeInComplete { get; }
		Signal SignalFadeOutComplete { get; }

		void Init(params object[] initParams);
		void RenderBackground();
		void FadeIn();
		void FadeOut();
	}
}

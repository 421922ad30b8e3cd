using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens
{
    /// <summary>
    /// Base of every screen and popup that ScreenHolder shows: Init with the shown parameters,
    /// then FadeIn; FadeOut when it goes. Each reports completion through its signal.
    /// </summary>
    public class ScreenView : MonoBehaviour, IScreenView
    {
        public Image BackgroundImage;
        protected Material m_ShaderedMaterial;

        public Signal SignalInitComplete { get; } = new Signal();
        public Signal SignalFadeInComplete { get; } = new Signal();
        public Signal SignalFadeOutComplete { get; } = new Signal();

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        public virtual void Init(params object[] initParams)
        {
            SignalInitComplete.Dispatch();
        }

        public virtual void RenderBackground()
        {
        }

        public virtual void FadeIn()
        {
            SignalFadeInComplete.Dispatch();
        }

        public virtual void FadeOut()
        {
            SignalFadeOutComplete.Dispatch();
        }
    }
}

/*
 * Hosts the playable level screen. Awake attaches the shared top bar and takes its menu and back
 * buttons, and Init reads the chosen slot definition, starts the matching soundtrack and loads the
 * level. LoadLevel swaps in a level prefab from Resources, hands it the top-bar buttons and a new
 * bottom bar, and then initialises its ILevelEngine. FadeOut destroys the level before the base
 * fade.
 */
using Assets.External_Assets.Utils;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.game;
using Assets.Main.src.game.components;
using Assets.Main.src.game.common; 
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.levelScreen
{
	public class LevelScreenView : ScreenView
	{
	    public static LevelScreenView Instance;

        public GameObject _currentLevel;
	    public SlotsDefinition _CurrentSlotsDefinition;

        public Button MenuButton;
        public Button BackButton;

        protected override void Awake()
		{
			base.Awake();
		    // Each Awake overwrites this, so it points to the most recently woken view.
		    Instance = this;

			var listaTop = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ListaTop");
			listaTop.transform.SetParent(transform);
		    listaTop.transform.SetAsLastSibling();
            // The top bar's HideShowPanel starts hidden on this screen.
            listaTop.GetComponent<ListaTopScript>().HideShowPanel.SetActive(false);

			MenuButton = listaTop.GetComponent<ListaTopScript>().MenuButton;
			BackButton = listaTop.GetComponent<ListaTopScript>().BackButton;

		}

	    protected override void Start()
	    {
	        base.Start();
	    }

	    protected override void Update()
	    {
	        base.Update();
	    }

	    /// <summary>
	    /// initParams must hold a SlotsDefinition at index 0; an empty array or another type throws
	    /// before anything loads.
	    /// </summary>
	    public override void Init(params object[] initParams)
		{
			base.Init();
		    // The slot comes as ShowScreen("LevelScreen", slotsDefinition); both the soundtrack
		    // and the level prefab come from it.
		    _CurrentSlotsDefinition = (SlotsDefinition) initParams[0];
		    PlaySoundTrack();

		    LoadLevel(_CurrentSlotsDefinition._LevelPrefabId);
		}

	    public void PlaySoundTrack()
	    {
	        // Only the "Levels/Lucky" prefab id gets the lucky soundtrack at full music volume;
	        // every other level plays Soundtrack2 at 0.2.
	        if (_CurrentSlotsDefinition._LevelPrefabId == "Levels/Lucky")
	        {
                SoundManager.Play(SoundModel.Instance.LuckyLuckSoundtrack, true);
	            SoundManager.SetVolumeMusic(1);
	        }
	        else
	        {
                SoundManager.Play(SoundModel.Instance.Soundtrack2, true);
	            SoundManager.SetVolumeMusic(0.2f);
	        }
	    }

	    public void LoadLevel(string levelId)
		{
            if (_currentLevel != null)
            {
                DestroyLevel();
            }

            // Records the prefab path as the last active slot before the level is built.
            GameModel.Instance._SessionInfoModel.LastActiveSlot = levelId;
            WinPrototypes.Instance.InitWinData(levelId);
            // levelId is a Resources path; an unknown path makes Resources.Load return null, and
            // Instantiate then throws.
            _currentLevel = Instantiate(Resources.Load<GameObject>(levelId));
            // The top bar's buttons go to each level in turn, so an earlier level's listeners are dropped.
            MenuButton.onClick.RemoveAllListeners();
            BackButton.onClick.RemoveAllListeners();
		    _currentLevel.GetComponent<ILevelEngine>().MenuButton = MenuButton;
		    _currentLevel.GetComponent<ILevelEngine>().BackButton = BackButton;

			if (_currentLevel != null)
			{
			    // Each load builds a new bottom bar and parents it under the level, so it is
			    // destroyed with it; the bar and the engine get references to each other.
			    var listaBot = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ListaBot");
				listaBot.transform.SetParent(_currentLevel.transform);
			    listaBot.transform.SetAsLastSibling();
                listaBot.GetComponent<ListaBotScript>().LevelEngine = _currentLevel.GetComponent<ILevelEngine>();
				_currentLevel.GetComponent<ILevelEngine>().ListaBot = listaBot.GetComponent<ListaBotScript>();

				// worldPositionStays false keeps the prefab's local layout under this screen, and
				// SetAsLastSibling puts it after the top bar added in Awake.
				_currentLevel.transform.SetParent(transform, false);
				_currentLevel.transform.localPosition = Vector3.zero;
				_currentLevel.transform.SetAsLastSibling(); 
			}
		    // Runs last, so the engine already has both buttons and its ListaBot when it
		    // initialises.
		    _currentLevel.GetComponent<ILevelEngine>().Init();
		}


        /// <summary>
        /// LoadLevel calls this before swapping in a new level; it destroys the current level
        /// object and clears the slot definition.
        /// </summary>
        public void DestroyLevel ()
        {
            if (_currentLevel != null)
            {
                Destroy(_currentLevel);
            }

            _CurrentSlotsDefinition = null;
        }


        public override void FadeIn()
		{
			base.FadeIn();
		}

		private void FadeInComplete()
		{
		}

		public override void FadeOut()
		{
			// The level is destroyed before the base fade-out runs, so it does not outlive the
			// screen.
			if (_currentLevel != null)
			{
				Destroy(_currentLevel);
			}
			base.FadeOut();
		}
	}
}

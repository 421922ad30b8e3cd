/*
 * Load replaces the static Instance with a new GameModel. Each of its five saved parts is read
 * from SimpleLocalStorage by its key, and each falls back to a default on its own when nothing is
 * stored. Each save method writes only one part under its key, so a change to a part persists only
 * once that part's own save is called. _SessionInfoModel is never written here.
 */
using Assets.External_Assets.Utils.storage;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app.checkUpdate;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.specialOffer;
using Newtonsoft.Json;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The saved game: player state, city, timers, special offer and update check, each kept
    /// under its own key. Load reads what the last run saved, or starts a new player with the
    /// default city.
    /// </summary>
    public class GameModel
    {
        /// <summary>
        /// Storage keys for the saved parts; renaming one makes Load miss the data stored under the
        /// old name and fall back to the default.
        /// </summary>
        public const string GAME_STATE_KEY = "GameState";
        public const string CITY_BUILDER_KEY = "CityBuilderState";
        public const string TIME_MANAGER_KEY = "TimeManagerState";
        public const string SPECIAL_OFFER_KEY = "SpecialOfferState";
        public const string CHECK_UPDATE_KEY = "CheckUpdateState";

        /// <summary>
        /// Null until Load first runs; every Load replaces it, so code still holding an older
        /// instance no longer sees the current state.
        /// </summary>
        public static GameModel Instance;

        public GameStateVO _GameState;
        public CityBuilderStorageVO _CityBuilderState { get; set; }
        public TimeManagerStateVO _TimeManagerState;
        public SpecialOfferStateVO _SpecialOfferState;
        public CheckUpdateVO _CheckUpdateState;
        public SessionInfoModel _SessionInfoModel = new SessionInfoModel();

        public static void Load()
        {
            // The parts fall back independently, so a stored game state with no stored city still
            // gets the default city. The timer state is built from JSON whose _ExpiredTimer is the
            // default city's expired timers.
            Instance = new GameModel
            {
                _GameState = SimpleLocalStorage.Get<GameStateVO>(GAME_STATE_KEY) ?? new GameStateVO(),
                _CityBuilderState = SimpleLocalStorage.Get<CityBuilderStorageVO>(CITY_BUILDER_KEY) ?? JsonConvert.DeserializeObject<CityBuilderStorageVO>(CityBuilderMediator.DEFAULT_CITY),
                _TimeManagerState = SimpleLocalStorage.Get<TimeManagerStateVO>(TIME_MANAGER_KEY) ?? JsonConvert.DeserializeObject<TimeManagerStateVO>("{'_ExpiredTimer':" + CityBuilderMediator.DEFAULT_CITY_EXPIRED_TIMERS + "}"),
                _SpecialOfferState = SimpleLocalStorage.Get<SpecialOfferStateVO>(SPECIAL_OFFER_KEY) ?? new SpecialOfferStateVO(),
                _CheckUpdateState = SimpleLocalStorage.Get<CheckUpdateVO>(CHECK_UPDATE_KEY) ?? new CheckUpdateVO()
            };
        }

        /// <summary>
        /// Saves the player state; the flag is accepted as the callers pass it.
        /// </summary>
        public void Save(bool force = false)
        {
            // Writes only the game state; the city, timers, special offer and update check keep
            // whatever was last stored for them.
            SimpleLocalStorage.Set(GAME_STATE_KEY, _GameState);
        }

        /// <summary>
        /// Writes the whole city record under its own key; like Save, the flag does not change what
        /// is written.
        /// </summary>
        public void SaveCityBuilder(bool force = false)
        {
            SimpleLocalStorage.Set(CITY_BUILDER_KEY, _CityBuilderState);
        }

        public void SaveTimeManazer(bool force = false)
        {
            SimpleLocalStorage.Set(TIME_MANAGER_KEY, _TimeManagerState);
        }

        public void SaveSpecialOffer()
        {
            SimpleLocalStorage.Set(SPECIAL_OFFER_KEY, _SpecialOfferState);
        }

        public void SaveCheckUpdate()
        {
            SimpleLocalStorage.Set(CHECK_UPDATE_KEY, _CheckUpdateState);
        }
    }
}

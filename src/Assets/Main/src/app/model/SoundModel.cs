/*
 * Holds every named sound of the game as a public AudioClip field on one scene-wide instance, and
 * lets chosen clips be loaded from Resources on demand. During Awake it scans its own public
 * fields by reflection. Each clip whose field name appears in m_AudioPropertyName is swapped for a
 * silent one-sample placeholder, and the matching Resources path from m_AudioUrl is remembered. A
 * caller holding such a placeholder passes it to Inicialize, which loads the real clip and writes
 * it back into the field. The sound and music toggles mute SoundManager and persist the choice
 * through GameModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using UnityEngine;

namespace Assets.Main.src.app.model
{
    public class SoundModel : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the most recently awakened instance; other code reaches the clips
        /// through it.
        /// </summary>
        public static SoundModel Instance;


        /// <summary>
        /// clip ktory by sa nemal buildovat
        /// </summary>
        public List<AudioClip> _IgnoreListOnBuild;

        /// <summary>
        /// Nastavit premennu na automaticke buildovanie
        /// </summary>
        public bool _Release;
        [SerializeField][HideInInspector]private bool m_Release = false;

        /// <summary>
        /// Clip fields must stay public: Awake and Inicialize find them with GetFields and GetField
        /// without binding flags, which see only public fields, so a private clip would never be
        /// swapped or loaded.
        /// </summary>
        public AudioClip Soundtrack1;
        public AudioClip Soundtrack2;
        public AudioClip LuckyLuckSoundtrack;
        public AudioClip FeatureGameSoundtrack;
        public AudioClip ButtonClick;
        public AudioClip ValecSpining;
        public AudioClip ValecStop;
        public AudioClip SizzlingAnimCeresne2;
        public AudioClip SizzlingAnimCeresne3;
        public AudioClip SizzlingAnimCeresne4;
        public AudioClip SizzlingAnimCeresne5;
        public AudioClip SizzlingAnimMelon3;
        public AudioClip SizzlingAnimMelon4;
        public AudioClip SizzlingAnimMelon5;
        public AudioClip SizzlingAnimSedma3;
        public AudioClip SizzlingAnimSedma4;
        public AudioClip SizzlingAnimSedma5;
        public AudioClip Books10JQKA3;
        public AudioClip Books10JQKA4;
        public AudioClip Books10JQKA5;
        public AudioClip BooksSfingyChrobaciVtaci2;
        public AudioClip BooksSfingyChrobaciVtaci3;
        public AudioClip BooksSfingyChrobaciVtaci4;
        public AudioClip BooksSfingyChrobaciVtaci5;
        public AudioClip BooksPajac2;
        public AudioClip BooksPajac3;
        public AudioClip BooksPajac4;
        public AudioClip BooksPajac5;
        public AudioClip BooksKnihyUniverzal345;
        public AudioClip BooksAnimLosovanieSymbolu;
        public AudioClip BooksAnimFeatureDoplnSymbol;
        public AudioClip BooksAnimFeatureWin2;
        public AudioClip BooksAnimFeatureWin3;
        public AudioClip BooksAnimFeatureWin4;
        public AudioClip BooksAnimFeatureWin5;
        public AudioClip BooksPadlaKnihaLine1;
        public AudioClip BooksPadlaKnihaLine2;
        public AudioClip BooksPadlaKnihaLine3;
        public AudioClip BooksPadlaKnihaLine4;
        public AudioClip BooksPadlaKnihaLine5;
        public AudioClip ChipChanceFeatureGame;
        public AudioClip ChipChanceCeresneSlivky3;
        public AudioClip ChipChanceZvonceHrusky3;
        public AudioClip ChipChanceMelonyBary3;
        public AudioClip ChipChanceSedma3;
        public AudioClip ChipChanceChips3;
        public AudioClip Multiplay81AnimGrid;
        public AudioClip MultiplaySlivkyPomaranceCitronCeresna3;
        public AudioClip MultiplaySlivkyPomaranceCitronCeresna4;
        public AudioClip MultiplayMelonHrozno3;
        public AudioClip MultiplayMelonHrozno4;
        public AudioClip MultiplaySedma3;
        public AudioClip MultiplaySedma4;
        public AudioClip MultiplayJokerMultipleAnim;
        public AudioClip MultiplayPadolJokerLine1;
        public AudioClip MultiplayPadolJokerLine2;
        public AudioClip MultiplayPadolJokerLine3;
        public AudioClip MultiplayPadolJokerLine4;
        public AudioClip LuckyLuckValecDotacanie;
        public AudioClip LuckyLuckWinCink1;
        public AudioClip LuckyLuckWinCink2;
        public AudioClip LuckyLuckWinCink3;
        public AudioClip LuckyLuckWinCink4;
        public AudioClip LuckyLuckWinCink5;
        public AudioClip LuckyLuckWinCink6;
        public AudioClip LuckyLuckWinCink7;
        public AudioClip LuckyLuckWinCink8;
        public AudioClip LuckyLuckWinCink9;
        public AudioClip LuckyLuckWinCink10;
        public AudioClip LuckyLuckWinCink11;
        public AudioClip LuckyLuckWinCink12;
        public AudioClip LuckyLuckWinCink13;
        public AudioClip LuckyLuckWinCink14;
        public AudioClip LuckyLuckWinCink15;
        public AudioClip LuckyLuckWinCink16;
        public AudioClip LuckyLuckWinCink17;
        public AudioClip LuckyLuckWinCink18;
        public AudioClip LuckyLuckWinCink19;
        public AudioClip LuckyLuckWinCink20;
        public AudioClip LuckyLuckScattre;
        public AudioClip LuckyLuckWinEnd1;
        public AudioClip LuckyLuckWinEnd2;
        public AudioClip LuckyLuckWinEnd3;
        public AudioClip JokerPlus2PadolJoker;
        public AudioClip JokerPlus2CeresnaSPomarancSlivka;
        public AudioClip JokerPlus2BarHroznoZvonec;
        public AudioClip JokerPlus2Sedma;
        public AudioClip JokerPlus2ZelenyBar;
        public AudioClip JokerPlus2WinX2;
        public AudioClip JokerStrongPosuvanieBaru;
        public AudioClip TigersPadolBonus;
        public AudioClip TigersBonusWin;
        public AudioClip TigersWinLow;
        public AudioClip TigersWinHigh;
        public AudioClip TigersTigerSound;
        public AudioClip TigersWildSwitch;
        public AudioClip HuntersQJ109;
        public AudioClip HuntersAK;
        public AudioClip HuntersOrol;
        public AudioClip HuntersBizon;
        public AudioClip HuntersVlk;
        public AudioClip HuntersPolovnik;
        public AudioClip HuntersChata;
        public AudioClip HuntersWinX2;
        public AudioClip MinigameMegaJokerKosikTap;
        public AudioClip MinigameMegaJokerFruitWin;
        public AudioClip CollectOrGamble;
        public AudioClip DoubleUpCardAdd;
        public AudioClip DoubleUpCardFlip;
        public AudioClip DoubleUpCardWin;
        public AudioClip DoubleUpCardLoose;
        public AudioClip LevelUpFanfare;
        public AudioClip CoinsPick;
        public AudioClip BigWinFanfare;
        public AudioClip BigWin;
        public AudioClip MegaWin;
        public AudioClip LuckyWheelSpin;
        public AudioClip HotWheelSpin;
        public AudioClip LuckyWheelSpinStop;
        public AudioClip LuckyWheelSpinMultiply;
        public AudioClip WheelSwitch;
        public AudioClip ChipRunnerClip;
        public AudioClip OpenCredits;
        public AudioClip BuildingCancel;
        public AudioClip BuildingUpgrade;
        public AudioClip BuildingUpgrade2;
        public AudioClip BuildingBuy;
        public AudioClip BuildingClick2;

        #region LoadOnStart
        /// <summary>
        /// Field names of the clips to defer; entry i pairs with m_AudioUrl[i], so both lists must
        /// keep the same length and order.
        /// </summary>
        public List<string> m_AudioPropertyName = new List<string>();
        /// <summary>
        /// Resources paths for the fields named at the same index in m_AudioPropertyName.
        /// </summary>
        public List<string> m_AudioUrl = new List<string>();
        /// <summary>
        /// Maps each placeholder created in Awake to its Resources path; entries are never removed,
        /// so a placeholder stays resolvable after its field has been replaced.
        /// </summary>
        Dictionary<AudioClip, string> m_EmptyAudioAndUrl = new Dictionary<AudioClip, string>();
        #endregion

        #region Metody
        /// <summary>
        /// Muting is the inverse of the flag, so passing false mutes SFX; the flag is written into
        /// the shared game state and saved at once, one save per toggle.
        /// </summary>
        public void SetIsSoundEnabled(bool isSoundEnabled)
        {
            SoundManager.MuteSFX(!isSoundEnabled);
            
            GameModel.Instance._GameState.IsSoundEnabled = isSoundEnabled;
            GameModel.Instance.Save(false);
        }

        /// <summary>
        /// Same pattern as SetIsSoundEnabled, but for the music channel and the IsMusicEnabled
        /// flag.
        /// </summary>
        public void SetIsMusicEnabled(bool isMusicEnabled)
        {
            SoundManager.MuteMusic(!isMusicEnabled);
            
            GameModel.Instance._GameState.IsMusicEnabled = isMusicEnabled;
            GameModel.Instance.Save(false);
        }
        #endregion


        void Awake()
        {
            Instance = this;

            System.Type t = this.GetType();
            // Without binding flags this also returns the public static Instance; the AudioClip
            // type check below filters out every field not declared as AudioClip.
            FieldInfo[] t_fields = t.GetFields();
            foreach (var t_field in t_fields)
            {
                // For non-clip fields this is null; it is read before the type check, so the
                // ignore test only matters for AudioClip fields.
                var value = t_field.GetValue(this) as AudioClip;
                //ak je to audio clip a nie je v ignorijuuceom zozname na vypustenie
                if (t_field.FieldType == typeof(AudioClip) && _IgnoreListOnBuild.Contains(value) == false)
                {
                    // Clips listed in _IgnoreListOnBuild keep their assigned asset even when their
                    // name is listed. Example: if m_AudioPropertyName[2] is "BigWin", index is 2
                    // and the BigWin field gets a placeholder mapped to m_AudioUrl[2]; a name not
                    // in the list gives -1 and the field is left alone.
                    var index = m_AudioPropertyName.IndexOf(t_field.Name);
                    if(index != -1)
                    {
                        //vytvaram prazdny clip
                        var t_newEmptyClip = AudioClip.Create("empty", 1, 1, 1, false);
                        // The clip made above has one sample, one channel and 1 Hz, filled here
                        // with a single 0.0 sample, i.e. silence; every field gets its own
                        // instance because the instance itself is the dictionary key.
                        var data = new float[1];
                        t_newEmptyClip.SetData(data, 0); //empty sample

                        m_EmptyAudioAndUrl[t_newEmptyClip] = m_AudioUrl[index];
                        // From here on the field holds the placeholder, which callers hand to
                        // Inicialize to get the real clip.
                        t_field.SetValue(this, t_newEmptyClip);
                    }
                }
            }
        }

        /// <summary>
        /// Expects a placeholder made by Awake; any other clip, including an already loaded real
        /// one, is not a key, and the dictionary indexer throws KeyNotFoundException. It walks
        /// placeholder to path to index to field name, loads the clip, stores it in the field and
        /// returns it; Resources.Load returns null for a missing path, and that null is written to
        /// the field.
        /// </summary>
        public AudioClip Inicialize(AudioClip audio)
        {
            var t_url = m_EmptyAudioAndUrl[audio];
            // The index is recovered from the path, so this depends on m_AudioUrl keeping the same
            // order as m_AudioPropertyName.
            var t_index = m_AudioUrl.IndexOf(t_url);

            System.Type t = this.GetType();
            var t_field = t.GetField(m_AudioPropertyName[t_index]);
            audio = Resources.Load<AudioClip>(t_url);
            t_field.SetValue(this, audio);

            return audio;
        }

        /// <summary>
        /// Runs after Awake, so the placeholders are already in place; it pushes the persisted
        /// toggles into SoundManager, which also saves the game state once per toggle.
        /// </summary>
        void Start()
        {
            SetIsSoundEnabled(GameModel.Instance._GameState.IsSoundEnabled);
            SetIsMusicEnabled(GameModel.Instance._GameState.IsMusicEnabled);
        }        
    }
}

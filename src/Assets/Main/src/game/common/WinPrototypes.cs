using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Assets.Main.src.app.model;
using Assets.Main.src.game.engines.hunters;
using Assets.Main.src.game.engines.tigers;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Main.src.game.common
{
    /// <summary>
    /// The planned spin results of the slots. The engines' generator (Generuj) adds them and saves
    /// each level's set as a binary file (gzip of their JSON); InitWinData loads the set from
    /// Resources "WinPrototypes/" + level id, with the level's win-expectation tables.
    /// </summary>
    public class WinPrototypes
    {
        /// <summary>
        /// A draw runs over 1000 while a table's weights sum to less (225 to 900), so a draw past
        /// the last SumCount is a losing spin: Hunters mode 1 (498) wins about half of the spins.
        /// </summary>
        private const int WIN_EXPECTATION_RANGE = 1000;
        private const string DATA_FOLDER = "WinPrototypes/";

        private static WinPrototypes m_Instance;

        public static WinPrototypes Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new WinPrototypes();
                }
                return m_Instance;
            }
        }

        public List<HuntersWinPrototypeVo> HuntersWinPrototypesList = new List<HuntersWinPrototypeVo>();
        public List<HuntersWinPrototypeVo> HuntersLosePrototypesList = new List<HuntersWinPrototypeVo>();
        public List<TigersWinPrototypeVo> TigersWinPrototypesList = new List<TigersWinPrototypeVo>();
        public List<TigersWinPrototypeVo> TigersLosePrototypesList = new List<TigersWinPrototypeVo>();

        private readonly Dictionary<string, List<WinExpectationVo>> m_WinExpectations = new Dictionary<string, List<WinExpectationVo>>();

        /// <summary>
        /// Loads a level's data once; later calls keep what is loaded.
        /// </summary>
        public void InitWinData(string levelId)
        {
            // The generator (IS_GENERATOR_MODE) starts from no data and writes the files loaded here.
            if (m_WinExpectations.ContainsKey(levelId) || HuntersEngine.IS_GENERATOR_MODE || TigersEngine.IS_GENERATOR_MODE)
            {
                return;
            }
            if (levelId == "Levels/Hunters")
            {
                m_WinExpectations[levelId] = WinExpectationVo.CreateWinExpectationsHunters();
                Load<HuntersWinPrototypeVo>(levelId);
            }
            else if (levelId == "Levels/Tigers")
            {
                m_WinExpectations[levelId] = WinExpectationVo.CreateWinExpectationsTigers();
                Load<TigersWinPrototypeVo>(levelId);
            }
        }

        public IWinPrototypeVo GetPrototypeByBrainType(int brainType, string levelId)
        {
            int draw = Random.Range(0, WIN_EXPECTATION_RANGE);
            MultiplierChanceVo chance = m_WinExpectations[levelId].Find(x => x.BrainType == brainType).MultiplierChanceList.Find(x => draw < x.SumCount);
            // Tigers counts its paid spins down to the next tiger eye (7 to 11 spins); the spin
            // that reaches 0 shows the eye with the drawn result. No eye layout holds the free
            // games, so a draw of them loses like a draw past the table.
            if (levelId == "Levels/Tigers" && GameModel.Instance._GameState.TigersEyeNextCounter == 0)
            {
                return chance != null && chance.Multiplier > 0 ? GetNearest(TigersWinPrototypesList.Where(x => x.IsTigerEye), chance.Multiplier) : GetRandom(TigersLosePrototypesList.Where(x => x.IsTigerEye));
            }
            return chance != null ? GetRandomByWinMultiplier(chance.Multiplier, levelId) : GetRandomLoosePrototype(levelId);
        }

        /// <summary>
        /// -1 asks for the low free-games feature and -2 for the high one; any other multiplier
        /// for a win without the feature.
        /// </summary>
        public IWinPrototypeVo GetRandomByWinMultiplier(float multiplier, string levelId)
        {
            if (levelId == "Levels/Hunters")
            {
                if (multiplier < 0)
                {
                    HuntersWinPrototypeVo bonus = GetRandom(HuntersWinPrototypesList.Where(x => x.IsBonusGame));
                    bonus.IsLow = multiplier == -1;
                    return bonus;
                }
                return GetNearest(HuntersWinPrototypesList.Where(x => !x.IsBonusGame), multiplier);
            }
            if (multiplier < 0)
            {
                TigersWinPrototypeVo bonus = GetRandom(TigersWinPrototypesList.Where(x => x.IsBonusGame));
                bonus.IsLow = multiplier == -1;
                return bonus;
            }
            return GetNearest(TigersWinPrototypesList.Where(x => !x.IsBonusGame), multiplier);
        }

        public IWinPrototypeVo GetRandomLoosePrototype(string levelId)
        {
            if (levelId == "Levels/Hunters")
            {
                return GetRandom(HuntersLosePrototypesList);
            }
            return GetRandom(TigersLosePrototypesList);
        }

        public void AddPrototype(IWinPrototypeVo prototype, string levelId)
        {
            if (levelId == "Levels/Hunters")
            {
                (prototype.IsWin ? HuntersWinPrototypesList : HuntersLosePrototypesList).Add((HuntersWinPrototypeVo) prototype);
            }
            else if (levelId == "Levels/Tigers")
            {
                (prototype.IsWin ? TigersWinPrototypesList : TigersLosePrototypesList).Add((TigersWinPrototypeVo) prototype);
            }
        }

        /// <summary>
        /// Writes each level's set to the data folder as WinPrototypes/Levels/X.bytes, the file
        /// that goes under Resources.
        /// </summary>
        public void GenerateBinaryFilesByLevelId(string[] levelIds)
        {
            foreach (string levelId in levelIds)
            {
                string file = Path.Combine(Application.persistentDataPath, DATA_FOLDER + levelId + ".bytes");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var writer = new StreamWriter(new GZipStream(File.Create(file), CompressionMode.Compress)))
                {
                    writer.Write(JsonConvert.SerializeObject(GetAll(levelId)));
                }
            }
        }

        /// <summary>
        /// Logs how many results the level has per multiplier.
        /// </summary>
        public void Logguj(string levelId)
        {
            foreach (var group in GetAll(levelId).GroupBy(x => x.BetWinMultiplier).OrderBy(x => x.Key))
            {
                Debug.Log(levelId + " x" + group.Key + ": " + group.Count());
            }
        }

        private void Load<T>(string levelId) where T : WinPrototypeVo
        {
            TextAsset data = Resources.Load<TextAsset>(DATA_FOLDER + levelId);
            using (var reader = new StreamReader(new GZipStream(new MemoryStream(data.bytes), CompressionMode.Decompress)))
            {
                foreach (T prototype in JsonConvert.DeserializeObject<List<T>>(reader.ReadToEnd()))
                {
                    AddPrototype(prototype, levelId);
                }
            }
        }

        private IEnumerable<WinPrototypeVo> GetAll(string levelId)
        {
            if (levelId == "Levels/Hunters")
            {
                return HuntersWinPrototypesList.Concat<WinPrototypeVo>(HuntersLosePrototypesList);
            }
            return TigersWinPrototypesList.Concat<WinPrototypeVo>(TigersLosePrototypesList);
        }

        /// <summary>
        /// The data need not hold every multiplier of the tables (60 is rare), so the nearest one
        /// it holds stands in.
        /// </summary>
        private static T GetNearest<T>(IEnumerable<T> prototypes, float multiplier) where T : WinPrototypeVo
        {
            float distance = prototypes.Min(x => Math.Abs(x.BetWinMultiplier - multiplier));
            return GetRandom(prototypes.Where(x => Math.Abs(x.BetWinMultiplier - multiplier) == distance));
        }

        private static T GetRandom<T>(IEnumerable<T> prototypes)
        {
            List<T> list = prototypes.ToList();
            return list[Random.Range(0, list.Count)];
        }
    }
}

using System;
using System.Collections.Generic;

namespace Assets.Main.src.game.engines.hunters {
    /// <summary>
    /// A single win. Line number -1 marks the scatter win that starts the free games.
    /// </summary>
    [Serializable]
    public class HuntersWinLineVo {
        public int _lineNumber;
        public int _symbolType;
        public float _betWinMultiplier;
        public int _wildCount;
        public List<HuntersValecItemScript> _items = new List<HuntersValecItemScript>();
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace Assets.Main.src.game.common
{
    /// <summary>
    /// One payline: its colour and the row it takes on each of the five reels, 0 being the bottom
    /// row.
    /// </summary>
    public class LineDefinitionVo
    {
        public Color Color;
        public List<int> Path;

        public LineDefinitionVo(Color color, List<int> path)
        {
            Color = color;
            Path = path;
        }
    }
}

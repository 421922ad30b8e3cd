using System;
using UnityEngine;

namespace Assets.External_Assets.Utils
{
    public static class ColorHelper
    {
        /// <summary>
        /// "RRGGBB" (opaque) or "RRGGBBAA", with or without a leading '#'.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            hex = hex.TrimStart('#');
            if (hex.Length == 6)
            {
                hex += "FF";
            }
            return UIntToColor(Convert.ToUInt32(hex, 16));
        }

        /// <summary>
        /// 0xRRGGBBAA, so 0xFFFFFFFF is opaque white.
        /// </summary>
        public static Color UIntToColor(uint rgba)
        {
            return new Color((rgba >> 24) / 255f, (rgba >> 16 & 0xFF) / 255f, (rgba >> 8 & 0xFF) / 255f, (rgba & 0xFF) / 255f);
        }
    }
}

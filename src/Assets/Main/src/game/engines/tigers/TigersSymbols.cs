/*
 * Defines the integer ids of the Tigers reel symbols and turns them into readable names. Ids 1–8
 * are plain symbols, 9 is Wild, 10 is Bonus and 11–13 are the three tigers. TigersValecItemScript
 * switches on these same constants to pick sprites.
 */
using Assets.Main.src.app.model;
using UnityEngine;


namespace Assets.Main.src.game.engines.tigers
{
    public static class TigersSymbols
    {
        public const int Symbol1 = 1;
        public const int Symbol2 = 2;
        public const int Symbol3 = 3;
        public const int Symbol4 = 4;
        public const int Symbol5 = 5;
        public const int Symbol6 = 6;
        public const int Symbol7 = 7;
        public const int Symbol8 = 8;
        public const int Wild = 9;
        public const int Bonus = 10;
        public const int Tiger1 = 11;
        public const int Tiger2 = 12;
        public const int Tiger3 = 13;

        /// <summary>
        /// Each known id returns its constant's name, for example 9 → "Wild" and 12 → "Tiger2". Any
        /// other value, such as 0 or a negative, returns "invalid symbol" rather than throwing.
        /// </summary>
        public static string GetSymbolString(int symbol)
        {
            switch (symbol)
            {
                case Symbol1:
                    return "Symbol1";
                case Symbol2:
                    return "Symbol2";
                case Symbol3:
                    return "Symbol3";
                case Symbol4:
                    return "Symbol4";
                case Symbol5:
                    return "Symbol5";
                case Symbol6:
                    return "Symbol6";
                case Symbol7:
                    return "Symbol7";
                case Symbol8:
                    return "Symbol8";
                case Wild:
                    return "Wild";
                case Bonus:
                    return "Bonus";
                case Tiger1:
                    return "Tiger1";
                case Tiger2:
                    return "Tiger2";
                case Tiger3:
                    return "Tiger3";
            }

            return "invalid symbol";
        }
    }
}

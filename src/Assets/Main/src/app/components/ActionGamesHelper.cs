/*
 * Marked Obsolete with error set to true, so any reference fails to compile. RecountBonusGames has
 * an empty body and leaves all its ref arguments unchanged.
 */
namespace Assets.Main.src.app.components
{
    using Assets.External_Assets.Utils.time;
    using Assets.Main.src.app.model;
    using Assets.Main.src.app.screens;
    using System;
    using UnityEngine;

    [System.Obsolete("AG Not used anymore",true)]
    public static class ActionGamesHelper
    {
        public const string AG_SIGN = "AG";
        public const string SG_SIGN = "SG";
        public const string HG_SIGN = "HG";
        public const string MG_SIGN = "MG";

        public static void RecountBonusGames(int bet, ref int winCredit, ref int winAg, ref int winSg, ref int winHg, ref int winMg)
        {
        }
    }
}

/*
 * Assigns players to one of two variants of an always-online test and starts
 * AllwaysOnlineControler for variant A. Assignments live in GameModel._GameState.AbTestList. If
 * the server disables AllwaysOnline, saved assignments are removed. New unassigned users are
 * enrolled while it is enabled. InitTesting itself never calls GameModel.Save.
 */
namespace Assets.Main.src.app.components
{
    using Assets.Main.src.app.model;
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class ABTestController
    {
        public const string Test2ID = "Test2Id"; 
        public static ABTestVO TestAllwaysOnlineVariantA = new ABTestVO(Test2ID,"AllwaysOnlineAllowed");
        public static ABTestVO TestAllwaysOnlineVariantB = new ABTestVO(Test2ID, "AllwaysOnlineDisabled");

        public static void InitTesting(bool newUser)
        {
            // Odstran always online
            if (!model.server.ServerModel.Instance.CurrentServerConfig.AllwaysOnline)
            {
                if (IsTestActive(TestAllwaysOnlineVariantA) || IsTestActive(TestAllwaysOnlineVariantB))
                {
                    TryToRemove(TestAllwaysOnlineVariantA);
                    TryToRemove(TestAllwaysOnlineVariantB);
                }
            }

            // Existing users are never enrolled; only a new user with no assignment gets one.
            if (newUser && 
                model.server.ServerModel.Instance.CurrentServerConfig.AllwaysOnline && 
                !IsTestActive(TestAllwaysOnlineVariantA) && 
                !IsTestActive(TestAllwaysOnlineVariantB))
            {
                ABTestVO selectedTest = TestAllwaysOnlineVariantB;
                // Random.value lies between 0 and 1. The default 0.5 puts about half of new users
                // in A, and a distribution of 1 or more always picks A.
                if (model.server.ServerModel.Instance.CurrentServerConfig.AllwaysOnlineDistribution >= UnityEngine.Random.value)
                {
                    selectedTest = TestAllwaysOnlineVariantA;
                }
                GameModel.Instance._GameState.AbTestList.Add(selectedTest);
                components.AnalyticsWrapper.TrackGroupUpdate(selectedTest.TestVariant, newUser);
            }

            // Runs for any player holding A, whether newly enrolled or previously assigned.
            if (IsTestActive(TestAllwaysOnlineVariantA))
            {
                AllwaysOnlineControler.Instance.Init();
            }
        }

        #region utils


        /// <summary>
        /// Matches on TestVariant alone and removes only the first match.
        /// </summary>
        public static bool TryToRemove(ABTestVO test)
        {
            var savedTest = GameModel.Instance._GameState.AbTestList.Find(x => x.TestVariant == test.TestVariant);
            if (savedTest != null)
            {
                GameModel.Instance._GameState.AbTestList.Remove(savedTest);
                return true;

            }
            return false;
        }

        /// <summary>
        /// Requires both TestId and TestVariant to match a saved entry.
        /// </summary>
        public static bool IsTestActive(ABTestVO test)
        {
            return GameModel.Instance._GameState.AbTestList.Any(testVo => testVo.TestId == test.TestId && testVo.TestVariant == test.TestVariant);
        }
        #endregion
    }
}

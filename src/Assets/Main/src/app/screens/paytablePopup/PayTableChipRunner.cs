/*
 * Fills a paytable popup in two ways. Symbol rows get the bet and a multiplier through
 * PayTableWinText. Twelve KolesoTexts are written directly as the bet times integer multipliers.
 * The bet is the open level engine's _sazka, falling back to the MaxBet of GameModel's current
 * level.
 */
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableChipRunner : MonoBehaviour, IPayTable
      {
         
              public PayTableWinText Ceresna;
              public PayTableWinText Hruska;
              public PayTableWinText Zvonec;
              public PayTableWinText Sedma;
              public PayTableWinText BlueChip;
              public PayTableWinText RedChip;
              public PayTableWinText Slivka;
              public PayTableWinText Melon;
              public PayTableWinText Bar;

              /// <summary>
              /// Needs at least twelve entries, assigned in the same order as _multipliers. With
              /// fewer, the loop throws ArgumentOutOfRangeException partway through and later texts
              /// stay unset.
              /// </summary>
              public List<Text> KolesoTexts= new List<Text>(); 

              /// <summary>
              /// Twelve integer multipliers, one per KolesoTexts index. 30 appears three times, 40
              /// once, and 5, 10, 15 and 20 twice each.
              /// </summary>
              private List<int> _multipliers = new List<int>(){40,10,20,30,5,15,30,15,5,30,20,10};

              public virtual void Init()
              {

                  // GameModel's CurrentLevel must exist even when a level is open, because MaxBet
                  // is read first.
                  int sazka = GameModel.Instance._GameState.CurrentLevel.MaxBet;
                  if (LevelScreenView.Instance._currentLevel != null)
                  {
                      sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
                  }



                  Ceresna.SetValues(sazka, 8f);
                  Hruska.SetValues(sazka, 12f);
                  Zvonec.SetValues(sazka, 16f);
                  Sedma.SetValues(sazka, 60f);

                  // Both chips share multiplier 2.
                  BlueChip.SetValues(sazka,2f);
                  RedChip.SetValues(sazka, 2f);

                  Slivka.SetValues(sazka, 8f);
                  Melon.SetValues(sazka, 20f);
                  Bar.SetValues(sazka, 40f);

                  // The bound is _multipliers.Count, so any texts beyond the twelfth are left
                  // untouched.
                  for (int i = 0; i <_multipliers.Count; i++)
                  {
                      // Integer product. For example, a bet of 250 times 40 shows $10K. A very large bet
                      // can overflow int.
                      int res = sazka*_multipliers[i];
                      KolesoTexts[i].text = string.Format("${0}", StringHelper.FormatNumberToShortString(res) );
                  }


              } 

          }
}

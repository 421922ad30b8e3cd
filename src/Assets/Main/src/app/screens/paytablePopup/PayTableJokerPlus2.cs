/*
 * Fills a paytable popup with sixteen payout rows: eight categories of two rows each. Init chooses
 * one bet and passes it to every PayTableWinText with a fixed multiplier. The bet is the open
 * level engine's _sazka, or else the MaxBet of GameModel's current level.
 */
using UnityEngine.UI;

using UnityEngine;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;

namespace Assets.Main.src.app.screens.paytablePopup
{

    public class PayTableJokerPlus2 : MonoBehaviour, IPayTable
      {

 
              public PayTableWinText Kategoria1_1;
              public PayTableWinText Kategoria1_2;
              public PayTableWinText Kategoria2_1;
              public PayTableWinText Kategoria2_2;
              public PayTableWinText Kategoria3_1;
              public PayTableWinText Kategoria3_2;
              public PayTableWinText Kategoria4_1;
              public PayTableWinText Kategoria4_2;
              public PayTableWinText Kategoria5_1;
              public PayTableWinText Kategoria5_2;
              public PayTableWinText Kategoria6_1;
              public PayTableWinText Kategoria6_2;
              public PayTableWinText Kategoria7_1;
              public PayTableWinText Kategoria7_2;
              public PayTableWinText Kategoria8_1;
              public PayTableWinText Kategoria8_2;





              public virtual void Init()
              {
                  // GameModel's CurrentLevel must exist even when a level is open, since MaxBet is
                  // read unconditionally.
                  int sazka = GameModel.Instance._GameState.CurrentLevel.MaxBet;
                  if (LevelScreenView.Instance._currentLevel != null)
                  {
                      // The open level object needs an ILevelEngine component, or reading _sazka
                      // throws.
                      sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
                  }

                  // In every category the second multiplier is 1.5 times the first: 1 to 1.5, 4 to
                  // 6, 6 to 9 and 20 to 30.
                  Kategoria1_1.SetValues(sazka, 1f);
                  // Fractional multipliers are passed as float, so a bet of 10 gives 15 here.
                  Kategoria1_2.SetValues(sazka, 1.5f);

                  // Categories 1 to 4 share the same pair, 1 and 1.5.
                  Kategoria2_1.SetValues(sazka, 1f);
                  Kategoria2_2.SetValues(sazka, 1.5f);
         
                  Kategoria3_1.SetValues(sazka, 1f);
                  Kategoria3_2.SetValues(sazka, 1.5f);
           
                  Kategoria4_1.SetValues(sazka, 1f);
                  Kategoria4_2.SetValues(sazka, 1.5f);
           
                  Kategoria5_1.SetValues(sazka, 4f);
                  Kategoria5_2.SetValues(sazka, 6f);

                  // Category 6 repeats category 5's pair, 4 and 6.
                  Kategoria6_1.SetValues(sazka, 4f);
                  Kategoria6_2.SetValues(sazka, 6f);

                  Kategoria7_1.SetValues(sazka, 6f);
                  Kategoria7_2.SetValues(sazka, 9f);

                  // Category 8 holds the largest pair in this table, 20 and 30.
                  Kategoria8_1.SetValues(sazka, 20f);
                  Kategoria8_2.SetValues(sazka, 30f);

              } 

          }
}

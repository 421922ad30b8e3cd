/*
 * Fills a paytable popup with 23 payout rows in seven categories. Init chooses one bet and passes
 * it to every PayTableWinText with a fixed multiplier. The bet is the open level engine's _sazka,
 * or else the MaxBet of GameModel's current level. Categories 1 to 5 have three rows and
 * categories 6 and 7 have four.
 */
using UnityEngine.UI;

using UnityEngine;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;

namespace Assets.Main.src.app.screens.paytablePopup
{

    public class PayTableHunters : MonoBehaviour, IPayTable
      {

 
              public PayTableWinText Kategoria1_1;
              public PayTableWinText Kategoria1_2;
              public PayTableWinText Kategoria1_3;
              public PayTableWinText Kategoria2_1;
              public PayTableWinText Kategoria2_2;
              public PayTableWinText Kategoria2_3;
              public PayTableWinText Kategoria3_1;
              public PayTableWinText Kategoria3_2;
              public PayTableWinText Kategoria3_3;
              public PayTableWinText Kategoria4_1;
              public PayTableWinText Kategoria4_2;
              public PayTableWinText Kategoria4_3;
              public PayTableWinText Kategoria5_1;
              public PayTableWinText Kategoria5_2;
              public PayTableWinText Kategoria5_3;
              public PayTableWinText Kategoria6_1;
              public PayTableWinText Kategoria6_2;
              public PayTableWinText Kategoria6_3;
              public PayTableWinText Kategoria6_4;
              public PayTableWinText Kategoria7_1;
              public PayTableWinText Kategoria7_2;
              public PayTableWinText Kategoria7_3;
              public PayTableWinText Kategoria7_4;


              public virtual void Init()
              {
                  // CurrentLevel must exist even when a level is open, since MaxBet is read first.
                  // For example, MaxBet 200 with no level open passes 200 to all 23 rows.
                  int sazka = GameModel.Instance._GameState.CurrentLevel.MaxBet;
                  if (LevelScreenView.Instance._currentLevel != null)
                  {
                      // The open level object needs an ILevelEngine component, or this line
                      // throws.
                      sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
                  }

                  // Categories 1 and 2 use identical multipliers: 0.5, 1 and 2.
                  Kategoria1_1.SetValues(sazka, 0.5f);
                  Kategoria1_2.SetValues(sazka, 1f);
                  Kategoria1_3.SetValues(sazka, 2f);

                  Kategoria2_1.SetValues(sazka, 0.5f);
                  Kategoria2_2.SetValues(sazka, 1f);
                  Kategoria2_3.SetValues(sazka, 2f);

                  // From category 3 to 5 the first-row multiplier climbs from 1 to 3, and the last
                  // row from 3 to 6.
                  Kategoria3_1.SetValues(sazka, 1f);
                  Kategoria3_2.SetValues(sazka, 2f);
                  Kategoria3_3.SetValues(sazka, 3f);

                  Kategoria4_1.SetValues(sazka, 2f);
                  Kategoria4_2.SetValues(sazka, 3f);
                  Kategoria4_3.SetValues(sazka, 4f);

                  Kategoria5_1.SetValues(sazka, 3f);
                  Kategoria5_2.SetValues(sazka, 5f);
                  Kategoria5_3.SetValues(sazka, 6f);

                  // Category 6 starts at the same 3 as category 5 and adds a fourth row at 8.
                  Kategoria6_1.SetValues(sazka, 3f);
                  Kategoria6_2.SetValues(sazka, 4f);
                  Kategoria6_3.SetValues(sazka, 6f);
                  Kategoria6_4.SetValues(sazka, 8f);

                  // Category 7 has the highest multipliers in this table, from 5 up to 20.
                  Kategoria7_1.SetValues(sazka, 5f);
                  Kategoria7_2.SetValues(sazka, 10f);
                  Kategoria7_3.SetValues(sazka, 15f);
                  Kategoria7_4.SetValues(sazka, 20f);

              } 

          }
}

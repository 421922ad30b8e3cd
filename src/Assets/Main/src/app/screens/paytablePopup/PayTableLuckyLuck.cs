/*
 * Fills a paytable popup with fourteen payout rows in four categories. Init chooses one bet and
 * passes it to every PayTableWinText with a fixed multiplier. Categories 1 and 2 have three rows
 * and categories 3 and 4 have four. Most multipliers are below 1.
 */
using UnityEngine.UI;

using UnityEngine;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableLuckyLuck : MonoBehaviour, IPayTable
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
              public PayTableWinText Kategoria3_4;
              public PayTableWinText Kategoria4_1;
              public PayTableWinText Kategoria4_2;
              public PayTableWinText Kategoria4_3;
              public PayTableWinText Kategoria4_4;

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

                  // Each row of category 1 doubles the one before it: 0.1, 0.2, 0.4.
                  Kategoria1_1.SetValues(sazka, 0.1f);
                  Kategoria1_2.SetValues(sazka, 0.2f);
                  Kategoria1_3.SetValues(sazka, 0.4f);

                  // Category 2 is category 1 doubled row by row: 0.2, 0.4, 0.8.
                  Kategoria2_1.SetValues(sazka, 0.2f);
                  Kategoria2_2.SetValues(sazka, 0.4f);
                  Kategoria2_3.SetValues(sazka, 0.8f);

                  // Category 3 starts at the same 0.1 as category 1 but reaches 1.5 in a fourth
                  // row.
                  Kategoria3_1.SetValues(sazka, 0.1f);
                  Kategoria3_2.SetValues(sazka, 0.3f);
                  Kategoria3_3.SetValues(sazka, 0.6f);
                  Kategoria3_4.SetValues(sazka, 1.5f);
              
                  // Category 4 ends at 2, the largest multiplier in this table.
                  Kategoria4_1.SetValues(sazka, 0.2f);
                  Kategoria4_2.SetValues(sazka, 0.5f);
                  Kategoria4_3.SetValues(sazka, 1f);
                  Kategoria4_4.SetValues(sazka, 2f);
              } 

          }
}

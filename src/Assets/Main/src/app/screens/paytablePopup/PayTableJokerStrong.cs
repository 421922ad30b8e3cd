/*
 * Fills a paytable popup with 25 payout rows in eight categories. Init chooses one bet and passes
 * it to every PayTableWinText with a fixed multiplier. Category 1 has four rows and the others
 * have three. The bet is the open level engine's _sazka, or else the MaxBet of GameModel's current
 * level.
 */
using UnityEngine.UI;

using UnityEngine;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;

namespace Assets.Main.src.app.screens.paytablePopup
{

    public class PayTableJokerStrong : MonoBehaviour, IPayTable
      {


              public PayTableWinText Kategoria1_1;
              public PayTableWinText Kategoria1_2;
              public PayTableWinText Kategoria1_3;
              public PayTableWinText Kategoria1_4;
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
              public PayTableWinText Kategoria7_1;
              public PayTableWinText Kategoria7_2;
              public PayTableWinText Kategoria7_3;
              public PayTableWinText Kategoria8_1;
              public PayTableWinText Kategoria8_2;
              public PayTableWinText Kategoria8_3;



              public virtual void Init()
              {
                  // CurrentLevel must exist even when a level is open, because MaxBet is read
                  // first. For example, MaxBet 1000 with a level open at _sazka 20 passes 20 to
                  // every row.
                  int sazka = GameModel.Instance._GameState.CurrentLevel.MaxBet;
                  if (LevelScreenView.Instance._currentLevel != null)
                  {
                      // The open level object needs an ILevelEngine component, or this line
                      // throws.
                      sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
                  }

                  // Category 1 is the only four-row category, with multipliers 1, 2, 5 and 10.
                  Kategoria1_1.SetValues(sazka, 1f);
                  Kategoria1_2.SetValues(sazka, 2f);
                  Kategoria1_3.SetValues(sazka, 5f);
                  Kategoria1_4.SetValues(sazka, 10f);

                  // Categories 2, 3 and 4 share the same multipliers: 2, 5 and 10.
                  Kategoria2_1.SetValues(sazka, 2f);
                  Kategoria2_2.SetValues(sazka, 5f);
                  Kategoria2_3.SetValues(sazka, 10f);

                  Kategoria3_1.SetValues(sazka, 2f);
                  Kategoria3_2.SetValues(sazka, 5f);
                  Kategoria3_3.SetValues(sazka, 10f);
              
                  Kategoria4_1.SetValues(sazka, 2f);
                  Kategoria4_2.SetValues(sazka, 5f);
                  Kategoria4_3.SetValues(sazka, 10f);

                  // Categories 5 and 6 share 5, 10 and 20, double the values of categories 2 to 4.
                  Kategoria5_1.SetValues(sazka, 5f);
                  Kategoria5_2.SetValues(sazka, 10f);
                  Kategoria5_3.SetValues(sazka, 20f);
            
                  Kategoria6_1.SetValues(sazka, 5f);
                  Kategoria6_2.SetValues(sazka, 10f);
                  Kategoria6_3.SetValues(sazka, 20f);

                  // Category 7 is the top payer, at up to 100 times the bet. With a bet of 50 its
                  // last row shows $5K.
                  Kategoria7_1.SetValues(sazka, 10f);
                  Kategoria7_2.SetValues(sazka, 40f);
                  Kategoria7_3.SetValues(sazka, 100f);

                  // Category 8 starts at 2 like categories 2 to 4, but its later rows step to 10
                  // and 20.
                  Kategoria8_1.SetValues(sazka, 2f);
                  Kategoria8_2.SetValues(sazka, 10f);
                  Kategoria8_3.SetValues(sazka, 20f);

              } 

          }
}

/*
 * Fills a paytable popup with payout rows. Init picks one bet and passes it, with a fixed
 * multiplier per row, to each PayTableWinText. The bet is the open level engine's _sazka when
 * LevelScreenView has a current level. Otherwise it is the MaxBet of GameModel's current level.
 * Rows are grouped by symbol, and within a group the numeric suffix rises with the multiplier.
 */
using UnityEngine.UI;

using UnityEngine;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableBooks : MonoBehaviour, IPayTable
      {

 
              public PayTableWinText JQDesina1;
              public PayTableWinText JQDesina2;
              public PayTableWinText JQDesina3;
              public PayTableWinText AK1;
              public PayTableWinText AK2;
              public PayTableWinText AK3;
              public PayTableWinText Scarabeus1;
              public PayTableWinText Scarabeus2;
              public PayTableWinText Scarabeus3;
              public PayTableWinText Scarabeus4;
              public PayTableWinText Vtak1;
              public PayTableWinText Vtak2;
              public PayTableWinText Vtak3;
              public PayTableWinText Vtak4;
              public PayTableWinText Sfinga1;
              public PayTableWinText Sfinga2;
              public PayTableWinText Sfinga3;
              public PayTableWinText Sfinga4;
              public PayTableWinText Typek1;
              public PayTableWinText Typek2;
              public PayTableWinText Typek3;
              public PayTableWinText Typek4;
              public PayTableWinText Kniha1;
              public PayTableWinText Kniha2;
              public PayTableWinText Kniha3;
   
              /// <summary>
              /// Awake does nothing, so the rows get their values only when Init is called.
              /// </summary>
              void Awake() 
              {

              }
 
              /// <summary>
              /// Everything is recomputed on each call, so calling Init again after the bet changes
              /// refreshes every row.
              /// </summary>
              public virtual void Init()
              {

                  // MaxBet is read unconditionally, so GameModel's CurrentLevel must exist even
                  // when a level is open. For example, MaxBet 500 with an open level whose _sazka
                  // is 50 passes 50 to every row.
                  int sazka = GameModel.Instance._GameState.CurrentLevel.MaxBet;
                  if (LevelScreenView.Instance._currentLevel !=null )
                  {
                      // The open level object must carry an ILevelEngine component. Otherwise
                      // GetComponent returns null and reading _sazka throws.
                      sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
                  }


                  // The three-row groups JQDesina and AK end at multipliers 3 and 5. The four-row
                  // groups that follow end at 10, 10, 15 and 20.
                  JQDesina1.SetValues(sazka, 0.5f);
                  JQDesina2.SetValues(sazka, 1f);
                  JQDesina3.SetValues(sazka, 3f);

                  AK1.SetValues(sazka, 0.5f);
                  AK2.SetValues(sazka, 2f);
                  AK3.SetValues(sazka, 5f);

                  Scarabeus1.SetValues(sazka, 0.5f);
                  Scarabeus2.SetValues(sazka, 1f);
                  Scarabeus3.SetValues(sazka, 3f);
                  Scarabeus4.SetValues(sazka, 10f);

                  Vtak1.SetValues(sazka, 0.5f);
                  Vtak2.SetValues(sazka, 1f);
                  Vtak3.SetValues(sazka, 3f);
                  Vtak4.SetValues(sazka, 10f);

                  Sfinga1.SetValues(sazka, 0.5f);
                  Sfinga2.SetValues(sazka, 2f);
                  Sfinga3.SetValues(sazka, 5f);
                  Sfinga4.SetValues(sazka, 15f);

                  Typek1.SetValues(sazka, 1f);
                  Typek2.SetValues(sazka, 3f);
                  Typek3.SetValues(sazka, 10f);
                  Typek4.SetValues(sazka, 20f);

                  // Kniha has only three rows but the largest multipliers in this table: 2, 20 and
                  // 50.
                  Kniha1.SetValues(sazka, 2f);
                  Kniha2.SetValues(sazka, 20f);
                  Kniha3.SetValues(sazka, 50f);

              } 

          }
}

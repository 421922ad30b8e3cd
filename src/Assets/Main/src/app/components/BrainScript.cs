/*
 * Chooses the win prototype for each slot spin, and the odds for the risk step, from a set of
 * modes kept in shared fields. A win mode is switched on by a paid purchase, a mystery bonus or a
 * lucky spin, and it raises MaxWinBrainCreditLimit. GetWinPrototypeVoByBet first drops that mode
 * once the soft-currency balance reaches the limit, then updates the loose mode, which tracks
 * credit lost since a recount point and flags a large win once enough is lost. The chosen
 * prototype is then overridden by experience milestones and per-slot spin counts. Start needs the
 * GameModel and PaymentsScript instances to exist.
 */
namespace Assets.Main.src.app.components
{
	using System;
	using src.game.common;
	using src.app.model;
	using UnityEngine;
	using Soomla.Store;
	using src.app.popup;
	using Random = UnityEngine.Random;
	using Newtonsoft.Json.Utilities;
	using External_Assets.Utils;
	using src.app.specialOffer;

	public class BrainScript : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake, so it stays null until an instance has woken.
		/// </summary>
		public static BrainScript Instance;
		/// <summary>
		/// Brain-type ids passed to WinPrototypes.GetPrototypeByBrainType; _defaultBrainType holds
		/// NORMAL or TUTORIAL, while the win and loose modes use WIN_MAX and LOOSE.
		/// </summary>
		public const int WIN_EXPECTATION_BRAIN_NORMAL = 1;
		public const int WIN_EXPECTATION_BRAIN_WIN_MAX = 2;
		public const int WIN_EXPECTATION_BRAIN_LOOSE = 3;
		public const int WIN_EXPECTATION_BRAIN_TUTORIAL = 4;
		/// <summary>
		/// Return values of GetRiskChanceToWin.
		/// </summary>
		public const int RISK_ALWAS_LOSE = 0;
		public const int RISK_ALWAS_WIN = 1;
		public const int RISK_RANDOM_WIN = 3;
		/// <summary>
		/// Soft-currency balance up to which the win mode stays on; DecideIfWinBrainActive turns
		/// the mode off once the balance reaches it.
		/// </summary>
		public int MaxWinBrainCreditLimit;
		/// <summary>
		/// Lucky spins still counted toward the win mode; ReportLuckySpin does nothing when this is
		/// zero.
		/// </summary>
		public int BrainSpinsLeft;
		public float LastRandomCreditMultiplier;
		public bool IsBrainActive;
		public bool IsRiskBrainActive;
		public bool IsLooseBrainActive;
		/// <summary>
		/// Experience thresholds rolled once in Start; PredstavenieSlotov forces a big win on the
		/// spin whose experience reward crosses one of them.
		/// </summary>
		private int RANDOM_MEGAWIN_EXPERIENCE1;
		private int RANDOM_MEGAWIN_EXPERIENCE2;
		private int RANDOM_MEGAWIN_EXPERIENCE3;
		private int RANDOM_MEGAWIN_EXPERIENCE4;
		private int RANDOM_MEGAWIN_EXPERIENCE5;
		/// <summary>
		/// Inclusive float ranges for Random.Range: the first pair scales purchased coins, the
		/// SPINS pairs scale lucky-spin credit by the wheel multiplier, and the MYSTERY pair scales
		/// mystery-bonus credit.
		/// </summary>
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER = 0.6f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER = 1.4f;
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_1 = 2f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_1 = 3f;
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_2 = 2f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_2 = 2.5f;
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_3 = 1.5f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_3 = 2.5f;
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_4 = 1f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_4 = 2f;
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_6 = 0.5f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_6 = 1f;
		private const float BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_MYSTERY = 8f;
		private const float BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_MYSTERY = 15f;
		public int[] LOOSE_LEVELS = new int[] { 18, 19, 28, 29, 38, 39, 48, 49, 58, 59, 68, 69, 78, 79, 88, 89, 98, 99, 108, 109, 118, 119, 128, 129, 138, 139, 148, 149 };
		/// <summary>
		/// Balance-to-bet ratios for the loose mode, chosen by bet size in
		/// DecideIfLooseBrainActive; RefreshSessionType rolls the ON ratios and sets the OFF ratios
		/// to fixed values.
		/// </summary>
		public int LOOSE_BRAIN_OFF_MULTIPLIER_LOW_BET;
		public int LOOSE_BRAIN_OFF_MULTIPLIER_MEDIUM_BET;
		public int LOOSE_BRAIN_OFF_MULTIPLIER_HIGH_BET;
		public int LOOSE_BRAIN_ON_MULTIPLIER_LOW_BET;
		public int LOOSE_BRAIN_ON_MULTIPLIER_MEDIUM_BET;
		public int LOOSE_BRAIN_ON_MULTIPLIER_HIGH_BET;
		/// <summary>
		/// Balance at the last recount; PrehratyKredit is this value minus the current balance, so
		/// a positive value is credit lost since then.
		/// </summary>
		public int CreditSinceLastRecount;
		/// <summary>
		/// Loss target, bet times LastMultiplier, at which the loose mode flags a large win.
		/// </summary>
		public int CreditToLooseMegaWin;
		public int PrehratyKredit;
		/// <summary>
		/// Countdown of spins before the flag may fire once the target is met; it is decremented on
		/// every loose evaluation and floored at 0.
		/// </summary>
		public int MinSpinsOnLowBet;
		/// <summary>
		/// Bet from the previous loose evaluation; 0 means the recount point and LastMultiplier
		/// must be rolled again.
		/// </summary>
		public int LastBet;
		public bool MamZadelitMegawin;
		public int LastMultiplier;
		public int _defaultBrainType = WIN_EXPECTATION_BRAIN_NORMAL;

		void Awake()
		{
			Instance = this;
		}

		void Start()
		{
			// Rolls the loose-mode ratios and the default brain type before anything else reads
			// them.
			RefreshSessionType(true);

			// Integer Random.Range excludes its upper bound, so the first threshold falls between
			// 50 and 139.
			RANDOM_MEGAWIN_EXPERIENCE1 = Random.Range(50, 140);
			RANDOM_MEGAWIN_EXPERIENCE2 = Random.Range(300, 600);
			RANDOM_MEGAWIN_EXPERIENCE3 = Random.Range(2100, 3200);
			RANDOM_MEGAWIN_EXPERIENCE4 = Random.Range(4410, 5740);
			RANDOM_MEGAWIN_EXPERIENCE5 = Random.Range(6500, 7200);

			MaxWinBrainCreditLimit = 0;
			BrainSpinsLeft = 0;
			IsBrainActive = false;
			IsRiskBrainActive = false;
			IsLooseBrainActive = false;
			MamZadelitMegawin = false;

			// Paid purchases feed the win mode through HandlerSignalOnMarkerPurchase.
			PaymentsScript.Instance.SignalOnMarkerPurchaseComplete.AddListener(HandlerSignalOnMarkerPurchase);

			CreditToLooseMegaWin = 0;
			// Starts the loss count from the current balance.
			CreditSinceLastRecount = GameModel.Instance._GameState.SoftCurrency;
		}

		/// <summary>
		/// Extends the win mode by a mystery bonus. Example: credit 1000 with a rolled multiplier
		/// of 10 sets the limit to the store balance plus 10000 when the mode was off. When the
		/// mode was already on, it adds 1000 + 10000 = 11000, so an active mode also grows by the
		/// credit itself.
		/// </summary>
		public void ReportMysteryBonus(int credit)
		{

			LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_MYSTERY, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_MYSTERY);
			
			if (IsBrainActive)
			{
				MaxWinBrainCreditLimit += credit + (int)(credit * LastRandomCreditMultiplier);
			}
			else
			{	
				IsBrainActive = true;
				MaxWinBrainCreditLimit = StoreInventory.GetItemBalance(PaymentsScript.SOFT_CURRENCY) + (int)(credit * LastRandomCreditMultiplier);
			}
		}

		/// <summary>
		/// Extends the win mode for one of the counted lucky spins, with a multiplier range chosen
		/// by the lucky wheel multiplier; the limit arithmetic matches ReportMysteryBonus.
		/// </summary>
		public void ReportLuckySpin(int credit)
		{
			if (BrainSpinsLeft > 0)
			{
				BrainSpinsLeft--;
				switch (GameModel.Instance._GameState.LuckyWheelMultiplier)
				{
					case 1:
					{
						LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_1, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_1);
						break;
					}
					case 2:
					{
						LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_2, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_2);
						break;
					}
					case 3:
					{
						LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_3, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_3);
						break;
					}
					case 4:
					{
						LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_4, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_4);
						break;
					}
					case 6:
					{
						LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_6, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_6);
						break;
					}
					// A wheel multiplier of 5, or any unlisted value, shares the SPINS_6 range.
					case 5:
					default:
					{
						LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER_SPINS_6, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER_SPINS_6);
						break;
					}
				}

				if (IsBrainActive)
				{
					MaxWinBrainCreditLimit += credit + (int)(credit * LastRandomCreditMultiplier);
				}
				else
				{	
					IsBrainActive = true;
					MaxWinBrainCreditLimit = StoreInventory.GetItemBalance(PaymentsScript.SOFT_CURRENCY) + (int)(credit * LastRandomCreditMultiplier);
				}
			}
		}

		/// <summary>
		/// Gives the risk mode a 40% chance while the win mode is on: the integer Random.Range(0,
		/// 100) yields 0 to 99, and 40 of those values are below 40. With the win mode off, the
		/// risk mode is always cleared.
		/// </summary>
		public void DecideIfRiskBrainActive()
		{

			if (IsBrainActive)
			{
				if (Random.Range(0, 100) < 40)
				{
					IsRiskBrainActive = true;
				}
				else
				{
					IsRiskBrainActive = false;
				}
			}
			else
			{
				IsRiskBrainActive = false;
			}
		}


		/// <summary>
		/// The win mode is checked first, so the loose mode can force a loss only when the win mode
		/// is off and the attempt number exceeds 2. With the risk mode on, a win is forced only
		/// while it keeps the balance within the limit: a balance of 5000 plus 2000 against a limit
		/// of 8000 gives 7000, so RISK_ALWAS_WIN; against a limit of 6000 it falls back to
		/// RISK_RANDOM_WIN.
		/// </summary>
		public int GetRiskChanceToWin(int winCreditAfterDouble, int pokusNumber)
		{
			if (IsBrainActive)
			{
				if (!IsRiskBrainActive)
				{
					return RISK_RANDOM_WIN;
				}
				else
				{
					if ((StoreInventory.GetItemBalance(PaymentsScript.SOFT_CURRENCY) + winCreditAfterDouble) <= MaxWinBrainCreditLimit)
					{
						return RISK_ALWAS_WIN;
					}
					return RISK_RANDOM_WIN;
					
				}
			}
			else if(IsLooseBrainActive && pokusNumber > 2)
			{
					return RISK_ALWAS_LOSE;
			}
			return RISK_RANDOM_WIN;
		}

		/// <summary>
		/// Ends the win mode and its spin count; the risk and loose flags are left as they are.
		/// </summary>
		public void ClearMe()
		{
			BrainSpinsLeft = 0;
			MaxWinBrainCreditLimit = 0;
			LastRandomCreditMultiplier = 0;
			IsBrainActive = false;
		}

		/// <summary>
		/// A free buy only shows the reward popup for the offer found by offer id. A paid buy turns
		/// the win mode on, works out the coin and lucky-spin reward, and resets the limit.
		/// </summary>
		private void HandlerSignalOnMarkerPurchase(string itemId, bool isFreeBuy)
		{
			if (isFreeBuy)
			{
				var offerDefinition = SpecialOfferManager.Instance.GetOfferDefinitionByOfferId(itemId);
				if (offerDefinition != null)
				{
					if (offerDefinition._Coins > 0 || offerDefinition._Spins > 0)
					{
						ScreenHolder.Instance.ShowScreen("PurchaseRewardPopup", new object[] { offerDefinition._Coins, offerDefinition._Spins });
					}
				}
			}
			else
			{
				// Set even when no reward is found, in which case the limit is just the current
				// store balance.
				IsBrainActive = true;

				var coinsReward = 0;
				var luckySpinsReward = 0;
				switch (itemId)
				{
					case "soft_currency_pack_1_new":
					case "soft_currency_pack_2_new":
					case "soft_currency_pack_3_new":
					case "soft_currency_pack_4_new":
					case "soft_currency_pack_5_new":
					case "soft_currency_pack_6_new":
						coinsReward = PaymentsScript.Instance.GetCreditsPackValueById(itemId);
						break;
					// Special packs take their coin value from a regular pack id.
					case "soft_currency_pack_special_1_new":
						coinsReward = PaymentsScript.Instance.GetCreditsPackValueById("soft_currency_pack_3_new");
						break;
					case "soft_currency_pack_special_2_new":
						coinsReward = PaymentsScript.Instance.GetCreditsPackValueById("soft_currency_pack_4_new");
						break;
					case "soft_currency_pack_special_3_new":
						coinsReward = PaymentsScript.Instance.GetCreditsPackValueById("soft_currency_pack_5_new");
						break;
					case "soft_currency_pack_special_4_new":
						coinsReward = PaymentsScript.Instance.GetCreditsPackValueById("soft_currency_pack_6_new");
						break;
					// The pack value returned for these ids is used as a spin count, not as coins.
					case "lucky_spins_pack_1_new2":
					case "lucky_spins_pack_2_new2":
					case "lucky_spins_pack_3_new2":
					case "lucky_spins_pack_4_new2":
					case "lucky_spins_pack_5_new2":
					case "lucky_spins_pack_6_new2":
						luckySpinsReward = PaymentsScript.Instance.GetCreditsPackValueById(itemId);
						break;
					default:
						// Other ids are looked up as special-offer purchases, which may grant both
						// coins and spins.
						var offerDefinition = SpecialOfferManager.Instance.GetOfferDefinitionByPurchaseId(itemId);
						if (offerDefinition != null)
						{
							coinsReward = offerDefinition._Coins;
							luckySpinsReward = offerDefinition._Spins;
						}
						break;
				}

				LastRandomCreditMultiplier = Random.Range(BRAIN_CREDIT_MIN_BONUS_MULTIPLIER, BRAIN_CREDIT_MAX_BONUS_MULTIPLIER);
				// Replaces the limit rather than adding to it. Example: a balance of 20000, a
				// reward of 50000 coins and a multiplier of 1.2 give 20000 + 60000 = 80000.
				MaxWinBrainCreditLimit = StoreInventory.GetItemBalance(PaymentsScript.SOFT_CURRENCY) + (int)(coinsReward * LastRandomCreditMultiplier);

				// Spins accumulate across purchases, unlike the limit.
				BrainSpinsLeft += luckySpinsReward;

				if (luckySpinsReward > 0 || coinsReward > 0)
				{
					ScreenHolder.Instance.ShowScreen("PurchaseRewardPopup", new object[] { coinsReward, luckySpinsReward });
				}
			}
		}

		/// <summary>
		/// Switches the win and risk modes off once the game-state balance reaches the limit; it
		/// runs before DecideIfLooseBrainActive so that the loose mode can take over on the same
		/// spin.
		/// </summary>
		private void DecideIfWinBrainActive()
		{
			if ((IsBrainActive) && (GameModel.Instance._GameState.SoftCurrency >= MaxWinBrainCreditLimit))
			{
				IsBrainActive = false;
				IsRiskBrainActive = false;
			}
		}

		/// <summary>
		/// Updates the loose mode for this bet and sets MamZadelitMegawin when enough credit has
		/// been lost since the recount point.
		/// </summary>
		private void DecideIfLooseBrainActive(int bet)
		{
			//loose brain active decision
			int LOW_BET_TRESHOLD = LOOSE_BRAIN_ON_MULTIPLIER_LOW_BET;
			int LOOSE_BRAIN_OFF_MULTIPLIER_LOW = LOOSE_BRAIN_OFF_MULTIPLIER_LOW_BET; 

			// Bets of 10000 to 29999 use the medium ratios and bets of 30000 or more use the high
			// ones; the second check overrides the first.
			if (bet >= 10000)
			{
				LOW_BET_TRESHOLD = LOOSE_BRAIN_ON_MULTIPLIER_MEDIUM_BET;
				LOOSE_BRAIN_OFF_MULTIPLIER_LOW = LOOSE_BRAIN_OFF_MULTIPLIER_MEDIUM_BET;
			}

			if (bet >= 30000)
			{
				LOW_BET_TRESHOLD = LOOSE_BRAIN_ON_MULTIPLIER_HIGH_BET;
				LOOSE_BRAIN_OFF_MULTIPLIER_LOW = LOOSE_BRAIN_OFF_MULTIPLIER_HIGH_BET;
			}

			// The win mode takes precedence: the loose state is reset and the recount point moves
			// to the current balance.
			if (IsBrainActive)
			{
				IsLooseBrainActive = false;
				CreditSinceLastRecount = GameModel.Instance._GameState.SoftCurrency;
				LastBet = 0;
				MamZadelitMegawin = false;
				PrehratyKredit = 0;
				MinSpinsOnLowBet = 0;

				return;
			}

			// Turns on once the balance reaches bet times the ON ratio; for example, a bet of 1000
			// with a ratio of 320 needs 320000. Once on, it stays on until the OFF check below.
			if ((GameModel.Instance._GameState.SoftCurrency >= bet * LOW_BET_TRESHOLD)||(IsLooseBrainActive))
			{
				if (!IsLooseBrainActive)
				{
					LastBet = 0;
				}
				// On activation, or after a flagged win, the recount point is reset and a loss
				// multiplier is rolled: 0-35 gives 25, 36-65 gives 40, 66-85 gives 55 and 86-99
				// gives 70.
				if (LastBet == 0)
				{
					CreditSinceLastRecount = GameModel.Instance._GameState.SoftCurrency;
					int lastValue = Random.Range(0, 100);
					if (lastValue > 85)
						LastMultiplier = 70;
					else if (lastValue > 65)
						LastMultiplier = 55;
					else if (lastValue > 35)
						LastMultiplier = 40;
					else
						LastMultiplier = 25;
				}
				IsLooseBrainActive = true;
			}

			// Runs after the ON check, so a balance at or below bet times the OFF ratio (185000
			// for a bet of 1000 at the low ratio) switches the mode off in the same call.
			if (GameModel.Instance._GameState.SoftCurrency <= bet * LOOSE_BRAIN_OFF_MULTIPLIER_LOW)
			{
				IsLooseBrainActive = false;
			}

			// Computed from the recount point even when the mode is off, so the fields below keep
			// updating.
			PrehratyKredit = CreditSinceLastRecount - GameModel.Instance._GameState.SoftCurrency;

			// The target is recomputed only when the bet differs from the last one; with a steady
			// bet, it is set on the first spin after a reset.
			if (LastBet != bet)
			{
				CreditToLooseMegaWin = bet * LastMultiplier;
				// A net gain moves the recount point up to the current balance, while
				// PrehratyKredit itself stays negative for this call.
				if (PrehratyKredit < 0)
				{
					CreditSinceLastRecount = GameModel.Instance._GameState.SoftCurrency;
				}
				// Meeting the target starts a countdown of 2 to 5 spins if none is running.
				if (PrehratyKredit >= CreditToLooseMegaWin)
				{
					if (MinSpinsOnLowBet <= 0)
						MinSpinsOnLowBet = Random.Range(2, 6);
				}
			}
			// Example: a bet of 1000 and a multiplier of 40 give a target of 40000. Once 40000 has
			// been lost and the countdown is at 1 or below, the flag is set and LastBet is cleared
			// so the next active call re-rolls.
			if (PrehratyKredit >= CreditToLooseMegaWin && MinSpinsOnLowBet <= 1)
			{
				MamZadelitMegawin = true;
				PrehratyKredit = 0;
				LastBet = 0;
			}
			else
			{
				MamZadelitMegawin = false;
				LastBet = bet;
			}
			MinSpinsOnLowBet--;
			if (MinSpinsOnLowBet < 0)
			{
				MinSpinsOnLowBet = 0;
			}
		}

		/// <summary>
		/// Per-spin entry point: updates the modes in order, then picks a prototype by mode. The
		/// win mode comes first, then the loose mode with or without the flagged large win, then
		/// the default brain type. The result passes through the milestone and spin-count
		/// overrides.
		/// </summary>
		public IWinPrototypeVo GetWinPrototypeVoByBet(int bet, string levelId)
		{
			DecideIfWinBrainActive();
			DecideIfLooseBrainActive(bet);

			IWinPrototypeVo result;
			if (IsBrainActive)
			{
				result = WinPrototypes.Instance.GetPrototypeByBrainType(WIN_EXPECTATION_BRAIN_WIN_MAX, levelId);
			}
			else if (IsLooseBrainActive)
			{
				if (MamZadelitMegawin)
				{
					result = GetLooseMegaWinByLevelId(levelId);
				}
				else
				{
					result = WinPrototypes.Instance.GetPrototypeByBrainType(WIN_EXPECTATION_BRAIN_LOOSE, levelId);
				}
			}
			else
			{
				result = WinPrototypes.Instance.GetPrototypeByBrainType(_defaultBrainType, levelId);
			}
			result = PredstavenieSlotov(result, bet, levelId);
			return result;
		}

		/// <summary>
		/// Applies overrides in order, so a later match replaces an earlier one. Each experience
		/// check fires only on the spin whose reward crosses a threshold: experience 120, reward 30
		/// and threshold 140 give 120 &lt; 140 and 150 &gt;= 140.
		/// </summary>
		IWinPrototypeVo PredstavenieSlotov(IWinPrototypeVo prot, int bet, string levelId) {
			if (GameModel.Instance._GameState.Experience < RANDOM_MEGAWIN_EXPERIENCE1 && GameModel.Instance._GameState.Experience + ProfileScript.Instance.GetRewardExperienceByBet(bet) >= RANDOM_MEGAWIN_EXPERIENCE1 && levelId == "Levels/Multiplay81")
			{
				prot = WinPrototypes.Instance.GetRandomByWinMultiplier(30, "Levels/Multiplay81");
			}
			
			if (GameModel.Instance._GameState.Experience < RANDOM_MEGAWIN_EXPERIENCE2 && GameModel.Instance._GameState.Experience + ProfileScript.Instance.GetRewardExperienceByBet(bet) >= RANDOM_MEGAWIN_EXPERIENCE2 && levelId == "Levels/Multiplay81")
			{
				prot = WinPrototypes.Instance.GetRandomByWinMultiplier(30, "Levels/Multiplay81");
			}
			if (GameModel.Instance._GameState.Experience < RANDOM_MEGAWIN_EXPERIENCE3 && GameModel.Instance._GameState.Experience + ProfileScript.Instance.GetRewardExperienceByBet(bet) >= RANDOM_MEGAWIN_EXPERIENCE3 && levelId == "Levels/Multiplay81")
			{
				prot = WinPrototypes.Instance.GetRandomByWinMultiplier(30, "Levels/Multiplay81");
			}
			if (GameModel.Instance._GameState.Experience < RANDOM_MEGAWIN_EXPERIENCE4 && GameModel.Instance._GameState.Experience + ProfileScript.Instance.GetRewardExperienceByBet(bet) >= RANDOM_MEGAWIN_EXPERIENCE4 && levelId == "Levels/Multiplay81")
			{
				prot = WinPrototypes.Instance.GetRandomByWinMultiplier(30, "Levels/Multiplay81");
			}
			if (GameModel.Instance._GameState.Experience < RANDOM_MEGAWIN_EXPERIENCE5 && GameModel.Instance._GameState.Experience + ProfileScript.Instance.GetRewardExperienceByBet(bet) >= RANDOM_MEGAWIN_EXPERIENCE5 && levelId == "Levels/Multiplay81")
			{
				prot = WinPrototypes.Instance.GetRandomByWinMultiplier(20, "Levels/Multiplay81");
			}
			if (GameModel.Instance._GameState.Experience < RANDOM_MEGAWIN_EXPERIENCE5 && GameModel.Instance._GameState.Experience + ProfileScript.Instance.GetRewardExperienceByBet(bet) >= RANDOM_MEGAWIN_EXPERIENCE5 && levelId == "Levels/Books")
			{
				prot = WinPrototypes.Instance.GetRandomByWinMultiplier(20, "Levels/Books");
			}

			bool ZamieN = true;
			
			if (ZamieN)
			{
				// Forces fixed outcomes on given spin counts per level. The Books, Tigers and
				// Hunters checks one count earlier cast prot to their level's type, so prot must
				// be of that type there.
				if (levelId == "Levels/Books" && GameModel.Instance._GameState.SpinsOnSlot2Count == 4)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
				}
				// If the outcome chosen for the third counted Books spin has PadliKnihy set, it is
				// swapped for a losing prototype.
				if (levelId == "Levels/Books" && GameModel.Instance._GameState.SpinsOnSlot2Count == 3 && (prot as BooksWinPrototypeVo).PadliKnihy)
				{
					prot = WinPrototypes.Instance.GetRandomLoosePrototype(levelId);
				}
				if (levelId == "Levels/Sizzling" && GameModel.Instance._GameState.SpinsOnSlot3Count == 4)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(40, levelId);
				}
				if (levelId == "Levels/ChipRunner" && GameModel.Instance._GameState.SpinsOnSlot4Count == 4)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
				}
				if (levelId == "Levels/Lucky" && GameModel.Instance._GameState.SpinsOnSlot5Count == 4)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(40, levelId);
				}
				if (levelId == "Levels/JokerPlus2" && GameModel.Instance._GameState.SpinsOnSlot6Count == 5)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(54, levelId);
				}
				if (levelId == "Levels/JokerStrong" && GameModel.Instance._GameState.SpinsOnSlot7Count == 5)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(-2, levelId);
				}
				if (levelId == "Levels/Tigers" && GameModel.Instance._GameState.SpinsOnSlot8Count == 5)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(-2, levelId);
				}
				// As with Books, a bonus-game outcome one spin before the forced one is replaced
				// by a losing prototype.
				if (levelId == "Levels/Tigers" && GameModel.Instance._GameState.SpinsOnSlot8Count == 4 && (prot as TigersWinPrototypeVo).IsBonusGame)
				{
					prot = WinPrototypes.Instance.GetRandomLoosePrototype(levelId);
				}
				if (levelId == "Levels/Hunters" && GameModel.Instance._GameState.SpinsOnSlot9Count == 5)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(-2, levelId);
				}
				if (levelId == "Levels/Hunters" && GameModel.Instance._GameState.SpinsOnSlot9Count == 4 && (prot as HuntersWinPrototypeVo).IsBonusGame)
				{
					prot = WinPrototypes.Instance.GetRandomLoosePrototype(levelId);
				}
				if (levelId == "Levels/MegaJoker" && GameModel.Instance._GameState.SpinsOnSlot10Count == 5)
				{
					prot = WinPrototypes.Instance.GetRandomByWinMultiplier(40, levelId);
				}
			}
			return prot;
		}

		/// <summary>
		/// Picks the large win for the loose mode by level and LastMultiplier. Some ChipRunner and
		/// Lucky cases choose between two values with roughly even odds via Random.value. Levels
		/// not listed return null.
		/// </summary>
		IWinPrototypeVo GetLooseMegaWinByLevelId(string levelId) {
			if (levelId == "Levels/Sizzling")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}
			if (levelId == "Levels/Books")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}
			if (levelId == "Levels/ChipRunner")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return Random.value >= 0.5f ? WinPrototypes.Instance.GetRandomByWinMultiplier(12, levelId) : WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(12, levelId);
				}
			}
			if (levelId == "Levels/Multiplay81")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}
			if (levelId == "Levels/Lucky")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return Random.value >= 0.5f ? WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId) : WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
					case 40:
						return Random.value >= 0.5f ? WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId) : WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}
			if (levelId == "Levels/JokerPlus2")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(18, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(18, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(12, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(12, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(12, levelId);
				}
			}
			if (levelId == "Levels/JokerStrong")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}
			if (levelId == "Levels/Tigers")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(-1, levelId);
				}
			}
			if (levelId == "Levels/Hunters")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(24, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}
			if (levelId == "Levels/MegaJoker")
			{
				switch (LastMultiplier)
				{
					case 70:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(20, levelId);
					case 55:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(15, levelId);
					case 40:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(12, levelId);
					case 25:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
					default:
						return WinPrototypes.Instance.GetRandomByWinMultiplier(10, levelId);
				}
			}

			return null;
		}

		/// <summary>
		/// Re-rolls the loose-mode ratios and the default brain type when the current level id is
		/// in the list; other levels keep the previous roll.
		/// </summary>
		public void ReportLevelUp()
		{
			var allowedLevelId = new[] { 10, 18, 20, 28, 30, 38, 40, 48, 50, 58, 60, 68, 70, 78, 80, 88, 90, 98, 100, 108, 110, 118, 120, 128, 130, 138, 140, 148, 150 };
			if (allowedLevelId.IndexOf(GameModel.Instance._GameState.CurrentLevel.LevelID) != -1)
			{
				RefreshSessionType();
			}
		}

		/// <summary>
		/// The integer Random.Range excludes its upper bound, so the ON ratios fall in 300-349,
		/// 80-109 and 27-31. Levels up to 9 use the tutorial brain type.
		/// </summary>
		private void RefreshSessionType(bool onStart = false)
		{
			LOOSE_BRAIN_OFF_MULTIPLIER_LOW_BET = 185;
			LOOSE_BRAIN_OFF_MULTIPLIER_MEDIUM_BET = 28;
			LOOSE_BRAIN_OFF_MULTIPLIER_HIGH_BET = 10;
			LOOSE_BRAIN_ON_MULTIPLIER_LOW_BET = Random.Range(300, 350);
			LOOSE_BRAIN_ON_MULTIPLIER_MEDIUM_BET = Random.Range(80, 110);
			LOOSE_BRAIN_ON_MULTIPLIER_HIGH_BET = Random.Range(27, 32);

			if (GameModel.Instance._GameState.CurrentLevel.LevelID <= 9)
			{
				_defaultBrainType = WIN_EXPECTATION_BRAIN_TUTORIAL;
			}
			else
			{
				_defaultBrainType = WIN_EXPECTATION_BRAIN_NORMAL;
			}
		}
	}
}

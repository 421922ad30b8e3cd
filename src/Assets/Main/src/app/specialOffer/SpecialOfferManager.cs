/*
 * Holds the saved special-offer state, set once through Init, and counts an offer as running only
 * while its id matches a definition and the UTC clock is before its end time.
 * TryToShowOfferAndWindow first clears and saves a stale offer, then opens the popup whose screen
 * id is the offer id, passing that offer's definition.
 */
using System;
using System.Collections.Generic;
using Assets.Main.src.app.model;

namespace Assets.Main.src.app.specialOffer
{
    /// <summary>
    /// Keeps the running special offer in its saved state and shows its popup while it runs.
    /// </summary>
    public class SpecialOfferManager
    {
        public static SpecialOfferManager Instance { get; private set; }

        private readonly SpecialOfferStateVO m_State;
        private readonly List<OfferDefinitionVO> m_Definitions = new List<OfferDefinitionVO>();

        private SpecialOfferManager(SpecialOfferStateVO state)
        {
            m_State = state;
        }

        /// <summary>
        /// Must run before Instance is used; until then Instance is null.
        /// </summary>
        public static void Init(SpecialOfferStateVO state)
        {
            Instance = new SpecialOfferManager(state);
        }

        public OfferDefinitionVO GetOfferDefinitionByOfferId(string offerId)
        {
            return m_Definitions.Find(x => x._OfferId == offerId);
        }

        public OfferDefinitionVO GetOfferDefinitionByPurchaseId(string purchaseId)
        {
            return m_Definitions.Find(x => x._PurchaseId == purchaseId);
        }

        public bool IsRunning()
        {
            return GetOfferDefinitionByOfferId(m_State._OfferId) != null && DateTime.UtcNow < m_State._EndTime;
        }

        public string GetTimeString()
        {
            // TotalHours is used, so 26 h 5 min 3 s left shows "26:05:03"; when no offer runs it
            // shows "00:00:00".
            TimeSpan left = IsRunning() ? m_State._EndTime - DateTime.UtcNow : TimeSpan.Zero;
            return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }

        /// <summary>
        /// Takes up the offer kept in storage; an offer whose time has passed is cleared.
        /// </summary>
        public bool TryToCreateOfferFromStorage()
        {
            // An id that matches no definition is cleared too, not only an expired one.
            if (m_State._OfferId != null && !IsRunning())
            {
                m_State._OfferId = null;
                GameModel.Instance.SaveSpecialOffer();
            }
            return IsRunning();
        }

        public bool ShowScreenIfOfferRunning()
        {
            if (!IsRunning())
            {
                return false;
            }
            ScreenHolder.Instance.ShowScreen(m_State._OfferId, GetOfferDefinitionByOfferId(m_State._OfferId));
            return true;
        }

        public bool TryToShowOfferAndWindow()
        {
            TryToCreateOfferFromStorage();
            return ShowScreenIfOfferRunning();
        }
    }
}

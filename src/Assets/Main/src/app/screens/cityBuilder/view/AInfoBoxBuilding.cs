/*
 * Base behaviour for a building's info box. SetInfo takes a building's uniq id and resolves its
 * current definition id. It reloads the cached definitions and storage objects only when either id
 * differs from the last call, such as when the same uniq id now maps to a different definition.
 * Each call then sets the title, runs the FirstSetOnChange hook once per new selection or
 * re-enable, and calls RefreshView. The sell and more-info buttons open popups for the cached
 * selection.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.tutorial;
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    public abstract class AInfoBoxBuilding : MonoBehaviour
    {
        protected InfoBuildingVO m_InfoBuildingVO;
        protected BuildingDefinition m_BuildingDefinition;
        protected InComeBuildingDefinition m_InComeBuildingDefinition;
        protected FreeGameBuildingDefinition m_FreeGaneBuildingDefinition;
        protected CustomButtonBuildingDefinition m_CustomButtonBuildingDefinition;
        protected storage.TimeActionBuildingVO m_TimeActionBuildingVO;
        protected FireworksBuildingVO m_FireworksBuildingVO;
        /// <summary>
        /// Together with m_SelectedBuildingId, holds the last selection that SetInfo compares
        /// against to decide whether the cached definitions must be reloaded.
        /// </summary>
        protected string m_SelectedUniqId = string.Empty;
        protected string m_SelectedBuildingId = string.Empty;

        public Text _TittleText;

        public Text _SellBtnText;
        public Button _SellButton;
        public Button _MoreInfoButton;
        /// <summary>
        /// True after OnEnable or a selection change. SetInfo clears it right before calling
        /// FirstSetOnChange, so that hook runs once per selection or activation and not on every
        /// refresh.
        /// </summary>
        private bool m_FirstSet;

        /// <summary>
        /// Overrides must call base.Awake, otherwise the sell and more-info buttons get no
        /// listeners.
        /// </summary>
        protected virtual void Awake()
        {
            _SellButton.onClick.AddListener(SellBuilding);
            _MoreInfoButton.onClick.AddListener(MoreInfoBuilding);
        }

        void MoreInfoBuilding()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("CityPrefabs/MoreInfoBuildingPopUp", m_BuildingDefinition);
        }

        /// <summary>
        /// Reopening the box makes the next SetInfo run FirstSetOnChange again, even for the same
        /// building.
        /// </summary>
        private void OnEnable()
        {
            m_FirstSet = true;
        }

        /// <summary>
        /// The uniq id must match an InfoBuildingVO in the city builder state, because the Find
        /// result is dereferenced without a null check.
        /// </summary>
        public void SetInfo(string uniqId)
        {
            string buildingId = BuildingFactory.GetDefinitionByUniqId<BuildingDefinition>(uniqId)._BuildingDefinitionId;

            if (m_SelectedUniqId != uniqId || m_SelectedBuildingId != buildingId)
            {
                m_FirstSet = true;
                m_InfoBuildingVO = GameModel.Instance._CityBuilderState._InfoBuildingVOs.Find(x => x.UniqId == uniqId);
                m_BuildingDefinition = BuildingFactory.GetDefinition<BuildingDefinition>(m_InfoBuildingVO.BuildingDefinitionId);
                // The kind-specific definitions and storage objects below are treated by
                // subclasses as null when the building is not of that kind, and they pick which
                // controls to show from that.
                m_InComeBuildingDefinition = BuildingFactory.GetDefinition<InComeBuildingDefinition>(m_InfoBuildingVO.BuildingDefinitionId);
                m_FreeGaneBuildingDefinition = BuildingFactory.GetDefinition<FreeGameBuildingDefinition>(m_InfoBuildingVO.BuildingDefinitionId);
                m_CustomButtonBuildingDefinition = BuildingFactory.GetDefinition<CustomButtonBuildingDefinition>(m_InfoBuildingVO.BuildingDefinitionId);
                m_TimeActionBuildingVO = BuildingFactory.GetVO<storage.TimeActionBuildingVO>(uniqId);
                m_FireworksBuildingVO = BuildingFactory.GetVO<FireworksBuildingVO>(uniqId);
            }

            // Stored after the comparison above, so the next call is compared against this
            // selection.
            m_SelectedUniqId = uniqId;
            m_SelectedBuildingId = buildingId;

            _TittleText.text = m_BuildingDefinition._Tittle;

            // Runs before RefreshView, so a subclass can load its controls from storage before the
            // refresh reads them back.
            if (m_FirstSet)
            {
                m_FirstSet = false;
                FirstSetOnChange();
            }

            RefreshView();
        }

        private void SellBuilding()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            // Only non-decor buildings are gated by level. A player below
            // CAN_SELL_CITY_AND_BUILDING gets the level popup, but can still open the sell popup
            // for decor.
            if (!m_BuildingDefinition._IsDecor && TutorialScript.CAN_SELL_CITY_AND_BUILDING > GameModel.Instance._GameState.CurrentLevel.LevelID)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup",
                    TutorialScript.CAN_SELL_CITY_AND_BUILDING,
                    "Sorry, you need Level " + TutorialScript.CAN_SELL_CITY_AND_BUILDING + " \n to sell buildings or city!\n\n You can sell only decorations.");
            }
            else
            {
                ScreenHolder.Instance.ShowScreen("CityPrefabs/SellBuildingPopUp", m_SelectedUniqId);
            }
        }

        protected virtual void FirstSetOnChange()
        {

        }

        /// <summary>
        /// Subclasses call this at the end of their own RefreshView to update the sell button from
        /// the definition's _CanSell.
        /// </summary>
        protected virtual void RefreshView()
        {
            _SellButton.gameObject.SetActive(m_BuildingDefinition._CanSell);
        }

        /// <summary>
        /// Subclasses may override this; the base returns a fixed width.
        /// </summary>
        public virtual float GetWidth()
        {
            return 156;
        }
    }
}

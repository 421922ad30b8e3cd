/*
 * Renders one daily bonus day in one of three size variants (normal, medium and large), each with
 * its own labels, border and check image. Each setter writes the same value into all three
 * variants, so SetType can switch size without the data being sent again. Each setter also keeps
 * its value in a public field that the popup reads back. SetState reads _claimed and can hide the
 * borders that SetDay shows, so SetIsClaimed and SetDay must come before it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.dailyBonus
{
    public class DailyBonusItemScript : MonoBehaviour
    {
        public GameObject ItemTypeNormal;
        public GameObject ItemTypeMedium;
        public GameObject ItemTypeLarge;

        public GameObject BorderTypeSmall;
        public GameObject BorderTypeMedium;
        public GameObject BorderTypeLarge;
        public Text TodayDayText;
        public Text TodayDayTextMedium;
        public Text TodayDayTextLarge;

        public Text DayText;
        public Text DayTextMedium;
        public Text DayTextLarge;

        public Text CreditsText;
        public Text CreditsTextMedium;
        public Text CreditsTextLarge;

        public Text MultiplierText;
        public Text MultiplierTextMedium;
        public Text MultiplierTextLarge;

        public Image KolesoImage;

        public Image FajkaImage;
        public Image FajkaImageMedium;
        public Image FajkaImageLarge;
        public bool IsClaimed;

        public int _rewardCredits;
        public int _rewardMultiplier;
        public int _day;
        public bool _isToday;
        public bool _claimed;
        /// <summary>
        /// Codes accepted by SetState and SetType; any other value leaves the item unchanged.
        /// </summary>
        public const int STATE_TODAY = 1;
        public const int STATE_PREWDAY = 2;
        public const int STATE_NEXTDAY = 3;

        public const int TYPE_NORMAL = 1;
        public const int TYPE_MEDIUM = 2;
        public const int TYPE_LARGE = 3;

        public DynamicMaterialMulti _DynamicMaterialMulti;

        /// <summary>
        /// Borders and the today labels show only for today; the DAY label text is the same on both
        /// branches, e.g. day 12 gives DAY 12.
        /// </summary>
        public void SetDay(int day, bool isToday)
        {
            _day = day;
            _isToday = isToday;
            BorderTypeSmall.SetActive(isToday);
            BorderTypeMedium.SetActive(isToday);
            BorderTypeLarge.SetActive(isToday);
            if (isToday)
            {
                TodayDayText.gameObject.SetActive(true);
                TodayDayTextMedium.gameObject.SetActive(true);
                TodayDayTextLarge.gameObject.SetActive(true);
                DayText.text = "DAY " + day;
                DayTextMedium.text = "DAY " + day;
                DayTextLarge.text = "DAY " + day;
            }
            else
            {
                TodayDayText.gameObject.SetActive(false);
                TodayDayTextMedium.gameObject.SetActive(false);
                TodayDayTextLarge.gameObject.SetActive(false);
                DayText.text = "DAY " + day;
                DayTextMedium.text = "DAY " + day;
                DayTextLarge.text = "DAY " + day;
            }
        }

        public void SetCredits(int credits)
        {
            // Formats with group separators, e.g. 82000 as 82,000 under a culture that uses
            // commas.
            _rewardCredits = credits;
            CreditsText.text = string.Format("{0:#,##0}", credits);
            CreditsTextMedium.text = string.Format("{0:#,##0}", credits);
            CreditsTextLarge.text = string.Format("{0:#,##0}", credits);
        }

        public void SetMultiplier(int multiplier)
        {
            _rewardMultiplier = multiplier;
            // The wheel image and multiplier labels appear only above x1; the text is set
            // regardless, e.g. x6.
            KolesoImage.gameObject.SetActive(multiplier > 1);
            MultiplierText.gameObject.SetActive(multiplier > 1);
            MultiplierTextMedium.gameObject.SetActive(multiplier > 1);
            MultiplierTextLarge.gameObject.SetActive(multiplier > 1);
            MultiplierText.text = string.Format("x{0:#,##0}", multiplier);
            MultiplierTextMedium.text = string.Format("x{0:#,##0}", multiplier);
            MultiplierTextLarge.text = string.Format("x{0:#,##0}", multiplier);
        }

        public void SetIsClaimed(bool isClaimed)
        {
            _claimed = isClaimed;
            FajkaImage.gameObject.SetActive(isClaimed);
            FajkaImageMedium.gameObject.SetActive(isClaimed);
            FajkaImageLarge.gameObject.SetActive(isClaimed);
        }

        public void SetState(int state)
        {
            switch (state)
            {
                case STATE_TODAY:
                    // A claimed today is lightly greyed (grey 0.2, tint 0.57) and loses the
                    // borders SetDay turned on; an unclaimed today has the material effect
                    // switched off.
                    if (_claimed)
                    {
                        _DynamicMaterialMulti.SetIgnoreIngnoreList(false);
                        _DynamicMaterialMulti.SetGrey(0.2f);
                        _DynamicMaterialMulti.SetColor(new Color(0.57f, 0.57f, 0.57f, 1));
                        _DynamicMaterialMulti.enabled = true;
                        BorderTypeSmall.SetActive(false);
                        BorderTypeMedium.SetActive(false);
                        BorderTypeLarge.SetActive(false);
                    }
                    else
                    {
                        _DynamicMaterialMulti.enabled = false;
                    }
                    break;
                case STATE_PREWDAY:
                    // Earlier days are fully greyed with a darker tint and the ignore list
                    // applied.
                    _DynamicMaterialMulti.SetGrey(1f);
                    _DynamicMaterialMulti.SetColor(new Color(0.35f, 0.35f, 0.35f, 1));
                    _DynamicMaterialMulti.SetIgnoreIngnoreList(true);
                    _DynamicMaterialMulti.enabled = true;
                    break;
                case STATE_NEXTDAY:
                    _DynamicMaterialMulti.enabled = false;
                    break;
                default:
                    break;
            }
        }

        public void SetType(int type)
        {
            switch (type)
            {
                case TYPE_NORMAL:
                    // For a known type, exactly one variant stays active.
                    ItemTypeNormal.SetActive(true);
                    ItemTypeMedium.SetActive(false);
                    ItemTypeLarge.SetActive(false);
                    break;
                case TYPE_MEDIUM:
                    ItemTypeNormal.SetActive(false);
                    ItemTypeMedium.SetActive(true);
                    ItemTypeLarge.SetActive(false);
                    break;
                case TYPE_LARGE:
                    ItemTypeNormal.SetActive(false);
                    ItemTypeMedium.SetActive(false);
                    ItemTypeLarge.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }
}

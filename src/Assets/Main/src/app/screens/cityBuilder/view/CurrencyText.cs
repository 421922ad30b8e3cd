/*
 * Displays an amount with a coin or lucky-spin icon. It tints the value and plus text by currency,
 * formats the number with thousands separators and then realigns the layout.
 */
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    public class CurrencyText : MonoBehaviour
    {
        public Text _Value;

        public Text _Plus;

        public GameObject _CurrencyCoin;

        public GameObject _CurrencySpin;

        public AlignFormater _Formater;
        public DynamicMaterialMulti _DynamicMaterialMulti;

        /// <summary>
        /// A currency other than the two handled leaves the icons and colors as they were and only
        /// updates the number; for example, 1234567 shows as 1,234,567.
        /// </summary>
        public void SetCurrency(int value, string currency)
        {
            Color color;
            if (currency == InComeBuildingDefinition.CURRENCY_COINS)
            {
                _CurrencyCoin.SetActive(true);
                _CurrencySpin.SetActive(false);
                color = Assets.External_Assets.Utils.ColorHelper.UIntToColor(4227824127);
                _Value.color = color;
                _Plus.color = color;
            }

            if (currency == InComeBuildingDefinition.CURRENCY_LUCKY_SPINS)
            {
                _CurrencyCoin.SetActive(false);
                _CurrencySpin.SetActive(true);
                color = Assets.External_Assets.Utils.ColorHelper.UIntToColor(4294967295);
                _Value.color = color;
                _Plus.color = color;
            }

            _Value.text = string.Format("{0:#,##0}", value);

            // Realigns because the text width has just changed.
            _Formater.RefreshPosition();
        }

        /// <summary>
        /// Reads and writes the dynamic material's color, which is separate from the Text colors
        /// set in SetCurrency.
        /// </summary>
        public Color color
        {
            get { return _DynamicMaterialMulti._Color; }
            set { _DynamicMaterialMulti.SetColor(value); }
        }
    }
}

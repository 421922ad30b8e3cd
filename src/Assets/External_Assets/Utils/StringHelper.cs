/*
 * Parses and formats price and number strings: it splits a localized price into its number and
 * currency symbol, and shortens large numbers with suffixes in invariant culture.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Assets.External_Assets.Utils
{
    public static class StringHelper
    {

        /// <summary>
        /// Matches each character that is not a digit, comma or dot, so removing the matches turns
        /// "€1,234.50" into "1,234.50".
        /// </summary>
        public static string REGEX_PARSE_NUMBER = @"[^\d\,.]";

        public static string GetPriceStringFromMarketPriceAndCurrency(string marketPriceAndCurrency)
        {
            return Regex.Replace(marketPriceAndCurrency, REGEX_PARSE_NUMBER, string.Empty);
        }

        public static string GetCurrencySymbol(string source)
        {
            // Removes spaces, commas, dots and ASCII digits, so "USD 12.50" gives "USD".
            return Regex.Replace(source, "[ ,.0123456789]+", string.Empty);
        }

        public static bool IsCurrencyLeading(string source)
        {
            var currencySymbol = Regex.Replace(source, "[ ,.]+", string.Empty);
            // An empty remainder counts as not leading. Example: "$1.99" becomes "$199", which
            // gives true.
            return (currencySymbol.Length > 0) && !Char.IsNumber(currencySymbol, 0);
        }

        public static string FormatNumberToShortString(double value)
        {
            if (value >= 1000000000)
            {
                // Each comma right before the decimal point divides by 1000, so 1234567 under
                // "0,,.#M" gives "1.2M". Values below 1000, negatives included, only get digit
                // grouping.
                return value.ToString("0,,,.#B", CultureInfo.InvariantCulture);
            }
            if (value >= 1000000)
            {
                return value.ToString("0,,.#M", CultureInfo.InvariantCulture);
            }
            if (value >= 1000)
            {
                return value.ToString("0,.#K", CultureInfo.InvariantCulture);
            }

            return value.ToString("#,##0", CultureInfo.InvariantCulture);
        }

        private static string FormatNumber(long num)
        {
            if (num >= 100000000)
            {
                // Up from 100 million, M keeps one decimal; below that it keeps two, so 12345678
                // gives "12.35M".
                return (num / 1000000D).ToString("0.#M", CultureInfo.InvariantCulture);
            }

            if (num >= 1000000)
            {
                return (num / 1000000D).ToString("0.##M", CultureInfo.InvariantCulture);
            }

            if (num >= 100000)
            {
                return (num / 1000D).ToString("0.#k", CultureInfo.InvariantCulture);
            }

            if (num >= 10000)
            {
                return (num / 1000D).ToString("0.##k", CultureInfo.InvariantCulture);
            }

            return num.ToString("#,0", CultureInfo.InvariantCulture);
        }

    }
}

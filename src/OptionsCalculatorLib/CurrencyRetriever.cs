namespace OptionsCalculatorLib
{
    public static class CurrencyRetriever
    {
        /// <summary>
        /// The label followed by the currency that P/L is in: the quote currency of a pair such as
        /// EUR/USD. A conversion rate other than 1 puts P/L in the account currency, which the
        /// product does not tell, so the label then stays as it is.
        /// </summary>
        public static string GetCurrency(string product, double conversionRate, string label)
        {
            var pair = (product ?? string.Empty).Split('/');
            if (conversionRate != 1 || pair.Length != 2 || string.IsNullOrWhiteSpace(pair[1]))
                return label;
            return $"{label} ({pair[1].Trim()})";
        }
    }
}

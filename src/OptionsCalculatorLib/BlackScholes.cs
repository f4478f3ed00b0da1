using MathNet.Numerics.Distributions;

namespace OptionsCalculatorLib
{
    /// <summary>
    /// The Black-Scholes value of a European call or put.
    /// </summary>
    public static class BlackScholes
    {
        /// <summary>
        /// Volatility and rate are fractions a year, and a year is 365 days; at 0 days the option
        /// is worth its intrinsic value.
        /// </summary>
        public static double Price(OperationType type, double price, double strike, int days, double volatility, double rate)
        {
            if (days <= 0)
                return Math.Max(type == OperationType.Call ? price - strike : strike - price, 0);
            double years = days / 365.0;
            double d1 = (Math.Log(price / strike) + (rate + volatility * volatility / 2) * years) / (volatility * Math.Sqrt(years));
            double d2 = d1 - volatility * Math.Sqrt(years);
            double discountedStrike = strike * Math.Exp(-rate * years);
            return type == OperationType.Call
                ? price * Normal.CDF(0, 1, d1) - discountedStrike * Normal.CDF(0, 1, d2)
                : discountedStrike * Normal.CDF(0, 1, -d2) - price * Normal.CDF(0, 1, -d1);
        }
    }
}

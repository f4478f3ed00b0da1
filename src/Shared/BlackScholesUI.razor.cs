/*
 * Code behind a form that prices one European option with BlackScholes.Price.
 */
using Microsoft.AspNetCore.Components;
using OptionsCalculatorLib;

namespace OptionsCalcWasm.Shared
{
    public partial class BlackScholesUI : ComponentBase
    {
        private OperationType OptionType = OperationType.Call;
        private double UnderlyingPrice = 100;
        private double Strike = 100;
        private int DaysToExpiration = 30;
        private double Volatility = 20;
        private double RiskFreeRate = 5;
        private double? OptionValue;

        private void Calculate()
        {
            // The form holds volatility and rate as percentages, while Price wants yearly
            // fractions, so 20 becomes 0.2.
            OptionValue = BlackScholes.Price(OptionType, UnderlyingPrice, Strike, DaysToExpiration, Volatility / 100, RiskFreeRate / 100);
        }
    }
}

namespace OptionsCalculatorLib
{
    /// <summary>
    /// One row of the payoff table.
    /// </summary>
    public class CalculationResult
    {
        public double UnderlyingPrice { get; set; }
        public double PL { get; set; }
        public string annotation { get; set; }
        public double PercChangeOnActualPrice { get; set; }
    }
}

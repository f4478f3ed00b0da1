namespace OptionsCalculatorLib
{
    /// <summary>
    /// A strategy and its settings, as saved to and loaded from a file.
    /// </summary>
    public class OperationsConfiguration
    {
        public double ActualPrice { get; set; }
        public double ConversionRate { get; set; }
        public string MaxRange { get; set; }
        public string MinRange { get; set; }
        public int Steps { get; set; }
        public string Product { get; set; }
        public List<Operation> OptionsInput { get; set; } = new List<Operation>();
    }
}

/*
 * Renders the short iron condor example by passing four fixed option entries and a chart range to
 * OptionColorUI.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;


namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Short Iron Condor example page.
    ///</summary>
    [Route("/short_iron_condor")]
    public class Short_Iron_Condor : ComponentBase
    {

        /// <summary>
        /// The sells at 1670 and 1610 sit inside the buys at 1700 and 1580. Each wing is 30 wide
        /// (1700 minus 1670, 1610 minus 1580), and all entries use 10 as their first number.
        /// </summary>
        private List<Operation> optionsInput = new ()
        {
            new Operation(OperationCommand.Buy, OperationType.Call, 10, 1700, 8.6),
            new Operation(OperationCommand.Sell, OperationType.Call, 10, 1670, 13.5),
            new Operation(OperationCommand.Sell, OperationType.Put, 10, 1610, 16.0),
            new Operation(OperationCommand.Buy, OperationType.Put, 10, 1580, 10.5),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Short Iron Condor")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            // The range 1550 to 1750 leaves 30 below 1580 and 50 above 1700, so every third
            // argument lies within it.
            builder.AddAttribute(6, "MinRange", "1550");
            builder.AddAttribute(7, "MaxRange", "1750");
            builder.CloseComponent();
        }
    }
}

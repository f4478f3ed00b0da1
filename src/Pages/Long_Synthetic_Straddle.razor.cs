/*
 * Renders the long synthetic straddle example by passing a fixed three-entry operation list to
 * OptionColorUI, with no range or current price.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;

namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Long Synthetic Straddle example page.
    ///</summary>
    [Route("/long_synth_straddle")]
    public class Long_Synthetic_Straddle : ComponentBase
    {
        /// <summary>
        /// The two put buys are identical but kept as separate entries, so the list holds three
        /// items. Every entry has 100000 as its first number and 0.9767 as its third argument, and
        /// the spot's last argument is 0.
        /// </summary>
        private List<Operation> optionsInput = new List<Operation>
        {
            new Operation(OperationCommand.Buy, OperationType.Spot, 100000, 0.9767, 0),
            new Operation(OperationCommand.Buy, OperationType.Put, 100000, 0.9767, 0.01142),
            new Operation(OperationCommand.Buy, OperationType.Put, 100000, 0.9767, 0.01142),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Long Synthetic Straddle")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            builder.CloseComponent();
        }
    }
}

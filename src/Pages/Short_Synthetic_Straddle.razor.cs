/*
 * Renders the short synthetic straddle example by passing a fixed spot buy and two call sells to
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
    /// Short Synthetic Straddle example page.
    ///</summary>
    [Route("/short_synth_straddle")]
    public class Short_Synthetic_Straddle : ComponentBase
    {
        /// <summary>
        /// The two call sells are identical and kept as separate entries rather than merged into
        /// one with a doubled first number. All three entries share 100000 and 0.9767, and the
        /// spot's last argument is 0.
        /// </summary>
        private List<Operation> optionsInput = new ()
        {
            new Operation(OperationCommand.Buy, OperationType.Spot, 100000, 0.9767,0),
            new Operation(OperationCommand.Sell, OperationType.Call, 100000, 0.9767, 0.01142),
            new Operation(OperationCommand.Sell, OperationType.Call, 100000, 0.9767, 0.01142),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Short Synthetic Straddle")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            builder.CloseComponent();
        }
    }
}

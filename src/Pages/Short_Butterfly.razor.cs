/*
 * Renders the short butterfly example by passing four fixed operations and a narrow chart range to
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
    /// Short Butterfly example page.
    ///</summary>
    [Route("/short_butterfly")]
    public class Short_Butterfly : ComponentBase
    {
        /// <summary>
        /// The two sells share 0.7350 as their third argument. They sit between a call buy at
        /// 0.7600 and a put buy at 0.7100, and all four entries use 100000 as their first number.
        /// </summary>
        private List<Operation> optionsInput = new()
        {
            new Operation(OperationCommand.Buy, OperationType.Call, 100000, 0.7600, 0.00225),
            new Operation(OperationCommand.Sell, OperationType.Put, 100000, 0.7350, 0.01249),
            new Operation(OperationCommand.Sell, OperationType.Call, 100000, 0.7350, 0.00862),
            new Operation(OperationCommand.Buy, OperationType.Put, 100000, 0.7100, 0.00435)
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Short Butterfly")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            // The range 0.7005 to 0.7755 extends 0.0095 below 0.7100 and 0.0155 above 0.7600, so
            // all four third arguments fall inside it.
            builder.AddAttribute(6, "MinRange", "0.7005");
            builder.AddAttribute(7, "MaxRange", "0.7755");
            builder.CloseComponent();
        }
    }
}

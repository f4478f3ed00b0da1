/*
 * Renders the short strangle example by passing a call sell and a put sell to OptionColorUI as its
 * only parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;

namespace OptionsCalcWasm.Pages
{

    ///<summary>
    /// Short Strangle example page.
    ///</summary>
    [Route("/short_strangle")]
    public class Short_strangle : ComponentBase
    {
        /// <summary>
        /// The call's third argument, 1.0150, sits above the put's 0.9600, leaving a gap of 0.0550
        /// between them. Both entries use 100000 as their first number.
        /// </summary>
        private List<Operation> optionsInput = new()
        {
            new Operation(OperationCommand.Sell, OperationType.Call, 100000, 1.0150, 0.0073),
            new Operation(OperationCommand.Sell, OperationType.Put, 100000, 0.9600, 0.0135)
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Short Strangle")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            // No MinRange or MaxRange is supplied, so the chart bounds are left to OptionColorUI.
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            builder.CloseComponent();
        }
    }
}

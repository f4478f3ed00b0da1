/*
 * Renders the advanced calculator route by setting the browser tab title through PageTitle and
 * mounting BlackScholesUI with no parameters, so all its inputs and results stay inside that
 * component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;

namespace OptionsCalcWasm.Pages
{

    ///<summary>
    /// Advanced Calculator page.
    ///</summary>
    [Route("/advanced_calculator")]
    public class AdvancedCalculator : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Blazor uses these sequence numbers to match frames between renders. They must stay
            // constant literals that ascend in source order, including when elements are inserted.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Options Calculator (Advanced)")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<BlackScholesUI>(4);
            builder.CloseComponent();
        }
    }
}

/*
 * Renders the static examples gallery: a heading, an intro paragraph and a grid of six cards, each
 * linking by relative href to one example route. Nothing is computed and no state is held, so
 * every render emits identical markup. Unlike the calculator pages, no PageTitle is rendered here.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Examples page, lists ready-made strategies.
    ///</summary>
    [Route("/examples")]
    public class Examples : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // AddMarkupContent inserts the string as raw HTML, not encoded text. Any edit must
            // therefore stay well-formed markup and keep the C# escaping of quotes.
            builder.AddMarkupContent(0, "<h2>Examples</h2>\r\n\r\n");
            // The trailing CR/LF pairs are literal whitespace between block elements and do not
            // change the layout.
            builder.AddMarkupContent(1, "<p class=\"lead\">\r\n  On this page you can find some examples of ready-made strategies. It could be useful to understand how the app works.\r\n</p>\r\n<hr>\r\n\r\n");
            // Bootstrap's row-cols-1 row-cols-md-2 shows one card per row on narrow screens and
            // two from the md breakpoint up, so the six cards form three rows there. Every href
            // and image path is relative and resolves against the document base. The href "Collar"
            // differs in case from the /collar route, and it still matches because Blazor route
            // matching ignores case.
            builder.AddMarkupContent(2, "<div class=\"row row-cols-1 row-cols-md-2 g-4\"><div class=\"col\"><div class=\"card\"><img src=\"./img/long_call.png\" class=\"card-img-top\" alt=\"img\">\r\n            <div class=\"card-body\"><h5 class=\"card-title\">Long Call</h5>\r\n                <p class=\"card-text\">Example of simple Long Call option. The most simple strategy.</p>\r\n                <p class=\"card-text\"><a href=\"long_call\" class=\"btn btn-primary\">See the example</a></p></div></div></div>\r\n    <div class=\"col\"><div class=\"card\"><img src=\"./img/covered_call.png\" class=\"card-img-top\" alt=\"img\">\r\n            <div class=\"card-body\"><h5 class=\"card-title\">Covered Call</h5>\r\n                <p class=\"card-text\">One of the most used strategies in the field of options. Use the option and the underlying together.</p>\r\n                <p class=\"card-text\"><a href=\"covered_call\" class=\"btn btn-primary\">See the example</a></p></div></div></div>\r\n    <div class=\"col\"><div class=\"card\"><img src=\"./img/collar.png\" class=\"card-img-top\" alt=\"img\">\r\n            <div class=\"card-body\"><h5 class=\"card-title\">Collar</h5>\r\n                <p class=\"card-text\">The Collar is a strategy to cover a previously opened Spot trade.</p>\r\n                <p class=\"card-text\"><a href=\"Collar\" class=\"btn btn-primary\">See the example</a></p></div></div></div>\r\n    <div class=\"col\"><div class=\"card\"><img src=\"./img/short_strangle.png\" class=\"card-img-top\" alt=\"img\">\r\n            <div class=\"card-body\"><h5 class=\"card-title\">Short Strangle</h5>\r\n                <p class=\"card-text\">A strategy for sideways markets with unlimited risk. The two options are sold at different strikes.</p>\r\n                <p class=\"card-text\"><a href=\"short_strangle\" class=\"btn btn-primary\">See the example</a></p></div></div></div>\r\n\r\n    <div class=\"col\"><div class=\"card\"><img src=\"./img/short_iron_condor.png\" class=\"card-img-top\" alt=\"img\">\r\n            <div class=\"card-body\"><h5 class=\"card-title\">Short Iron Condor</h5>\r\n                <p class=\"card-text\">A strategy for sideways markets with limited risk. The strategy consists of four different options.</p>\r\n                <p class=\"card-text\"><a href=\"short_iron_condor\" class=\"btn btn-primary\">See the example</a></p></div></div></div>\r\n\r\n    <div class=\"col\"><div class=\"card\"><img src=\"./img/short_butterfly.png\" class=\"card-img-top\" alt=\"img\">\r\n            <div class=\"card-body\"><h5 class=\"card-title\">Short Butterfly</h5>\r\n                <p class=\"card-text\">A strategy for sideways markets with limited risk. The strategy consists of four different options.</p>\r\n                <p class=\"card-text\"><a href=\"short_butterfly\" class=\"btn btn-primary\">See the example</a></p></div></div></div></div>");
        }
    }
}

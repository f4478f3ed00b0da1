/*
 * Base for the page tests. Loose JS interop lets calls such as saveFile be recorded without setup,
 * a configuration supplies PriceProxyUrl, and the HttpClient's handler logs each request URL into
 * RequestedUrls and answers with QuoteAnswer. The helpers find elements by button text and input
 * position, so reordering the markup changes what they touch.
 */
using System.Net;
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace OptionsCalcWasm.Tests
{
    /// <summary>
    /// Renders the app's components with the services that Program registers; the price feed's
    /// answers come from a handler that records each request.
    /// </summary>
    public abstract class OptionsCalcTestContext : BunitContext
    {
        protected readonly List<string> RequestedUrls = new();
        /// <summary>
        /// A quote in the chart/result/meta shape with price 1.0825. The field is writable, so a
        /// test may replace it before a request.
        /// </summary>
        protected string QuoteAnswer = "{\"chart\":{\"result\":[{\"meta\":{\"symbol\":\"EURUSD=X\",\"regularMarketPrice\":1.0825}}]}}";

        protected OptionsCalcTestContext()
        {
            JSInterop.Mode = JSRuntimeMode.Loose;
            Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["PriceProxyUrl"] = "http://127.0.0.1:5100/?" }).Build());
            Services.AddSingleton(new HttpClient(new QuoteHandler(this)));
        }

        protected static void Click(IRenderedComponent<IComponent> cut, string text) =>
            cut.FindAll("button").First(button => button.TextContent.Trim() == text).Click();

        /// <summary>
        /// The page's first form holds the settings.
        /// </summary>
        protected static IElement Setting(IRenderedComponent<IComponent> cut, int index) => cut.FindAll("form")[0].QuerySelectorAll("input")[index];

        protected static void AddLeg(IRenderedComponent<IComponent> cut, string command, string type, int volume, double strike, double premium)
        {
            Click(cut, "Add New");
            cut.Find($".modal input[type=radio][value={command}]").Change(command);
            cut.Find(".modal select").Change(type);
            // The three number inputs take volume, strike and premium in that order. They are
            // written with the invariant culture so that 1.015 keeps its point.
            var values = new[] { volume, strike, premium };
            for (int i = 0; i < values.Length; i++)
                cut.FindAll(".modal input[type=number]")[i].Change(values[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            Click(cut, "Ok");
        }

        /// <summary>The payoff table as price, P/L and notes, a row each.</summary>
        protected static List<string> Rows(IRenderedComponent<IComponent> cut) =>
            cut.FindAll("table.table-bordered tbody tr")
                .Select(row => string.Join(" | ", row.QuerySelectorAll("td").Take(3).Select(cell => cell.TextContent.Trim())).Trim()).ToList();

        /// <summary>
        /// Makes no network call: every request is answered 200 with the current QuoteAnswer.
        /// </summary>
        private class QuoteHandler(OptionsCalcTestContext context) : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                context.RequestedUrls.Add(request.RequestUri.ToString());
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(context.QuoteAnswer) });
            }
        }
    }
}

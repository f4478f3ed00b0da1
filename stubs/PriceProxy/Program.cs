// Stand-in for the CORS proxy and the public quote service behind it, which this machine cannot
// reach. It takes the proxied quote URL, reads the symbol from its last path segment and answers
// in the quote service's JSON shape with that symbol's price from prices.json, read at each
// request so that edits take effect at once; an unknown symbol gets 404.
using System.Net;
using System.Text.Json;

var app = WebApplication.Create(args);

app.Use(async (context, next) =>
{
    context.Response.Headers.AccessControlAllowOrigin = "*";
    await next();
});

app.MapGet("/", (HttpRequest request) =>
{
    string quoteUrl = WebUtility.UrlDecode(request.QueryString.Value?.TrimStart('?') ?? string.Empty);
    string symbol = quoteUrl.Split('?')[0].Split('/').Last();
    var prices = JsonSerializer.Deserialize<Dictionary<string, double>>(File.ReadAllText(Path.Combine(app.Environment.ContentRootPath, "prices.json")));
    if (!prices.TryGetValue(symbol, out double price))
        return Results.NotFound();
    return Results.Json(new { chart = new { result = new[] { new { meta = new { symbol, regularMarketPrice = price } } } } });
});

app.Run("http://127.0.0.1:5100");

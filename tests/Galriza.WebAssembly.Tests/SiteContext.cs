/*
 * Gives each test class a bUnit context wired with the site's own services and an HttpClient whose
 * handler answers in-process. Tests register answers by URL in Answers and then render components.
 * The handler records every request in Requests and answers from the entry whose key is the
 * longest prefix of the request URL, or returns 404 when no key fits. Calling Answer again for a
 * URL replaces the earlier answer.
 */
using System.Net;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>
    /// A bUnit context with the site's services as Program registers them, on an HttpClient whose
    /// handler answers each request from the test: the answer of the longest path that starts the request's, else 404.
    /// </summary>
    public abstract class SiteContext : BunitContext
    {
        public const string DagApi = "http://dag.test";
        public const string MarketApi = "http://market.test/api/v3";

        protected Dictionary<string, Func<HttpRequestMessage, HttpResponseMessage>> Answers { get; } = new();
        protected List<HttpRequestMessage> Requests { get; } = new();

        protected SiteContext(bool useMockWalletService = false)
        {
            // Loose mode lets JavaScript calls that have no setup complete with default results
            // instead of failing the render.
            JSInterop.Mode = JSRuntimeMode.Loose;
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["DAGAPI"] = DagApi, ["CoinGeckoAPI"] = MarketApi, ["UseMockWalletService"] = useMockWalletService.ToString() })
                .Build();
            Services.AddSingleton<IConfiguration>(configuration);
            // This is the HttpClient the container hands to the services, because Program's
            // top-level registration does not run here.
            Services.AddSingleton(new HttpClient(new AnsweringHandler(this)));
            Program.AddServices(Services, configuration);
        }

        protected void Answer(string url, string json, HttpStatusCode status = HttpStatusCode.OK)
        {
            Answers[url] = _ => new HttpResponseMessage(status) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
        }

        private class AnsweringHandler : HttpMessageHandler
        {
            private readonly SiteContext _context;

            public AnsweringHandler(SiteContext context)
            {
                _context = context;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The lock guards the shared list in case several requests are sent at once.
                lock (_context.Requests)
                {
                    _context.Requests.Add(request);
                }
                string url = request.RequestUri.ToString();
                // For example, with keys ".../dag/wallet" and ".../dag/wallets", a request for
                // ".../dag/wallets?x=1" starts with both, and the longer key wins.
                var answer = _context.Answers.Where(a => url.StartsWith(a.Key)).OrderByDescending(a => a.Key.Length).Select(a => a.Value).FirstOrDefault();
                return Task.FromResult(answer != null ? answer(request) : new HttpResponseMessage(HttpStatusCode.NotFound));
            }
        }
    }
}

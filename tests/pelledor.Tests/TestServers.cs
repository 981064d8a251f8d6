using Microsoft.AspNetCore.Builder;
using pelledor.Stubs.Servers;

namespace pelledor.Tests
{
    /// <summary>
    /// The servers stand-in started in this process on a free loopback port, serving the sample
    /// data copied beside the tests. Url is its base address, e.g. http://127.0.0.1:5123.
    /// </summary>
    public sealed class TestServers : IAsyncDisposable
    {
        private readonly WebApplication _app;

        public string Url { get; }

        private TestServers(WebApplication app)
        {
            _app = app;
            Url = app.Urls.First();
        }

        /// <summary>
        /// user is the e-mail that signs in at /connect/authorize; when null, the last user created does.
        /// </summary>
        public static async Task<TestServers> StartAsync(string user = null)
        {
            var args = new List<string> { "--urls", "http://127.0.0.1:0", "--data", Path.Combine(AppContext.BaseDirectory, "data") };
            if (user != null)
            {
                args.AddRange(new[] { "--user", user });
            }
            var app = Program.Create(args.ToArray());
            await app.StartAsync();
            return new TestServers(app);
        }

        public async ValueTask DisposeAsync()
        {
            await _app.StopAsync();
            await _app.DisposeAsync();
        }
    }
}

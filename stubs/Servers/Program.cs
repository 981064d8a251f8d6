// Stand-in for the servers the app talks to, which cannot be reached here: the mobile backend,
// the identity server with its users API, the video host and the image host, all on one port.
namespace pelledor.Stubs.Servers
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Arguments: --urls http://127.0.0.1:PORT --data FOLDER [--user EMAIL]. The data folder
        /// holds the tables ({Type}.json) and the video configs (video/{id}.json).
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var data = app.Configuration["data"];

            var users = new Users();
            new Identity(users, app.Configuration["user"]).Map(app);
            new MobileBackend(data).Map(app);
            Media.Map(app, data);

            return app;
        }

        /// <summary>
        /// The server's own base address as the client reached it, e.g. http://127.0.0.1:5123.
        /// </summary>
        public static string Server(HttpRequest request)
        {
            return $"{request.Scheme}://{request.Host}";
        }
    }
}

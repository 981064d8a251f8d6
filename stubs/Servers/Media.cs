// Stand-in for the video host and the image host that cannot be reached here: the player config of
// a video, read from {data}/video/{id}.json, and a blank placeholder PNG for any image name.
namespace pelledor.Stubs.Servers
{
    public static class Media
    {
        /// <summary>
        /// A 1x1 transparent PNG.
        /// </summary>
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

        public static void Map(WebApplication app, string data)
        {
            app.MapGet("/video/{id}/config", (string id, HttpRequest request) =>
            {
                var path = Path.Combine(data, "video", id + ".json");
                if (!File.Exists(path))
                {
                    return Results.NotFound();
                }
                return Results.Content(File.ReadAllText(path).Replace("{server}", Program.Server(request)), "application/json");
            });

            app.MapGet("/images/{name}", (string name) => Results.Bytes(BlankPng, "image/png"));
        }
    }
}

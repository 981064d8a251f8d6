// Stand-in for the mobile backend that cannot be reached here: the tables the app pulls, read from
// {data}/{Type}.json, and the writes the app pushes, kept in memory.
using System.Text.Json.Nodes;

namespace pelledor.Stubs.Servers
{
    /// <summary>
    /// Only $skip, $top and __includeDeleted are read; other query options such as $filter are
    /// ignored here, so pages follow file order, with rows re-posted moved to the end.
    /// </summary>
    public class MobileBackend
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, List<JsonObject>> _tables = new Dictionary<string, List<JsonObject>>();
        private readonly string _data;

        public MobileBackend(string data)
        {
            _data = data;
        }

        public void Map(WebApplication app)
        {
            app.MapGet("/tables/{type}", (string type, HttpRequest request) =>
            {
                var skip = int.TryParse(request.Query["$skip"], out var s) ? s : 0;
                var top = int.TryParse(request.Query["$top"], out var t) ? t : 50;
                var includeDeleted = request.Query["__includeDeleted"] == "true";
                lock (_lock)
                {
                    var page = new JsonArray(Rows(type).Where(r => includeDeleted || !IsDeleted(r)).Skip(skip).Take(top).Select(r => r.DeepClone()).ToArray());
                    return Answer(page, request);
                }
            });

            app.MapPost("/tables/{type}", async (string type, HttpRequest request) =>
            {
                var row = (await JsonNode.ParseAsync(request.Body)).AsObject();
                row["Id"] ??= Guid.NewGuid().ToString();
                lock (_lock)
                {
                    var rows = Rows(type);
                    rows.RemoveAll(r => SameId(r, (string)row["Id"]));
                    rows.Add(row);
                    return Answer(row, request, 201);
                }
            });

            app.MapPatch("/tables/{type}/{id}", async (string type, string id, HttpRequest request) =>
            {
                var changes = (await JsonNode.ParseAsync(request.Body)).AsObject();
                lock (_lock)
                {
                    var row = Rows(type).FirstOrDefault(r => SameId(r, id));
                    if (row == null)
                    {
                        return Results.NotFound();
                    }
                    foreach (var change in changes)
                    {
                        row[change.Key] = change.Value?.DeepClone();
                    }
                    return Answer(row, request);
                }
            });

            app.MapDelete("/tables/{type}/{id}", (string type, string id, HttpRequest request) =>
            {
                lock (_lock)
                {
                    var row = Rows(type).FirstOrDefault(r => SameId(r, id));
                    if (row == null)
                    {
                        return Results.NotFound();
                    }
                    row["Deleted"] = true;
                    return Answer(row, request);
                }
            });
        }

        /// <summary>
        /// The table's rows, read from its file on first use; a missing file is an empty table.
        /// </summary>
        private List<JsonObject> Rows(string type)
        {
            if (!_tables.TryGetValue(type, out var rows))
            {
                var path = Path.Combine(_data, type + ".json");
                rows = File.Exists(path)
                    ? JsonNode.Parse(File.ReadAllText(path)).AsArray().Select(r => r.AsObject()).ToList()
                    : new List<JsonObject>();
                _tables[type] = rows;
            }
            return rows;
        }

        private static IResult Answer(JsonNode json, HttpRequest request, int statusCode = 200)
        {
            return Results.Content(json.ToJsonString().Replace("{server}", Program.Server(request)), "application/json", null, statusCode);
        }

        private static bool IsDeleted(JsonObject row)
        {
            return row["Deleted"]?.GetValue<bool>() == true;
        }

        private static bool SameId(JsonObject row, string id)
        {
            return string.Equals((string)row["Id"], id, StringComparison.OrdinalIgnoreCase);
        }
    }
}

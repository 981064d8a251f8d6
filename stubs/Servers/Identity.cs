// Stand-in for the identity server that cannot be reached here: tokens, sign-in by authorization
// code, user infos and sign-out, plus its users API. Tokens and codes are random strings kept in memory.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.WebUtilities;

namespace pelledor.Stubs.Servers
{
    public class Identity
    {
        private readonly object _lock = new object();
        private readonly HashSet<string> _clientTokens = new HashSet<string>();
        private readonly Dictionary<string, string> _codes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _userTokens = new Dictionary<string, string>();
        private readonly Users _users;
        private readonly string _user;

        /// <summary>
        /// user is the e-mail that signs in; when null, the last user created does.
        /// </summary>
        public Identity(Users users, string user)
        {
            _users = users;
            _user = user;
        }

        public void Map(WebApplication app)
        {
            app.MapPost("/connect/token", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                lock (_lock)
                {
                    // Issues a token to any caller, whereas an OAuth 2.0 server authenticates the
                    // client: no client id, secret or scope is checked here.
                    if (form["grant_type"] == "client_credentials")
                    {
                        var token = NewToken();
                        _clientTokens.Add(token);
                        // Tokens never expire here, whatever expires_in says; they stay valid for
                        // as long as the process keeps them in memory.
                        return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
                    }
                    // The code is single-use, but redirect_uri, the client and any PKCE verifier
                    // are not checked as OAuth 2.0 requires.
                    if (form["grant_type"] == "authorization_code" && _codes.Remove(form["code"].ToString(), out var userName))
                    {
                        var token = NewToken();
                        _userTokens[token] = userName;
                        // id_token is a random hex string, not the signed JWT that OpenID Connect
                        // requires. The refresh token is never accepted back: a refresh_token
                        // grant gets invalid_grant.
                        return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600, id_token = NewToken(), refresh_token = NewToken() });
                    }
                    return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
                }
            });

            app.MapGet("/connect/authorize", (string redirect_uri, string state) =>
            {
                lock (_lock)
                {
                    // Shows no login page. The configured user, or the last one created, is signed
                    // in at once, and client_id, response_type and scope are ignored.
                    var userName = _user != null ? _users.FindByEmail(_user)?.UserName ?? _user : _users.LastCreated;
                    if (userName == null)
                    {
                        return Results.Redirect(QueryHelpers.AddQueryString(redirect_uri, "error", "access_denied"));
                    }
                    var code = NewToken();
                    _codes[code] = userName;
                    var location = QueryHelpers.AddQueryString(redirect_uri, "code", code);
                    return Results.Redirect(state != null ? QueryHelpers.AddQueryString(location, "state", state) : location);
                }
            });

            app.MapGet("/connect/userinfo", (HttpRequest request) =>
            {
                lock (_lock)
                {
                    if (!_userTokens.TryGetValue(BearerToken(request), out var userName))
                    {
                        return Results.Unauthorized();
                    }
                    var email = _users.Find(userName)?.Email ?? userName;
                    return Results.Json(new { sub = userName, email, name = userName, preferred_username = userName });
                }
            });

            app.MapGet("/connect/endsession", (string post_logout_redirect_uri) =>
            {
                // Ends no session: user tokens issued earlier stay valid.
                return post_logout_redirect_uri != null ? Results.Redirect(post_logout_redirect_uri) : Results.Ok();
            });

            var api = app.MapGroup("/api/users").AddEndpointFilter(async (context, next) =>
            {
                lock (_lock)
                {
                    if (!_clientTokens.Contains(BearerToken(context.HttpContext.Request)))
                    {
                        return Results.Unauthorized();
                    }
                }
                return await next(context);
            });
            _users.Map(api);
        }

        private static string NewToken()
        {
            return Convert.ToHexString(Guid.NewGuid().ToByteArray()).ToLowerInvariant();
        }

        private static string BearerToken(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ") ? header.Substring("Bearer ".Length) : "";
        }
    }

    /// <summary>
    /// The users API's accounts, kept in memory. A user's infos are kept per provider key.
    /// </summary>
    public class Users
    {
        private readonly object _lock = new object();
        private readonly List<User> _users = new List<User>();

        public string LastCreated { get; private set; }

        public User Find(string userName)
        {
            lock (_lock)
            {
                return _users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public User FindByEmail(string email)
        {
            lock (_lock)
            {
                return _users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
            }
        }

        public void Map(RouteGroupBuilder api)
        {
            api.MapPost("", async (HttpRequest request) =>
            {
                var body = await JsonNode.ParseAsync(request.Body);
                var userName = (string)body["UserName"];
                var infos = body["Provider"]["Infos"];
                var email = (string)infos?["Email"] ?? userName;
                lock (_lock)
                {
                    if (Find(userName) != null || FindByEmail(email) != null)
                    {
                        return Results.Conflict();
                    }
                    var user = new User { UserName = userName, Email = email, Password = (string)body["Password"] };
                    user.Infos[(string)body["Provider"]["Key"]] = infos;
                    _users.Add(user);
                    LastCreated = userName;
                    return Results.Ok();
                }
            });

            api.MapGet("/{email}", (string email, string providerName) =>
            {
                lock (_lock)
                {
                    var user = FindByEmail(email);
                    if (user == null || !user.Infos.TryGetValue(providerName, out var infos))
                    {
                        return Results.NotFound();
                    }
                    return Results.Content(infos?.ToJsonString() ?? "{}", "application/json");
                }
            });

            api.MapPut("/{userName}", async (string userName, HttpRequest request) =>
            {
                var body = await JsonNode.ParseAsync(request.Body);
                lock (_lock)
                {
                    var user = Find(userName);
                    if (user == null)
                    {
                        return Results.NotFound();
                    }
                    user.Infos[(string)body["Key"]] = body["Infos"];
                    return Results.Ok();
                }
            });

            api.MapPut("/{email}/changepassword", async (string email, HttpRequest request) =>
            {
                var body = await JsonNode.ParseAsync(request.Body);
                lock (_lock)
                {
                    var user = FindByEmail(email);
                    if (user == null)
                    {
                        return Results.NotFound();
                    }
                    if ((string)body["OldPassword"] != user.Password)
                    {
                        return Results.BadRequest();
                    }
                    user.Password = (string)body["NewPassword"];
                    return Results.Ok();
                }
            });

            api.MapPut("/{email}/resetpassword", async (string email, HttpRequest request) =>
            {
                var body = await JsonNode.ParseAsync(request.Body);
                lock (_lock)
                {
                    var user = FindByEmail(email);
                    if (user == null)
                    {
                        return Results.NotFound();
                    }
                    user.Password = (string)body["NewPassword"];
                    return Results.Ok();
                }
            });

            api.MapPut("/{userName}/changeemail", (string userName, [FromBody] string newEmail) =>
            {
                lock (_lock)
                {
                    var user = Find(userName);
                    if (user == null)
                    {
                        return Results.NotFound();
                    }
                    user.Email = newEmail;
                    foreach (var infos in user.Infos.Values.OfType<JsonObject>())
                    {
                        infos["Email"] = newEmail;
                    }
                    return Results.Ok();
                }
            });

            api.MapDelete("/{userName}", (string userName) =>
            {
                lock (_lock)
                {
                    return _users.RemoveAll(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)) > 0 ? Results.Ok() : Results.NotFound();
                }
            });
        }
    }

    public class User
    {
        public string UserName { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public Dictionary<string, JsonNode> Infos { get; } = new Dictionary<string, JsonNode>();
    }
}

// The stand-in service: it stands in for the chat service's Web API, real-time
// socket and sign-in, which can't be had here. It serves the workspace in
// workspace.json to the client on http://127.0.0.1:<port>/ (port = first argument)
// and prints every call and socket frame it receives and sends on stdout.

using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

namespace SlackServer;

internal sealed class SocketClient
{
    public SocketClient(int number, HttpListenerContext context, WebSocket socket, string userId)
    {
        Number = number;
        Context = context;
        Socket = socket;
        UserId = userId;
    }

    public int Number { get; }
    public HttpListenerContext Context { get; }
    public WebSocket Socket { get; }
    public string UserId { get; }
    public SemaphoreSlim SendGate { get; } = new SemaphoreSlim(1, 1);
    public string Label => $"ws#{Number} {UserId}";
}

internal static class Program
{
    private static readonly HashSet<string> ApiMethods = new HashSet<string>
    {
        "rtm.start", "channels.join", "groups.open", "im.open",
        "channels.leave", "groups.leave", "im.close", "chat.postMessage",
    };

    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    private static readonly object StateLock = new object();
    private static readonly object LogLock = new object();
    private static readonly object TsLock = new object();
    private static readonly List<SocketClient> Sockets = new List<SocketClient>();
    private static readonly Dictionary<string, string> UserByToken = new Dictionary<string, string>();
    private static readonly Dictionary<string, string> TokenByUser = new Dictionary<string, string>();

    private static JsonObject workspace = new JsonObject();
    private static int port;
    private static int socketCount;
    private static long tsSeconds;
    private static int tsCounter;

    private static async Task<int> Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: SlackServer <port>");
            return 2;
        }

        var file = Path.Combine(AppContext.BaseDirectory, "workspace.json");
        var documentOptions = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
        workspace = JsonNode.Parse(File.ReadAllText(file), null, documentOptions)!.AsObject();

        foreach (var user in List("users").OfType<JsonNode>())
        {
            var id = Str(user["id"])!;
            // Every user gets a new random token on each start, so a token from an earlier run
            // gives invalid_auth, unlike the real service, whose tokens outlive a restart.
            var token = "xoxp-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(12)).ToLowerInvariant();
            UserByToken[token] = id;
            TokenByUser[id] = token;
            Log($"token {id} {Str(user["name"])} {token}");
        }

        var prefix = $"http://127.0.0.1:{port}/";
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Log($"listening on {prefix}");

        while (true)
        {
            var context = await listener.GetContextAsync();
            _ = Task.Run(() => HandleAsync(context));
        }
    }

    // ---- HTTP ----

    private static async Task HandleAsync(HttpListenerContext context)
    {
        var url = context.Request.Url!;
        var path = url.AbsolutePath;
        var query = HttpUtility.ParseQueryString(url.Query);
        Log($"<- {context.Request.HttpMethod} {url.PathAndQuery}");
        try
        {
            if (path == "/socket")
            {
                await HandleSocketAsync(context, query["token"]);
            }
            else if (path == "/signin")
            {
                // Plain stand-in sign-in: the visitor is the workspace's first user.
                context.Response.Redirect("/messages");
                context.Response.ContentLength64 = 0;
                context.Response.Close();
                Log("-> 302 Location: /messages");
            }
            else if (path == "/messages")
            {
                var token = TokenByUser[Str(List("users")[0]!["id"])!];
                var page = "<!DOCTYPE html>\n<html>\n<head><title>Messages</title></head>\n<body>\n<script>\n"
                    + "window.TS = { modules: { model: { api_token: " + JsonSerializer.Serialize(token) + " } } };\n"
                    + "</script>\n</body>\n</html>\n";
                Reply(context, 200, "text/html; charset=utf-8", page, $"-> 200 text/html page with {token}");
            }
            else if (path.StartsWith("/api/") && ApiMethods.Contains(path.Substring(5)))
            {
                var reply = await CallApiAsync(path.Substring(5), query);
                var json = reply.ToJsonString(JsonOptions);
                Reply(context, 200, "application/json; charset=utf-8", json, "-> 200 " + json);
            }
            else
            {
                // An unknown API method gets a plain-text 404 here, while the real Web API answers
                // 200 with ok false and the error unknown_method.
                Reply(context, 404, "text/plain; charset=utf-8", "not found", "-> 404");
            }
        }
        catch (Exception e)
        {
            Log($"!! {path}: {e.GetType().Name}: {e.Message}");
            context.Response.Abort();
        }
    }

    private static void Reply(HttpListenerContext context, int status, string contentType, string body, string logLine)
    {
        var bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.ContentType = contentType;
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
        Log(logLine);
    }

    private static async Task<JsonObject> CallApiAsync(string method, NameValueCollection query)
    {
        var token = query["token"];
        // Only the query string is read, so a token or argument sent in a form body, which the
        // real Web API also accepts, counts as missing here.
        if (token == null || !UserByToken.TryGetValue(token, out var user))
        {
            return Error("invalid_auth");
        }

        if (method == "chat.postMessage")
        {
            return await PostMessageAsync(user, query["channel"], query["text"]);
        }

        lock (StateLock)
        {
            switch (method)
            {
                case "rtm.start":
                    return RtmStart(user, token);
                case "channels.join":
                    return SetOpen(user, Find("channels", "name", query["name"]), true);
                case "groups.open":
                    // groups.open and groups.leave do not check that the caller is a member,
                    // unlike the real API, which answers channel_not_found for a private channel
                    // the caller is not in.
                    return SetOpen(user, Find("groups", "id", query["channel"]), true);
                case "im.open":
                    return SetOpen(user, FindImWith(user, query["user"]), true);
                case "channels.leave":
                    return SetOpen(user, Find("channels", "id", query["channel"]), false);
                case "groups.leave":
                    return SetOpen(user, Find("groups", "id", query["channel"]), false);
                default: // im.close
                    var im = Find("ims", "id", query["channel"]);
                    return SetOpen(user, im != null && IsMember(im, user) ? im : null, false);
            }
        }
    }

    private static JsonObject RtmStart(string user, string token)
    {
        // The reply holds far fewer fields than the real rtm.start: only self, team, users, the
        // three conversation lists and the socket url.
        var self = List("users").First(u => Str(u!["id"]) == user)!;
        return new JsonObject
        {
            ["ok"] = true,
            ["self"] = new JsonObject { ["id"] = user, ["name"] = Str(self["name"]) },
            ["team"] = workspace["team"]!.DeepClone(),
            ["users"] = workspace["users"]!.DeepClone(),
            ["channels"] = new JsonArray(List("channels").Select(c => (JsonNode)View(c!, user)).ToArray()),
            ["groups"] = new JsonArray(List("groups").Select(g => (JsonNode)View(g!, user)).ToArray()),
            ["ims"] = new JsonArray(List("ims").Where(i => IsMember(i!, user)).Select(i => (JsonNode)View(i!, user)).ToArray()),
            ["url"] = $"ws://127.0.0.1:{port}/socket?token={Uri.EscapeDataString(token)}",
        };
    }

    private static JsonObject SetOpen(string user, JsonNode? conversation, bool open)
    {
        if (conversation == null)
        {
            return Error("channel_not_found");
        }

        // is_open is set on the one shared conversation, so a join, open or leave by one user
        // shows for every user, whereas the real service keeps membership per user.
        conversation["is_open"] = open;
        var reply = new JsonObject { ["ok"] = true };
        if (open)
        {
            reply["channel"] = View(conversation, user);
        }
        return reply;
    }

    private static async Task<JsonObject> PostMessageAsync(string user, string? channel, string? text)
    {
        lock (StateLock)
        {
            if (FindConversation(user, channel) == null)
            {
                return Error("channel_not_found");
            }
        }
        var ts = NextTs();
        var message = new JsonObject { ["type"] = "message", ["channel"] = channel, ["user"] = user, ["text"] = text, ["ts"] = ts };
        await BroadcastAsync(message.ToJsonString(JsonOptions), null);
        return new JsonObject
        {
            ["ok"] = true,
            ["channel"] = channel,
            ["ts"] = ts,
            ["message"] = new JsonObject { ["type"] = "message", ["user"] = user, ["text"] = text, ["ts"] = ts },
        };
    }

    // ---- Socket ----

    private static async Task HandleSocketAsync(HttpListenerContext context, string? token)
    {
        if (token == null || !UserByToken.TryGetValue(token, out var user) || !context.Request.IsWebSocketRequest)
        {
            var json = Error("invalid_auth").ToJsonString(JsonOptions);
            Reply(context, 401, "application/json; charset=utf-8", json, "-> 401 " + json);
            return;
        }

        var socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
        var client = new SocketClient(Interlocked.Increment(ref socketCount), context, socket, user);
        lock (Sockets)
        {
            Sockets.Add(client);
        }
        Log($"{client.Label} open");

        try
        {
            await SendAsync(client, "{\"type\":\"hello\"}");
            var buffer = new byte[8192];
            var frame = new MemoryStream();
            while (socket.State == WebSocketState.Open)
            {
                var result = await socket.ReceiveAsync(buffer, CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    Log($"{client.Label} <- close");
                    await client.SendGate.WaitAsync();
                    try
                    {
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    }
                    finally
                    {
                        client.SendGate.Release();
                    }
                    break;
                }

                frame.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                {
                    var text = Encoding.UTF8.GetString(frame.ToArray());
                    frame.SetLength(0);
                    Log($"{client.Label} <- {text}");
                    await HandleFrameAsync(client, text);
                }
            }
        }
        catch (Exception e)
        {
            Log($"{client.Label} error: {e.Message}");
        }
        finally
        {
            Drop(client);
        }
    }

    private static async Task HandleFrameAsync(SocketClient client, string text)
    {
        var frame = JsonNode.Parse(text)!;
        var id = frame["id"]?.DeepClone();
        if (Str(frame["type"]) != "message")
        {
            return;
        }

        var channel = Str(frame["channel"]);
        var message = Str(frame["text"]);
        bool found;
        lock (StateLock)
        {
            found = FindConversation(client.UserId, channel) != null;
        }
        if (!found)
        {
            // The error carries only msg, whereas an error reply on the real socket also gives a
            // numeric code beside it.
            var error = new JsonObject { ["ok"] = false, ["reply_to"] = id, ["error"] = new JsonObject { ["msg"] = "channel_not_found" } };
            await SendAsync(client, error.ToJsonString(JsonOptions));
            return;
        }

        var ts = NextTs();
        var reply = new JsonObject { ["ok"] = true, ["reply_to"] = id, ["ts"] = ts, ["text"] = message };
        await SendAsync(client, reply.ToJsonString(JsonOptions));
        var evt = new JsonObject { ["type"] = "message", ["channel"] = channel, ["user"] = client.UserId, ["text"] = message, ["ts"] = ts };
        await BroadcastAsync(evt.ToJsonString(JsonOptions), client);
    }

    private static Task BroadcastAsync(string text, SocketClient? except)
    {
        List<SocketClient> targets;
        lock (Sockets)
        {
            targets = Sockets.Where(c => c != except).ToList();
        }
        return Task.WhenAll(targets.Select(c => SendAsync(c, text)));
    }

    private static async Task SendAsync(SocketClient client, string text)
    {
        await client.SendGate.WaitAsync();
        try
        {
            if (client.Socket.State != WebSocketState.Open)
            {
                return;
            }
            await client.Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
            Log($"{client.Label} -> {text}");
        }
        catch (Exception e)
        {
            Log($"{client.Label} send failed: {e.Message}");
            Drop(client);
        }
        finally
        {
            client.SendGate.Release();
        }
    }

    private static void Drop(SocketClient client)
    {
        bool removed;
        lock (Sockets)
        {
            removed = Sockets.Remove(client);
        }
        if (removed)
        {
            // Disposing the socket alone leaves the TCP connection open; ending the
            // listener's response closes it.
            client.Socket.Dispose();
            client.Context.Response.Abort();
            Log($"{client.Label} closed");
        }
    }

    // ---- Workspace helpers (call with StateLock held) ----

    private static JsonArray List(string key)
    {
        return workspace[key]!.AsArray();
    }

    private static JsonNode? Find(string list, string key, string? value)
    {
        return value == null ? null : List(list).FirstOrDefault(c => Str(c![key]) == value);
    }

    private static JsonNode? FindConversation(string user, string? id)
    {
        var im = Find("ims", "id", id);
        return Find("channels", "id", id) ?? Find("groups", "id", id) ?? (im != null && IsMember(im, user) ? im : null);
    }

    private static JsonNode? FindImWith(string user, string? other)
    {
        return List("ims").FirstOrDefault(i => IsMember(i!, user) && other != null && IsMember(i!, other));
    }

    private static bool IsMember(JsonNode conversation, string user)
    {
        return conversation["members"] is JsonArray members && members.Any(m => Str(m) == user);
    }

    // The conversation as the caller sees it: an IM carries the other member in "user".
    private static JsonObject View(JsonNode conversation, string user)
    {
        var view = conversation.DeepClone().AsObject();
        if (view["members"] is JsonArray members)
        {
            view.Remove("members");
            view["user"] = members.Select(Str).FirstOrDefault(m => m != user) ?? user;
        }
        return view;
    }

    // ---- Small helpers ----

    private static string? Str(JsonNode? node)
    {
        return node is JsonValue value && value.TryGetValue<string>(out var text) ? text : null;
    }

    private static JsonObject Error(string error)
    {
        return new JsonObject { ["ok"] = false, ["error"] = error };
    }

    // Unique, increasing "seconds.micro" strings, always with '.' as separator.
    private static string NextTs()
    {
        lock (TsLock)
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (now > tsSeconds)
            {
                tsSeconds = now;
                tsCounter = 0;
            }
            if (++tsCounter > 999999)
            {
                tsSeconds++;
                tsCounter = 1;
            }
            return string.Create(CultureInfo.InvariantCulture, $"{tsSeconds}.{tsCounter:D6}");
        }
    }

    private static void Log(string line)
    {
        lock (LogLock)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }
    }
}

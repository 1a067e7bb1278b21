// Stand-in for the game's score server (its web API can't be had here): serves api/addscore,
// api/getranking and api/addemail on a 127.0.0.1 prefix, keeps scores and e-mails in memory, and
// answers each action with a JSON text inside a JSON string, the form ManagerServer.FormataJSON
// undoes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public sealed class ScoresServer : IDisposable
{
    public sealed class Score
    {
        public string Name { get; set; }
        public int Points { get; set; }
        public int ShipId { get; set; }
    }

    // Plain characters stay plain: FormataJSON drops every backslash.
    static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    readonly HttpListener listener = new HttpListener();
    readonly List<Score> scores = new List<Score>();
    readonly List<string> emails = new List<string>();

    /// <summary>The base address, ending in "/", as ManagerServer._urlWebapi takes it.</summary>
    public string Url { get; }

    /// <summary>Listens on 127.0.0.1 at the given port, or at a free one for 0.</summary>
    public ScoresServer(int port = 0)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    public IReadOnlyList<Score> Scores { get { lock (scores) return scores.ToArray(); } }
    public IReadOnlyList<string> Emails { get { lock (emails) return emails.ToArray(); } }

    public void Add(string name, int points, int shipId)
    {
        lock (scores) scores.Add(new Score { Name = name, Points = points, ShipId = shipId });
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            try { Answer(context); }
            catch (Exception e) { Reply(context, 400, JsonSerializer.Serialize(e.Message)); }
        }
    }

    void Answer(HttpListenerContext context)
    {
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        string inner;
        switch (context.Request.Url.AbsolutePath)
        {
            case "/api/addscore":
                Score score = JsonSerializer.Deserialize<Score>(body);
                Add(score.Name, score.Points, score.ShipId);
                inner = "true";
                break;
            case "/api/getranking":
                int amount = JsonSerializer.Deserialize<int>(body);
                lock (scores) inner = JsonSerializer.Serialize(scores.OrderByDescending(s => s.Points).Take(amount).ToList(), plain);
                break;
            case "/api/addemail":
                lock (emails) emails.Add(JsonSerializer.Deserialize<string>(body));
                inner = "true";
                break;
            default:
                Reply(context, 404, JsonSerializer.Serialize("not found"));
                return;
        }
        Reply(context, 200, JsonSerializer.Serialize(inner, plain));
    }

    static void Reply(HttpListenerContext context, int status, string json)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(json);
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    public void Dispose() => listener.Close();
}

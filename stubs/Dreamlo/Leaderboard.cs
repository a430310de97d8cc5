// Stand-in for the online leaderboard web service that src/Data.cs and src/setName.cs talk to (not
// the service itself): a small HTTP server on 127.0.0.1 that keeps its boards in memory.
// A board has a private code (/add/NAME/SCORE, /delete/NAME) and a public code (/json, /json/N,
// /pipe-get/NAME); requests look like http://127.0.0.1:PORT/lb/CODE/COMMAND/...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Dreamlo
{
    public sealed class Leaderboard : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Dictionary<string, int>> byPrivate = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<string, Dictionary<string, int>> byPublic = new Dictionary<string, Dictionary<string, int>>();

        // pairs: "PRIVATE=PUBLIC", one a board.
        public Leaderboard(int port, IEnumerable<string> pairs)
        {
            foreach (string pair in pairs)
            {
                string[] codes = pair.Split('=');
                var board = new Dictionary<string, int>();
                byPrivate[codes[0]] = board;
                byPublic[codes[1]] = board;
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                int status = 200;
                string body;
                lock (byPrivate) body = Answer(context.Request.Url.AbsolutePath, ref status);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        string Answer(string path, ref int status)
        {
            List<string> parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => Uri.UnescapeDataString(p.Replace('+', ' '))).ToList();
            if (parts.Count > 0 && parts[0] == "lb") parts.RemoveAt(0);
            if (parts.Count >= 2)
            {
                string code = parts[0], command = parts[1];
                if (byPrivate.TryGetValue(code, out var board))
                {
                    if (command == "add" && parts.Count == 4 && int.TryParse(parts[3], out int score))
                    {
                        board[parts[2]] = board.TryGetValue(parts[2], out int old) ? Math.Max(old, score) : score;
                        return "OK";
                    }
                    if (command == "delete" && parts.Count == 3)
                    {
                        board.Remove(parts[2]);
                        return "OK";
                    }
                }
                if (byPublic.TryGetValue(code, out board))
                {
                    // Entries here carry only name and score, whereas the real dreamlo service's
                    // entries also hold seconds, text and date.
                    var rows = board.OrderByDescending(e => e.Value).ThenBy(e => e.Key, StringComparer.Ordinal)
                        .Select(e => new { name = e.Key, score = e.Value });
                    if (command == "json" && parts.Count <= 3)
                    {
                        if (parts.Count == 3) rows = rows.Take(int.Parse(parts[2]));
                        var list = rows.ToList();
                        object entry = list.Count == 1 ? (object)list[0] : list;
                        return JsonSerializer.Serialize(new { dreamlo = new { leaderboard = new { entry } } });
                    }
                    if (command == "pipe-get" && parts.Count == 3)
                    {
                        return board.TryGetValue(parts[2], out int s) ? parts[2] + "|" + s : "";
                    }
                }
            }
            status = 404;
            return "Error: unknown request";
        }

        public void Dispose()
        {
            listener.Close();
        }

        // dotnet run --project stubs/Dreamlo -- PORT PRIVATE=PUBLIC [PRIVATE=PUBLIC ...]
        static void Main(string[] args)
        {
            using (new Leaderboard(int.Parse(args[0]), args.Skip(1)))
            {
                Console.WriteLine("leaderboard stand-in at http://127.0.0.1:" + args[0] + "/lb/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

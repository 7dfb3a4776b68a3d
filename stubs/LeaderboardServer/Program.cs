// Stand-in for the game's score server, which is not part of this project. It listens on
// localhost:3000: POST /submit-score stores the entry from the url-encoded form fields username and
// score; GET /leaderboard answers the stored entries as a JSON array, highest score first. Entries
// live in memory while it runs. Started with `dotnet run --project stubs/LeaderboardServer`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using (LeaderboardServer.Start("http://localhost:3000/"))
{
    Console.WriteLine("Score server stand-in listening on http://localhost:3000/");
    Thread.Sleep(Timeout.Infinite);
}

public static class LeaderboardServer
{
    public static HttpListener Start(string prefix)
    {
        var entries = new List<(string username, int score)>();
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(async () =>
        {
            //--- A request that fails is logged, and the next one is answered; stopping the listener ends the loop.
            while (listener.IsListening)
            {
                try
                {
                    Answer(await listener.GetContextAsync(), entries);
                }
                catch (Exception e)
                {
                    if (listener.IsListening) Console.Error.WriteLine("request failed: " + e.Message);
                }
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext context, List<(string username, int score)> entries)
    {
        HttpListenerRequest request = context.Request;
        int status = 200;
        string body;
        if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/submit-score")
        {
            var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
            if (string.IsNullOrEmpty(form["username"]) || !int.TryParse(form["score"], out int score))
            {
                status = 400;
                body = "username and a whole-number score are needed";
            }
            else
            {
                entries.Add((form["username"], score));
                body = "Score submitted";
            }
        }
        else if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/leaderboard")
        {
            body = JsonSerializer.Serialize(entries.OrderByDescending(e => e.score).Select(e => new { e.username, e.score }));
            context.Response.ContentType = "application/json";
        }
        else
        {
            status = 404;
            body = "Not found";
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }
}

// Stands in for the game's server (what cServerController talks to): an HttpListener on
// 127.0.0.1 that keeps each user's saved state, XP, level and tournament score in a file of its
// folder (users.json), and answers from them; purchase and bad-data reports are answered ok and not
// kept. The tournament is the week of the server's clock (Monday 00:00 UTC to the next Monday); a
// player who took part in a week that has ended is answered that week once, so that its end can be
// claimed. Requests are form posts to /<call>; answers are JSON and carry the server's clock in
// their Date header. Calls under /pms/ go to the product-management stand-in (PmsServer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServerStandIn
{
    public static class GameServer
    {
        class User
        {
            public string fbId;
            public string name = string.Empty;
            public string state;
            public int xp;
            public int level;
            public string tournamentId = string.Empty;
            public int tournamentScore = -1;
            public string endSynced = string.Empty;
        }

        static readonly object sync = new object();
        static Dictionary<string, User> users;
        static string folder;
        static HttpListener listener;

        /// <summary>How far the server's clock runs ahead of this machine's (a test moves it).</summary>
        public static TimeSpan ClockShift;

        static string UsersFile => Path.Combine(folder, "users.json");

        /// <summary>Starts answering on http://127.0.0.1:port/ (instead of the port it answered on, if
        /// it runs) with the users kept in the folder.</summary>
        public static void Start(int port, string serverFolder)
        {
            if (listener != null) listener.Close();
            lock (sync)
            {
                folder = Directory.CreateDirectory(serverFolder).FullName;
                users = File.Exists(UsersFile) ? JsonConvert.DeserializeObject<Dictionary<string, User>>(File.ReadAllText(UsersFile)) : new Dictionary<string, User>();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            HttpListener current = listener;
            Thread thread = new Thread(() => Serve(current));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Stops answering; the users stay in the folder's file.</summary>
        public static void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        static void Serve(HttpListener current)
        {
            while (current.IsListening)
            {
                HttpListenerContext context;
                try { context = current.GetContext(); }
                catch (Exception) { return; }
                int status = 200;
                string answer;
                try
                {
                    Dictionary<string, string> form = ReadForm(context.Request);
                    string call = context.Request.Url.AbsolutePath.Trim('/');
                    lock (sync) answer = call.StartsWith("pms/") ? PmsServer.Answer(folder, call.Substring(4), form, out status) : Answer(call, form, out status);
                }
                catch (Exception e)
                {
                    status = 400;
                    answer = JsonConvert.SerializeObject(new { error = e.Message });
                }
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.Headers["Date"] = (DateTime.UtcNow + ClockShift).ToString("r");
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string text;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
                form[key] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            return form;
        }

        static string Field(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : string.Empty;
        }

        static string Answer(string call, Dictionary<string, string> form, out int status)
        {
            status = 200;
            string fbId = Field(form, "fb_id");
            User user;
            users.TryGetValue(fbId, out user);
            switch (call)
            {
                case "get_xp":
                    if (user == null) return JsonConvert.SerializeObject(new { found = false });
                    return JsonConvert.SerializeObject(new { found = true, xp = user.xp, level = user.level });

                case "set_state":
                    if (user == null)
                    {
                        user = new User { fbId = fbId };
                        users[fbId] = user;
                    }
                    user.name = Field(form, "name");
                    user.state = Field(form, "state");
                    user.xp = int.Parse(Field(form, "xp"));
                    user.level = int.Parse(Field(form, "level"));
                    user.tournamentId = Field(form, "tournament_id");
                    user.tournamentScore = int.Parse(Field(form, "tournament_score"));
                    Save();
                    return JsonConvert.SerializeObject(new { result = "ok" });

                case "get_state":
                    if (user == null || user.state == null)
                    {
                        status = 404;
                        return JsonConvert.SerializeObject(new { error = "no saved state" });
                    }
                    return user.state;

                case "get_tournament_lb":
                    DateTime week = Week(DateTime.UtcNow + ClockShift), joined;
                    // The week that a player took part in has ended: it is answered until the player has synced its end.
                    if (user != null && user.tournamentScore >= 0 && user.tournamentId != user.endSynced && DateTime.TryParseExact(user.tournamentId, "'week-'yyyy-MM-dd",
                        CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out joined) && joined < week)
                    {
                        week = joined;
                        user.endSynced = user.tournamentId;
                        Save();
                    }
                    Dictionary<string, object> tournament = Tournament(week);
                    return JsonConvert.SerializeObject(new Dictionary<string, object> {
                        { "tournamentSettings", tournament },
                        { "leaderboard", Leaderboard((string)tournament["tournamentId"]) }
                    });

                case "":
                case "set_iap":
                case "bad_data":
                    return JsonConvert.SerializeObject(new { result = "ok" });

                default:
                    status = 404;
                    return JsonConvert.SerializeObject(new { error = "unknown call " + call });
            }
        }

        static void Save()
        {
            File.WriteAllText(UsersFile, JsonConvert.SerializeObject(users));
        }

        /// <summary>The Monday that starts the week of the given UTC time.</summary>
        static DateTime Week(DateTime now)
        {
            return now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
        }

        /// <summary>The weekly trophy tournament from the given Monday: three reward tiers and a consolation prize.</summary>
        static Dictionary<string, object> Tournament(DateTime start)
        {
            DateTime end = start.AddDays(7);
            return new Dictionary<string, object> {
                { "isActive", true },
                { "tournamentId", "week-" + start.ToString("yyyy-MM-dd") },
                { "startTime", new DateTimeOffset(start).ToUnixTimeSeconds() },
                { "endTime", new DateTimeOffset(end).ToUnixTimeSeconds() },
                { "type", "collect_trophies" },
                { "trophyCluster", 3 },
                { "trophyFrequency", 60 },
                { "graphicUrl", string.Empty },
                { "joinButtonText", "JOIN" },
                { "fbJoinButtonText", "CONNECT" },
                { "joinIconText", "JOIN" },
                { "wonIconText", "WON" },
                { "tierCount", 3 },
                { "isConsolationAvailable", true },
                { "tiersInfo", new object[] {
                    new { startPosition = 1, endPosition = 1, coins = 5000, spinTokens = 10, bucks = 50, potions = 5, diamonds = 0, goldBars = 100 },
                    new { startPosition = 2, endPosition = 5, coins = 2000, spinTokens = 5, bucks = 20, potions = 2, diamonds = 0, goldBars = 40 },
                    new { startPosition = 6, endPosition = 20, coins = 1000, spinTokens = 2, bucks = 10, potions = 1, diamonds = 0, goldBars = 0 } } },
                { "consolationTierInfo", new { startPosition = 0, endPosition = 0, coins = 200, spinTokens = 0, bucks = 0, potions = 0, diamonds = 0, goldBars = 0 } }
            };
        }

        /// <summary>Users who joined this tournament, highest score first; equal scores share a rank.</summary>
        static List<object> Leaderboard(string tournamentId)
        {
            List<User> joined = users.Values.Where(u => u.tournamentId == tournamentId && u.tournamentScore >= 0)
                .OrderByDescending(u => u.tournamentScore).ToList();
            List<object> rows = new List<object>();
            int rank = 0;
            for (int i = 0; i < joined.Count; i++)
            {
                if (i == 0 || joined[i].tournamentScore < joined[i - 1].tournamentScore) rank++;
                rows.Add(new { fbId = joined[i].fbId, name = joined[i].name, score = joined[i].tournamentScore, rank = rank });
            }
            return rows;
        }
    }
}

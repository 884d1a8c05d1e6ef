// Stands in for the product-management server (what PMSServerConnector talks to), on the game
// server stand-in's listener under /pms/: "config" answers the config that the server folder's
// pms.json holds (products, button offers, sale flag, debug mode), none without that file; the
// reports (tap, goal, goal_offer) are kept, one a line, in pms-reports.txt beside it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace GameServerStandIn
{
    static class PmsServer
    {
        internal static string Answer(string folder, string call, Dictionary<string, string> form, out int status)
        {
            status = 200;
            string config = Path.Combine(folder, "pms.json");
            switch (call)
            {
                case "config":
                    if (File.Exists(config)) return File.ReadAllText(config);
                    status = 404;
                    return JsonConvert.SerializeObject(new { error = "no config" });

                case "tap":
                case "goal":
                case "goal_offer":
                    File.AppendAllText(Path.Combine(folder, "pms-reports.txt"), call + " " + string.Join(" ", form.Select(f => f.Key + "=" + f.Value)) + "\n");
                    return JsonConvert.SerializeObject(new { result = "ok" });

                default:
                    status = 404;
                    return JsonConvert.SerializeObject(new { error = "unknown call " + call });
            }
        }
    }
}

// Stand-in for the BraleNix web API and game server, so that the launcher can be tried and tested on this
// machine. It answers the API methods that the launcher calls from data.json and the files/ folder (blank
// placeholders), keeps the accounts it registers in memory, and accepts connections on the game server's
// ports. It is not the real service.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public class StubServer : IDisposable
    {
        public JObject Data { get; } = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));

        private readonly string address;
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, JObject> accounts = new Dictionary<string, JObject>();
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, JObject> sessions = new Dictionary<string, JObject>();

        public StubServer(string address)
        {
            this.address = address;
            listener.Prefixes.Add(address);
            listener.Start();
            _ = Serve();
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            using StubServer server = new StubServer(address);

            foreach (int port in new[] { 8085, 8086, 3724 })
            {
                TcpListener gamePort = new TcpListener(IPAddress.Loopback, port);
                gamePort.Start();
                _ = Task.Run(async () => { while (true) (await gamePort.AcceptTcpClientAsync()).Dispose(); });
            }

            Console.WriteLine("API at " + address + ", game server ports 8085, 8086 and 3724 on 127.0.0.1. Ctrl+C stops.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }

                using (HttpListenerResponse response = context.Response)
                {
                    string method = context.Request.Url!.AbsolutePath.Substring(new Uri(address).AbsolutePath.Length);
                    // Registrations and logins (DoLauncher...) post their parameters in the body, the rest send them in the address.
                    NameValueCollection form = method.StartsWith("DoLauncher")
                        ? HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd())
                        : context.Request.QueryString;
                    string[] parameters = form.GetValues("p") ?? new string[0];
                    byte[]? body;
                    try
                    {
                        body = Answer(method, parameters);
                    }
                    catch (IndexOutOfRangeException)
                    {
                        body = null; // a parameter is missing
                    }

                    if (body == null)
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body);
                }
            }
        }

        private byte[]? Answer(string method, string[] p)
        {
            switch (method)
            {
                case "GetOnlinePlayers": return Json(Data["OnlinePlayers"]);
                case "GetLauncherVersion": return Json(Data["Version"]);
                case "GetNewestArticle": return Json(Data["Article"]);
                case "GetDonationPackages": return Json(WithImages("DonationPackages"));
                case "GetPatchesData": return Json(WithImages("Patches"));
                case "GetVoteSites": return Json(WithImages("VoteSites"));
                case "DoLauncherRegister": return Json(Register(p[0], p[1], p[2], p[3]));
                case "DoLauncherLogin": return Json(Login(p[0], p[1]));
                case "GetLauncherSession": return Json(sessions.GetValueOrDefault(p[0]));
                case "DownloadFile":
                    string file = Path.Combine(AppContext.BaseDirectory, "files", Path.GetFileName(p[0]));
                    return File.Exists(file) ? File.ReadAllBytes(file) : null;
                default: return null;
            }
        }

        private static byte[] Json(object? value)
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
        }

        // The lists name their images by file name; the launcher fetches them from this server.
        private JToken WithImages(string section)
        {
            JToken list = Data[section]!.DeepClone();
            foreach (JToken item in list)
            {
                item["Image"] = address + "DownloadFile?p=" + Uri.EscapeDataString((string)item["Image"]!);
            }
            return list;
        }

        private JObject Register(string username, string nickname, string email, string password)
        {
            if (username.Length == 0 || password.Length == 0)
            {
                return Refused("Username and password are required.");
            }
            if (accounts.ContainsKey(username.ToLower()))
            {
                return Refused("This username is already taken.");
            }

            string today = DateTime.Now.ToString("yyyy-MM-dd");
            JObject account = new JObject
            {
                ["Id"] = accounts.Count + 1,
                ["Username"] = username,
                ["Nickname"] = nickname,
                ["Rank"] = "Player",
                ["RankColor"] = "#FFFFFF",
                ["JoinDate"] = today,
                ["LastLogin"] = today
            };
            accounts[username.ToLower()] = account;
            passwords[username.ToLower()] = password;

            return NewSession(account, "Your account was created.");
        }

        private JObject Login(string username, string password)
        {
            if (!accounts.TryGetValue(username.ToLower(), out JObject? account) || passwords[username.ToLower()] != password)
            {
                return Refused("Wrong username or password.");
            }

            account["LastLogin"] = DateTime.Now.ToString("yyyy-MM-dd");
            return NewSession(account, "Welcome back, " + account["Nickname"] + "!");
        }

        private JObject NewSession(JObject account, string message)
        {
            string authKey = Guid.NewGuid().ToString("N");
            sessions[authKey] = account;

            return new JObject { ["Status"] = true, ["Message"] = message, ["Output"] = authKey };
        }

        private static JObject Refused(string message)
        {
            return new JObject { ["Status"] = false, ["Message"] = message, ["Output"] = "" };
        }
    }
}

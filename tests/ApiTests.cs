/*
 * Runs the launcher's API-facing code against the stub server in the same process. It covers the
 * online-player count, the update check, image download, and account registration and login.
 * Several tests also dispose the server and check the launcher's fallback value. GLOBALS.API_URL
 * is reassigned for each test, which is why the assembly attribute in SettingsTests.cs turns off
 * parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using ApiServer;
using Launcher.Components;
using Launcher.Libraries;
using Newtonsoft.Json;
using Xunit;

namespace Launcher.Tests
{
    // Each test starts the stand-in for the game's web API on a free loopback port and points the launcher at it.
    public class ApiTests : IDisposable
    {
        private readonly StubServer server;

        public ApiTests()
        {
            // Port 0 lets the operating system pick a free port, and the probe is stopped at once
            // so the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The trailing slash is needed because HttpListener prefixes must end with one and
            // CallAPI appends the method name directly.
            GLOBALS.API_URL = "http://127.0.0.1:" + port + "/";
            server = new StubServer(GLOBALS.API_URL);
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public async Task OnlinePlayersAreCountedByTheServer()
        {
            Assert.Equal((int)server.Data["OnlinePlayers"], await CharactersLibrary.GetOnlinePlayers());

            // Once Dispose has closed the listener the request fails, and GetOnlinePlayers is
            // expected to give 0 rather than throw.
            server.Dispose();
            Assert.Equal(0, await CharactersLibrary.GetOnlinePlayers());
        }

        [Fact]
        public async Task NewerLauncherVersionIsOffered()
        {
            // Data is the stub's live JObject, so changing it alters what GetLauncherVersion
            // answers next.
            server.Data["Version"] = "1.0.0.10";
            AppVersion newer = await Config.NewUpdateAvailable();
            Assert.True(newer.NewVersionAvailable);
            Assert.Equal("1.0.0.10", newer.Value);

            server.Data["Version"] = GLOBALS.APP_VERSION;
            Assert.False((await Config.NewUpdateAvailable()).NewVersionAvailable);

            server.Dispose();
            // With no server, the update check is expected to return null.
            Assert.Null(await Config.NewUpdateAvailable());
        }

        [Fact]
        public async Task ImagesAreFetchedAsBytes()
        {
            byte[] expected = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "files", "blank.png"));

            Assert.Equal(expected, await ImageLoader.LoadImage(GLOBALS.CallAPI("DownloadFile", "blank.png")));
            // The stub answers 404 for a missing file, and LoadImage is expected to turn that into
            // null.
            Assert.Null(await ImageLoader.LoadImage(GLOBALS.CallAPI("DownloadFile", "missing.png")));
        }

        [Fact]
        public async Task AccountRegistersAndLogsInWithAnyPassword()
        {
            // A slash, ampersand, percent, space and plus would each be altered by unescaped form
            // encoding, so logging in with this exact value shows the body round-trips.
            const string password = "a/b&c% d+e";

            LoginRequestResponse registered = await Call("DoLauncherRegister", new List<string>() { "Arthas", "Arthas", "arthas@example.org", password });
            Assert.True(registered.Status, registered.Message);
            Assert.NotEmpty(registered.Output);

            LoginRequestResponse loggedIn = await Call("DoLauncherLogin", new List<string>() { "Arthas", password });
            Assert.True(loggedIn.Status, loggedIn.Message);
            Assert.NotEmpty(loggedIn.Output);

            // "a/b" is what the server would read if the ampersand were left unescaped, so it must
            // be refused.
            Assert.False((await Call("DoLauncherLogin", new List<string>() { "Arthas", "a/b" })).Status);
        }

        // As LoginForm and RegistrationForm send them: the password in the body, not in the address.
        private static async Task<LoginRequestResponse> Call(string method, List<string> parameters)
        {
            using (HttpClient client = new HttpClient())
            {
                // With an empty parameter CallAPI gives the bare method address, so all values
                // travel in the form body.
                HttpResponseMessage response = await client.PostAsync(GLOBALS.CallAPI(method, ""), GLOBALS.PostParameters(parameters));
                // A 404, such as for an unknown method, fails the test here rather than at
                // deserialization.
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<LoginRequestResponse>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}

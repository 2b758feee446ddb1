/*
 * Hosts the launcher's single window. At construction it prepares the local data folder, picks the
 * first page from the saved game path, optionally updates patches, shows the version, starts a
 * 60-second server status poll, restores the session and checks for a newer launcher. Each page
 * button swaps a fresh page object into the PageContent frame. FlushSession repaints the account
 * panel from the Session it stores and switches the login and registration click handlers on or
 * off. The static Instance is how code outside the class reaches public members such as
 * UpdateProgress and ResetProgress.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Launcher.Components;
using Launcher.Entities;
using Launcher.Forms;
using Launcher.Libraries;
using Launcher.Pages;

namespace Launcher
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reruns CheckServerStatus every 60 seconds on the UI thread; CloseLauncher stops it
        /// before shutdown.
        /// </summary>
        private DispatcherTimer PortCheck;

        /// <summary>
        /// Points to the most recently constructed window, assigned at the top of the constructor;
        /// being static, other classes can call into the window without holding a reference.
        /// </summary>
        public static MainWindow Instance;

        /// <summary>
        /// Current account; it starts as an empty Account and is replaced only through
        /// FlushSession, which substitutes an empty one for null.
        /// </summary>
        public Account Session = new Account();

        public MainWindow()
        {
            // Assigned before anything else so that code reached from the rest of this constructor
            // already finds this window through Instance.
            Instance = this;
            InitializeComponent();

            // The background video is loaded by absolute path from the Resources folder beside the
            // running assembly, so it must exist there as a loose file.
            WallSource.Source = new Uri(Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + "/Resources/newwotlkbg.mov", UriKind.Absolute);

            if (!Directory.Exists(GLOBALS.LOCAL_DATA_DIRECTORY))
            {
                Directory.CreateDirectory(GLOBALS.LOCAL_DATA_DIRECTORY);
            }

            // An empty game path means the launcher has not been set up, so the Settings page
            // opens first; otherwise News opens.
            if (Config.GetSetting("EXECUTABLE_PATH").Value.Length == 0)
            {
                PageSettings(this, null);
            }
            else
            {
                PageNews(this, null);
            }

            // UpdateAllPatches is async void, so patching runs in the background and the
            // constructor carries on without waiting.
            if (Config.toBool(Config.GetSetting("AUTOUPDATE_STATUS").Value))
            {
                UpdateAllPatches();
            }

            // The year comes from the clock at startup, so the end of the range follows the
            // current year.
            VersionLabel.Text = "BraleNix © 2013 - " + DateTime.Now.Year.ToString() + " version " + GLOBALS.APP_VERSION;

            // One immediate check fills the status icons and player count instead of waiting for
            // the first 60-second tick.
            CheckServerStatus(null, null);
            PortCheck = new DispatcherTimer { Interval = TimeSpan.FromSeconds(60) };
            PortCheck.Tick += CheckServerStatus;
            PortCheck.Start();

            Auth.GetSession();
            // Neither call is awaited, so the update prompt from ValidateVersion can appear after
            // the window is already shown.
            ValidateVersion();
        }

        /// <summary>
        /// Calls UpdatePatches with an empty name, unlike PlayGame, which asks for one named patch.
        /// </summary>
        public async void UpdateAllPatches()
        {
            await DownloadManager.UpdatePatches("");
        }

        /// <summary>
        /// Returns silently when Config reports no version or no newer one; otherwise it offers to
        /// download the launcher archive and hands off to a shell command that replaces the files.
        /// </summary>
        private async void ValidateVersion()
        {
            AppVersion latestVersion = await Config.NewUpdateAvailable();
            if (latestVersion == null || !latestVersion.NewVersionAvailable)
            {
                return;
            }

            string message = "Current version: " + GLOBALS.APP_VERSION + "\r\n"
                + "New version: " + latestVersion.Value + "\r\n\r\n"
                + "Download it now ?";
            if (MessageBox.Show(message, "New version available!", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }

            if (await DownloadManager.DownloadFile("Launcher.zip", ""))
            {
                MessageBox.Show("Restarting to apply the update.");
                // CloseLauncher only requests shutdown, and this method still runs to its end, so
                // the updater process is started afterwards.
                CloseLauncher(null, null);

                ProcessStartInfo startInfo = new ProcessStartInfo();
                Process updater = new Process();
                startInfo.FileName = "cmd.exe";
                startInfo.WorkingDirectory = GLOBALS.ROOT_PATH;
                // The three-second timeout gives this process time to exit before tar extracts the
                // archive in ROOT_PATH. The archive is then deleted and the new Launcher.exe
                // started, all in one hidden cmd window.
                startInfo.Arguments = "/c timeout /t 3 /nobreak & tar -xf Launcher.zip & del Launcher.zip & start Launcher.exe & exit";
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                updater.StartInfo = startInfo;
                updater.Start();
            }
        }

        /// <summary>
        /// Started without await from CheckServerStatus, so fetching the count runs alongside the
        /// port probes.
        /// </summary>
        private async void UpdatePlayersOnline()
        {
            int onlinePlayers = await CharactersLibrary.GetOnlinePlayers();
            OnlinePlayers.Text = onlinePlayers.ToString();
        }

        /// <summary>
        /// Stores the account, or an empty one for null, copies its fields into the side panel, and
        /// then decides from Id which mode the panel is in.
        /// </summary>
        public void FlushSession(Account account)
        {
            Session = account ?? new Account();

            AccountRank.Text = Session.Rank;
            AccountRank.Foreground = Common.HexToGradient(Session.RankColor, 0.45);
            AccountNickname.Text = Session.Nickname;
            LoginJoindate.Text = Session.JoinDate;
            RegisterLastLogin.Text = Session.LastLogin;
            AccountDP.Text = Session.Dp.ToString() + " DP";
            AccountVP.Text = Session.Vp.ToString() + " VP";

            // A non-zero Id counts as logged in: the join-date and last-login labels keep their
            // values and lose the click handlers that open the forms.
            if (Session.Id != 0)
            {
                LoginJoindate.MouseUp -= LoginJoindate_MouseUp;
                RegisterLastLogin.MouseUp -= RegisterLastLogin_MouseUp;
                LogoutButton.Visibility = Visibility.Visible;
                return;
            }

            // For an account with Id 0 the same two labels become links: the first opens LoginForm
            // and the second RegistrationForm inside FormField.
            LoginJoindate.Text = "Login";
            LoginJoindate.MouseUp += LoginJoindate_MouseUp;
            RegisterLastLogin.Text = "Register now";
            RegisterLastLogin.MouseUp += RegisterLastLogin_MouseUp;
            LogoutButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The timer is stopped first so no tick runs while the application shuts down.
        /// </summary>
        private void CloseLauncher(object sender, RoutedEventArgs e)
        {
            PortCheck?.Stop();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The checks run in order and any failure returns early: game path set and existing, Data
        /// folder present, patch-8.mpq present or downloaded, cache cleared if enabled, then the
        /// custom executable started or fetched.
        /// </summary>
        private async void PlayGame(object sender, RoutedEventArgs e)
        {
            if (Config.GetSetting("EXECUTABLE_PATH").Value.Length == 0 || !Directory.Exists(Config.GetSetting("EXECUTABLE_PATH").Value))
            {
                MessageBox.Show("Executable path is not set, please setup the launcher to be able to use it.");
                return;
            }

            // For example, a game path of C:\Games\Client gives C:\Games\Client\Data.
            string dataPath = Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "Data");
            if (!Directory.Exists(dataPath))
            {
                MessageBox.Show("Could not locate data path.");
                return;
            }

            if (!File.Exists(Path.Combine(dataPath, "patch-8.mpq")))
            {
                if (MessageBox.Show("You are\u00A0missing patch-8.mpq, which is necessary in order to start the game and connect to the server.\r\n\r\nYou want to start downloading it now ?", "Action required", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                // The button stays disabled until the awaited download finishes, so a second click
                // cannot start another download meanwhile.
                PlayButton.IsEnabled = false;
                await DownloadManager.UpdatePatches("patch-8.mpq");
                PlayButton.IsEnabled = true;
            }

            // With cache clearing on, the whole Cache folder under the game path is deleted
            // recursively. If that throws, the error message is shown and the game is not started.
            if (Config.toBool(Config.GetSetting("CACHE_STATUS").Value) && Directory.Exists(Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "Cache")))
            {
                try
                {
                    Directory.Delete(Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "Cache"), true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }

            if (File.Exists(Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "Thorium-WoW-Launcher.exe")))
            {
                Process.Start(Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "Thorium-WoW-Launcher.exe"));
                // After launch, this setting chooses between shutting the launcher down and only
                // minimizing it.
                if (Config.toBool(Config.GetSetting("AUTOCLOSE_ON_PLAY").Value))
                {
                    CloseLauncher(null, null);
                }
                else
                {
                    MinimizeLauncher(sender, e);
                }
            }
            else
            {
                // DownloadExecutable is not awaited, so this message appears at once and the user
                // has to press Play again once the download is done.
                MessageBox.Show("Wait for custom executable to finish downloading then press play again");
                DownloadExecutable();
            }
        }

        /// <summary>
        /// Lets the custom title bar drag the window; DragMove is only called for a left-button
        /// press.
        /// </summary>
        private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void MinimizeLauncher(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Each page method builds a new page, makes its background fully transparent and matches
        /// the frame height before swapping it in. News and Donate reload their data from their
        /// constructors on every visit.
        /// </summary>
        private void PageNews(object sender, RoutedEventArgs e)
        {
            News page = new News();
            page.Background = new SolidColorBrush(Colors.White) { Opacity = 0 };
            page.Height = PageContent.Height;
            PageContent.Content = page;
        }

        private void PageVote(object sender, RoutedEventArgs e)
        {
            Vote page = new Vote();
            page.Background = new SolidColorBrush(Colors.White) { Opacity = 0 };
            page.Height = PageContent.Height;
            PageContent.Content = page;
        }

        /// <summary>
        /// Refreshing means rebuilding: a new Vote page replaces the current one.
        /// </summary>
        public void RefreshVotePage()
        {
            PageVote(null, null);
        }

        private void PageDonate(object sender, RoutedEventArgs e)
        {
            Donate page = new Donate();
            page.Background = new SolidColorBrush(Colors.White) { Opacity = 0 };
            page.Height = PageContent.Height;
            PageContent.Content = page;
        }

        private void PagePatches(object sender, RoutedEventArgs e)
        {
            Patches page = new Patches();
            page.Background = new SolidColorBrush(Colors.White) { Opacity = 0 };
            page.Height = PageContent.Height;
            PageContent.Content = page;
        }

        /// <summary>
        /// Refreshing rebuilds the Patches page from scratch in the same way.
        /// </summary>
        public void RefreshPatches()
        {
            PagePatches(null, null);
        }

        private void PageSettings(object sender, RoutedEventArgs e)
        {
            Pages.Settings page = new Pages.Settings();
            page.Background = new SolidColorBrush(Colors.White) { Opacity = 0 };
            page.Height = PageContent.Height;
            PageContent.Content = page;
        }

        /// <summary>
        /// UseShellExecute is needed so the link opens in the default browser, since Process.Start
        /// on .NET does not use the shell by default.
        /// </summary>
        private void OpenWebsite(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://bralenix.example/") { UseShellExecute = true });
        }

        /// <summary>
        /// Runs at startup and on each tick. It starts the player-count refresh, then probes the
        /// ports one after another, each with a fresh TcpClient disposed after its probe.
        /// </summary>
        private async void CheckServerStatus(object sender, EventArgs e)
        {
            int[] ports = { 8085, 8086, 3724 };
            UpdatePlayersOnline();

            foreach (int port in ports)
            {
                using (TcpClient client = new TcpClient())
                {
                    // The icon is looked up by name, Port plus the number, for example Port8085. A
                    // port with no Image of that name is skipped without connecting.
                    Image statusIcon = FindName("Port" + port.ToString()) as Image;
                    if (statusIcon == null)
                    {
                        continue;
                    }

                    try
                    {
                        // A completed connect marks the port on; any exception during the connect
                        // marks it off.
                        await client.ConnectAsync(GLOBALS.SERVER_ADDRESS, port);
                        statusIcon.Source = new BitmapImage(new Uri("/Launcher;component/Resources/SmallIcons/status_on.png", UriKind.Relative));
                    }
                    catch (Exception)
                    {
                        statusIcon.Source = new BitmapImage(new Uri("/Launcher;component/Resources/SmallIcons/status_off.png", UriKind.Relative));
                    }
                }
            }
        }

        private void LoginJoindate_MouseUp(object sender, MouseButtonEventArgs e)
        {
            FormField.Content = new LoginForm();
        }

        private void RegisterLastLogin_MouseUp(object sender, MouseButtonEventArgs e)
        {
            FormField.Content = new RegistrationForm();
        }

        /// <summary>
        /// Only a Yes answer reaches Auth.Logout.
        /// </summary>
        private void Logout(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you wish to log out ?", "Confirm", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            Auth.Logout();
        }

        /// <summary>
        /// Acts only when a game path is set and the custom executable is missing there. The
        /// archive is named by a relative path, so extraction and deletion resolve it against the
        /// process's current directory.
        /// </summary>
        private static async void DownloadExecutable()
        {
            string executablePath = Config.GetSetting("EXECUTABLE_PATH").Value;
            if (executablePath.Length != 0 && !File.Exists(Path.Combine(executablePath, "Thorium-WoW-Launcher.exe")))
            {
                if (await DownloadManager.DownloadFile("Thorium-WoW-Launcher.zip", ""))
                {
                    // The archive is deleted only if extraction into the game folder does not
                    // throw.
                    ZipFile.ExtractToDirectory("Thorium-WoW-Launcher.zip", Config.GetSetting("EXECUTABLE_PATH").Value);
                    File.Delete("Thorium-WoW-Launcher.zip");
                }
            }
        }

        /// <summary>
        /// With Progress 42 and a file named patch-8.mpq, the text reads (42%) patch-8.mpq followed
        /// by both sizes as formatted by GLOBALS.SizeText.
        /// </summary>
        public void UpdateProgress(DownloadProgress progress)
        {
            ProgressBarUpdater.Value = progress.Progress.Value;
            ProgressText.Text = $"({progress.Progress}%) {progress.FileName} ({GLOBALS.SizeText(progress.Bytes)}/{GLOBALS.SizeText(progress.FileSize)})";
        }

        /// <summary>
        /// Shows a full bar and a completion note between downloads.
        /// </summary>
        public void ResetProgress()
        {
            ProgressBarUpdater.Value = 100;
            ProgressText.Text = "Last download completed";
        }

        /// <summary>
        /// Opens the Discord invite in the default browser, shell-executed as in OpenWebsite.
        /// </summary>
        private void JoinDiscord(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://discord.gg/INVITE_CODE") { UseShellExecute = true });
        }
    }
}

/*
 * Sends the entered username and password to the DoLauncherLogin API. On a successful reply it
 * stores the returned key, loads the session and closes the form. DoLogin starts PostCallAPI
 * without awaiting it, so every failure is reported inside PostCallAPI through message boxes.
 */
using Launcher.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Launcher.Forms
{
    public partial class LoginForm : Page
    {

        public LoginForm()
        {
            InitializeComponent();
        }

        private void CloseForm(object sender, RoutedEventArgs e)
        {
            // Navigating to null clears the hosting frame's content, which removes this page.
            NavigationService.Navigate(null);
        }

        private void DoLogin(object sender, RoutedEventArgs e)
        {
            PostCallAPI();
        }

        private async Task PostCallAPI()
        {
            try
            {

                using (HttpClient client = new HttpClient())
                {
                    // Values are sent by position: username first, then password.
                    List<string> sendingParams = new List<string>() { this.UsernameInput.Text, this.PasswordInput.Password };

                    HttpResponseMessage response = await client.PostAsync(GLOBALS.CallAPI("DoLauncherLogin", ""), GLOBALS.PostParameters(sendingParams));

                    // A non-success status throws here, and the catch block shows the message.
                    response.EnsureSuccessStatusCode();

                    if (response != null)
                    {
                        string responseBody = await response.Content.ReadAsStringAsync();

                        LoginRequestResponse r = JsonConvert.DeserializeObject<LoginRequestResponse>(responseBody);

                        if (!r.Status)
                        {
                            MessageBox.Show(r?.Message);
                        }
                        else
                        {
                            MessageBox.Show(r?.Message);

                            // The key is saved before Auth.GetSession is called, and the form
                            // closes only after both steps.
                            Config.SetSetting("AUTH_KEY", r.Output);

                            Auth.GetSession();

                            NavigationService.Navigate(null);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}

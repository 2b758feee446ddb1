/*
 * Builds the donation page: after the XAML loads, it fetches the package list from the API,
 * deserializes it with Json.NET and stacks one DonationLine per package in ContentScroller.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Controls;
using Launcher.Components;
using Launcher.CustomPanels;
using Launcher.Entities;
using Newtonsoft.Json;

namespace Launcher.Pages
{
    public partial class Donate : Page
    {
        public Donate()
        {
            InitializeComponent();
            LoadPackages();
        }

        /// <summary>
        /// The constructor does not await this, so the page shows empty until the reply arrives.
        /// Any failure is swallowed and leaves the panel empty, including a network error, a
        /// non-success status raised by EnsureSuccessStatusCode, or a null list from the JSON.
        /// </summary>
        private async void LoadPackages()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetDonationPackages", ""));
                    response.EnsureSuccessStatusCode();

                    List<DonationPackage> packages = JsonConvert.DeserializeObject<List<DonationPackage>>(await response.Content.ReadAsStringAsync());
                    foreach (DonationPackage package in packages)
                    {
                        // Each line takes the panel's width and docks to the top, so packages
                        // stack downward in list order.
                        DonationLine line = new DonationLine(package) { Width = ContentScroller.Width };
                        DockPanel.SetDock(line, Dock.Top);
                        ContentScroller.Children.Add(line);
                    }
                }
            }
            catch
            {
            }
        }
    }
}

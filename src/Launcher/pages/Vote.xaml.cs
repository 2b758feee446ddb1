/*
 * Lists voting sites for the current session as VoteLine rows. The constructor starts LoadSites
 * without awaiting it. LoadSites passes the session id to the GetVoteSites API, and each returned
 * site becomes a row sized to ContentScroller and docked to the top, in the order received.
 */
using Launcher.CustomPanels;
using Launcher.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Launcher.Components;

namespace Launcher.Pages
{
    /// <summary>
    /// Interaction logic for Vote.xaml
    /// </summary>
    public partial class Vote : Page
    {

        public Vote()
        {


            InitializeComponent();

            LoadSites();
        }



        private async void LoadSites()
        {
            // Any failure, from a bad status to invalid JSON, is swallowed by the empty catch and
            // leaves the list without rows.
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // The session id is the only parameter. With no main window, the list holds a
                    // single null entry.
                    List<string> sendingParams = new List<string>() { MainWindow.Instance?.Session.Id.ToString() };

                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetVoteSites", sendingParams));

                    response.EnsureSuccessStatusCode();

                    if (response != null)
                    {
                        string responseBody = await response.Content.ReadAsStringAsync();

                        List<VoteSite> vote_sites = JsonConvert.DeserializeObject<List<VoteSite>>(responseBody);


                        // A JSON null body deserializes to null and adds no rows.
                        if (vote_sites != null)
                        {
                            foreach (VoteSite site in vote_sites)
                            {
                                VoteLine voteLine = new VoteLine(site);

                                voteLine.Width = ContentScroller.Width;

                                DockPanel.SetDock(voteLine, Dock.Top);

                                ContentScroller.Children.Add(voteLine);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

    }
}

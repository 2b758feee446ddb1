/*
 * Lists patches from the GetPatchesData API as PatchLine rows. The constructor starts
 * LoadFilesData without awaiting it. Each returned entry becomes a row sized to ContentScroller
 * and docked to the top, so the rows stack in the order the server sends them.
 */
using Launcher.CustomPanels;
using Launcher.Entities;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Launcher.Components;
using System.Collections.Generic;

namespace Launcher.Pages
{
    /// <summary>
    /// Interaction logic for Patches.xaml
    /// </summary>
    public partial class Patches : Page
    {

        public Patches()
        {


            InitializeComponent();

            LoadFilesData();
        }

        /// <summary>
        /// Each call appends rows and does not remove existing ones. Any failure, including a bad
        /// status or invalid JSON, leaves the page with whatever rows were already added.
        /// </summary>
        public async void LoadFilesData()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetPatchesData", ""));

                    response.EnsureSuccessStatusCode();

                    if (response != null)
                    {

                        string responseBody = await response.Content.ReadAsStringAsync();

                        List<PatchData> patch_data = JsonConvert.DeserializeObject<List<PatchData>>(responseBody);


                        // A JSON null body deserializes to null and adds no rows.
                        if (patch_data != null)
                        {
                            foreach (PatchData d in patch_data)
                            {
                                PatchLine patch = new PatchLine(d);

                                patch.Width = ContentScroller.Width;

                                DockPanel.SetDock(patch, Dock.Top);

                                ContentScroller.Children.Add(patch);
                            }
                        }
                    }
                }
            }
            catch
            {
                //do nothing.
            }

        }
    }
}

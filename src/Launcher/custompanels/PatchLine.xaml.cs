/*
 * Shows one patch as a row with its image, title, comment and an up-to-date flag, and lets the
 * user download that patch alone. InitLine fills the row after the constructor and compares the
 * patch's UpdateTime with a stored setting. StartDownload passes the lowercased title to
 * DownloadManager.UpdatePatches and asks the main window to refresh its patches when that call
 * reports success.
 */
using Launcher.Entities;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Launcher.Components;
using Newtonsoft.Json;

namespace Launcher.CustomPanels
{
    /// <summary>
    /// Interaction logic for PatchLine.xaml
    /// </summary>
    public partial class PatchLine : UserControl
    {
        private PatchData patchData;

        public PatchLine(PatchData patchData)
        {
            this.patchData = patchData;

            InitializeComponent();

            InitLine();
        }

        public PatchLine()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Runs as async void from the constructor, so the row fills in only after the image has
        /// loaded.
        /// </summary>
        private async void InitLine()
        {

            if (patchData == null)
            {
                return;
            }

            byte[] imageData = await ImageLoader.LoadImage(patchData.Image);

            this.PatchImage.Source = GLOBALS.LoadImage(imageData);

            this.PatchTitle.Text = patchData.Title;

            // The setting key is GLOBALS.Base64Encode of the lowercased title. For example, a
            // stored 1000 against an UpdateTime of 1200 gives "Outdated" in red, while equal
            // values give "Up to date" in green.
            this.PatchStatus.Text = Config.toLong(Config.GetSetting(GLOBALS.Base64Encode(patchData.Title.ToLower())).Value) != patchData.UpdateTime ? "Outdated" : "Up to date";
            this.PatchStatus.Foreground = new SolidColorBrush(Config.toLong(Config.GetSetting(GLOBALS.Base64Encode(patchData.Title.ToLower())).Value) != patchData.UpdateTime ? Color.FromRgb(252, 32, 3) : Color.FromRgb(69, 252, 3));

            this.PatchComment.Text = patchData.Comment;

        }

        private async void StartDownload(object sender, RoutedEventArgs e)
        {

            MessageBoxResult result = MessageBox.Show("Are you sure you wish to individually download " + patchData.Title + " ?", "Confirm", MessageBoxButton.YesNo);

            if(result == MessageBoxResult.No)
            {
                return; //bye!
            }

            // The label is changed here but is not set back anywhere in this method.
            this.DownloadButton.Content = "Downloading";

            if (await DownloadManager.UpdatePatches(patchData.Title.ToLower()))
            {
                MainWindow.Instance?.RefreshPatches();
            }

        }

    }
}

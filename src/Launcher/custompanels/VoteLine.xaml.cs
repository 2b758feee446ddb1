/*
 * Shows one vote site as a row with its image, title, points and vote status. When the user votes,
 * it opens the site's URL through the shell and then refreshes the vote page.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Launcher.Components;
using Launcher.Entities;

namespace Launcher.CustomPanels
{
    /// <summary>
    /// Interaction logic for VoteLine.xaml
    /// </summary>
    public partial class VoteLine : UserControl
    {

        private VoteSite Site;

        public VoteLine(VoteSite Site)
        {
            this.Site = Site;

            InitializeComponent();

            InitLine();
        }

        private async void InitLine()
        {

            byte[]? imageData = await ImageLoader.LoadImage(Site.Image);

            SiteImage.Source = GLOBALS.LoadImage(imageData);

            this.SiteTitle.Text = Site.Title;
            this.PointsBlock.Text = "Points: " + Site.Points.ToString();
            // Seconds left are formatted as a TimeSpan; for example, 3725 shows "01:02:05".
            this.StatusBlock.Text = Site.CanVote ? "You can vote now" : "Time left: " + TimeSpan.FromSeconds(Site.TimeLeft).ToString();

        }

        private void ExecuteVote(object sender, RoutedEventArgs e)
        {

            // A session Id of 0 is treated as not logged in.
            if (MainWindow.Instance?.Session.Id == 0)
            {
                MessageBox.Show("You must log in first");
                return;
            }

            // UseShellExecute lets the operating system open the URL with its registered handler.
            Process.Start(new ProcessStartInfo()
            {
                FileName = this.Site.Url,
                UseShellExecute = true
            });

            MainWindow.Instance?.RefreshVotePage();
        }

    }
}

/*
 * Shows one donation package as a row and opens its payment address for the logged-in account. The
 * package-taking constructor stores the package, builds the controls and then starts InitLine,
 * which fills the row from that package. The button handler reads the same stored package together
 * with MainWindow.Instance's session.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Launcher.Components;
using Launcher.Entities;

namespace Launcher.CustomPanels
{
    /// <summary>
    /// Interaction logic for DonationLine.xaml
    /// </summary>
    public partial class DonationLine : UserControl
    {

        private DonationPackage DPackage;

        public DonationLine(DonationPackage DPackage)
        {
            this.DPackage = DPackage;

            InitializeComponent();

            InitLine();
        }

        /// <summary>
        /// Leaves the row blank, because this constructor never calls InitLine.
        /// </summary>
        public DonationLine()
        {

            InitializeComponent();
        }

        /// <summary>
        /// This runs as async void from the constructor. The constructor therefore returns before
        /// the image arrives, and the text blocks stay empty until the await completes.
        /// </summary>
        private async void InitLine()
        {

            if (DPackage == null)
            {
                return;
            }

            byte[] imageData = await ImageLoader.LoadImage(DPackage.Image);

            PackImage.Source = GLOBALS.LoadImage(imageData);

            this.PackageTitle.Text = DPackage.Title;
            this.PriceBlock.Text = "Price: $" + DPackage.Price.ToString();
            this.PointsBlock.Text = "Points: " + DPackage.Points.ToString();
            this.BonusBlock.Text = "Bonus: " + DPackage.Bonus.ToString();


        }

        private void ExecuteDonation(object sender, RoutedEventArgs e)
        {

            // A session id of 0 is treated as not logged in, and nothing is opened.
            if (MainWindow.Instance?.Session.Id == 0)
            {
                MessageBox.Show("You must log in first");
                return;
            }

            // The address is ExecURL, then the session id, a slash and Sku. For example, ExecURL
            // "X/", id 42 and Sku "gold" give "X/42/gold", which the shell then opens.
            Process.Start(new ProcessStartInfo()
            {
                FileName = this.DPackage.ExecURL + MainWindow.Instance.Session.Id.ToString() + "/" + this.DPackage.Sku,
                UseShellExecute = true
            });
        }

    }
}

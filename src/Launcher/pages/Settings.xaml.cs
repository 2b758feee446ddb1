/*
 * Shows and edits the launcher's stored settings: the game folder, three on/off options, and
 * deletion of the WTF folder inside the game folder. The constructor copies the stored values into
 * the controls. Each handler writes its control's state back with Config.SetSetting as soon as
 * that control changes.
 */
using Launcher.Components;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Launcher.Pages
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : Page
    {
        public Settings()
        {
            InitializeComponent();

            PathPreview.Text = Config.GetSetting("EXECUTABLE_PATH").Value;
            CacheOption.IsChecked = Config.toBool(Config.GetSetting("CACHE_STATUS").Value);
            UpdateOption.IsChecked = Config.toBool(Config.GetSetting("AUTOUPDATE_STATUS").Value);
            ClosingOptions.IsChecked = Config.toBool(Config.GetSetting("AUTOCLOSE_ON_PLAY").Value);
        }

        /// <summary>
        /// The dialog picks a file, but only its folder is stored. For example, picking
        /// C:\Game\client.exe saves C:\Game as EXECUTABLE_PATH.
        /// </summary>
        private void SelectExecutablePath(object sender, RoutedEventArgs e)
        {
            OpenFileDialog folderPicker = new OpenFileDialog();
            if (folderPicker.ShowDialog() == true)
            {
                PathPreview.Text = Path.GetDirectoryName(folderPicker.FileName);

                Config.SetSetting("EXECUTABLE_PATH", PathPreview.Text);
            }
        }

        private void CacheStatus(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so a checked box stores the text True and an unchecked
            // one stores False.
            Config.SetSetting("CACHE_STATUS", CacheOption.IsChecked.ToString());
        }

        private void UpdateStatus(object sender, RoutedEventArgs e)
        {
            Config.SetSetting("AUTOUPDATE_STATUS", UpdateOption.IsChecked.ToString());

            // Turning auto-update on also starts an update of all patches at once; turning it off
            // only saves the setting.
            if (UpdateOption.IsChecked.Value == true)
            {
                MainWindow.Instance?.UpdateAllPatches();
            }
        }

        private void DeleteWTFFolder(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you wish to delete WTF folder ? This will restore your game client settings to default!", "Confirm", MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                // The target is EXECUTABLE_PATH combined with WTF, for example C:\Game\WTF. The
                // setting is read fresh here, so a folder chosen earlier on this page is used.
                if (!Directory.Exists(Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "WTF")))
                {
                    MessageBox.Show("Unable to locate WTF folder; either it has been deleted or the Executable path has been incorrectly provided.");

                    return;
                }

                try
                {
                    // Deletes recursively. On any error the message is shown and the success box
                    // is skipped.
                    Directory.Delete(Path.Combine(Config.GetSetting("EXECUTABLE_PATH").Value, "WTF"), true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                    return;
                }

                MessageBox.Show("WTF Directory was successfully removed!.");
            }

        }

        private void UpdateClosing(object sender, RoutedEventArgs e)
        {
            Config.SetSetting("AUTOCLOSE_ON_PLAY", ClosingOptions.IsChecked.ToString());
        }
    }
}

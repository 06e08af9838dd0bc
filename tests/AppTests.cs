/*
 * Drives the demo through Plugin as a user would, then asserts on the printed screen. Run builds a
 * fresh App and clicks buttons in order, and Click keeps clicking on the current one. Entry 0 of a
 * screen is the execution state, and grid rows are indented lines with columns joined by " | ".
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace SL3Demo.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Constructing App makes it Application.Current, so each Run drops the state of earlier
        /// runs, and later Find and Click calls act on this instance.
        /// </summary>
        static string[] Run(params string[] buttons)
        {
            Plugin.Start(new App());
            return Click(buttons);
        }

        static string[] Click(params string[] buttons)
        {
            foreach (var button in buttons)
                Plugin.Click(button);
            return Plugin.Screen().Split('\n');
        }

        [Fact]
        public void OpensOnHomePageAndNavigates()
        {
            Assert.Contains("HomePage", Run());
            Assert.Contains("AboutPage", Run("About"));
            Assert.Contains("Data", Run("Data"));
            Assert.Contains("Media", Run("About", "Media"));
            Assert.Contains("HomePage", Run("About", "Home"));
        }

        [Fact]
        public void DataPageListsTheSevenSampleMedia()
        {
            // Only DataGrid rows contain " | ", so this filter counts grid rows.
            var rows = Run("Data").Where(l => l.Contains(" | ")).ToArray();
            Assert.Equal(7, rows.Length);
            Assert.StartsWith("  Daffy Duck |", rows[0]);
        }

        [Fact]
        public void AddDialogAddsARowOnOkOnly()
        {
            Assert.Equal(7, Run("Data", "Add", "Cancel").Count(l => l.Contains(" | ")));
            // Leaves the dialog open, and while a window is open Find searches only the most
            // recently shown one, so txtTitle is found inside the dialog.
            Run("Data", "Add");
            ((TextBox)Plugin.Find("txtTitle")).Text = "Sunset";
            var rows = Click("OK").Where(l => l.Contains(" | ")).ToArray();
            Assert.Equal(8, rows.Length);
            Assert.StartsWith("  Sunset |", rows[7]);
        }

        [Fact]
        public void ThumbnailTakesTheVideosNaturalSize()
        {
            Run("Media");
            var me = (MediaElement)Plugin.Find("me");
            me.NaturalVideoWidth = 640;
            me.NaturalVideoHeight = 480;
            // Expects one Image line of the video's natural size per click, so two clicks give two
            // lines.
            Assert.Equal(2, Click("Thumbnail", "Thumbnail").Count(l => l == "Image 640x480"));
        }

        [Fact]
        public void InstallDetachesTheApp()
        {
            Assert.Equal("RunningOnline", Run()[0]);
            Assert.Equal("Detached", Run("Install")[0]);
        }

        [Fact]
        public void ErrorOpensErrorWindowAndTheAppGoesOn()
        {
            Run();
            // With its Tag null, the Home click is expected to throw NullReferenceException, which
            // Plugin.Click passes to Application.UnhandledException.
            Plugin.Find("Home").Tag = null;
            var screen = Click("Home");
            Assert.Contains("ErrorWindow", screen);
            Assert.Contains("  " + new NullReferenceException().Message, screen);
            Assert.Contains(screen, l => l.Contains("NavButton_Click"));
            screen = Click("OK", "About");
            Assert.DoesNotContain("ErrorWindow", screen);
            Assert.Contains("AboutPage", screen);
        }

        [Fact]
        public void MissingPageShowsPageNotFound()
        {
            Run();
            Plugin.Find("Data").Tag = "/Missing.xaml";
            Assert.Contains("  Page not found: \"/Missing.xaml\"", Click("Data"));
        }
    }
}

using System.Linq;
using System.Windows.Forms;
using Detector_Tools;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The start path's resources and splash screen, as Program.Main and the main window use them.</summary>
    public class StartTests
    {
        [Fact]
        public void ResourceStringsAreEmbeddedAndUnknownNamesReadEmpty()
        {
            // The firmware update's status line is built from two resources and formatted twice.
            string status = string.Format(LanguageResource.GetResourceString("Update_Status")
                + string.Format(LanguageResource.GetResourceString("Update_Step"), "1", "2"), "3", "4");
            Assert.Equal("Updating file 3 of 4 (step 1 of 2)", status);
            Assert.Equal("", LanguageResource.GetResourceString("No_Such_Resource"));
            Assert.NotNull(Detector_Tools.Properties.Resources.SplashScreen);
        }

        [Fact]
        public void SplashTakesStatusFromAnyThreadAndClosesOnceTheMainWindowIsUp()
        {
            SplashForm.ShowSplashScreen();
            SplashForm splash = SplashForm.Splashy;
            Assert.NotNull(splash);
            splash.UpdateStatus("Validating the serial number...");
            Assert.Contains(splash.Controls.Cast<Control>(), c => c.Text == "Validating the serial number...");
            splash.Hide(true);
            Assert.False(splash.Visible);
            splash.Hide(false);

            using (Form main = new Form())
            {
                Timer wait = new Timer { Interval = 100 };
                int ticks = 0;
                wait.Tick += (s, e) => { if (SplashForm.Splashy == null || ++ticks > 50) { wait.Stop(); main.Close(); } };
                main.Shown += (s, e) => wait.Start();
                Application.Run(main);
            }
            Assert.Null(SplashForm.Splashy);
            splash.UpdateStatus("late");   // a step reported after the close is dropped
        }
    }
}

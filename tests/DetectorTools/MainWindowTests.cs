using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Detector_Tools;
using DetectorToolsWS;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Tordarix.DetectorTools.Resources;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The program's start as far as its main window, and the main window's own logic.</summary>
    public class MainWindowTests
    {
        static object Field(object form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        static object Call(object form, string name, params object[] args) =>
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        [Fact]
        public void StartOffersTheUpdateThenShowsTheMainWindowForNoUnit()
        {
            // The program's resources point its update check at the stand-in's port.
            using (StandInServer server = new StandInServer(8750))
            {
                server.Start();
                List<string> dialogs = new List<string>();
                string[] tabs = null;
                string unitText = null;
                Exception failed = null;
                // Windows that earlier tests left open are not the start's.
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();

                Thread program = new Thread(() =>
                {
                    try { typeof(ToolsMainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }); }
                    catch (Exception e) { failed = e; }
                });
                program.SetApartmentState(ApartmentState.STA);
                program.Start();

                // Declines every dialog of the start (the update offer), and closes the main window once it shows.
                DateTime end = DateTime.Now.AddSeconds(90);
                while (program.IsAlive && DateTime.Now < end)
                {
                    Thread.Sleep(200);
                    Form[] open;
                    try { open = Application.OpenForms.Cast<Form>().ToArray(); }
                    catch (InvalidOperationException) { continue; }
                    foreach (Form form in open.Where(f => f.IsHandleCreated && f.Visible && !(f is SplashForm) && !before.Contains(f)))
                    {
                        if (form is ToolsMainForm && tabs == null)
                        {
                            form.Invoke((Action)(() =>
                            {
                                tabs = ((UltraTabControl)Field(form, "mainTabPageControl")).Tabs.Select(t => t.Text).ToArray();
                                unitText = ((ConnectForm)Field(form, "ConnectForm")).deviceInfoLabel.Text;
                            }));
                        }
                        else if (!(form is ToolsMainForm) && !dialogs.Contains(form.GetType().Name))
                            dialogs.Add(form.GetType().Name);
                        form.BeginInvoke((Action)form.Close);
                    }
                }

                Assert.False(program.IsAlive, "the program did not end after its main window was closed");
                Assert.Null(failed);
                Assert.Equal(new[] { nameof(IUpdateForm) }, dialogs);
                Assert.Equal(new[] { "Software Update", "Location Database", "User Locations", "Preferences", "Police Data",
                    "PASSPORT iQ Settings", "Bluetooth" }, tabs);
                Assert.Equal("No unit found.", unitText);
            }
        }

        [Fact]
        public void FactoryDefaultsTakeTheBoldChoicesOfTheModel()
        {
            using (ToolsMainForm form = new ToolsMainForm())
            {
                Call(form, "InitPreferences", (byte)3);
                Call(form, "InitializeSettings", (byte)3);   // a GX65: X, K, Ka, laser and TSR are its band defaults
                UltraOptionSet brightness = (UltraOptionSet)Field(form, "brightnessOptions");
                UltraOptionSet units = (UltraOptionSet)Field(form, "unitsOptions");
                UltraCheckEditor pop = (UltraCheckEditor)Field(form, "popCheckBox");
                UltraCheckEditor tsr = (UltraCheckEditor)Field(form, "tsrCheckBox");
                brightness.Value = 1;
                units.Value = 1;
                pop.Checked = true;
                tsr.Checked = false;

                Call(form, "SetDefaults");

                Assert.Equal((byte)4, brightness.Value);
                Assert.Equal((byte)0, units.Value);
                Assert.False(pop.Checked);
                Assert.True(tsr.Checked);
                Assert.Equal(0u, ((Infragistics.Win.UltraWinEditors.UltraComboEditor)Field(form, "cruiseAlertComboEditor")).Value);
            }
        }

        [Fact]
        public void ImportedSettingsFileFillsThePageOnlyForItsModel()
        {
            using (ToolsMainForm form = new ToolsMainForm())
            {
                form.GetType().GetField("DeviceType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, XenonParser.JAVELIN);
                // As the export writes it: model, marker, nine options, bands (X, K, TSR), markers (camera, other), shifter, language.
                byte[] file = { XenonParser.JAVELIN, XenonParser.SETTINGS, 2, 1, 0, 3, 0, 2, 0, 1, 0, 0x85, 0x0A, 2, 1 };

                Assert.True((bool)Call(form, "ReadSettingsFile", file));
                Assert.Equal((byte)2, ((UltraOptionSet)Field(form, "sensitivityOptions")).Value);
                Assert.Equal((byte)3, ((UltraOptionSet)Field(form, "pilotOptions")).Value);
                Assert.Equal((byte)1, ((UltraOptionSet)Field(form, "languageOptions")).Value);
                Assert.Equal(new[] { true, false, true, false, true }, new[] { "xBandCheckBox", "kuBandCheckBox", "kBandCheckBox",
                    "laserCheckBox", "tsrCheckBox" }.Select(n => ((UltraCheckEditor)Field(form, n)).Checked));
                Assert.True(((UltraCheckEditor)Field(form, "speedCameraCheckEditor")).Checked);
                Assert.False(((UltraCheckEditor)Field(form, "speedTrapCheckEditor")).Checked);

                file[0] = XenonParser.RADAR_360R;
                Assert.False((bool)Call(form, "ReadSettingsFile", file));
            }
        }

        [Fact]
        public void ProcessorUpdateComparesMajorThenMinor()
        {
            using (ToolsMainForm form = new ToolsMainForm())
            {
                Func<byte, short, byte, short, UPDATE_OPTIONS> compare = (dMajor, dMinor, nMajor, nMinor) =>
                    (UPDATE_OPTIONS)Call(form, "IsProcessorUpToDate", new CStructs.VersionInfo { Major = dMajor, Minor = dMinor },
                        new CStructs.VersionInfo { Major = nMajor, Minor = nMinor });
                Assert.Equal(UPDATE_OPTIONS.Current, compare(2, 69, 2, 69));
                Assert.Equal(UPDATE_OPTIONS.DeviceMinorOlder, compare(2, 60, 2, 69));
                Assert.Equal(UPDATE_OPTIONS.DeviceMajorOlder, compare(1, 90, 2, 69));
                Assert.Equal(UPDATE_OPTIONS.DeviceMinorNewer, compare(3, 1, 2, 69));
                Assert.Equal(UPDATE_OPTIONS.DeviceMinorNewer, compare(2, 74, 2, 69));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Detector_Tools;
using DetectorToolsWS;
using Microsoft.Win32;
using Tordarix.DetectorTools.Resources;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>
    /// The program's web-service jobs against the stand-in server on the port its resources name
    /// (8750): the program update, finishing an update, and serial-number validation.
    /// </summary>
    public class WebJobsTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// The update folder the program extracts into and its clean-up deletes: the parent of
        /// IUpdateForm's Release folder. Without MONO_IOMAP=all that parent is "/", so a test stops here.
        /// </summary>
        static string UpdateFolder()
        {
            using (IUpdateForm form = new IUpdateForm("Detector Tools", 1, ""))
            {
                string folder = Directory.GetParent(form.ProgramUpdateDirectory).FullName;
                Assert.Equal(Path.Combine(Path.GetPathRoot(folder), "Daldano", "DTUpdates"), folder);
                return folder;
            }
        }

        /// <summary>
        /// Runs the program's entry point on its own thread, hands each dialog it opens to answer,
        /// closes the main window once it shows, and returns the dialogs ("type message box text").
        /// </summary>
        static List<string> Start(string[] args, Action<Form> answer)
        {
            List<string> dialogs = new List<string>();
            // Windows that earlier tests left open are not the start's.
            List<Form> seen = Application.OpenForms.Cast<Form>().ToList();
            Exception failed = null;
            Thread program = new Thread(() =>
            {
                try { typeof(ToolsMainForm).Assembly.EntryPoint.Invoke(null, new object[] { args }); }
                catch (Exception e) { failed = e; }
            });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            for (DateTime end = DateTime.Now.AddSeconds(90); program.IsAlive && DateTime.Now < end; Thread.Sleep(200))
            {
                Form[] open;
                try { open = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in open.Where(f => f.IsHandleCreated && f.Visible && !(f is SplashForm) && !seen.Contains(f)))
                {
                    seen.Add(form);
                    if (form is ToolsMainForm)
                        form.BeginInvoke((Action)form.Close);
                    else
                        form.Invoke((Action)(() =>
                        {
                            dialogs.Add((form.GetType().Name + " " + form.GetType().GetField("msgbox_text", Private)?.GetValue(form)).Trim());
                            answer(form);
                        }));
                }
            }
            Assert.False(program.IsAlive, "the program did not end");
            Assert.Null(failed);
            return dialogs;
        }

        [Fact]
        public void AcceptedUpdateIsDownloadedExtractedAndHandedToTheUpdateTool()
        {
            string folder = UpdateFolder(), log = Path.GetTempFileName(), tool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdateTool.exe");
            Environment.SetEnvironmentVariable("AUTOUPDATETOOL_STANDIN_LOG", log);
            // The program starts AutoUpdateTool.exe from its own folder, where the build puts the stand-in.
            File.Copy(Path.Combine(Repo.Root, "src", "Detector_Tools", "bin", "Debug", "AutoUpdateTool.exe"), tool, true);
            try
            {
                using (StandInServer server = new StandInServer(8750))
                {
                    server.Start();
                    Assert.Equal(new[] { nameof(IUpdateForm) }, Start(new string[0], f => ((Button)f.AcceptButton).PerformClick()));
                    // The program ends after handing over to the update tool, and its process would take the
                    // splash with it: here the splash is hidden and forgotten so the next start shows its own.
                    SplashForm left = SplashForm.Splashy;
                    left.Hide(true);
                    typeof(SplashForm).GetField("m_frmSplash", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                }
                Assert.True(File.Exists(Path.Combine(folder, "Release", "Update.ini")));
                for (int i = 0; i < 100 && new FileInfo(log).Length == 0; i++)
                    Thread.Sleep(100);
                Assert.StartsWith("1 DetectorTools ", File.ReadAllText(log));
            }
            finally
            {
                File.Delete(tool);
                File.Delete(log);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UnsupportedVersionIsToldAndTheNewestStartsWithoutAQuestion()
        {
            string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), release = Path.Combine(data, "updates", "DetectorTools", "Release");
            Directory.CreateDirectory(release);
            try
            {
                using (StandInServer server = new StandInServer(8750, data))
                {
                    server.Start();
                    File.WriteAllText(Path.Combine(release, "Update.ini"), "Version=99.0\nSupported=99.0\n");
                    Assert.Contains("version " + CUtilities.AppVersion() + " is no longer supported", Assert.Single(Start(new string[0], f => f.Close())));
                    File.WriteAllText(Path.Combine(release, "Update.ini"), "Version=" + CUtilities.AppVersion() + "\nSupported=1.0\n");
                    Assert.Empty(Start(new string[0], f => f.Close()));
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void UpdatedStartFinishesTheUpdateAndRecordsTheVersion()
        {
            const string Product = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{32035669-806B-4A6B-95C0-62A54BFE2A6D}";
            // CompleteUpdate copies the update's tool to BaseDirectory + name (the test runner's has no trailing separator).
            string folder = UpdateFolder(), copied = AppDomain.CurrentDomain.BaseDirectory + "AutoUpdateTool.exe";
            Directory.CreateDirectory(Path.Combine(folder, "Release"));
            File.WriteAllText(Path.Combine(folder, "Release", "AutoUpdateTool.exe"), "the update's own update tool");
            // The product is registered as its installer would; the test removes the keys it added.
            string[] keys = Product.Split('\\');
            string added = Enumerable.Range(1, keys.Length).Select(n => string.Join("\\", keys.Take(n))).FirstOrDefault(k => Registry.LocalMachine.OpenSubKey(k) == null);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Product))
                key.SetValue("DisplayVersion", "0.9");
            try
            {
                Assert.Empty(Start(new[] { "UPDATED" }, f => f.Close()));   // no update check right after an update
                Assert.Equal("the update's own update tool", File.ReadAllText(copied));
                Assert.False(Directory.Exists(folder));
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Product))
                    Assert.Equal(CUtilities.AppVersion(), key.GetValue("DisplayVersion"));
            }
            finally
            {
                File.Delete(copied);
                if (added != null)
                    Registry.LocalMachine.DeleteSubKeyTree(added);
            }
        }

        [Fact]
        public void UnknownAndExpiredSerialsOpenTheValidationFormAndAPaidOneTurnsGreen()
        {
            using (StandInServer server = new StandInServer(8750))
            using (ToolsMainForm form = new ToolsMainForm())
            {
                server.Start();
                typeof(ToolsMainForm).GetField("DeviceType", Private).SetValue(form, XenonParser.JAVELIN);
                Func<string, string> validate = serial =>
                {
                    typeof(ToolsMainForm).GetField("m_strCompleteSN", Private).SetValue(form, serial);   // as IdentifyDevice leaves it
                    typeof(ToolsMainForm).GetMethod("ValidateSerialNumber", Private).Invoke(form, null);
                    ValidationForm shown = Application.OpenForms.OfType<ValidationForm>().SingleOrDefault();
                    string message = shown?.lblValidationMsg.Text;
                    shown?.Close();
                    return message;
                };
                Control label = (Control)typeof(ToolsMainForm).GetField("serialNumberLabel", Private).GetValue(form);

                Assert.Equal("Detector Tools has determined that your Serial Number has no account.", validate("NOACCOUNT01"));
                Assert.Equal("Detector Tools has determined that your paid subscription or initial 90 day trial has expired.", validate("EXPIRED0001"));
                Assert.Equal(Color.Red, label.BackColor);
                server.MarkPaid("PAID000001");
                Assert.Null(validate("PAID000001"));
                Assert.Equal(Color.LimeGreen, label.BackColor);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Detector_Tools;
using DetectorToolsWS;
using Tordarix.SerialLibrary;

namespace DetectorTools.Tests
{
    /// <summary>
    /// The main window connected to a stand-in serial unit, with the web-services stand-in hosted
    /// in-process on the program's port (over a copy of its data). A watcher answers the window's
    /// dialogs as a person would (Yes; a file dialog takes FileName) and records what they said.
    /// </summary>
    public abstract class SerialUnitForm : IDisposable
    {
        public readonly string Serial, DataDir = Path.Combine(Path.GetTempPath(), "serialjobs" + Process.GetCurrentProcess().Id);
        public readonly StandInServer Server;
        public ToolsMainForm Form;
        public string FileName;
        readonly List<string> m_dialogs = new List<string>();
        readonly HashSet<Form> m_seen = new HashSet<Form>();
        readonly Process m_unit;
        Thread m_ui;
        Control m_posts;
        static readonly FieldInfo PostsTo = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
        readonly string m_link = "/dev/ttyUSB_form" + Process.GetCurrentProcess().Id;
        volatile bool m_stop;

        protected SerialUnitForm(string model, string serial)
        {
            Serial = serial;
            string data = Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "data");
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                string copy = DataDir + file.Substring(data.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy, true);
            }
            Server = new StandInServer(8750, DataDir);
            Server.Start();
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Detector Data"));

            string ports = null;
            ManualResetEvent started = new ManualResetEvent(false), shown = new ManualResetEvent(false);
            m_unit = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + Repo.Stubs("SerialUnit/bin/Debug/SerialUnit.exe") + "\" " + model
                + " --serial " + serial + " --link " + m_link) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            m_unit.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("TORDARIX_SERIAL_PORTS=")) { ports = e.Data.Substring(22); started.Set(); } };
            m_unit.Start();
            m_unit.BeginOutputReadLine();
            m_unit.BeginErrorReadLine();
            Exception failed = null;
            if (started.WaitOne(30000))
            {
                Environment.SetEnvironmentVariable("TORDARIX_SERIAL_PORTS", ports);
                // A started program has no worker yet; an earlier test's window may have left one
                // that still counts as busy (its completion posted to a thread that is gone).
                typeof(ToolsMainForm).GetField("backgroundWorker", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                Thread ui = m_ui = new Thread(() =>
                {
                    try
                    {
                        m_posts = PostHere();
                        Form = new ToolsMainForm();
                        Form.Shown += (s, e) => shown.Set();
                        Application.Run(Form);
                    }
                    catch (Exception e) { failed = e; shown.Set(); }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                new Thread(Watch) { IsBackground = true }.Start();
            }
            if (!shown.WaitOne(120000) || failed != null)
            {
                Stop();
                throw new Exception("the main window did not open with the serial unit", failed);
            }
        }

        public void Dispose()
        {
            m_stop = true;
            try
            {
                Form.BeginInvoke((Action)Form.Close);
                m_ui.Join(30000);
            }
            finally { Stop(); }
        }

        void Stop()
        {
            m_stop = true;
            if (m_posts != null)
                PostHere(m_posts);
            Environment.SetEnvironmentVariable("TORDARIX_SERIAL_PORTS", null);
            m_unit.Kill();
            File.Delete(m_link);
            Server.Dispose();
            Directory.Delete(DataDir, true);
        }

        /// <summary>
        /// Under Mono every WindowsFormsSynchronizationContext posts to one control, made by the first
        /// thread that used the type (an earlier test's, maybe gone): a new control of this thread (or
        /// the one given) takes the posts; returns the one that had them.
        /// </summary>
        public static Control PostHere(Control posts = null)
        {
            if (posts == null)
            {
                posts = new Control();
                posts.CreateControl();
            }
            Control had = (Control)PostsTo.GetValue(null);
            PostsTo.SetValue(null, posts);
            return had;
        }

        /// <summary>The dialogs shown so far: the window's type name, or a message box's "caption: text".</summary>
        public string[] Dialogs { get { lock (m_dialogs) return m_dialogs.ToArray(); } }

        void Watch()
        {
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            while (!m_stop)
            {
                Thread.Sleep(100);
                Form[] open;
                try { open = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form f in open.Where(f => !(f is ToolsMainForm) && !f.IsDisposed && f.IsHandleCreated && f.Visible && m_seen.Add(f)))
                {
                    try { f.BeginInvoke((Action)(() =>
                    {
                        ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                        lock (m_dialogs)
                            m_dialogs.Add(name != null ? "file " + FileName : text.DeclaringType.IsInstanceOfType(f) ? f.Text + ": " + text.GetValue(f) : f.GetType().Name);
                        if (name != null)
                        {
                            name.Text = FileName;
                            f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        }
                        else if (f.Modal)
                            f.DialogResult = DialogResult.Yes;
                        else
                            f.Close();
                    })); }
                    catch (InvalidOperationException) { }   // a window of an earlier test that is gone
                }
            }
        }

        /// <summary>For the library's calls that keep the last job's progress when given none.</summary>
        public static readonly ProgressDG NoProgress = (n, max) => { };

        public T Ui<T>(Func<T> get) => (T)Form.Invoke(get);

        public object Field(string name) => Ui(() => typeof(ToolsMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form));

        public T Control<T>(string name) where T : Control => Ui(() => (T)Form.Controls.Find(name, true)[0]);

        public object Call(string name, params object[] args) =>
            Ui(() => typeof(ToolsMainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args));

        /// <summary>The form's own serial link, to look into the unit between jobs.</summary>
        public ISerialDevice Unit => (ISerialDevice)Field("cSerial");

        /// <summary>
        /// Clicks a button (its handler) on the window's thread and waits until the job it starts has
        /// ended, its completion handler included; returns the dialogs shown meanwhile.
        /// </summary>
        public string[] Job(string handler, string fileName = null)
        {
            FileName = fileName;
            int before = Dialogs.Length;
            ManualResetEvent done = new ManualResetEvent(false);
            Ui<object>(() =>
            {
                typeof(ToolsMainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { null, EventArgs.Empty });
                BackgroundWorker worker = (BackgroundWorker)typeof(ToolsMainForm).GetField("backgroundWorker", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                if (worker != null && worker.IsBusy)
                    worker.RunWorkerCompleted += (s, e) => done.Set();
                else
                    done.Set();
                return null;
            });
            if (!done.WaitOne(TimeSpan.FromMinutes(5)))
                throw new TimeoutException(handler + " did not end");
            return Dialogs.Skip(before).ToArray();
        }

        /// <summary>Bytes of the unit's XFlash from the start of a page, read by the serial library.</summary>
        public byte[] XFlash(int page, int size)
        {
            object device = typeof(ISerialDevice).GetField("m_cDevice", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Unit);
            object[] args = { page, size, null, new byte[0] };
            Assert(0 == (int)device.GetType().GetMethod("XFlash_Read").Invoke(device, args), "XFlash read");
            return (byte[])args[3];
        }

        static void Assert(bool ok, string what)
        {
            if (!ok)
                throw new Exception(what + " failed");
        }
    }

    public class SerialPP8500ciIntlUnit : SerialUnitForm
    {
        public SerialPP8500ciIntlUnit() : base("PP8500ciIntl", "21460007") { }
    }

    public class SerialSmartCordUnit : SerialUnitForm
    {
        public SerialSmartCordUnit() : base("SmartCord", "31460009") { }
    }
}

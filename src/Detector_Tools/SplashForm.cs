using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Detector_Tools
{
    /// <summary>
    /// The start-up screen. Program shows it on a thread of its own before the update check, so it
    /// keeps painting while the main thread works; the update check and the main window's set-up
    /// write their steps to it. It closes itself once the main window is on screen.
    /// </summary>
    public class SplashForm : Form
    {
        private static SplashForm m_frmSplash;

        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private Label lblStatus;
        private System.Windows.Forms.Timer tmrMainWindow;

        /// <summary>
        /// The splash screen on show; null before ShowSplashScreen and after it has closed.
        /// </summary>
        public static SplashForm Splashy
        {
            get { return m_frmSplash; }
        }

        /// <summary>
        /// Starts the splash screen on its own UI thread and returns once it is shown, so Splashy
        /// is set for the caller.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (m_frmSplash != null)
                return;
            // Mono's WinForms marshals every posted call (a BackgroundWorker's progress and
            // completion) to the thread that first made a synchronization context: that must be
            // the calling UI thread, not the splash thread, which ends.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (ManualResetEvent evUp = new ManualResetEvent(false))
            {
                Thread thread = new Thread(() =>
                {
                    SplashForm frmSplash = new SplashForm();
                    frmSplash.Shown += (sender, e) => { m_frmSplash = frmSplash; evUp.Set(); };
                    Application.Run(frmSplash);
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                evUp.WaitOne();
            }
        }

        public SplashForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a step of the start-up; may be called from any thread.
        /// </summary>
        public void UpdateStatus(string strStatus)
        {
            OnSplashThread(() => { lblStatus.Text = strStatus; lblStatus.Refresh(); });
        }

        /// <summary>
        /// Hides the splash screen (true), e.g. while a message box is up, or shows it again
        /// (false); may be called from any thread.
        /// </summary>
        public void Hide(bool bHide)
        {
            OnSplashThread(() => Visible = !bHide);
        }

        private void OnSplashThread(Action action)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(action);
                else
                    action();
            }
            catch (InvalidOperationException)
            {
                // The splash screen closed in the meantime; there is nothing left to update.
            }
        }

        /// <summary>
        /// The main window is the first window of the program that is on screen and not a modal
        /// dialog (the update question and message boxes are modal).
        /// </summary>
        private void tmrMainWindow_Tick(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form frm = Application.OpenForms[i];
                    if (frm != this && frm.Visible && !frm.Modal)
                    {
                        Close();
                        return;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // A window closed while the list was read; the next tick reads it again.
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_frmSplash = null;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tmrMainWindow = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 90);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(456, 40);
            this.lblTitle.Text = Properties.Resources.SplashForm_Title;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 9F);
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(12, 250);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(456, 20);
            this.lblStatus.Text = Properties.Resources.Splash_Checking;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmrMainWindow
            // 
            this.tmrMainWindow.Enabled = true;
            this.tmrMainWindow.Interval = 250;
            this.tmrMainWindow.Tick += new System.EventHandler(this.tmrMainWindow_Tick);
            // 
            // SplashForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.BackgroundImage = Properties.Resources.SplashScreen;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(480, 280);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = Properties.Resources.DetectorTools;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.SplashForm_Title;
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a small Yes/No dialog that asks whether to install a program update, and carries out the
 * update steps through a web service. CheckForUpdates asks the service about the running version,
 * sets UpdatesAvailable and fills the message label; the caller then shows the form and reads
 * UpdateAnswer and RunAsAdmin. ObtainUpdates downloads and decrypts the package, and
 * ExtractUpdates writes it under the division's DTUpdates folder and unpacks a Release folder.
 * MoveFile and DeleteFile mirror single files into the application directory, and CompleteUpdate
 * cleans up and records the new version code.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing;
using System.Threading;
using System.Net;
using Ionic.Zip;
using Tordarix.DetectorTools;
using Tordarix.DetectorTools.Resources;

namespace Tordarix.DetectorTools.Resources
{
    public class IUpdateForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts false and becomes true only inside CheckForUpdates, when the service returns an
        /// empty string and reports the version as not compatible.
        /// </summary>
        private bool m_blAvailable;
        /// <summary>
        /// Starts true to match the checkbox, which the designer creates checked, and then follows
        /// the checkbox through its CheckedChanged handler.
        /// </summary>
        private bool m_blAdmin;
        private string m_strProgram;
        /// <summary>
        /// The program name with spaces removed is the key sent to the service, e.g. "Detector
        /// Tools" becomes "DetectorTools".
        /// </summary>
        private string m_strWSProgram;
        private int m_nDivision;
        private string m_strSoftwareVersion;
        /// <summary>
        /// GetDirectoryRoot returns the drive root with its separator, so a base directory of
        /// D:\Apps\DT\ gives D:\Tordarix\DTUpdates\Release for the Tordarix division.
        /// </summary>
        private string m_strUpdateDir;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.CheckBox chkAdmin;

        /// <summary>
        /// Set to true by Yes, which only hides the form, and to false by No, which closes it.
        /// </summary>
        public bool UpdateAnswer { get; set; }

        public IUpdateForm(string Program, int Division, string CurrentVersion)
        {
            InitializeComponent();
            m_blAdmin = true;
            m_blAvailable = false;
            m_strProgram = Program;
            m_strWSProgram = Program.Replace(" ", string.Empty);
            m_nDivision = Division;
            m_strSoftwareVersion = CurrentVersion;

            // Every division other than TORDARIX uses the Daldano folder tree.
            if (Division == (int)UnitIdentifier.TORDARIX)
                m_strUpdateDir = Directory.GetDirectoryRoot(AppDomain.CurrentDomain.BaseDirectory) + "Tordarix\\DTUpdates\\Release";
            else
                m_strUpdateDir = Directory.GetDirectoryRoot(AppDomain.CurrentDomain.BaseDirectory) + "Daldano\\DTUpdates\\Release";

            // Only the question and the checkbox are localized here, because lblMessage is filled
            // in later by CheckForUpdates.
            if (IsChina())
            {
                lblQuestion.Text = "你要更新？";
                chkAdmin.Text = "以管理员身份运行";
            }
            else
            {
                lblQuestion.Text = "Do you want to update?";
                chkAdmin.Text = "Run As Administrator";
            }
        }
        public string Program
        {
            get { return m_strProgram; }
        }
        public string ProgramUpdateDirectory
        {
            get { return m_strUpdateDir; }
        }
        public bool UpdatesAvailable
        {
            get { return m_blAvailable; }
        }
        public bool RunAsAdmin
        {
            get { return m_blAdmin; }
        }

        public void CheckForUpdates(string URL, NetworkCredential Creds)
        {
            // The service fills this through the ref argument, so null, false and true are three
            // separate outcomes.
            bool? blCompatible = null;

            m_blAvailable = false;
            try
            {
                Tordarix.DetectorTools.Resources.UpdateWS.DTUpdates UpdateWS = new UpdateWS.DTUpdates();
                // The proxy uses the system default with the logged-on user's credentials, while
                // the service itself gets the Creds passed in.
                UpdateWS.Proxy = WebRequest.DefaultWebProxy;
                UpdateWS.Proxy.Credentials = CredentialCache.DefaultCredentials;
                UpdateWS.Url = URL;
                UpdateWS.Credentials = Creds;
                UpdateWS.PreAuthenticate = true;
                // The timeout is in milliseconds, so this is 45 seconds.
                UpdateWS.Timeout = 45000;

                string strVersion = UpdateWS.CheckForUpdates(m_strWSProgram, m_strSoftwareVersion, ref blCompatible);
                // An empty reply with null compatibility shows the "no longer supported" box and
                // leaves no update available. An empty reply with false marks an update as
                // available. An empty reply with true does nothing. A non-empty reply is decrypted
                // with STRING_PASSWORD and thrown as the exception message.
                if (string.IsNullOrEmpty(strVersion))
                {
                    if (blCompatible == null)
                        MessageBox.Show(m_strProgram + " version " + m_strSoftwareVersion + " is no longer supported.\r\nPlease download the newest version.", "Program Updates", MessageBoxButtons.OK,MessageBoxIcon.Information);
                    else if (blCompatible != null && (bool)blCompatible == false)
                    {
                        m_blAvailable = true;

                            string strMsg = "";
                            if (IsChina())
                                strMsg = "更新可用于 " + m_strProgram + " {0}";
                            else
                                strMsg = "Updates are available for " + m_strProgram + " {0}";

                            // The {0} is replaced by the current version, e.g. "Updates are
                            // available for Detector Tools 1.2".
                            lblMessage.Text = String.Format(strMsg, m_strSoftwareVersion);
                       
                    }
                }
                else
                    throw new Exception(IEncryption.DecryptString(strVersion, Constants.STRING_PASSWORD));
            }
            catch (Exception Ex)
            {
                // Every failure, including the thrown service message, reaches the caller.
                throw Ex;
            }
        }
        /// <summary>
        /// An empty response string from GetUpdates means success, and the encrypted package then
        /// arrives through the ref byte array.
        /// </summary>
        public byte[] ObtainUpdates(string URL, NetworkCredential Creds)
        {
            byte[] baZip = new byte[0];

            try
            {
                Tordarix.DetectorTools.Resources.UpdateWS.DTUpdates UpdateWS = new UpdateWS.DTUpdates();
                UpdateWS.Proxy = WebRequest.DefaultWebProxy;
                UpdateWS.Proxy.Credentials = CredentialCache.DefaultCredentials;
                UpdateWS.Url = URL;
                UpdateWS.Credentials = Creds;
                UpdateWS.PreAuthenticate = true;
                // With -1 the download call waits without a time limit.
                UpdateWS.Timeout = -1;//-1 Indefinitely

                byte[] baEnc = new byte[0];
                // Two one-second pauses surround the call, and two more surround decryption, so a
                // successful download spends about four seconds sleeping.
                Thread.Sleep(1000);
                string strResponse = UpdateWS.GetUpdates(m_strWSProgram, ref baEnc);
                Thread.Sleep(1000);
                if (string.IsNullOrEmpty(strResponse))
                {
                    Thread.Sleep(1000);
                    baZip = DecryptUpdateFile(baEnc);
                    Thread.Sleep(1000);
                }
                else
                    throw new Exception("ERROR obtaining updates.");
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return baZip;
        }
        /// <summary>
        /// Returns 0 and sets UnzipDir on success, -1 if Update.cmp could not be written, -2 if
        /// deleting or unzipping failed, and -3 if no Release folder appeared. UnzipDir is left
        /// unchanged on every non-zero code.
        /// </summary>
        public int ExtractUpdates(byte[] baZip, ref string UnzipDir)
        {
            // Reading UpdateDirectory creates the division folder and DTUpdates when they are
            // missing, so the write has a target.
            string strZipFile = UpdateDirectory + "\\Update.cmp";
            string strReleaseDir = UpdateDirectory + "\\Release";

            try
            {
                try
                {
                    File.WriteAllBytes(strZipFile, baZip);
                    Thread.Sleep(1000);
                }
                catch (Exception)
                {
                    return -1;
                }
                try
                {
                    // The old Release folder is removed first, so the existence check afterwards
                    // proves that this archive produced it.
                    if (Directory.Exists(strReleaseDir))
                        Directory.Delete(strReleaseDir, true);
                    ZipFile zip = new ZipFile(strZipFile);
                    Thread.Sleep(1000);
                    // The archive is unpacked into DTUpdates itself, so it must hold a top-level
                    // Release folder for the result to be 0.
                    zip.ExtractAll(UpdateDirectory, ExtractExistingFileAction.OverwriteSilently);
                    zip.Dispose();
                    if (Directory.Exists(strReleaseDir))
                    {
                        UnzipDir = strReleaseDir;
                        return 0;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        return -3;
                    }
                }
                catch (Exception)
                {
                    return -2;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Copies the file into the application directory under the same name and leaves the source
        /// in place.
        /// </summary>
        public void MoveFile(string File)
        {
            FileInfo fi = new FileInfo(File);
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + fi.Name))
                System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + fi.Name);
            System.IO.File.Copy(fi.FullName,AppDomain.CurrentDomain.BaseDirectory + fi.Name,true);
        }
        /// <summary>
        /// Only the file name of the path is used, so a same-named file is removed from the
        /// application directory wherever the given path points.
        /// </summary>
        public void DeleteFile(string File)
        {
            FileInfo fi = new FileInfo(File);
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + fi.Name))
                System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + fi.Name);
        }
        /// <summary>
        /// Copies AutoUpdateTool.exe into the application directory if the Release folder has it,
        /// removes the update folders, then records Code through CUtilities.UpdateAppVersion. Any
        /// failure is rethrown with only its message kept behind a fixed prefix.
        /// </summary>
        public void CompleteUpdate(string Code)
        {
            try
            {
                if (System.IO.File.Exists(ProgramUpdateDirectory + "\\AutoUpdateTool.exe"))
                {
                    FileInfo fi = new FileInfo(ProgramUpdateDirectory + "\\AutoUpdateTool.exe");
                    if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + fi.Name))
                        System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + fi.Name);
                    System.IO.File.Copy(fi.FullName, AppDomain.CurrentDomain.BaseDirectory + fi.Name, true);
                }
                // The parent of ...\DTUpdates\Release is ...\DTUpdates, so this recursive delete
                // also removes Release and Update.cmp.
                if (System.IO.Directory.Exists(Directory.GetParent(ProgramUpdateDirectory).FullName))
                    System.IO.Directory.Delete(Directory.GetParent(ProgramUpdateDirectory).FullName, true);
                if (System.IO.Directory.Exists(ProgramUpdateDirectory))
                    System.IO.Directory.Delete(ProgramUpdateDirectory, true);
                CUtilities.UpdateAppVersion(Code);
            }
            catch (Exception Ex)
            {
                throw new Exception("Failed to Complete Updates -> " + Ex.Message);
            }
        }

        // EVENTS
        private void btnYes_Click(object sender, EventArgs e)
        {
            UpdateAnswer = true;
            this.Hide();
        }
        private void btnNo_Click(object sender, EventArgs e)
        {
            UpdateAnswer = false;
            this.Close();
        }

        // UTILITIES
        private static byte[] DecryptUpdateFile(byte[] byteEncData)
        {
            // Decrypts with FIRMWARE_PASSWORD and trims trailing '?' padding. For a 6-byte result
            // ending "D??", i goes 6 to 5, byte 4 is '?', i goes to 4, byte 3 is 'D', and the loop
            // stops, keeping 4 bytes. A null or 1-byte result is returned as is.
            byte[] bTemp = new byte[0];
            byte[] bDecData = new byte[0];
            bDecData = IEncryption.DecryptFile(byteEncData, Constants.FIRMWARE_PASSWORD);
            if (bDecData != null && bDecData.Length > 1)
            {
                if (bDecData[bDecData.Length - 1] == Convert.ToByte('?'))
                {
                    int i = bDecData.Length;
                    do
                    {
                        i -= 1;
                    } while (bDecData[i - 1] == Convert.ToByte('?'));
                    bTemp = (byte[])bDecData.Clone();
                    bDecData = new byte[i];
                    for (int z = 0; z < bDecData.Length; z++)
                        bDecData[z] = bTemp[z];
                }
            }
            return bDecData;
        }
        /// <summary>
        /// Builds the drive root plus the division folder plus DTUpdates, e.g.
        /// D:\Daldano\DTUpdates, and creates each level that is missing.
        /// </summary>
        private string UpdateDirectory       //d:\Tordarix\DTUpdates
        {
            get
            {
                string strDir = Directory.GetDirectoryRoot(AppDomain.CurrentDomain.BaseDirectory);
                if (m_nDivision == (int)UnitIdentifier.TORDARIX)
                    strDir += "Tordarix";
                else
                    strDir += "Daldano";
                if (!Directory.Exists(strDir))
                    Directory.CreateDirectory(strDir);
                strDir += "\\DTUpdates";
                if (!Directory.Exists(strDir))
                    Directory.CreateDirectory(strDir);
                return strDir;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps RunAsAdmin in step with the checkbox.
            m_blAdmin = chkAdmin.Checked;
        }
        private bool IsChina()
        {
            System.Globalization.CultureInfo CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture;

            // The UI culture counts as Chinese only for the CHS and CHT Windows language names,
            // which select the Chinese label texts.
            if (CurrentCulture.ThreeLetterWindowsLanguageName.Equals("CHS") ||
                CurrentCulture.ThreeLetterWindowsLanguageName.Equals("CHT"))
            {
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the admin checkbox starts checked, matching m_blAdmin, and AcceptButton
        /// makes Enter act as Yes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IUpdateForm));
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.chkAdmin = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(-1, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(295, 26);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Updates are available for Detector Tools {0}";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQuestion
            // 
            this.lblQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblQuestion.Location = new System.Drawing.Point(-1, 35);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(292, 13);
            this.lblQuestion.TabIndex = 1;
            this.lblQuestion.Text = "Do you want to update?";
            this.lblQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnYes
            // 
            this.btnYes.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnYes.Location = new System.Drawing.Point(62, 82);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = false;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNo.Location = new System.Drawing.Point(155, 82);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = false;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // chkAdmin
            // 
            this.chkAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAdmin.AutoSize = true;
            this.chkAdmin.Checked = true;
            this.chkAdmin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAdmin.Location = new System.Drawing.Point(87, 59);
            this.chkAdmin.Name = "chkAdmin";
            this.chkAdmin.Size = new System.Drawing.Size(124, 17);
            this.chkAdmin.TabIndex = 4;
            this.chkAdmin.Text = "Run As Administrator";
            this.chkAdmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAdmin.UseVisualStyleBackColor = true;
            this.chkAdmin.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // IUpdateForm
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(293, 117);
            this.Controls.Add(this.chkAdmin);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatesAvailableForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updates Available";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

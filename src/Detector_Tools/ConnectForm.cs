using System.Windows.Forms;

namespace Detector_Tools
{
    /// <summary>
    /// Asks the user to connect the unit in update mode. The main window shows it modally until
    /// the unit answers in a HID mode (OK tries again, Cancel gives up), and writes "no unit found"
    /// into it when no unit is connected.
    /// </summary>
    public class ConnectForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public Infragistics.Win.Misc.UltraLabel deviceInfoLabel;
        public Infragistics.Win.Misc.UltraButton okButton;
        public Infragistics.Win.Misc.UltraButton cancelButton;

        public ConnectForm()
        {
            InitializeComponent();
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
            this.deviceInfoLabel = new Infragistics.Win.Misc.UltraLabel();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            Infragistics.Win.Appearance deviceInfoAppearance = new Infragistics.Win.Appearance();
            this.SuspendLayout();
            // 
            // deviceInfoLabel
            // 
            deviceInfoAppearance.FontData.Name = "Arial";
            deviceInfoAppearance.FontData.SizeInPoints = 10F;
            deviceInfoAppearance.ForeColor = System.Drawing.Color.Black;
            deviceInfoAppearance.TextHAlignAsString = "Center";
            deviceInfoAppearance.TextVAlignAsString = "Middle";
            this.deviceInfoLabel.Appearance = deviceInfoAppearance;
            this.deviceInfoLabel.Location = new System.Drawing.Point(12, 12);
            this.deviceInfoLabel.Name = "deviceInfoLabel";
            this.deviceInfoLabel.Size = new System.Drawing.Size(260, 60);
            this.deviceInfoLabel.TabIndex = 0;
            this.deviceInfoLabel.Text = LanguageResource.GetResourceString("M3_Connection_Error");
            this.deviceInfoLabel.UseAppStyling = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(56, 84);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseAppStyling = false;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(145, 84);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseAppStyling = false;
            // 
            // ConnectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(284, 119);
            this.Controls.Add(this.deviceInfoLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Properties.Resources.DetectorTools;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Properties.Resources.MainForm_Title;
            this.ResumeLayout(false);
        }
    }
}

namespace Detector_Tools
{
    partial class ValidationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpValidation;
        public Infragistics.Win.Misc.UltraButton btnOkay;
        public Infragistics.Win.Misc.UltraLabel lblDeviceInfo;
        public Infragistics.Win.Misc.UltraLabel lblValidationMsg;
        private System.Windows.Forms.LinkLabel lblValidationLink;
        public Infragistics.Win.Misc.UltraLabel lblServiceMsg;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationForm));
            this.tlpValidation = new System.Windows.Forms.TableLayoutPanel();
            this.lblValidationMsg = new Infragistics.Win.Misc.UltraLabel();
            this.lblDeviceInfo = new Infragistics.Win.Misc.UltraLabel();
            this.btnOkay = new Infragistics.Win.Misc.UltraButton();
            this.lblValidationLink = new System.Windows.Forms.LinkLabel();
            this.lblServiceMsg = new Infragistics.Win.Misc.UltraLabel();
            Infragistics.Win.Appearance m_ultraLabelAppearanceLLNoLink = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance m_ultraLabelAppearanceLLValidationPath = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance m_ultraLabelAppearanceLLSNValidation = new Infragistics.Win.Appearance();
            this.tlpValidation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpValidation
            // 
            this.tlpValidation.ColumnCount = 1;
            this.tlpValidation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpValidation.Controls.Add(this.lblValidationMsg, 0, 1);
            this.tlpValidation.Controls.Add(this.lblDeviceInfo, 0, 0);
            this.tlpValidation.Controls.Add(this.btnOkay, 0, 3);
            this.tlpValidation.Controls.Add(this.lblValidationLink, 0, 2);
            this.tlpValidation.Controls.Add(this.lblServiceMsg, 0, 4);
            this.tlpValidation.Location = new System.Drawing.Point(12, 12);
            this.tlpValidation.Name = "tlpValidation";
            this.tlpValidation.RowCount = 5;
            this.tlpValidation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlpValidation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpValidation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tlpValidation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpValidation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpValidation.Size = new System.Drawing.Size(260, 279);
            this.tlpValidation.TabIndex = 0;
            // 
            // lblValidationMsg
            // 
            this.lblValidationMsg.Anchor = System.Windows.Forms.AnchorStyles.None;
            m_ultraLabelAppearanceLLNoLink.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            m_ultraLabelAppearanceLLNoLink.FontData.Name = "Arial";
            m_ultraLabelAppearanceLLNoLink.FontData.SizeInPoints = 10F;
            m_ultraLabelAppearanceLLNoLink.ForeColor = System.Drawing.Color.Black;
            m_ultraLabelAppearanceLLNoLink.TextHAlignAsString = "Center";
            m_ultraLabelAppearanceLLNoLink.TextVAlignAsString = "Middle";
            this.lblValidationMsg.Appearance = m_ultraLabelAppearanceLLNoLink;
            this.lblValidationMsg.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblValidationMsg.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.lblValidationMsg.ImageTransparentColor = System.Drawing.Color.Empty;
            this.lblValidationMsg.Location = new System.Drawing.Point(14, 47);
            this.lblValidationMsg.Name = "lblValidationMsg";
            this.lblValidationMsg.Size = new System.Drawing.Size(232, 69);
            this.lblValidationMsg.TabIndex = 25;
            this.lblValidationMsg.Text = "Message";
            this.lblValidationMsg.UseAppStyling = false;
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            m_ultraLabelAppearanceLLValidationPath.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            m_ultraLabelAppearanceLLValidationPath.BorderColor =System.Drawing.Color.Black;
            m_ultraLabelAppearanceLLValidationPath.FontData.Name = "Arial";
            m_ultraLabelAppearanceLLValidationPath.FontData.SizeInPoints = 10F;
            m_ultraLabelAppearanceLLValidationPath.ForeColor = System.Drawing.Color.Crimson;
            m_ultraLabelAppearanceLLValidationPath.TextHAlignAsString = "Center";
            m_ultraLabelAppearanceLLValidationPath.TextVAlignAsString = "Middle";
            this.lblDeviceInfo.Appearance = m_ultraLabelAppearanceLLValidationPath;
            this.lblDeviceInfo.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblDeviceInfo.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblDeviceInfo.ImageTransparentColor = System.Drawing.Color.Empty;
            this.lblDeviceInfo.Location = new System.Drawing.Point(24, 7);
            this.lblDeviceInfo.Margin = new System.Windows.Forms.Padding(1);
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            this.lblDeviceInfo.Size = new System.Drawing.Size(212, 29);
            this.lblDeviceInfo.TabIndex = 26;
            this.lblDeviceInfo.UseAppStyling = false;
            // 
            // btnOkay
            // 
            this.btnOkay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOkay.Location = new System.Drawing.Point(88, 178);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.ShowFocusRect = false;
            this.btnOkay.ShowOutline = false;
            this.btnOkay.Size = new System.Drawing.Size(83, 23);
            this.btnOkay.TabIndex = 2;
            this.btnOkay.UseAppStyling = false;
            this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
            // 
            // lblValidationLink
            // 
            this.lblValidationLink.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblValidationLink.AutoSize = true;
            this.lblValidationLink.Location = new System.Drawing.Point(130, 138);
            this.lblValidationLink.Name = "lblValidationLink";
            this.lblValidationLink.Size = new System.Drawing.Size(0, 13);
            this.lblValidationLink.TabIndex = 27;
            this.lblValidationLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblValidationLink.Click += new System.EventHandler(this.lblValidationLink_Click);
            // 
            // lblServiceMsg
            // 
            this.lblServiceMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            m_ultraLabelAppearanceLLSNValidation.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            m_ultraLabelAppearanceLLSNValidation.FontData.Name = "Arial";
            m_ultraLabelAppearanceLLSNValidation.FontData.SizeInPoints = 10F;
            m_ultraLabelAppearanceLLSNValidation.ForeColor = System.Drawing.Color.Black;
            m_ultraLabelAppearanceLLSNValidation.TextHAlignAsString = "Center";
            m_ultraLabelAppearanceLLSNValidation.TextVAlignAsString = "Middle";
            this.lblServiceMsg.Appearance = m_ultraLabelAppearanceLLSNValidation;
            this.lblServiceMsg.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblServiceMsg.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.lblServiceMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceMsg.ImageTransparentColor = System.Drawing.Color.Empty;
            this.lblServiceMsg.Location = new System.Drawing.Point(8, 212);
            this.lblServiceMsg.Name = "lblServiceMsg";
            this.lblServiceMsg.Size = new System.Drawing.Size(244, 62);
            this.lblServiceMsg.TabIndex = 26;
            this.lblServiceMsg.UseAppStyling = false;
            // 
            // ValidationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(284, 305);
            this.Controls.Add(this.tlpValidation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tlpValidation.ResumeLayout(false);
            this.tlpValidation.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

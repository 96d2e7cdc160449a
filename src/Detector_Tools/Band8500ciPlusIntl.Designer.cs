namespace Detector_Tools
{
    partial class Band8500ciPlusIntl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.lblLaserDesc = new System.Windows.Forms.Label();
            this.lblLaser = new System.Windows.Forms.Label();
            this.chkLaser = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkXBand = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKBand = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKSegment = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkK1Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkK2Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkK3Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKaSw = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKaNarrow = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKa1Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKa2Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKa3Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKa4Band = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKaPOP = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkRDR = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkSWS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblXBand = new System.Windows.Forms.Label();
            this.lblKBand = new System.Windows.Forms.Label();
            this.lblKSegment = new System.Windows.Forms.Label();
            this.lblK1Band = new System.Windows.Forms.Label();
            this.lblK2Band = new System.Windows.Forms.Label();
            this.lblK3Band = new System.Windows.Forms.Label();
            this.lblKaSw = new System.Windows.Forms.Label();
            this.lblKaNarrow = new System.Windows.Forms.Label();
            this.lblKa1Band = new System.Windows.Forms.Label();
            this.lblKa2Band = new System.Windows.Forms.Label();
            this.lblKa3Band = new System.Windows.Forms.Label();
            this.lblKa4Band = new System.Windows.Forms.Label();
            this.lblKaPOP = new System.Windows.Forms.Label();
            this.lblRDR = new System.Windows.Forms.Label();
            this.lblSWS = new System.Windows.Forms.Label();
            this.lblXBandDesc = new System.Windows.Forms.Label();
            this.lblKBandDesc = new System.Windows.Forms.Label();
            this.lblK1BandDesc = new System.Windows.Forms.Label();
            this.lblK2BandDesc = new System.Windows.Forms.Label();
            this.lblK3BandDesc = new System.Windows.Forms.Label();
            this.lblKaSwDesc = new System.Windows.Forms.Label();
            this.lblKa1BandDesc = new System.Windows.Forms.Label();
            this.lblKa2BandDesc = new System.Windows.Forms.Label();
            this.lblKa3BandDesc = new System.Windows.Forms.Label();
            this.lblKa4BandDesc = new System.Windows.Forms.Label();
            this.lblKaPOPDesc = new System.Windows.Forms.Label();
            this.lblRDRDesc = new System.Windows.Forms.Label();
            this.gbKPOP = new Infragistics.Win.Misc.UltraGroupBox();
            this.tlpKPOP = new System.Windows.Forms.TableLayoutPanel();
            this.lblKPOP2Desc = new System.Windows.Forms.Label();
            this.lblKPOP1Desc = new System.Windows.Forms.Label();
            this.lblKPOP1 = new System.Windows.Forms.Label();
            this.rdKPOP1 = new System.Windows.Forms.RadioButton();
            this.lblKPOP2 = new System.Windows.Forms.Label();
            this.rdKPOP2 = new System.Windows.Forms.RadioButton();
            this.tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLaser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkK1Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkK2Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkK3Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKaSw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKaNarrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa1Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa2Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa3Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa4Band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKaPOP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSWS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbKPOP)).BeginInit();
            this.gbKPOP.SuspendLayout();
            this.tlpKPOP.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp
            // 
            this.tlp.AutoSize = true;
            this.tlp.ColumnCount = 5;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 83.33333F));
            this.tlp.Controls.Add(this.lblLaserDesc, 3, 17);
            this.tlp.Controls.Add(this.lblLaser, 2, 17);
            this.tlp.Controls.Add(this.chkLaser, 1, 17);
            this.tlp.Controls.Add(this.chkXBand, 1, 1);
            this.tlp.Controls.Add(this.chkKBand, 1, 2);
            this.tlp.Controls.Add(this.chkKSegment, 1, 3);
            this.tlp.Controls.Add(this.chkK1Band, 1, 4);
            this.tlp.Controls.Add(this.chkK2Band, 1, 5);
            this.tlp.Controls.Add(this.chkK3Band, 1, 6);
            this.tlp.Controls.Add(this.chkKaSw, 1, 8);
            this.tlp.Controls.Add(this.chkKaNarrow, 1, 9);
            this.tlp.Controls.Add(this.chkKa1Band, 1, 10);
            this.tlp.Controls.Add(this.chkKa2Band, 1, 11);
            this.tlp.Controls.Add(this.chkKa3Band, 1, 12);
            this.tlp.Controls.Add(this.chkKa4Band, 1, 13);
            this.tlp.Controls.Add(this.chkKaPOP, 1, 14);
            this.tlp.Controls.Add(this.chkRDR, 1, 15);
            this.tlp.Controls.Add(this.chkSWS, 1, 16);
            this.tlp.Controls.Add(this.lblXBand, 2, 1);
            this.tlp.Controls.Add(this.lblKBand, 2, 2);
            this.tlp.Controls.Add(this.lblKSegment, 2, 3);
            this.tlp.Controls.Add(this.lblK1Band, 2, 4);
            this.tlp.Controls.Add(this.lblK2Band, 2, 5);
            this.tlp.Controls.Add(this.lblK3Band, 2, 6);
            this.tlp.Controls.Add(this.lblKaSw, 2, 8);
            this.tlp.Controls.Add(this.lblKaNarrow, 2, 9);
            this.tlp.Controls.Add(this.lblKa1Band, 2, 10);
            this.tlp.Controls.Add(this.lblKa2Band, 2, 11);
            this.tlp.Controls.Add(this.lblKa3Band, 2, 12);
            this.tlp.Controls.Add(this.lblKa4Band, 2, 13);
            this.tlp.Controls.Add(this.lblKaPOP, 2, 14);
            this.tlp.Controls.Add(this.lblRDR, 2, 15);
            this.tlp.Controls.Add(this.lblSWS, 2, 16);
            this.tlp.Controls.Add(this.lblXBandDesc, 3, 1);
            this.tlp.Controls.Add(this.lblKBandDesc, 3, 2);
            this.tlp.Controls.Add(this.lblK1BandDesc, 3, 4);
            this.tlp.Controls.Add(this.lblK2BandDesc, 3, 5);
            this.tlp.Controls.Add(this.lblK3BandDesc, 3, 6);
            this.tlp.Controls.Add(this.lblKaSwDesc, 3, 8);
            this.tlp.Controls.Add(this.lblKa1BandDesc, 3, 10);
            this.tlp.Controls.Add(this.lblKa2BandDesc, 3, 11);
            this.tlp.Controls.Add(this.lblKa3BandDesc, 3, 12);
            this.tlp.Controls.Add(this.lblKa4BandDesc, 3, 13);
            this.tlp.Controls.Add(this.lblKaPOPDesc, 3, 14);
            this.tlp.Controls.Add(this.lblRDRDesc, 3, 15);
            this.tlp.Controls.Add(this.gbKPOP, 1, 7);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp.Location = new System.Drawing.Point(0, 0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 19;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.Size = new System.Drawing.Size(563, 430);
            this.tlp.TabIndex = 0;
            // 
            // lblLaserDesc
            // 
            this.lblLaserDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLaserDesc.AutoSize = true;
            this.lblLaserDesc.Location = new System.Drawing.Point(246, 398);
            this.lblLaserDesc.Margin = new System.Windows.Forms.Padding(3);
            this.lblLaserDesc.Name = "lblLaserDesc";
            this.lblLaserDesc.Size = new System.Drawing.Size(152, 13);
            this.lblLaserDesc.TabIndex = 14;
            this.lblLaserDesc.Text = "Check = On, Unchecked = Off";
            this.lblLaserDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLaser
            // 
            this.lblLaser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLaser.AutoSize = true;
            this.lblLaser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLaser.Location = new System.Drawing.Point(144, 398);
            this.lblLaser.Margin = new System.Windows.Forms.Padding(3);
            this.lblLaser.Name = "lblLaser";
            this.lblLaser.Size = new System.Drawing.Size(96, 13);
            this.lblLaser.TabIndex = 9;
            this.lblLaser.Text = "Laser:";
            this.lblLaser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkLaser
            // 
            this.chkLaser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance52.BackColor = System.Drawing.Color.Transparent;
            appearance52.FontData.BoldAsString = "True";
            this.chkLaser.Appearance = appearance52;
            this.chkLaser.AutoSize = true;
            this.chkLaser.BackColor = System.Drawing.Color.Transparent;
            this.chkLaser.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkLaser.Checked = true;
            this.chkLaser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLaser.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkLaser.Location = new System.Drawing.Point(35, 398);
            this.chkLaser.Name = "chkLaser";
            this.chkLaser.Size = new System.Drawing.Size(103, 14);
            this.chkLaser.TabIndex = 4;
            this.chkLaser.Text = "Laser";
            this.chkLaser.UseAppStyling = false;
            this.chkLaser.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkXBand
            // 
            appearance54.BackColor = System.Drawing.Color.Transparent;
            this.chkXBand.Appearance = appearance54;
            this.chkXBand.AutoSize = true;
            this.chkXBand.BackColor = System.Drawing.Color.Transparent;
            this.chkXBand.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkXBand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkXBand.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkXBand.ImageTransparentColor = System.Drawing.Color.Empty;
            this.chkXBand.Location = new System.Drawing.Point(35, 17);
            this.chkXBand.Name = "chkXBand";
            this.chkXBand.Size = new System.Drawing.Size(103, 14);
            this.chkXBand.TabIndex = 0;
            this.chkXBand.Text = "X Band";
            this.chkXBand.UseAppStyling = false;
            this.chkXBand.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkKBand
            // 
            appearance55.BackColor = System.Drawing.Color.Transparent;
            appearance55.FontData.BoldAsString = "True";
            this.chkKBand.Appearance = appearance55;
            this.chkKBand.AutoSize = true;
            this.chkKBand.BackColor = System.Drawing.Color.Transparent;
            this.chkKBand.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKBand.Checked = true;
            this.chkKBand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKBand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkKBand.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKBand.ImageTransparentColor = System.Drawing.Color.Empty;
            this.chkKBand.Location = new System.Drawing.Point(35, 37);
            this.chkKBand.Name = "chkKBand";
            this.chkKBand.Size = new System.Drawing.Size(103, 14);
            this.chkKBand.TabIndex = 3;
            this.chkKBand.Text = "K Band";
            this.chkKBand.UseAppStyling = false;
            this.chkKBand.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chkKBand.CheckedChanged += new System.EventHandler(this.chkKBand_CheckedChanged);
            // 
            // chkKSegment
            // 
            this.chkKSegment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance56.BackColor = System.Drawing.Color.Transparent;
            this.chkKSegment.Appearance = appearance56;
            this.chkKSegment.AutoSize = true;
            this.chkKSegment.BackColor = System.Drawing.Color.Transparent;
            this.chkKSegment.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKSegment.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKSegment.Location = new System.Drawing.Point(50, 57);
            this.chkKSegment.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.chkKSegment.Name = "chkKSegment";
            this.chkKSegment.Size = new System.Drawing.Size(88, 14);
            this.chkKSegment.TabIndex = 4;
            this.chkKSegment.Text = "K Segment";
            this.chkKSegment.UseAppStyling = false;
            this.chkKSegment.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chkKSegment.CheckedChanged += new System.EventHandler(this.chkKSegment_CheckedChanged);
            // 
            // chkK1Band
            // 
            this.chkK1Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance57.BackColor = System.Drawing.Color.Transparent;
            this.chkK1Band.Appearance = appearance57;
            this.chkK1Band.AutoSize = true;
            this.chkK1Band.BackColor = System.Drawing.Color.Transparent;
            this.chkK1Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkK1Band.Enabled = false;
            this.chkK1Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkK1Band.Location = new System.Drawing.Point(65, 77);
            this.chkK1Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkK1Band.Name = "chkK1Band";
            this.chkK1Band.Size = new System.Drawing.Size(73, 14);
            this.chkK1Band.TabIndex = 5;
            this.chkK1Band.Text = "K1 Band";
            this.chkK1Band.UseAppStyling = false;
            this.chkK1Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkK2Band
            // 
            this.chkK2Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance58.BackColor = System.Drawing.Color.Transparent;
            this.chkK2Band.Appearance = appearance58;
            this.chkK2Band.AutoSize = true;
            this.chkK2Band.BackColor = System.Drawing.Color.Transparent;
            this.chkK2Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkK2Band.Enabled = false;
            this.chkK2Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkK2Band.Location = new System.Drawing.Point(65, 97);
            this.chkK2Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkK2Band.Name = "chkK2Band";
            this.chkK2Band.Size = new System.Drawing.Size(73, 14);
            this.chkK2Band.TabIndex = 18;
            this.chkK2Band.Text = "K2 Band";
            this.chkK2Band.UseAppStyling = false;
            this.chkK2Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkK3Band
            // 
            this.chkK3Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance59.BackColor = System.Drawing.Color.Transparent;
            this.chkK3Band.Appearance = appearance59;
            this.chkK3Band.AutoSize = true;
            this.chkK3Band.BackColor = System.Drawing.Color.Transparent;
            this.chkK3Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkK3Band.Enabled = false;
            this.chkK3Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkK3Band.Location = new System.Drawing.Point(65, 117);
            this.chkK3Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkK3Band.Name = "chkK3Band";
            this.chkK3Band.Size = new System.Drawing.Size(73, 14);
            this.chkK3Band.TabIndex = 19;
            this.chkK3Band.Text = "K3 Band";
            this.chkK3Band.UseAppStyling = false;
            this.chkK3Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkKaSw
            // 
            this.chkKaSw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance60.BackColor = System.Drawing.Color.Transparent;
            this.chkKaSw.Appearance = appearance60;
            this.chkKaSw.AutoSize = true;
            this.chkKaSw.BackColor = System.Drawing.Color.Transparent;
            this.chkKaSw.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKaSw.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKaSw.Location = new System.Drawing.Point(35, 218);
            this.chkKaSw.Name = "chkKaSw";
            this.chkKaSw.Size = new System.Drawing.Size(103, 14);
            this.chkKaSw.TabIndex = 24;
            this.chkKaSw.Text = "Ka SW";
            this.chkKaSw.UseAppStyling = false;
            this.chkKaSw.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chkKaSw.CheckedChanged += new System.EventHandler(this.chkKaSw_CheckedChanged);
            // 
            // chkKaNarrow
            // 
            this.chkKaNarrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance61.BackColor = System.Drawing.Color.Transparent;
            appearance61.FontData.BoldAsString = "True";
            this.chkKaNarrow.Appearance = appearance61;
            this.chkKaNarrow.AutoSize = true;
            this.chkKaNarrow.BackColor = System.Drawing.Color.Transparent;
            this.chkKaNarrow.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKaNarrow.Checked = true;
            this.chkKaNarrow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKaNarrow.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKaNarrow.Location = new System.Drawing.Point(50, 238);
            this.chkKaNarrow.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.chkKaNarrow.Name = "chkKaNarrow";
            this.chkKaNarrow.Size = new System.Drawing.Size(88, 14);
            this.chkKaNarrow.TabIndex = 27;
            this.chkKaNarrow.Text = "Ka Narrow";
            this.chkKaNarrow.UseAppStyling = false;
            this.chkKaNarrow.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chkKaNarrow.CheckedChanged += new System.EventHandler(this.chkKaNarrow_CheckedChanged);
            // 
            // chkKa1Band
            // 
            this.chkKa1Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance62.BackColor = System.Drawing.Color.Transparent;
            appearance62.FontData.BoldAsString = "True";
            this.chkKa1Band.Appearance = appearance62;
            this.chkKa1Band.AutoSize = true;
            this.chkKa1Band.BackColor = System.Drawing.Color.Transparent;
            this.chkKa1Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKa1Band.Checked = true;
            this.chkKa1Band.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKa1Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKa1Band.Location = new System.Drawing.Point(65, 258);
            this.chkKa1Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkKa1Band.Name = "chkKa1Band";
            this.chkKa1Band.Size = new System.Drawing.Size(73, 14);
            this.chkKa1Band.TabIndex = 28;
            this.chkKa1Band.Text = "Ka1 Band";
            this.chkKa1Band.UseAppStyling = false;
            this.chkKa1Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkKa2Band
            // 
            this.chkKa2Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance83.BackColor = System.Drawing.Color.Transparent;
            appearance83.FontData.BoldAsString = "True";
            this.chkKa2Band.Appearance = appearance83;
            this.chkKa2Band.AutoSize = true;
            this.chkKa2Band.BackColor = System.Drawing.Color.Transparent;
            this.chkKa2Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKa2Band.Checked = true;
            this.chkKa2Band.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKa2Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKa2Band.Location = new System.Drawing.Point(65, 278);
            this.chkKa2Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkKa2Band.Name = "chkKa2Band";
            this.chkKa2Band.Size = new System.Drawing.Size(73, 14);
            this.chkKa2Band.TabIndex = 29;
            this.chkKa2Band.Text = "Ka2 Band";
            this.chkKa2Band.UseAppStyling = false;
            this.chkKa2Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkKa3Band
            // 
            this.chkKa3Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.FontData.BoldAsString = "True";
            this.chkKa3Band.Appearance = appearance2;
            this.chkKa3Band.AutoSize = true;
            this.chkKa3Band.BackColor = System.Drawing.Color.Transparent;
            this.chkKa3Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKa3Band.Checked = true;
            this.chkKa3Band.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKa3Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKa3Band.Location = new System.Drawing.Point(65, 298);
            this.chkKa3Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkKa3Band.Name = "chkKa3Band";
            this.chkKa3Band.Size = new System.Drawing.Size(73, 14);
            this.chkKa3Band.TabIndex = 29;
            this.chkKa3Band.Text = "Ka3 Band";
            this.chkKa3Band.UseAppStyling = false;
            this.chkKa3Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkKa4Band
            // 
            this.chkKa4Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.FontData.BoldAsString = "True";
            this.chkKa4Band.Appearance = appearance3;
            this.chkKa4Band.AutoSize = true;
            this.chkKa4Band.BackColor = System.Drawing.Color.Transparent;
            this.chkKa4Band.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKa4Band.Checked = true;
            this.chkKa4Band.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKa4Band.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKa4Band.Location = new System.Drawing.Point(65, 318);
            this.chkKa4Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.chkKa4Band.Name = "chkKa4Band";
            this.chkKa4Band.Size = new System.Drawing.Size(73, 14);
            this.chkKa4Band.TabIndex = 29;
            this.chkKa4Band.Text = "Ka4 Band";
            this.chkKa4Band.UseAppStyling = false;
            this.chkKa4Band.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkKaPOP
            // 
            this.chkKaPOP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.chkKaPOP.Appearance = appearance4;
            this.chkKaPOP.AutoSize = true;
            this.chkKaPOP.BackColor = System.Drawing.Color.Transparent;
            this.chkKaPOP.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkKaPOP.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkKaPOP.Location = new System.Drawing.Point(35, 338);
            this.chkKaPOP.Name = "chkKaPOP";
            this.chkKaPOP.Size = new System.Drawing.Size(103, 14);
            this.chkKaPOP.TabIndex = 25;
            this.chkKaPOP.Text = "Ka POP";
            this.chkKaPOP.UseAppStyling = false;
            this.chkKaPOP.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkRDR
            // 
            this.chkRDR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance43.BackColor = System.Drawing.Color.Transparent;
            this.chkRDR.Appearance = appearance43;
            this.chkRDR.AutoSize = true;
            this.chkRDR.BackColor = System.Drawing.Color.Transparent;
            this.chkRDR.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRDR.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkRDR.Location = new System.Drawing.Point(35, 358);
            this.chkRDR.Name = "chkRDR";
            this.chkRDR.Size = new System.Drawing.Size(103, 14);
            this.chkRDR.TabIndex = 28;
            this.chkRDR.Text = "RDR";
            this.chkRDR.UseAppStyling = false;
            this.chkRDR.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkSWS
            // 
            this.chkSWS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance53.BackColor = System.Drawing.Color.Transparent;
            this.chkSWS.Appearance = appearance53;
            this.chkSWS.AutoSize = true;
            this.chkSWS.BackColor = System.Drawing.Color.Transparent;
            this.chkSWS.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSWS.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
            this.chkSWS.Location = new System.Drawing.Point(35, 378);
            this.chkSWS.Name = "chkSWS";
            this.chkSWS.Size = new System.Drawing.Size(103, 14);
            this.chkSWS.TabIndex = 28;
            this.chkSWS.Text = "SWS";
            this.chkSWS.UseAppStyling = false;
            this.chkSWS.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // lblXBand
            // 
            this.lblXBand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblXBand.AutoSize = true;
            this.lblXBand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXBand.Location = new System.Drawing.Point(144, 17);
            this.lblXBand.Margin = new System.Windows.Forms.Padding(3);
            this.lblXBand.Name = "lblXBand";
            this.lblXBand.Size = new System.Drawing.Size(96, 13);
            this.lblXBand.TabIndex = 1;
            this.lblXBand.Text = "X Band:";
            this.lblXBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKBand
            // 
            this.lblKBand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKBand.AutoSize = true;
            this.lblKBand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKBand.Location = new System.Drawing.Point(144, 37);
            this.lblKBand.Margin = new System.Windows.Forms.Padding(3);
            this.lblKBand.Name = "lblKBand";
            this.lblKBand.Size = new System.Drawing.Size(96, 13);
            this.lblKBand.TabIndex = 8;
            this.lblKBand.Text = "K Band:";
            this.lblKBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKSegment
            // 
            this.lblKSegment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKSegment.AutoSize = true;
            this.lblKSegment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKSegment.Location = new System.Drawing.Point(159, 57);
            this.lblKSegment.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.lblKSegment.Name = "lblKSegment";
            this.lblKSegment.Size = new System.Drawing.Size(81, 13);
            this.lblKSegment.TabIndex = 9;
            this.lblKSegment.Text = "K Segment:";
            this.lblKSegment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblK1Band
            // 
            this.lblK1Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblK1Band.AutoSize = true;
            this.lblK1Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblK1Band.Location = new System.Drawing.Point(174, 77);
            this.lblK1Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblK1Band.Name = "lblK1Band";
            this.lblK1Band.Size = new System.Drawing.Size(66, 13);
            this.lblK1Band.TabIndex = 10;
            this.lblK1Band.Text = "K1 Band:";
            this.lblK1Band.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblK2Band
            // 
            this.lblK2Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblK2Band.AutoSize = true;
            this.lblK2Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblK2Band.Location = new System.Drawing.Point(174, 97);
            this.lblK2Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblK2Band.Name = "lblK2Band";
            this.lblK2Band.Size = new System.Drawing.Size(66, 13);
            this.lblK2Band.TabIndex = 20;
            this.lblK2Band.Text = "K2 Band:";
            this.lblK2Band.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblK3Band
            // 
            this.lblK3Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblK3Band.AutoSize = true;
            this.lblK3Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblK3Band.Location = new System.Drawing.Point(174, 117);
            this.lblK3Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblK3Band.Name = "lblK3Band";
            this.lblK3Band.Size = new System.Drawing.Size(66, 13);
            this.lblK3Band.TabIndex = 21;
            this.lblK3Band.Text = "K3 Band:";
            this.lblK3Band.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKaSw
            // 
            this.lblKaSw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKaSw.AutoSize = true;
            this.lblKaSw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKaSw.Location = new System.Drawing.Point(144, 218);
            this.lblKaSw.Margin = new System.Windows.Forms.Padding(3);
            this.lblKaSw.Name = "lblKaSw";
            this.lblKaSw.Size = new System.Drawing.Size(96, 13);
            this.lblKaSw.TabIndex = 25;
            this.lblKaSw.Text = "Ka SW:";
            this.lblKaSw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKaNarrow
            // 
            this.lblKaNarrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKaNarrow.AutoSize = true;
            this.lblKaNarrow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKaNarrow.Location = new System.Drawing.Point(159, 238);
            this.lblKaNarrow.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.lblKaNarrow.Name = "lblKaNarrow";
            this.lblKaNarrow.Size = new System.Drawing.Size(81, 13);
            this.lblKaNarrow.TabIndex = 26;
            this.lblKaNarrow.Text = "Ka Narrow:";
            this.lblKaNarrow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa1Band
            // 
            this.lblKa1Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa1Band.AutoSize = true;
            this.lblKa1Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKa1Band.Location = new System.Drawing.Point(174, 258);
            this.lblKa1Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa1Band.Name = "lblKa1Band";
            this.lblKa1Band.Size = new System.Drawing.Size(66, 13);
            this.lblKa1Band.TabIndex = 26;
            this.lblKa1Band.Text = "Ka1 Band:";
            this.lblKa1Band.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa2Band
            // 
            this.lblKa2Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa2Band.AutoSize = true;
            this.lblKa2Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKa2Band.Location = new System.Drawing.Point(174, 278);
            this.lblKa2Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa2Band.Name = "lblKa2Band";
            this.lblKa2Band.Size = new System.Drawing.Size(66, 13);
            this.lblKa2Band.TabIndex = 27;
            this.lblKa2Band.Text = "Ka2 Band:";
            this.lblKa2Band.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa3Band
            // 
            this.lblKa3Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa3Band.AutoSize = true;
            this.lblKa3Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKa3Band.Location = new System.Drawing.Point(174, 298);
            this.lblKa3Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa3Band.Name = "lblKa3Band";
            this.lblKa3Band.Size = new System.Drawing.Size(66, 13);
            this.lblKa3Band.TabIndex = 27;
            this.lblKa3Band.Text = "Ka3 Band:";
            this.lblKa3Band.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa4Band
            // 
            this.lblKa4Band.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa4Band.AutoSize = true;
            this.lblKa4Band.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKa4Band.Location = new System.Drawing.Point(174, 318);
            this.lblKa4Band.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa4Band.Name = "lblKa4Band";
            this.lblKa4Band.Size = new System.Drawing.Size(66, 13);
            this.lblKa4Band.TabIndex = 27;
            this.lblKa4Band.Text = "Ka4 Band:";
            this.lblKa4Band.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKaPOP
            // 
            this.lblKaPOP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKaPOP.AutoSize = true;
            this.lblKaPOP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKaPOP.Location = new System.Drawing.Point(144, 338);
            this.lblKaPOP.Margin = new System.Windows.Forms.Padding(3);
            this.lblKaPOP.Name = "lblKaPOP";
            this.lblKaPOP.Size = new System.Drawing.Size(96, 13);
            this.lblKaPOP.TabIndex = 26;
            this.lblKaPOP.Text = "Ka POP:";
            this.lblKaPOP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRDR
            // 
            this.lblRDR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRDR.AutoSize = true;
            this.lblRDR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRDR.Location = new System.Drawing.Point(144, 358);
            this.lblRDR.Margin = new System.Windows.Forms.Padding(3);
            this.lblRDR.Name = "lblRDR";
            this.lblRDR.Size = new System.Drawing.Size(96, 13);
            this.lblRDR.TabIndex = 29;
            this.lblRDR.Text = "RDR:";
            this.lblRDR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSWS
            // 
            this.lblSWS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSWS.AutoSize = true;
            this.lblSWS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSWS.Location = new System.Drawing.Point(144, 378);
            this.lblSWS.Margin = new System.Windows.Forms.Padding(3);
            this.lblSWS.Name = "lblSWS";
            this.lblSWS.Size = new System.Drawing.Size(96, 13);
            this.lblSWS.TabIndex = 29;
            this.lblSWS.Text = "SWS:";
            this.lblSWS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblXBandDesc
            // 
            this.lblXBandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblXBandDesc.AutoSize = true;
            this.lblXBandDesc.Location = new System.Drawing.Point(246, 17);
            this.lblXBandDesc.Margin = new System.Windows.Forms.Padding(3);
            this.lblXBandDesc.Name = "lblXBandDesc";
            this.lblXBandDesc.Size = new System.Drawing.Size(152, 13);
            this.lblXBandDesc.TabIndex = 2;
            this.lblXBandDesc.Text = "10.5 GHz ± 25 MHz";
            this.lblXBandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKBandDesc
            // 
            this.lblKBandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKBandDesc.AutoSize = true;
            this.lblKBandDesc.Location = new System.Drawing.Point(246, 37);
            this.lblKBandDesc.Margin = new System.Windows.Forms.Padding(3);
            this.lblKBandDesc.Name = "lblKBandDesc";
            this.lblKBandDesc.Size = new System.Drawing.Size(152, 13);
            this.lblKBandDesc.TabIndex = 13;
            this.lblKBandDesc.Text = "24.10 GHz ± 15 MHz";
            this.lblKBandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblK1BandDesc
            // 
            this.lblK1BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblK1BandDesc.AutoSize = true;
            this.lblK1BandDesc.Location = new System.Drawing.Point(276, 77);
            this.lblK1BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblK1BandDesc.Name = "lblK1BandDesc";
            this.lblK1BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblK1BandDesc.TabIndex = 15;
            this.lblK1BandDesc.Text = "23.980 - 24.109 GHz";
            this.lblK1BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblK2BandDesc
            // 
            this.lblK2BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblK2BandDesc.AutoSize = true;
            this.lblK2BandDesc.Location = new System.Drawing.Point(276, 97);
            this.lblK2BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblK2BandDesc.Name = "lblK2BandDesc";
            this.lblK2BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblK2BandDesc.TabIndex = 22;
            this.lblK2BandDesc.Text = "24.110 - 24.174 GHz";
            this.lblK2BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblK3BandDesc
            // 
            this.lblK3BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblK3BandDesc.AutoSize = true;
            this.lblK3BandDesc.Location = new System.Drawing.Point(276, 117);
            this.lblK3BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblK3BandDesc.Name = "lblK3BandDesc";
            this.lblK3BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblK3BandDesc.TabIndex = 23;
            this.lblK3BandDesc.Text = "24.175 - 24.250 GHz";
            this.lblK3BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKaSwDesc
            // 
            this.lblKaSwDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKaSwDesc.AutoSize = true;
            this.lblKaSwDesc.Location = new System.Drawing.Point(246, 218);
            this.lblKaSwDesc.Margin = new System.Windows.Forms.Padding(3);
            this.lblKaSwDesc.Name = "lblKaSwDesc";
            this.lblKaSwDesc.Size = new System.Drawing.Size(152, 13);
            this.lblKaSwDesc.TabIndex = 26;
            this.lblKaSwDesc.Text = "33.400 - 36.000 GHz";
            this.lblKaSwDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa1BandDesc
            // 
            this.lblKa1BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa1BandDesc.AutoSize = true;
            this.lblKa1BandDesc.Location = new System.Drawing.Point(276, 258);
            this.lblKa1BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa1BandDesc.Name = "lblKa1BandDesc";
            this.lblKa1BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblKa1BandDesc.TabIndex = 27;
            this.lblKa1BandDesc.Text = "33.900 - 34.200 GHz";
            this.lblKa1BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa2BandDesc
            // 
            this.lblKa2BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa2BandDesc.AutoSize = true;
            this.lblKa2BandDesc.Location = new System.Drawing.Point(276, 278);
            this.lblKa2BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa2BandDesc.Name = "lblKa2BandDesc";
            this.lblKa2BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblKa2BandDesc.TabIndex = 28;
            this.lblKa2BandDesc.Text = "34.200 - 34.400 GHz";
            this.lblKa2BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa3BandDesc
            // 
            this.lblKa3BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa3BandDesc.AutoSize = true;
            this.lblKa3BandDesc.Location = new System.Drawing.Point(276, 298);
            this.lblKa3BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa3BandDesc.Name = "lblKa3BandDesc";
            this.lblKa3BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblKa3BandDesc.TabIndex = 28;
            this.lblKa3BandDesc.Text = "34.600 - 34.800 GHz";
            this.lblKa3BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKa4BandDesc
            // 
            this.lblKa4BandDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKa4BandDesc.AutoSize = true;
            this.lblKa4BandDesc.Location = new System.Drawing.Point(276, 318);
            this.lblKa4BandDesc.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.lblKa4BandDesc.Name = "lblKa4BandDesc";
            this.lblKa4BandDesc.Size = new System.Drawing.Size(122, 13);
            this.lblKa4BandDesc.TabIndex = 28;
            this.lblKa4BandDesc.Text = "35.400 - 35.600 GHz";
            this.lblKa4BandDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKaPOPDesc
            // 
            this.lblKaPOPDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKaPOPDesc.AutoSize = true;
            this.lblKaPOPDesc.Location = new System.Drawing.Point(246, 338);
            this.lblKaPOPDesc.Margin = new System.Windows.Forms.Padding(3);
            this.lblKaPOPDesc.Name = "lblKaPOPDesc";
            this.lblKaPOPDesc.Size = new System.Drawing.Size(152, 13);
            this.lblKaPOPDesc.TabIndex = 27;
            this.lblKaPOPDesc.Text = "33.725 - 33.875 GHz";
            this.lblKaPOPDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRDRDesc
            // 
            this.lblRDRDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRDRDesc.AutoSize = true;
            this.lblRDRDesc.Location = new System.Drawing.Point(246, 358);
            this.lblRDRDesc.Margin = new System.Windows.Forms.Padding(3);
            this.lblRDRDesc.Name = "lblRDRDesc";
            this.lblRDRDesc.Size = new System.Drawing.Size(152, 13);
            this.lblRDRDesc.TabIndex = 30;
            this.lblRDRDesc.Text = "11.133 - 12.000 GHz";
            this.lblRDRDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbKPOP
            // 
            appearance83 = new Infragistics.Win.Appearance();
            appearance83.BackColor = System.Drawing.Color.Transparent;
            this.gbKPOP.Appearance = appearance83;
            this.gbKPOP.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Parallel3D;
            this.tlp.SetColumnSpan(this.gbKPOP, 3);
            appearance2 = new Infragistics.Win.Appearance();
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.gbKPOP.ContentAreaAppearance = appearance2;
            this.gbKPOP.Controls.Add(this.tlpKPOP);
            appearance3 = new Infragistics.Win.Appearance();
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.gbKPOP.HeaderAppearance = appearance3;
            this.gbKPOP.Location = new System.Drawing.Point(35, 137);
            this.gbKPOP.Name = "gbKPOP";
            this.gbKPOP.Size = new System.Drawing.Size(347, 75);
            this.gbKPOP.TabIndex = 2;
            this.gbKPOP.Text = "K Band POP";
            this.gbKPOP.UseAppStyling = false;
            // 
            // tlpKPOP
            // 
            this.tlpKPOP.AutoSize = true;
            this.tlpKPOP.ColumnCount = 3;
            this.tlpKPOP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpKPOP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpKPOP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpKPOP.Controls.Add(this.lblKPOP2Desc, 2, 1);
            this.tlpKPOP.Controls.Add(this.lblKPOP1Desc, 2, 0);
            this.tlpKPOP.Controls.Add(this.lblKPOP1, 1, 0);
            this.tlpKPOP.Controls.Add(this.rdKPOP1, 0, 0);
            this.tlpKPOP.Controls.Add(this.lblKPOP2, 1, 1);
            this.tlpKPOP.Controls.Add(this.rdKPOP2, 0, 1);
            this.tlpKPOP.Location = new System.Drawing.Point(4, 19);
            this.tlpKPOP.Name = "tlpKPOP";
            this.tlpKPOP.RowCount = 2;
            this.tlpKPOP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpKPOP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tlpKPOP.Size = new System.Drawing.Size(345, 51);
            this.tlpKPOP.TabIndex = 0;
            // 
            // lblKPOP2Desc
            // 
            this.lblKPOP2Desc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKPOP2Desc.AutoSize = true;
            this.lblKPOP2Desc.Location = new System.Drawing.Point(194, 31);
            this.lblKPOP2Desc.Margin = new System.Windows.Forms.Padding(3);
            this.lblKPOP2Desc.Name = "lblKPOP2Desc";
            this.lblKPOP2Desc.Size = new System.Drawing.Size(148, 13);
            this.lblKPOP2Desc.TabIndex = 4;
            this.lblKPOP2Desc.Text = "K POP 1 with lowerr K Source";
            this.lblKPOP2Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKPOP1Desc
            // 
            this.lblKPOP1Desc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKPOP1Desc.AutoSize = true;
            this.lblKPOP1Desc.Location = new System.Drawing.Point(194, 5);
            this.lblKPOP1Desc.Margin = new System.Windows.Forms.Padding(3);
            this.lblKPOP1Desc.Name = "lblKPOP1Desc";
            this.lblKPOP1Desc.Size = new System.Drawing.Size(148, 13);
            this.lblKPOP1Desc.TabIndex = 3;
            this.lblKPOP1Desc.Text = "K STD with Rapid K Pulse";
            this.lblKPOP1Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKPOP1
            // 
            this.lblKPOP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKPOP1.AutoSize = true;
            this.lblKPOP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKPOP1.Location = new System.Drawing.Point(96, 5);
            this.lblKPOP1.Margin = new System.Windows.Forms.Padding(3);
            this.lblKPOP1.Name = "lblKPOP1";
            this.lblKPOP1.Size = new System.Drawing.Size(92, 13);
            this.lblKPOP1.TabIndex = 5;
            this.lblKPOP1.Text = "K Band POP 1:";
            this.lblKPOP1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdKPOP1
            // 
            this.rdKPOP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rdKPOP1.AutoSize = true;
            this.rdKPOP1.Checked = true;
            this.rdKPOP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdKPOP1.Location = new System.Drawing.Point(3, 3);
            this.rdKPOP1.Name = "rdKPOP1";
            this.rdKPOP1.Size = new System.Drawing.Size(87, 17);
            this.rdKPOP1.TabIndex = 3;
            this.rdKPOP1.TabStop = true;
            this.rdKPOP1.Text = "K POP 1";
            this.rdKPOP1.UseVisualStyleBackColor = true;
            // 
            // lblKPOP2
            // 
            this.lblKPOP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKPOP2.AutoSize = true;
            this.lblKPOP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKPOP2.Location = new System.Drawing.Point(96, 31);
            this.lblKPOP2.Margin = new System.Windows.Forms.Padding(3);
            this.lblKPOP2.Name = "lblKPOP2";
            this.lblKPOP2.Size = new System.Drawing.Size(92, 13);
            this.lblKPOP2.TabIndex = 6;
            this.lblKPOP2.Text = "K Band POP 2:";
            this.lblKPOP2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdKPOP2
            // 
            this.rdKPOP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rdKPOP2.Location = new System.Drawing.Point(3, 30);
            this.rdKPOP2.Name = "rdKPOP2";
            this.rdKPOP2.Size = new System.Drawing.Size(87, 15);
            this.rdKPOP2.TabIndex = 4;
            this.rdKPOP2.TabStop = true;
            this.rdKPOP2.Text = "K POP 2";
            this.rdKPOP2.UseVisualStyleBackColor = true;
            // 
            // Band8500ciPlusIntl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp);
            this.Name = "Band8500ciPlusIntl";
            this.Size = new System.Drawing.Size(563, 430);
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLaser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkK1Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkK2Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkK3Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKaSw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKaNarrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa1Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa2Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa3Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKa4Band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKaPOP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSWS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbKPOP)).EndInit();
            this.gbKPOP.ResumeLayout(false);
            this.gbKPOP.PerformLayout();
            this.tlpKPOP.ResumeLayout(false);
            this.tlpKPOP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkXBand;
        private System.Windows.Forms.Label lblXBand;
        private System.Windows.Forms.Label lblXBandDesc;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKBand;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKSegment;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkK1Band;
        private System.Windows.Forms.Label lblKBand;
        private System.Windows.Forms.Label lblKSegment;
        private System.Windows.Forms.Label lblK1Band;
        private System.Windows.Forms.Label lblKBandDesc;
        private System.Windows.Forms.Label lblK1BandDesc;
        private System.Windows.Forms.Label lblKaPOPDesc;
        private System.Windows.Forms.Label lblKaPOP;
        private System.Windows.Forms.Label lblKa4BandDesc;
        private System.Windows.Forms.Label lblKa3BandDesc;
        private System.Windows.Forms.Label lblKa2BandDesc;
        private System.Windows.Forms.Label lblKa4Band;
        private System.Windows.Forms.Label lblKa3Band;
        private System.Windows.Forms.Label lblKa2Band;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKa4Band;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKa3Band;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKa2Band;
        private System.Windows.Forms.Label lblKa1BandDesc;
        private System.Windows.Forms.Label lblKa1Band;
        private System.Windows.Forms.Label lblKaNarrow;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkK2Band;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkK3Band;
        private System.Windows.Forms.Label lblK2Band;
        private System.Windows.Forms.Label lblK3Band;
        private System.Windows.Forms.Label lblK2BandDesc;
        private System.Windows.Forms.Label lblK3BandDesc;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKaSw;
        private System.Windows.Forms.Label lblKaSw;
        private System.Windows.Forms.Label lblKaSwDesc;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKaNarrow;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKa1Band;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkKaPOP;
        private System.Windows.Forms.Label lblRDRDesc;
        private System.Windows.Forms.Label lblRDR;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRDR;
        private System.Windows.Forms.Label lblLaserDesc;
        private System.Windows.Forms.Label lblLaser;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkLaser;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSWS;
        private System.Windows.Forms.Label lblSWS;
        private Infragistics.Win.Misc.UltraGroupBox gbKPOP;
        private System.Windows.Forms.TableLayoutPanel tlpKPOP;
        private System.Windows.Forms.Label lblKPOP2Desc;
        private System.Windows.Forms.Label lblKPOP1Desc;
        private System.Windows.Forms.Label lblKPOP1;
        private System.Windows.Forms.RadioButton rdKPOP1;
        private System.Windows.Forms.Label lblKPOP2;
        private System.Windows.Forms.RadioButton rdKPOP2;
    }
}

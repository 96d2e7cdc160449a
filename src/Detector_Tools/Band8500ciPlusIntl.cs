/*
 * A settings panel of band on/off checkboxes, each beside a label and a frequency range. The
 * constructor picks Chinese or English word fragments from the current UI culture, and SetText
 * then rebuilds every caption from them, replacing the text the designer set. The CheckedChanged
 * handlers enforce two rules: K Band and K Narrow are never both checked, and Ka SW and Ka Narrow
 * are never both checked. Each narrow box also enables or disables its numbered sub-bands. Callers
 * can hide or un-bold any child control by its designer Name.
 */
using System;
using System.Windows.Forms;

namespace Detector_Tools
{
    public partial class Band8500ciPlusIntl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because SetText writes to the controls it creates.
        /// </summary>
        public Band8500ciPlusIntl()
        {
            InitializeComponent();
            System.Globalization.CultureInfo cultureInfo;
            cultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
            // "CHS" and "CHT" are the Windows codes for Simplified and Traditional Chinese, and
            // both get the same strings; every other culture falls through to English.
            if (cultureInfo.ThreeLetterWindowsLanguageName.Equals("CHS") || cultureInfo.ThreeLetterWindowsLanguageName.Equals("CHT"))
            {
                m_strBand = "频";
                m_strGHZ = "千兆赫";
                m_strMHZ = "兆赫";
                m_strBandPop = "频率定时脉冲";
                m_strPop = "定时脉冲";
                m_strNarrow = "窄";
                m_strKPop1 = "K标准与快速K脉冲";
                m_strKPop2 = "K频率定时脉冲较低的K源";
                m_strSW = "超宽";
                m_strLaser = "激光";
                m_strRDR = "雷达探测器抑制";
                m_strSWS = "安全预警系统";
            }
            else
            {
                m_strBand = "Band";
                m_strGHZ = "GHz";
                m_strMHZ = "MHz";
                m_strBandPop = "Band Pop";
                m_strPop = "POP";
                m_strNarrow = "Narrow";
                m_strKPop1 = "K STD with Rapid K Pulse";
                m_strKPop2 = "K POP 1 with lower K Source";
                m_strSW = "Super Wide";
                m_strLaser = "Laser";
                m_strRDR = "RDR";
                m_strSWS = "SWS";
            }

           // Called once here, so changing the UI culture after construction does not relabel the
           // control.
           SetText();
        }

        /// <summary>
        /// Composes captions by concatenation, so with English "K " + "Band" gives "K Band". The
        /// numeric ranges are fixed text; only the unit word comes from the culture-dependent
        /// fields.
        /// </summary>
        private void SetText()
        {
            this.chkXBand.Text = "X " + m_strBand;
            this.lblXBand.Text = "X " + m_strBand + ":";
            this.lblXBandDesc.Text = "10.5 " + m_strGHZ + " ± 25 " + m_strMHZ;
            this.chkKBand.Text = "K " + m_strBand;
            this.lblKBand.Text = "K " + m_strBand + ":";
            this.lblKBandDesc.Text = "24.10 " + m_strGHZ + " ± 15 " + m_strMHZ;

            this.chkKSegment.Text = "K " + m_strNarrow;
            this.lblKSegment.Text = "K " + m_strNarrow + ":";
            this.chkK1Band.Text = "K1 " + m_strBand;
            this.lblK1Band.Text = "K1 " + m_strBand + ":";
            this.lblK1BandDesc.Text = "23.980 -24.109 " + m_strGHZ;
            this.chkK2Band.Text = "K2 " + m_strBand;
            this.lblK2Band.Text = "K2 " + m_strBand + ":";
            this.lblK2BandDesc.Text = "24.110 -24.174 " + m_strGHZ;
            this.chkK3Band.Text = "K3 " + m_strBand;
            this.lblK3Band.Text = "K3 " + m_strBand + ":";
            this.lblK3BandDesc.Text = "24.175 -24.250 " + m_strGHZ;

            // The K POP group box and its two radio rows share the m_strBandPop and m_strPop
            // fragments with the Ka POP row below.
            this.gbKPOP.Text = " K " + m_strBandPop;
            this.rdKPOP1.Text = "K " + m_strPop + " 1";
            this.lblKPOP1.Text = "K " + m_strBandPop + " 1";
            this.lblKPOP1Desc.Text = m_strKPop1;
            this.rdKPOP2.Text = "K " + m_strPop + " 2";
            this.lblKPOP2.Text = "K " + m_strBandPop + " 2";
            this.lblKPOP2Desc.Text = m_strKPop2;

            this.chkKaSw.Text = "Ka " + m_strSW;
            this.lblKaSw.Text = "Ka " + m_strSW + ":";
            this.lblKaSwDesc.Text = "33.400 -36.000 " + m_strGHZ;
            this.chkKaNarrow.Text = "Ka " + m_strNarrow;
            this.lblKaNarrow.Text = "Ka " + m_strNarrow + ":";
            this.chkKa1Band.Text = "Ka1 " + m_strBand;
            this.lblKa1Band.Text = "Ka1 " + m_strBand + ":";
            this.lblKa1BandDesc.Text = "33.900 - 34.200 " + m_strGHZ;
            this.chkKa2Band.Text = "Ka2 " + m_strBand;
            this.lblKa2Band.Text = "Ka2 " + m_strBand + ":";
            this.lblKa2BandDesc.Text = "34.200 - 34.400 " + m_strGHZ;
            this.chkKa3Band.Text = "Ka3 " + m_strBand;
            this.lblKa3Band.Text = "Ka3 " + m_strBand + ":";
            this.lblKa3BandDesc.Text = "34.600 - 34.800 " + m_strGHZ;
            this.chkKa4Band.Text = "Ka4 " + m_strBand;
            this.lblKa4Band.Text = "Ka4 " + m_strBand + ":";
            this.lblKa4BandDesc.Text = "35.400 - 35.600 " + m_strGHZ;

            this.chkKaPOP.Text = "Ka " + m_strPop;
            this.lblKaPOP.Text = "Ka " + m_strPop + ":";
            this.lblKaPOPDesc.Text = "33.725 - 33.875 " + m_strGHZ;

            this.chkRDR.Text = m_strRDR;
            this.lblRDR.Text = m_strRDR + ":";
            this.lblRDRDesc.Text = "11.133 - 12.000 " + m_strGHZ;

            this.chkSWS.Text = m_strSWS;
            this.lblSWS.Text = m_strSWS + ":";

            this.chkLaser.Text = m_strLaser;
            this.lblLaser.Text = m_strLaser + ":";
            // The laser description comes from the resource lookup rather than from the strings
            // chosen in the constructor.
            this.lblLaserDesc.Text = LanguageResource.GetResourceString("Laser_Status");
        }

        /// <summary>
        /// The constructor sets these caption fragments before SetText reads them.
        /// </summary>
        string m_strBand, m_strSegment;
        string m_strSW;
        string m_strPop, m_strBandPop;
        string m_strMHZ, m_strGHZ, m_strNarrow;
        string m_strKPop1, m_strKPop2;
        string m_strLaser;
        string m_strRDR;
        string m_strSWS;

        /// <summary>
        /// Only the checking direction acts. Setting chkKSegment to false raises its own handler,
        /// whose else-branch then clears and disables K1–K3.
        /// </summary>
        private void chkKBand_CheckedChanged(object sender, EventArgs e)
        {
            if (chkKBand.Checked)
            {
                chkKSegment.Checked = false;
            }
        }

        /// <summary>
        /// Checking K Narrow unchecks K Band, which raises chkKBand_CheckedChanged, but that
        /// handler does nothing because K Band is now unchecked. Unchecking K Narrow clears the
        /// sub-bands before disabling them, so a disabled sub-band is never left checked. Both K
        /// Band and K Narrow can end up unchecked.
        /// </summary>
        private void chkKSegment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkKSegment.Checked)
            {
                chkKBand.Checked = false;
                chkK1Band.Enabled = true;
                chkK2Band.Enabled = true;
                chkK3Band.Enabled = true;
            }
            else
            {
                chkK1Band.Checked = false;
                chkK2Band.Checked = false;
                chkK3Band.Checked = false;
                chkK1Band.Enabled = false;
                chkK2Band.Enabled = false;
                chkK3Band.Enabled = false;
            }
        }

        /// <summary>
        /// This mirrors the K Narrow logic for Ka1–Ka4. In the designer's initial state, Ka Narrow
        /// and all four sub-bands start checked and enabled.
        /// </summary>
        private void chkKaNarrow_CheckedChanged(object sender, EventArgs e)
        {
            if (chkKaNarrow.Checked)
            {
                chkKaSw.Checked = false;
                chkKa1Band.Enabled = true;
                chkKa2Band.Enabled = true;
                chkKa3Band.Enabled = true;
                chkKa4Band.Enabled = true;
            }
            else
            {
                chkKa1Band.Checked = false;
                chkKa2Band.Checked = false;
                chkKa3Band.Checked = false;
                chkKa4Band.Checked = false;
                chkKa1Band.Enabled = false;
                chkKa2Band.Enabled = false;
                chkKa3Band.Enabled = false;
                chkKa4Band.Enabled = false;
            }
        }

        /// <summary>
        /// Checking Ka SW unchecks Ka Narrow, and that handler then clears and disables Ka1–Ka4.
        /// </summary>
        private void chkKaSw_CheckedChanged(object sender, EventArgs e)
        {
            if (chkKaSw.Checked)
            {
                chkKaNarrow.Checked = false;
            }
        }

        /// <summary>
        /// Searches the whole control tree by Name, including controls nested in the group box.
        /// Only the first match is changed, and an unknown name does nothing.
        /// </summary>
        public void ToggleControlVisibility(string ctrl, bool visible)
        {
            Control[] found = this.Controls.Find(ctrl, true);
            Control findControl = found.Length > 0 ? found[0] : null;

            if (findControl != null)
            {
                findControl.Visible = visible;
            }
        }

        /// <summary>
        /// The lookup works the same way as in ToggleControlVisibility.
        /// </summary>
        public void ToggleControlBold(string ctrl, bool bold)
        {
            Control[] found = this.Controls.Find(ctrl, true);
            Control findControl = found.Length > 0 ? found[0] : null;

            if (findControl != null)
            {
                // Only UltraCheckEditor controls are changed, so labels and radio buttons are
                // skipped without error. The designer gives each checkbox its own Appearance
                // object, so setting Bold here affects only that checkbox.
                if (findControl is Infragistics.Win.UltraWinEditors.UltraCheckEditor)
                {
                    Infragistics.Win.DefaultableBoolean value = Infragistics.Win.DefaultableBoolean.True;
                    if (!bold)
                        value = Infragistics.Win.DefaultableBoolean.False;

                    ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)findControl).Appearance.FontData.Bold = value; 
                }
            }
        }
    }
}

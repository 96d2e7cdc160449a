/*
 * Builds a fixed-size dialog that reports a serial-number validation result for one device. The
 * constructor picks Chinese or English texts from the UI culture, then uses nDBType to choose one
 * of three outcomes, which sets the message, the link text and the address the link opens.
 * Clicking the link starts that address, and a failure there swaps in a connection message and
 * hides the link.
 */
using Infragistics.Win.Misc;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace Detector_Tools
{
    public partial class ValidationForm : Form
    {
        /// <summary>
        /// Holds the address the link opens; it stays empty unless nDBType selects the expired or
        /// no-account case.
        /// </summary>
        String m_strValidationLink = String.Empty;
        String m_strLinkExpired;
        String m_strLinkNoAccount;

        String m_strMessageExpired;
        String m_strMessageNoAccount;
        String m_strMessageNoNet;
        String m_strMessageNoConn;

        public ValidationForm(String strDeviceName, String strSerialNum, int nDBType)
        {
            this.InitializeComponent();
            CultureInfo currentculture = CultureInfo.CurrentUICulture;
            // CHS and CHT are the Windows three-letter names for Simplified and Traditional
            // Chinese, so every other culture falls through to the English texts.
            if (currentculture.ThreeLetterWindowsLanguageName.Equals("CHS") || currentculture.ThreeLetterWindowsLanguageName.Equals("CHT"))
            {
                this.m_strLinkExpired = "如果你付费订阅已过期，请点击和更新您的数据库套餐。";
                this.m_strLinkNoAccount = "如果你还没有激活您的付费订阅，请在这里尝试。";
                this.m_strMessageExpired = "探测器的工具已经确定，您的付费订阅或最初的90天试用已过期。";
                this.m_strMessageNoAccount = "探测器的工具已经确定，您的序列号有没有帐户。";
                this.m_strMessageNoNet = "探测器工具是无法验证您的序列号。请确保您有互联网连接。";
                this.m_strMessageNoConn = "探测器工具是无法打开的连接。请确保您有互联网连接。";
                this.lblServiceMsg.Text = "如果你无法下载，请致电我们的客户服务专家 ";
                this.Text = "序列号验证";
                this.btnOkay.Text = "好";
                this.lblDeviceInfo.Text = "设备: SN";
                this.lblValidationLink.Text = "链接";
            }
            else
            {
                this.m_strLinkExpired = "If your paid subscription has expired, please click and renew your Database Subscription.";
                this.m_strLinkNoAccount = "If you have not yet activated your paid subscription, please try here.";
                this.m_strMessageExpired = "Detector Tools has determined that your paid subscription or initial 90 day trial has expired.";
                this.m_strMessageNoAccount = "Detector Tools has determined that your Serial Number has no account.";
                this.m_strMessageNoNet = "Detector Tools is unable to validate your Serial Number. \nPlease make sure you have an internet connection.";
                this.m_strMessageNoConn = "Detector Tools is unable to open a connection. \nPlease make sure you have an internet connection.";
                this.lblServiceMsg.Text = "If you are unable to download, please call our Customer Service Experts at ";
                this.Text = "Serial Number Validation";
                this.btnOkay.Text = "OK";
                this.lblDeviceInfo.Text = "Device: SN";
                this.lblValidationLink.Text = "Link";
            }

            this.DoubleBuffered = true;
            // Overwrites the placeholder device text set in either branch above, giving for
            // example "X SN: 42".
            this.lblDeviceInfo.Text = strDeviceName + " SN: " + strSerialNum;
            // The number is appended, so the service sentence set above must end with a space to
            // stay apart from it.
            this.lblServiceMsg.Text += Detector_Tools.Properties.Resources.CustomerServiceNumber;

            // Zero selects the expired case, and negatives other than int.MinValue select the
            // no-account case; positives and int.MinValue fall to the last branch. For example, -1
            // shows the activate link and 5 shows the no-network text.
            if (nDBType == 0)
            {
                this.lblValidationMsg.Text = this.m_strMessageExpired;
                this.lblValidationLink.Text = this.m_strLinkExpired;
                this.m_strValidationLink = Detector_Tools.Properties.Resources.DB_SubscriptionRenew;
            }
            else if (nDBType < 0 && nDBType > int.MinValue)
            {
                this.lblValidationMsg.Text = this.m_strMessageNoAccount;
                this.lblValidationLink.Text = this.m_strLinkNoAccount;
                this.m_strValidationLink = Detector_Tools.Properties.Resources.DB_SubscriptionActivate;
            }
            else
            {
                // No address is stored on this path, so m_strValidationLink stays empty; the link
                // is also hidden and disabled so it cannot be clicked.
                this.lblValidationMsg.Text = this.m_strMessageNoNet;
                this.lblValidationLink.Visible = false;
                this.lblValidationLink.Enabled = false;
            }
        }

        private void lblValidationLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Skips the launch when no address was chosen, which happens on the no-network
                // path.
                if (!String.IsNullOrEmpty(this.m_strValidationLink))
                {
                    // Hands the address string to the system to open, and any exception from that
                    // is treated as a connection failure below.
                    Process.Start(this.m_strValidationLink);
                }
            }
            catch (Exception)
            {
                this.lblValidationMsg.Text = this.m_strMessageNoConn;
                this.lblValidationLink.Visible = false;
                this.lblValidationLink.Enabled = false;
            }
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            // Closes and then disposes the form; btnOkay also carries DialogResult.OK from the
            // designer.
            this.Close();
            base.Dispose();
        }
    }
}

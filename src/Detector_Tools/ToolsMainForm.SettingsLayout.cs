/*
 * Lays out the settings page for one device code. It places the action buttons in a column to the
 * right of the pilot group box, then picks the option group boxes and default band checkboxes that
 * apply to the device and stacks the chosen group boxes vertically. It also sizes the Ka and K
 * narrow arrays on UnitSettings.BandEnables for the devices that use them. For devices 32 and 33
 * it replaces the bands group box contents with a newly built band control. Last, it sets every
 * band checkbox to normal and marks the device's default checkboxes bold, using rules that differ
 * by device.
 */
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;


namespace Detector_Tools
{
    public partial class ToolsMainForm : Form
    {
		#region Controls Initialization

        /// <summary>
        /// Initializes the various controls on the page with data.
        /// </summary>
        /// <param name="Device">Device to initialize controls for.</param>
		private void InitializeSettings(byte Device)
		{
			Point pilotLocation = pilotGroupBox.Location;

			// The button column starts 17 pixels right of the pilot group box's right edge; for
			// example, a box at X=12 with width 400 gives X=429.
			int xLocation = pilotLocation.X + pilotGroupBox.Width + 17;

			// normalAppearance sets nothing, and boldAppearance only turns bold on; the checkboxes
			// below are switched between these two.
			Infragistics.Win.Appearance normalAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance boldAppearance = new Infragistics.Win.Appearance();

			boldAppearance.FontData.BoldAsString = "True";

			UltraGroupBox[] UnitOptions = null;
			UltraCheckEditor[] UnitBandDefaults = null;

			// Scrolling back to the origin keeps the fixed positions set below from being shifted
			// by a scrolled view.
			settingsPanel.AutoScrollPosition = new Point(0, 0);
			devicePreferencesUnitLabel.Location = new Point(xLocation, 11);
			downloadSettingsButton.Location = new Point(xLocation, 34);
			uploadSettingsButton.Location = new Point(xLocation, 75);

			fileLabel.Location = new Point(xLocation, 120);
			exportSettingsButton.Location = new Point(xLocation, 143);
			importSettingsButton.Location = new Point(xLocation, 184);

			defaultsLabel.Location = new Point(xLocation, 229);
			resetSettingsButton.Location = new Point(xLocation, 252);

			// Both narrow arrays start as null, so only the cases below that allocate them leave
			// them set; every other device keeps null.
			UnitSettings.BandEnables.Ka_Band_Narrows = null;
			UnitSettings.BandEnables.K_Band_Narrows = null;

			speedLimitGroupBox.Text = string.Format("{0} ({1})",
													GetResourceValue("SpeedLimit_Box_Title"),
													GetUnitName(Device));
			speedLimitHeaderFormattedTextEditor.Value = GetResourceValue("SpeedLimit_Header");
			speedLimitInfoFormattedTextEditor.Value = GetResourceValue("SpeedLimit_Info");

			cruiseAlertGroupBox.Text = string.Format("{0} ({1})",
													GetResourceValue("CruiseAlert_Box_Title"),
													GetUnitName(Device));

			// Each case picks the option group boxes to show and the checkboxes that count as band
			// defaults; any code not listed falls to the default case.
			switch(Device)
			{
				case 3:
				case 22:
				case 51:
				{
					UnitOptions = Options_GX65;
					UnitBandDefaults = BandDefaults_GX65;

				}
				break;
				case 53:
				{
					UnitOptions = Options_Diablo;
					UnitBandDefaults = BandDefaults_Diablo;
				}
				break;
				case 36:
				{
					UnitOptions = Options_GX65NoKU;
					UnitBandDefaults = BandDefaults_GX65NoKU;

				}
				break;
				case 5:
				case 11:
				{
					UnitOptions = Options_STiRPlus;

					UnitSettings.BandEnables.Ka_Band_Narrows = new int[10];

					// Device 11 always gets three K narrows. Device 5 gets them only when the
					// first CurrentVersion entry has a Minor above 27, so 28 qualifies and 27 does
					// not.
					if (Device == 11 || (Device == 5 && CurrentVersion[0].Minor > 27))
					{
						UnitSettings.BandEnables.K_Band_Narrows = new int[3];
					}

					UnitBandDefaults = BandDefaults_STiRPlus;
				}
				break;
				case 8:
				{
					UnitOptions = Options_STiRPlus;

					UnitSettings.BandEnables.Ka_Band_Narrows = new int[10];

					UnitBandDefaults = BandDefaults_STiRPlusNA;
				}
				break;
				case 37:
				{
					UnitOptions = Options_STiRPlusMtr;

					UnitSettings.BandEnables.Ka_Band_Narrows = new int[10];
					UnitSettings.BandEnables.K_Band_Narrows = new int[3];

					UnitBandDefaults = BandDefaults_STiRPlusMtr;
					this.bandsGroupBox.Size = new System.Drawing.Size(563, 500);
				}
				break;
				case 32:
				case 33:
				case 34:
				{
					UnitOptions = Options_GX998;

					// These device codes get four Ka narrows instead of the ten used by the
					// STiRPlus cases.
					UnitSettings.BandEnables.Ka_Band_Narrows = new int[4];
					UnitSettings.BandEnables.K_Band_Narrows = new int[3];
					
					UnitBandDefaults = BandDefaults_GX998;
				}
				break;
				default:
				{
					// A bulk unit shows the preferences it reports (InitializeBulkUSBSettings).
					UnitOptions = cBulkUSB.Connected ? Options_BulkUSB : Options_All;
					// With cBulkUSB connected, the bulk option and default sets are used;
					// otherwise every option box and every band checkbox is taken.
					UnitBandDefaults = cBulkUSB.Connected ? BandDefaults_BulkUSB : BandSettings_All;
				}
				break;
			}

			// Every option box is hidden first, so only the boxes chosen for this device become
			// visible below.
			for (int i = 0; i < Options_All.Length; i++) Options_All[i].Visible = false;

			// && binds tighter than ||, so this is the same device 11 or device 5 firmware test
			// used in the switch.
			if (Device == 11 || Device == 5 && CurrentVersion[0].Minor > 27)
			{
				bandsGroupBox.Size = new System.Drawing.Size(563, 400);
			}
			else if (Device == 37)
            {
                bandsGroupBox.Size = new System.Drawing.Size(563, 500);
			}
            else if (Device == 32)
            {
                // Layout stays suspended while the group box is emptied and refilled, then
                // ResumeLayout(true) forces a single layout pass.
                this.bandsGroupBox.SuspendLayout();
                m_cCtrls = this.bandsGroupBox.Controls;
                bandsGroupBox.Size = new System.Drawing.Size(563, 440);
                // The group box's existing children are removed, and a new band control docked to
                // fill it takes their place.
                bandsGroupBox.Controls.Clear();
                var band = new Band8500ciPlusIntl();
                Band8500ciPlusIntl b8500Intl = band as Band8500ciPlusIntl;
                b8500Intl.ToggleControlVisibility("chkSWS", false);
                b8500Intl.ToggleControlBold("rdKPOP1", false);
                b8500Intl.ToggleControlBold("rdKPOP2", false);
                UserControl ctrlBand = band as UserControl;
                ctrlBand.Dock = DockStyle.Fill;
                bandsGroupBox.Controls.Add(ctrlBand);
                // Find searches every descendant of the form, so it only reaches controls inside
                // the band control after that control is added above. If a name is missing, [0]
                // throws. rdKPOP2's font supplies the family and size for the bold and regular
                // fonts set next.
                Font ft = (this.Controls.Find("rdKPOP2", true)[0] as RadioButton).Font;
                (this.Controls.Find("rdKPOP2", true)[0] as RadioButton).Font = new System.Drawing.Font(ft.FontFamily.Name, ft.Size, FontStyle.Bold);
                (this.Controls.Find("rdKPOP2", true)[0] as RadioButton).Checked = true;
                (this.Controls.Find("rdKPOP1", true)[0] as RadioButton).Checked = false;
                (this.Controls.Find("rdKPOP1", true)[0] as RadioButton).Font = new System.Drawing.Font(ft.FontFamily.Name, ft.Size, FontStyle.Regular);
               
                (this.Controls.Find("chkSWS", true)[0] as UltraCheckEditor).Visible = false;
                this.Controls.Find("lblSWS", true)[0].Visible = false;
                this.bandsGroupBox.ResumeLayout(true);
            }
            else if (Device == 33)
            {
                // This block does the same as the device 32 block but uses a taller box, and it
                // also unchecks the four Ka band checkboxes.
                this.bandsGroupBox.SuspendLayout();
                m_cCtrls = this.bandsGroupBox.Controls;
                bandsGroupBox.Size = new System.Drawing.Size(563, 460);
                bandsGroupBox.Controls.Clear();
                var band = new Band8500ciPlusIntl();
                Band8500ciPlusIntl b8500Intl = band as Band8500ciPlusIntl;
                b8500Intl.ToggleControlVisibility("chkSWS", false);
                b8500Intl.ToggleControlBold("rdKPOP1", false);
                b8500Intl.ToggleControlBold("rdKPOP2", false);
                UserControl ctrlBand = band as UserControl;
                ctrlBand.Dock = DockStyle.Fill;
                bandsGroupBox.Controls.Add(ctrlBand);
                Font ft = (this.Controls.Find("rdKPOP2", true)[0] as RadioButton).Font;
                (this.Controls.Find("rdKPOP2", true)[0] as RadioButton).Font = new System.Drawing.Font(ft.FontFamily.Name, ft.Size, FontStyle.Bold);
                (this.Controls.Find("rdKPOP1", true)[0] as RadioButton).Font = new System.Drawing.Font(ft.FontFamily.Name, ft.Size, FontStyle.Regular);
                (this.Controls.Find("rdKPOP2", true)[0] as RadioButton).Checked = true;
                (this.Controls.Find("rdKPOP1", true)[0] as RadioButton).Checked = false;
                (this.Controls.Find("chkKa1Band", true)[0] as UltraCheckEditor).Checked = false;
                (this.Controls.Find("chkKa2Band", true)[0] as UltraCheckEditor).Checked = false;
                (this.Controls.Find("chkKa3Band", true)[0] as UltraCheckEditor).Checked = false;
                (this.Controls.Find("chkKa4Band", true)[0] as UltraCheckEditor).Checked = false;
                (this.Controls.Find("chkSWS", true)[0] as UltraCheckEditor).Visible = false;
                this.Controls.Find("lblSWS", true)[0].Visible = false;
                this.bandsGroupBox.ResumeLayout(true);
            }

			// The visible boxes are stacked at X=12, starting at Y=12, with each box placed 6
			// pixels below the bottom of the one before it.
			if (UnitOptions != null)
			{
				if (UnitOptions.Length > 0)
				{
					for (int i = 0; i < UnitOptions.Length; i++)
					{
						UnitOptions[i].Visible = true;

						// For example, a first box 50 high sits at Y=12, so the second sits at
						// Y=12+50+6=68.
						if (i == 0) UnitOptions[i].Location = new Point(12, 12);
						else UnitOptions[i].Location = new Point(12, UnitOptions[i - 1].Location.Y + UnitOptions[i - 1].Size.Height + 6);
					}

					// The defaults label is placed 6 pixels below the last stacked box.
					defaultLabel.Location = new Point(12, UnitOptions[UnitOptions.Length - 1].Location.Y + UnitOptions[UnitOptions.Length - 1].Size.Height + 6);
				}
			}

			// Every band checkbox is reset to normal before the defaults are made bold, so bold
			// marks from an earlier device are cleared.
			if (BandSettings_All != null)
			{
				foreach (UltraCheckEditor control in BandSettings_All) control.Appearance = normalAppearance;
			}

            // Devices not in this list get every default checkbox bold, and the listed devices
            // follow their own rules below. Device 39 is excluded here and matches no later
            // branch, so its checkboxes stay normal.
            if (Device != 37 & Device != 31 & Device != 38 & Device != 40 & Device != 42 & Device != 41 & Device != 39 & Device != 55 & Device != 53)
			{
				if (UnitBandDefaults != null)
				{
					foreach (UltraCheckEditor control in UnitBandDefaults) control.Appearance = boldAppearance;
				}
            }
            else if (Device == 37)
            {
                if (UnitBandDefaults != null)
                {
                    foreach (UltraCheckEditor control in UnitBandDefaults)
                    {
                        // Checkboxes here are matched by Name, and any default not named keeps the
                        // normal appearance.
                        if (control.Name == "kBandCheckBox" | control.Name == "kBandN1CheckBox" | control.Name == "kBandN2CheckBox" | control.Name == "kBandN3CheckBox" | control.Name == "kBandMCheckBox" | control.Name == "mtrctCheckBox" | control.Name == "kaBandN4CheckBox" | control.Name == "kaBandN8CheckBox" | control.Name == "gatsoCheckBox")
                        {
                            control.Appearance = boldAppearance;
                        }
                        else
                        {
                            control.Appearance = normalAppearance;
                        }
                        
                    }
                }
            } 
            else if (Device == 40)
            {
                if (UnitBandDefaults != null)
                {
                    foreach (UltraCheckEditor control in UnitBandDefaults)
                    {
                        // This branch matches the checkbox fields by reference instead of by name.
                        if (control == kBandCheckBox || control == kaBandN4CheckBox || control == laserCheckBox || control == kaBandN8CheckBox || control == kBandMCheckBox)
                        {
                            control.Appearance = boldAppearance;
                        }
                        else
                        {
                            control.Appearance = normalAppearance;
                        }

                    }
                }
            }
            else if (Device == 31 || Device == 42 || Device == 41 || Device == 55)
            {
                if (UnitBandDefaults != null)
                {
                    foreach (UltraCheckEditor control in UnitBandDefaults)
                    {
                        // Every default except popCheckBox is made bold.
                        if (control.Name != "popCheckBox")
                        {
                            control.Appearance = boldAppearance;
                        }
                        else
                        {
                            control.Appearance = normalAppearance;
                        }

                    }
                }
            }
            else if (Device == 38 || Device == 53)
            {
                if (Device == 38)
                {
                    if (UnitBandDefaults != null)
                    {
                        foreach (UltraCheckEditor control in UnitBandDefaults)
                        {
                            // popCheckBox, swsCheckBox and the ten Ka narrow checkboxes stay
                            // normal, and every other default is made bold.
                            if (control.Name != "popCheckBox" & control.Name != "swsCheckBox" & control.Name != "kaBandN1CheckBox" & control.Name != "kaBandN2CheckBox" & control.Name != "kaBandN3CheckBox" & control.Name != "kaBandN4CheckBox" & control.Name != "kaBandN5CheckBox" & control.Name != "kaBandN6CheckBox" & control.Name != "kaBandN7CheckBox" & control.Name != "kaBandN8CheckBox" & control.Name != "kaBandN9CheckBox" & control.Name != "kaBandN10CheckBox")
                            {
                                control.Appearance = boldAppearance;
                            }
                            else
                            {
                                control.Appearance = normalAppearance;
                            }

                        }
                    }
                }
                else if (Device == 53)
                {
                    if (UnitBandDefaults != null)
                    {
                        foreach (UltraCheckEditor control in UnitBandDefaults)
                        {
                            // Only popCheckBox and swsCheckBox stay normal for this device.
                            if (control.Name != "popCheckBox" & control.Name != "swsCheckBox")
                            {
                                control.Appearance = boldAppearance;
                            }
                            else
                            {
                                control.Appearance = normalAppearance;
                            }

                        }
                    }
                }
                
            }

            // Repaints the panel so the new positions, visibility and fonts show at once.
            settingsPanel.Refresh();
		}
		
		#endregion
	}
}

/*
 * Carries detector settings between the settings form and a bulk USB device, and fills the form's
 * option controls for the connected device type. SetBulkUSBSettings reads each option control's
 * selected byte, or check box states for bit masks, and writes the translated number into the
 * matching preference object. It then calls cBulkUSB.SetPreferences and restores the buttons and
 * cursor. The Create*Options methods build or relabel those same controls from semicolon-separated
 * resource strings, using DeviceType or a passed device type, and the list builders number each
 * item by position, which gives the bytes SetBulkUSBSettings later translates. The last four
 * methods are handlers shaped for BackgroundWorker: two DoWork bodies clear Bluetooth or trusted
 * devices and store an int result, and two completed handlers reset the busy state and report
 * success, failure, cancellation or error in a message box.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.FormattedLinkLabel;
using Tordarix.BulkUSBLibrary;
using Tordarix.SerialLibrary;
using Tordarix;
using Tordarix.Messaging;
using Microsoft.VisualBasic;
using System.Data.SQLite;



namespace Detector_Tools
{
    public partial class ToolsMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies the form's current choices into the device preference list and then asks cBulkUSB
        /// to apply them. Each preference is matched by PrefType. Option-set values are unboxed as
        /// byte and translated through a fixed table, check boxes set or clear single bits, and a
        /// few types are passed over so their Current stays as it was. Any exception, including a
        /// failed unbox, is logged to the desktop, and the finally block restores buttons and
        /// cursor either way.
        /// </summary>
        private void SetBulkUSBSettings()
        {
            try
            {
                // The bit-mask cases below change only some bits of Current, so whatever the
                // returned objects carry in their other bits is kept.
                BulkPreference[] preferences = GetBulkUSBPreferences();

                // Only the first slot is tested for null. An empty array makes this index throw,
                // which the catch block logs, and SetPreferences is then skipped.
                if (preferences[0] != null)
                {
                    // Send to the BulkUSB Device
                    foreach (BulkPreference bpPref in preferences)
                    {
                        // Preference types without a case here, and the cases that only break
                        // (Beeps, BulkTimeout, VctInterval, Profile, LaserPriority, DefaultMode),
                        // leave Current untouched.
                        switch (bpPref.PrefType)
                        {
                            case PreferenceType.Sensitivity:
                                // The lists built in CreateSensitivityOptions use byte DataValues,
                                // so this (byte) unbox matches them; a null or any other boxed
                                // type throws into the catch. Mapping: 0 to 0, 1 to 1, 2 to 5,
                                // anything else to 0. Picking the item with value 2 therefore
                                // sends 5.
                                switch ((byte)this.sensitivityOptions.Value)
                                {
                                    case 0:
                                        bpPref.Current = 0;
                                        break;
                                    case 1:
                                        bpPref.Current = 1;
                                        break;
                                    case 2:
                                        bpPref.Current = 5;
                                        break;
                                    default:
                                        bpPref.Current = 0;
                                        break;

                                }
                                break;
                            case PreferenceType.Brightness:
                                // Each case casts the same DisplayBrightness member both ways, so
                                // the four bytes equal to Brightness0 through Brightness3 pass
                                // through unchanged, and any other byte is sent as Brightness4.
                                switch ((byte)this.brightnessOptions.Value)
                                {
                                    case (byte)DisplayBrightness.Brightness0:
                                        bpPref.Current = (uint)DisplayBrightness.Brightness0;
                                        break;
                                    case (byte)DisplayBrightness.Brightness1:
                                        bpPref.Current = (uint)DisplayBrightness.Brightness1;
                                        break;
                                    case (byte)DisplayBrightness.Brightness2:
                                        bpPref.Current = (uint)DisplayBrightness.Brightness2;
                                        break;
                                    case (byte)DisplayBrightness.Brightness3:
                                        bpPref.Current = (uint)DisplayBrightness.Brightness3;
                                        break;
                                    default:
                                        bpPref.Current = (uint)DisplayBrightness.Brightness4;
                                        break;
                                }
                                break;
                            case PreferenceType.Beeps:
                                break;
                            case PreferenceType.Pilot:
                                // Pilot value 0 sends 0 and value 1 sends 2. Every other position
                                // from the resource-built list in CreatePilotOptions, such as 2 or
                                // 3, also sends 0.
                                switch ((byte)this.pilotOptions.Value)
                                {
                                    case 0:
                                        bpPref.Current = 0;
                                        break;
                                    case 1:
                                        bpPref.Current = 2;
                                        break;
                                    default:
                                        bpPref.Current = 0;
                                        break;
                                }
                                break;
                            case PreferenceType.BulkTimeout:
                                break;
                            case PreferenceType.SensAuto:
                                // SensAuto is driven by meterOptions, whose items
                                // CreateMeterOptions numbers 0, 1, 2 and so on by position. Values
                                // 1 to 3 pass through, and 0 or anything above 3 sends 0.
                                switch ((byte)this.meterOptions.Value)
                                {
                                    case 1:
                                        bpPref.Current = 1;
                                        break;
                                    case 2:
                                        bpPref.Current = 2;
                                        break;
                                    case 3:
                                        bpPref.Current = 3;
                                        break;
                                    default:
                                        bpPref.Current = 0;
                                        break;
                                }
                                break;
                            case PreferenceType.Mute:
                                // Only 0 means off; any other selected byte sends PriorityMute.On.
                                switch ((byte)this.autoMuteOptions.Value)
                                {
                                    case 0:    // Off
                                        bpPref.Current = (uint)Connection.BinaryValues.PriorityMute.Off;
                                        break;
                                    default:    // On
                                        bpPref.Current = (uint)Connection.BinaryValues.PriorityMute.On;
                                        break;
                                }
                                break;
                            case PreferenceType.Tones:
                                // Value 1 sends 2, and every other value, including 0, sends 0.
                                switch ((byte)this.alertTonesOptions.Value)
                                {
                                    case 1:
                                        bpPref.Current = 2;
                                        break;
                                    default:
                                        bpPref.Current = 0;
                                        break;
                                }
                                break;
                            // BandEnables is a bit mask edited in place: each check box sets or
                            // clears its own bit, and all other bits of Current are kept. Example:
                            // starting from 0x0002 with X, Ka and laser checked and the rest
                            // unchecked gives 0x0002 | 0x0001 | 0x0008 | 0x0040 = 0x004B, with
                            // 0x0004, 0x0010 and 0x0200 cleared.
                            case PreferenceType.BandEnables:
                                if (this.xBandCheckBox.Checked == true)
                                    bpPref.Current |= 0x0001;
                                else
                                    bpPref.Current &= ~(uint)0x0001;

                                if (this.kBandCheckBox.Checked == true)
                                    bpPref.Current |= 0x0004;
                                else
                                    bpPref.Current &= ~(uint)0x0004;

                                if (this.kaBandCheckBox.Checked == true)
                                    bpPref.Current |= 0x0008;
                                else
                                    bpPref.Current &= ~(uint)0x0008;

                                if (this.popCheckBox.Checked == true)
                                    bpPref.Current |= 0x0010;
                                else
                                    bpPref.Current &= ~(uint)0x0010;

                                if (this.laserCheckBox.Checked == true)
                                    bpPref.Current |= 0x0040;
                                else
                                    bpPref.Current &= ~(uint)0x0040;

                                // The tsr check box owns bit 0x0200. Bits such as 0x0020, 0x0080
                                // and 0x0100 are never touched in this case.
                                if (this.tsrCheckBox.Checked == true)
                                    bpPref.Current |= 0x0200;
                                else
                                    bpPref.Current &= ~(uint)0x0200;
                                break;
                            case PreferenceType.VctInterval:
                                break;
                            case PreferenceType.Voice:
                                // Value 0 sends 0; any other value sends 1.
                                switch ((byte)this.voiceOptions.Value)
                                {
                                    case 0:
                                        bpPref.Current = 0;
                                        break;
                                    default:
                                        bpPref.Current = 1;
                                        break;
                                }
                                break;
                            case PreferenceType.Volume:
                                // Only 0 means off; any other byte sends AutoVolume.On.
                                switch ((byte)this.autoVolumeOptions.Value)
                                {
                                    case 0:    // Off
                                        bpPref.Current = (uint)Connection.BinaryValues.AutoVolume.Off;
                                        break;
                                    default:    // On
                                        bpPref.Current = (uint)Connection.BinaryValues.AutoVolume.On;
                                        break;
                                }
                                break;
                            case PreferenceType.Profile:
                                break;
                            case PreferenceType.Power:
                                // Choices 1 to 4 map to Power2 through Power5, shifted by one.
                                // Value 0 or any other value maps to Power0, so no choice produces
                                // Power1.
                                switch ((byte)this.autoPowerOptions.Value)
                                {
                                    case 1:
                                        bpPref.Current = (uint)PowerLevel.Power2;
                                        break;
                                    case 2:
                                        bpPref.Current = (uint)PowerLevel.Power3;
                                        break;
                                    case 3:
                                        bpPref.Current = (uint)PowerLevel.Power4;
                                        break;
                                    case 4:
                                        bpPref.Current = (uint)PowerLevel.Power5;
                                        break;
                                    default:
                                        bpPref.Current = (uint)PowerLevel.Power0;
                                        break;
                                }
                                break;
                            case PreferenceType.Units:
                                // Value 1 sends 1; everything else sends 0.
                                switch ((byte)this.unitsOptions.Value)
                                {
                                    case 1:
                                        bpPref.Current = 1;
                                        break;
                                    default:
                                        bpPref.Current = 0;
                                        break;
                                }
                                break;
                            case PreferenceType.GPS:
                                // Only 0 turns the GPS setting off; any other byte sends
                                // GPSMinSpeed.On.
                                switch ((byte)this.gpsOptions.Value)
                                {
                                    case 0:     // Off
                                        bpPref.Current = (uint)GPSMinSpeed.Off;
                                        break;
                                    default:     // On
                                        bpPref.Current = (uint)GPSMinSpeed.On;
                                        break;
                                }
                                break;
                            case PreferenceType.AutoLearn:
                                // Only 0 is off; any other byte sends AutoLearn.On.
                                switch ((byte)this.autoLearnOptions.Value)
                                {
                                    case 0:    // Off
                                        bpPref.Current = (uint)AutoLearn.Off;
                                        break;
                                    default:    // On
                                        bpPref.Current = (uint)AutoLearn.On;
                                        break;
                                }
                                break;
                            // Only these five bits are edited, and the labels on these check boxes
                            // come from CreateMarkerOptions for the device. Example: starting from
                            // 0x0001 with speed trap and other checked and the other three
                            // unchecked gives 0x0001 | 0x0400 | 0x0002 = 0x0403, with 0x0200,
                            // 0x0040 and 0x0080 cleared.
                            case PreferenceType.MarkerEnables:
                                if (speedTrapCheckEditor.Checked == true)
                                    bpPref.Current |= 0x0400;
                                else
                                    bpPref.Current &= ~(uint)0x0400;

                                if (speedCameraCheckEditor.Checked == true)
                                    bpPref.Current |= 0x0200;
                                else
                                    bpPref.Current &= ~(uint)0x0200;

                                if (redLightCameraCheckEditor.Checked == true)
                                    bpPref.Current |= 0x0040;
                                else
                                    bpPref.Current &= ~(uint)0x0040;

                                if (redLightSpeedCameraCheckEditor.Checked == true)
                                    bpPref.Current |= 0x0080;
                                else
                                    bpPref.Current &= ~(uint)0x0080;

                                if (otherCheckEditor.Checked == true)
                                    bpPref.Current |= 0x0002;
                                else
                                    bpPref.Current &= ~(uint)0x0002;
                                break;
                            case PreferenceType.LaserPriority:
                                break;
                            case PreferenceType.DefaultMode:
                                break;
                            case PreferenceType.CruiseAlert:
                                // The combo value is unboxed straight to uint, so it must hold a
                                // boxed uint. An int or null throws into the catch block, and
                                // SetPreferences is then skipped.
                                bpPref.Current = (uint)this.cruiseAlertComboEditor.Value;
                                break;
                            case PreferenceType.SpeedLimit:
                                // Same unbox rule as the cruise alert value: only a boxed uint
                                // gets through.
                                bpPref.Current = (uint)this.speedLimitComboEditor.Value;
                                break;
                            case PreferenceType.Language:
                                // Value 1 sends 1; everything else sends 0.
                                switch ((byte)this.languageOptions.Value)
                                {
                                    case 1:
                                        bpPref.Current = 1;
                                        break;
                                    default:
                                        bpPref.Current = 0;
                                        break;
                                }
                                break;
                            case PreferenceType.PriorityArrow:
                                // Display color values run in reverse: 1 sends 2, 2 sends 1, 3
                                // sends 0, and 0 or anything else sends 3.
                                switch ((byte)this.displayColorOptions.Value)
                                {
                                    case 1:
                                        bpPref.Current = 2;
                                        break;
                                    case 2:
                                        bpPref.Current = 1;
                                        break;
                                    case 3:
                                        bpPref.Current = 0;
                                        break;
                                    default:
                                        bpPref.Current = 3;
                                        break;
                                }
                                break;
                            case PreferenceType.SpeedAlert:
                                // Only 0 is off; any other byte sends SpeedAlert.On.
                                switch ((byte)this.speedAlertOptions.Value)
                                {
                                    case 0:    // Off
                                        bpPref.Current = (uint)Connection.BinaryValues.SpeedAlert.Off;
                                        break;
                                    default:    // On
                                        bpPref.Current = (uint)Connection.BinaryValues.SpeedAlert.On;
                                        break;
                                }
                                break;
                        }
                    }
                }

                // Reached only when nothing above threw. It also runs when the first preference
                // slot was null and the loop was skipped.
                cBulkUSB.SetPreferences();


                // Both erase check boxes follow the form's own Enabled state, and only on the
                // success path, since an exception jumps past these lines.
                this.eraseRedLightSpeedCamerasCheckEditor.Enabled = this.Enabled;
                this.eraseAirPatrolCheckEditor.Enabled = this.Enabled;

            }
            catch (Exception ex)
            {
                // The log entry names the serial number held in m_strCompleteSN and this method,
                // found by reflection. The exception is not rethrown, so callers see no failure.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName + ":" + System.Reflection.MethodBase.GetCurrentMethod(), ex), true);
            }
            finally
            {
                // Runs whether or not an exception occurred, so the buttons are re-enabled and the
                // wait cursor cleared on both paths.
                ChangeButtonEnables(true);

                WaitMouseCursor(false);
            }
        }

        /// <summary>
        /// Labels and lays out the marker check boxes for the current DeviceType. One of four
        /// branches is taken: AvgSpeed first, then the ES_Plus/GX95/GX65/RedLanternGT6 group, then
        /// GT7Air, and otherwise the plain list. Each branch splits a semicolon resource and
        /// assigns segments by index, so a resource with too few segments throws
        /// IndexOutOfRangeException, which is not caught here. The device checks at the end then
        /// override the sizes.
        /// </summary>
        private void CreateMarkerOptions(bool AvgSpeed)
        {
            string[] markerOptions = null;

            // AvgSpeed takes priority over the device type, so an AvgSpeed call with a GX65 still
            // gets the average-speed labels; the device type then affects only the final size
            // below.
            if (AvgSpeed == true)
            {
                // For AIRPlus the info and heading text keep whatever values they had before this
                // call.
                if (DeviceType != (byte)Connection.GXUSBProductID.AIRPlus)
                {
                    this.markerInfoFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Info_AvgSpd");
                    this.markerHeadingFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Header_AvgSpd");
                }

                // Needs at least five segments. Index 3 labels the average-speed box, which takes
                // the (12, 81) slot that redLightSpeedCameraCheckEditor uses in the other
                // branches.
                markerOptions = GetResourceValue("Marker_Options_AvgSpeed").Split(';');
                this.speedTrapCheckEditor.Text = markerOptions[0];
                // Check boxes are only ever made visible in this method. One that the chosen
                // branch does not touch keeps whatever visibility it already had.
                this.speedTrapCheckEditor.Visible = true;

                this.speedCameraCheckEditor.Text = markerOptions[1];
                this.speedCameraCheckEditor.Visible = true;

                this.redLightCameraCheckEditor.Text = markerOptions[2];
                this.redLightCameraCheckEditor.Visible = true;

                this.averageSpeedCamerasCheckEditor.Text = markerOptions[3];
                this.averageSpeedCamerasCheckEditor.Visible = true;
                this.averageSpeedCamerasCheckEditor.Location = new Point(12, 81);

                this.otherCheckEditor.Text = markerOptions[4];
                this.otherCheckEditor.Visible = true;
                this.otherCheckEditor.Location = new Point(12, 99);

                // These 158 and (103, 129) values last only for the device types excluded by the
                // check near the end; for all other types the end of the method overwrites them.
                this.markerGroupBox.Size = new System.Drawing.Size(563, 158);
                this.markerKeyFormattedTextEditor.Location = new System.Drawing.Point(103, 129);

            }
            else if ((DeviceType == (byte)Connection.GXUSBProductID.ES_Plus) || (DeviceType == (byte)Connection.GXUSBProductID.GX95) || (DeviceType == (byte)Connection.GXUSBProductID.GX65) || (DeviceType == (byte)Connection.GXUSBProductID.RedLanternGT6))
            {
                // Five segments are needed; indices 0 to 4 go to the five check boxes in order.
                markerOptions = GetResourceValue("Marker_Options_Max").Split(';');
                this.speedTrapCheckEditor.Text = markerOptions[0];
                this.speedTrapCheckEditor.Visible = true;

                this.speedCameraCheckEditor.Text = markerOptions[1];
                this.speedCameraCheckEditor.Visible = true;

                this.redLightCameraCheckEditor.Text = markerOptions[2];
                this.redLightCameraCheckEditor.Visible = true;

                this.redLightSpeedCameraCheckEditor.Text = markerOptions[3];
                this.redLightSpeedCameraCheckEditor.Visible = true;
                this.redLightSpeedCameraCheckEditor.Location = new Point(12, 81);

                this.otherCheckEditor.Text = markerOptions[4];
                this.otherCheckEditor.Visible = true;
                this.otherCheckEditor.Location = new Point(12, 99);

                this.markerGroupBox.Size = new System.Drawing.Size(563, 148);

                this.markerInfoFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Info_Max");
                this.markerHeadingFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Header_Max");
            }
            else if ((DeviceType == (byte)Connection.GXUSBProductID.GT7Air))
            {
                // Index 4 of the Air resource is skipped because otherCheckEditor takes index 5,
                // so this string needs at least six segments.
                markerOptions = GetResourceValue("Marker_Options_Air").Split(';');
                this.speedTrapCheckEditor.Text = markerOptions[0];
                this.speedTrapCheckEditor.Visible = true;

                this.speedCameraCheckEditor.Text = markerOptions[1];
                this.speedCameraCheckEditor.Visible = true;

                this.redLightCameraCheckEditor.Text = markerOptions[2];
                this.redLightCameraCheckEditor.Visible = true;

                this.redLightSpeedCameraCheckEditor.Text = markerOptions[3];
                this.redLightSpeedCameraCheckEditor.Visible = true;
                this.redLightSpeedCameraCheckEditor.Location = new Point(12, 81);

                this.otherCheckEditor.Text = markerOptions[5];
                this.otherCheckEditor.Visible = true;
                this.otherCheckEditor.Location = new Point(12, 99);

                this.markerGroupBox.Size = new System.Drawing.Size(563, 148);

                this.markerInfoFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Info_Max");
                this.markerHeadingFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Header_Max");
            }
            else
            {
                // The plain list has four segments and no fourth-row check box, so
                // otherCheckEditor moves up to (12, 81) and the group box is the shortest at 128.
                markerOptions = GetResourceValue("Marker_Options").Split(';');
                this.speedTrapCheckEditor.Text = markerOptions[0];
                this.speedTrapCheckEditor.Visible = true;

                this.speedCameraCheckEditor.Text = markerOptions[1];
                this.speedCameraCheckEditor.Visible = true;

                this.redLightCameraCheckEditor.Text = markerOptions[2];
                this.redLightCameraCheckEditor.Visible = true;

                this.otherCheckEditor.Text = markerOptions[3];
                this.otherCheckEditor.Visible = true;
                this.otherCheckEditor.Location = new Point(12, 81);

                this.markerGroupBox.Size = new System.Drawing.Size(563, 128);

                this.markerInfoFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Info");
                this.markerHeadingFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Header");
            }


            // The redraw comes before the size changes below, and those later assignments set the
            // final layout.
            this.markerGroupBox.Refresh();

            this.markerKeyFormattedTextEditor.Value = GetResourceValue("Marker_Key");
            // Every type outside these six gets a 138-high box with the key at (103, 108). Trace:
            // GT7Air, set to 148 above, ends at 138, while GT7 with AvgSpeed true keeps 158 and
            // the key at (103, 129).
            if (DeviceType != (byte)Connection.GXUSBProductID.GT7 && DeviceType != (byte)Connection.GXUSBProductID.AstroGPS
                && DeviceType != (byte)Connection.GXUSBProductID.GXSC && DeviceType != (byte)Connection.GXUSBProductID.ES_PlusOpticom
                && DeviceType != (byte)Connection.GXUSBProductID.stirPlusLV && DeviceType != (byte)Connection.GXUSBProductID.ES_PlusMTR)
            {
                this.markerGroupBox.Size = new System.Drawing.Size(563, 138);
                this.markerKeyFormattedTextEditor.Location = new System.Drawing.Point(103, 108);
            }
            // The ES_Plus, GX95, GX65 and RedLanternGT6 group also passed the previous check, so
            // it goes to 138 and then back to 148, with the key lowered to (103, 118) to clear the
            // extra row.
            if ((DeviceType == (byte)Connection.GXUSBProductID.ES_Plus) || (DeviceType == (byte)Connection.GXUSBProductID.GX95) || (DeviceType == (byte)Connection.GXUSBProductID.GX65) || (DeviceType == (byte)Connection.GXUSBProductID.RedLanternGT6))
            {
                this.markerGroupBox.Size = new System.Drawing.Size(563, 148);
                this.markerKeyFormattedTextEditor.Location = new System.Drawing.Point(103, 118);
            }
        }

        /// <summary>
        /// Builds the pilot list. A fixed four-item list is loaded first, and is then replaced by
        /// entries from the Pilot_Options resource. The first block uses a four-slot array, and the
        /// second uses an array sized to the resource count.
        /// </summary>
        private void CreatePilotOptions(byte tDeviceType)
        {
            string[] optionStrings = null;

            // Create Default options
            Infragistics.Win.Appearance optAppearance = new Infragistics.Win.Appearance();
            // The resource is split before the fixed list is built. Split on a string always
            // returns at least one element, so optionStrings[0] below exists even when the
            // resource text is empty.
            optionStrings = GetResourceValue("Pilot_Options").Split(';');
            ValueListItem[] optionArray = new ValueListItem[4];

            // The same Appearance object is reused for item 0 of the resource list built further
            // down.
            optAppearance.FontData.BoldAsString = "True";
            optionArray[0] = new ValueListItem();
            optionArray[0].Appearance = optAppearance;
            optionArray[0].DataValue = (byte)0x00;
            optionArray[0].DisplayText = "Full Word";
            optionArray[1] = new ValueListItem();
            optionArray[1].DataValue = (byte)0x01;
            optionArray[1].DisplayText = "Single Letter";
            optionArray[2] = new ValueListItem();
            optionArray[2].DataValue = (byte)0x02;
            optionArray[2].DisplayText = "Vehicle Voltage";
            optionArray[3] = new ValueListItem();
            optionArray[3].DataValue = (byte)0x03;
            optionArray[3].DisplayText = "Vehicle Speed";

            // Clearing first keeps items from an earlier call from piling up in the control.
            this.pilotOptions.Items.Clear();
            this.pilotOptions.Items.AddRange(optionArray);

            // Only the listed types change the header or info text, and any other device type
            // keeps the text from before this call. Among the listed types, only ES_PlusAir,
            // ES_PlusMTR and GX65_NoKU set the header.
            switch (tDeviceType)
            {
                case (byte)Connection.GXUSBProductID.Passport:
                case (byte)Connection.GXUSBProductID.Passport_Plus:
                    this.pilotInfoFormattedTextEditor.Value = GetResourceValue("gx65_Pilot_Info");
                    break;
                case (byte)Connection.GXUSBProductID.GT7Air:
                    this.pilotInfoFormattedTextEditor.Value = GetResourceValue("GT7_Pilot_Info");
                    break;
                case (byte)Connection.GXUSBProductID.ES_PlusAir:
                case (byte)Connection.GXUSBProductID.ES_PlusMTR:
                    this.pilotHeaderFormattedTextEditor.Value = GetResourceValue("Pilot_Header");
                    this.pilotInfoFormattedTextEditor.Value = GetResourceValue("Pilot_Info");
                    break;
                case (byte)Connection.GXUSBProductID.GX65_NoKU:
                    this.pilotHeaderFormattedTextEditor.Value = GetResourceValue("Pilot_Header_GX65_NoKU");
                    this.pilotInfoFormattedTextEditor.Value = GetResourceValue("gx65_Pilot_Info");
                    break;
                case (byte)Connection.GXUSBProductID.stirPlus:
                case (byte)Connection.GXUSBProductID.stirPlusOpticom:
                case (byte)Connection.GXUSBProductID.stirPlusMTR:
                    this.pilotInfoFormattedTextEditor.Value = GetResourceValue("stirPlus_Pilot_Info");
                    break;

            }



            optAppearance.FontData.BoldAsString = "True";

            // Each item i gets DataValue (byte)i, so position alone decides the byte that
            // SetBulkUSBSettings maps for Pilot (0 to 0, 1 to 2, any other to 0).
            optionArray = new ValueListItem[optionStrings.Length];
            optionArray[0] = new ValueListItem();
            optionArray[0].Appearance = optAppearance;
            optionArray[0].DataValue = (byte)0x00;
            optionArray[0].DisplayText = optionStrings[0];



            // Starts at 1 because item 0 was built above with the bold appearance.
            for (int i = 1; i < optionStrings.Length; i++)
            {
                optionArray[i] = new ValueListItem();
                optionArray[i].DataValue = (byte)i;
                optionArray[i].DisplayText = optionStrings[i];
            }

            // Clearing again drops the fixed four-item list, so only the resource entries remain
            // in the control.
            this.pilotOptions.Items.Clear();
            this.pilotOptions.Items.AddRange(optionArray);


            // The group box height follows the item count: 2 items give 78, 4 give 118, and any
            // other count gives 128.
            switch (optionStrings.Length)
            {
                case 2:
                    this.pilotGroupBox.Size = new System.Drawing.Size(563, 78);
                    break;
                case 4:
                    // The list takes the width of autoPowerOptions and grows by 21 pixels per
                    // item; with autoPowerOptions 68 high, 4 items give 68 + 84 = 152.
                    this.pilotOptions.Size = new System.Drawing.Size(this.autoPowerOptions.Size.Width, this.autoPowerOptions.Size.Height + (21 * optionStrings.Length));
                    this.pilotGroupBox.Size = new System.Drawing.Size(563, 118);
                    break;
                default:
                    this.pilotGroupBox.Size = new System.Drawing.Size(563, 128);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the meter option set from the Meter_Options_Bel resource, with fixed header and
        /// info text and fixed control sizes.
        /// </summary>
        private void CreateMeterOptions()
        {
            string[] meterOptions = null;

            // Clearing first makes Items[i] in the loop refer to the item added in that same pass.
            this.meterOptions.Items.Clear();

            this.meterHeaderFormattedTextEditor.Value = GetResourceValue("SignalMeter_Header");
            this.meterInfoFormattedTextEditor.Value = GetResourceValue("SignalMeter_Info");
            this.meterGroupBox.Size = new System.Drawing.Size(563, 98);
            this.meterOptions.Size = new System.Drawing.Size(120, 68);
            meterOptions = GetResourceValue("Meter_Options_Bel").Split(';');

            for (int i = 0; i < meterOptions.Length; i++)
            {
                // DataValue is the segment's position as a byte. For SensAuto, SetBulkUSBSettings
                // forwards 1 to 3 and sends 0 for anything else.
                this.meterOptions.Items.Add(new ValueListItem((byte)i, meterOptions[i]));
                // The first entry gets the bold appearance from BoldOption() and is checked as the
                // starting selection.
                if (i == 0)
                {
                    this.meterOptions.Items[i].Appearance = BoldOption();
                    this.meterOptions.Items[i].CheckState = CheckState.Checked;
                }
            }

            this.meterOptions.Refresh();
        }

        /// <summary>
        /// Relabels the existing shifter mode items from the Shifter_Options resource and sets the
        /// header and info text.
        /// </summary>
        private void CreateShifterOptions()
        {
            string[] shifterOptions = null;


            shifterOptions = GetResourceValue("Shifter_Options").Split(';');

            // Items are neither created nor renumbered, so the control must already hold three
            // items and the resource at least three segments, otherwise the indexing throws.
            // Segments past the third are ignored.
            this.shifterModeOptions.Items[0].DisplayText = shifterOptions[0];
            this.shifterModeOptions.Items[1].DisplayText = shifterOptions[1];
            this.shifterModeOptions.Items[2].DisplayText = shifterOptions[2];


            this.shifterHeaderFormattedTextEditor.Value = GetResourceValue("Shifter_Header");
            this.shifterInfoFormattedTextEditor.Value = GetResourceValue("Shifter_Info");
        }

        /// <summary>
        /// Replaces the sensitivity choices with a list chosen by tDeviceType and sets the matching
        /// header and info resources.
        /// </summary>
        private void CreateSensitivityOptions(byte tDeviceType)
        {
            Infragistics.Win.Appearance optAppearance = new Infragistics.Win.Appearance();
            // The default branch uses this three-slot array as it is; the four-item branches
            // replace it.
            ValueListItem[] optionArray = new ValueListItem[3];

            optAppearance.FontData.BoldAsString = "True";

            // The stirPlus types and ES_PlusMTR get four items with Highway bold; every other type
            // gets three with AutoScan bold.
            switch (tDeviceType)
            {
                case (byte)Connection.GXUSBProductID.stirPlus:
                case (byte)Connection.GXUSBProductID.stirPlusOpticom:
                case (byte)Connection.GXUSBProductID.stirPlusMTR:
                    // DataValues 0 to 3 follow position. SetBulkUSBSettings maps sensitivity 0, 1
                    // and 2 to 0, 1 and 5, so City NoX at 2 sends 5.
                    optionArray = new ValueListItem[4];
                    optionArray[0] = new ValueListItem();
                    optionArray[0].DataValue = (byte)0;
                    optionArray[0].DisplayText = "AutoScan";
                    optionArray[1] = new ValueListItem();
                    optionArray[1].DataValue = (byte)1;
                    optionArray[1].DisplayText = "City";
                    optionArray[2] = new ValueListItem();
                    optionArray[2].DataValue = (byte)2;
                    optionArray[2].DisplayText = "City NoX";
                    optionArray[3] = new ValueListItem();
                    optionArray[3].DataValue = (byte)3;
                    optionArray[3].DisplayText = "Highway";
                    optionArray[3].Appearance = optAppearance;
                    sensHeaderFormattedTextEditor.Value = GetResourceValue("stirPlus_Sensitivity_Header");
                    sensInfoFormattedTextEditor.Value = GetResourceValue("stirPlus_Sensitivity_Info");
                    break;
                // Same values and bold Highway as the stirPlus set; only the third label and the
                // header and info resources differ.
                case (byte)Connection.GXUSBProductID.ES_PlusMTR:
                    optionArray = new ValueListItem[4];
                    optionArray[0] = new ValueListItem();
                    optionArray[0].DataValue = (byte)0;
                    optionArray[0].DisplayText = "AutoScan";
                    optionArray[1] = new ValueListItem();
                    optionArray[1].DataValue = (byte)1;
                    optionArray[1].DisplayText = "City";
                    optionArray[2] = new ValueListItem();
                    optionArray[2].DataValue = (byte)2;
                    optionArray[2].DisplayText = "NoXK";
                    optionArray[3] = new ValueListItem();
                    optionArray[3].DataValue = (byte)3;
                    optionArray[3].DisplayText = "Highway";
                    optionArray[3].Appearance = optAppearance;
                    sensHeaderFormattedTextEditor.Value = GetResourceValue("stirPlusMTR_Sensitivity_Header");
                    sensInfoFormattedTextEditor.Value = GetResourceValue("stirPlusMTR_Sensitivity_Info");
                    break;
                // Default three items: Highway, at value 2, is the entry SetBulkUSBSettings sends
                // as 5.
                default:
                    optionArray[0] = new ValueListItem();
                    optionArray[0].DataValue = (byte)0;
                    optionArray[0].DisplayText = "AutoScan";
                    optionArray[0].Appearance = optAppearance;

                    optionArray[1] = new ValueListItem();
                    optionArray[1].DataValue = (byte)1;
                    optionArray[1].DisplayText = "AutoScan NoX";

                    optionArray[2] = new ValueListItem();
                    optionArray[2].DataValue = (byte)2;
                    optionArray[2].DisplayText = "Highway";
                    sensHeaderFormattedTextEditor.Value = GetResourceValue("gx65_Sensitivity_Header");
                    sensInfoFormattedTextEditor.Value = GetResourceValue("gx65_Sensitivity_Info");
                    break;

            }


            // Clearing before AddRange keeps only the list built in this call.
            this.sensitivityOptions.Items.Clear();
            this.sensitivityOptions.Items.AddRange(optionArray);
        }

        /// <summary>
        /// DoWork body that runs the serial library's ClearBluetoothDevices call and stores its
        /// return value as the result that ClearBTCompleted reads.
        /// </summary>
        private void ClearBT(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                this.progressBar.Step = 1;
                this.progressBar.Minimum = 0;
                this.progressBar.Maximum = 1;
                // -1 stays as the failure value until ClearBluetoothDevices returns, and
                // ClearBTCompleted treats any nonzero int as failure.
                e.Result = -1;

                // The delegate wraps BackgroundProgress so the serial library can report progress
                // while it works.
                Tordarix.SerialLibrary.ProgressDG progDelegate = new Tordarix.SerialLibrary.ProgressDG(BackgroundProgress);

                // Reports 0 percent with the status text passed as UserState.
                backgroundWorker.ReportProgress(0, "Clearing Devices...");

                // ClearBTCompleted casts this result to int, so the value stored here must be a
                // boxed int for that cast to succeed.
                e.Result = this.cSerial.ClearBluetoothDevices(progDelegate);

                // Holds the worker for one second before it finishes, which delays the completed
                // handler by the same amount.
                System.Threading.Thread.Sleep(1000);

            }
            catch (Exception ex)
            {
                // Rethrowing lets BackgroundWorker capture the exception in e.Error for the
                // completed handler; the finally block still runs first.
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so both the Bluetooth link and the UI connection
                // state are switched off after every clear attempt.
                this.cSerial.BluetoothConnect(false);
                this.cSerial.ToggleUIConnection(false);
            }
        }

        /// <summary>
        /// Worker body for clearing trusted devices. The result is 0 when the unit's Bluetooth
        /// module cleared them, else -1, which ClearTrustedBluetoothCompleted reports as a failure.
        /// </summary>
        private void ClearTrustedBluetooth(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Progress is set up as a single step from 0 to 1.
                this.progressBar.Step = 1;
                this.progressBar.Minimum = 0;
                this.progressBar.Maximum = 1;
                e.Result = -1;

                // Uses the bulk USB library and its BulkUSBProgress callback, where ClearBT uses
                // the serial library.
                Tordarix.BulkUSBLibrary.BulkUSBProgressDG progDelegate = new Tordarix.BulkUSBLibrary.BulkUSBProgressDG(BulkUSBProgress);

                backgroundWorker.ReportProgress(0, "Clearing Trusted Devices...");
                // A false return leaves the preset -1 in place.
                if (this.cBulkUSB.ClearTrustedDevices(progDelegate))
                    e.Result = 0;
                // Holds the worker for one second before the completed handler runs.
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // There is no finally here, so unlike ClearBT no connection is closed afterwards.
                // Any exception reaches the completed handler as e.Error.
                throw ex;
            }
        }

        /// <summary>
        /// Restores the idle UI and then reports the outcome of ClearTrustedBluetooth in a message
        /// box.
        /// </summary>
        private void ClearTrustedBluetoothCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                // The busy flag, buttons, cursor, progress and status are reset before the result
                // is examined, so the form returns to idle on every outcome, including errors.
                this.PassportBusy = false;

                this.ChangeButtonEnables(true);

                WaitMouseCursor(false);

                this.progressBar.Value = 0;
                this.statusBarLabel.Text = "";
                // Error is checked before Result because reading e.Result after the worker threw
                // or was cancelled raises an exception.
                if (e.Error == null)
                {
                    if (e.Cancelled == false)
                    {
                        // The worker stored an int: 0 means the trusted devices were cleared, and
                        // -1 means they were not.
                        int DeviceResponse = (int)e.Result;
                        if (DeviceResponse != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(this, "FAILED to Clear all Trusted Devices.", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, "Successfully Cleared all Trusted Devices.", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "CANCELLED Clearing all Trusted Devices.", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else
                    throw e.Error;

            }
            catch (Exception ex)
            {
                // A worker exception reaches this catch through the rethrow above. It is logged
                // with the serial number and module name and then reported with a generic message.
                IMessage.SendToDesktop("ERROR Clearing Trusted-> " + IMessage.HandleException(m_strCompleteSN, ModuleName, ex), true);
                System.Windows.Forms.MessageBox.Show(this, "Unexpected Error CLearing Trusted Devices!", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Same idle reset and reporting as ClearTrustedBluetoothCompleted, applied to the result
        /// of ClearBT; any nonzero value from ClearBluetoothDevices counts as failure.
        /// </summary>
        private void ClearBTCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                // Reset happens before the outcome checks, so errors and cancellations also leave
                // the form usable.
                this.PassportBusy = false;

                this.ChangeButtonEnables(true);

                WaitMouseCursor(false);

                this.progressBar.Value = 0;
                this.statusBarLabel.Text = "";
                // Result is read only when there was no error and no cancellation, since reading
                // it otherwise throws.
                if (e.Error == null)
                {
                    if (e.Cancelled == false)
                    {
                        // The cast needs the boxed int that ClearBT stored; 0 is success.
                        int DeviceResponse = (int)e.Result;
                        if (DeviceResponse != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(this, "FAILED to Clear all Trusted Devices.", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, "Successfully Cleared all Trusted Devices.", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "CANCELLED Clearing all Trusted Devices.", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else
                    throw e.Error;

            }
            catch (Exception ex)
            {
                // Errors rethrown from e.Error land here, where they are logged with the serial
                // number and shown as a generic failure.
                IMessage.SendToDesktop("ERROR Clearing Trusted-> " + IMessage.HandleException(m_strCompleteSN, ModuleName, ex), true);
                System.Windows.Forms.MessageBox.Show(this, "Unexpected Error CLearing Trusted Devices!", "Clearing Trusted Devices", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
} // end of namespace Detector_Tools

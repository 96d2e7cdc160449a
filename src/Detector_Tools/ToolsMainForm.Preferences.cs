/*
 * Sets up the detector tools form's preferences page for one device type. It first puts the sizes,
 * default values, texts and visibility of most group boxes and check boxes back to a common
 * baseline. A switch on the device type then shows, hides, relabels and moves the band rows and
 * marker editors for that model, and some branches also read firmware numbers from CurrentVersion
 * to pick a layout. Shared steps after the switch set unit emphasis, build the cruise-alert list
 * from application settings, set the starting band and marker checks and pick the laser
 * three-state mode. Later steps overwrite some of what the switch set, so the order of the blocks
 * decides the final state of several controls.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Microsoft.Win32;
using System.Management;
using Infragistics.Win.Misc;

namespace Detector_Tools
{
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// Builds the whole preferences layout from tDeviceType, so it can run again when a
        /// different device is chosen. The earlier blocks reset shared state before the switch
        /// applies per-model changes. Some checks below read the DeviceType member rather than the
        /// tDeviceType argument, so their outcome depends on that member holding the same value.
        /// </summary>
        private void InitPreferences(byte tDeviceType)
        {
            // Every group box gets its base size on each call, so a height that one device case
            // shrinks (the bands box drops to 410, 380, 220 or 200) is not carried over into the
            // next call. All boxes share the 563-pixel width except the erase options box.
            pilotGroupBox.Size = new System.Drawing.Size(563, 128);
            displayColorGroupBox.Size = new System.Drawing.Size(563, 100);
            alertTonesGroupBox.Size = new System.Drawing.Size(563, 89);
            brightnessGroupBox.Size = new System.Drawing.Size(563, 125);
            autoPowerGroupBox.Size = new System.Drawing.Size(563, 88);
            gpsGroupBox.Size = new System.Drawing.Size(563, 109);
            autoVolumeGroupBox.Size = new System.Drawing.Size(563, 88);
            // The auto-volume box is hidden here and nothing later in this method makes it visible
            // again, although it still receives a size and a location.
            autoVolumeGroupBox.Visible = false;
            voiceGroupBox.Size = new System.Drawing.Size(563, 94);
            autoMuteGroupBox.Size = new System.Drawing.Size(563, 89);
            unitsGroupBox.Size = new System.Drawing.Size(563, 79);
            languageGroupBox.Size = new System.Drawing.Size(563, 79);
            bandsGroupBox.Size = new System.Drawing.Size(563, 500);
            markerGroupBox.Size = new System.Drawing.Size(563, 198);
            sensitivityGroupBox.Size = new System.Drawing.Size(563, 105);
            autoLearnGroupBox.Size = new System.Drawing.Size(563, 88);
            meterGroupBox.Size = new System.Drawing.Size(563, 98);
            powerOnGroupBox.Size = new System.Drawing.Size(563, 88);
            shifterModeGroupBox.Size = new System.Drawing.Size(563, 93);
            userAlertsGroupBox.Size = new System.Drawing.Size(563, 93);
            cruiseAlertGroupBox.Size = new System.Drawing.Size(563, 98);
            speedLimitGroupBox.Size = new System.Drawing.Size(563, 78);
            barGraphEnableGroupBox.Size = new System.Drawing.Size(563, 93);
            detectorBrandGroupBox.Size = new System.Drawing.Size(563, 107);
            eraseOptionsGroupBox.Size = new System.Drawing.Size(521, 339);

            // Set Initial Values
            gpsOptions.Value = 1;
            // Sensitivity defaults to 2 for the six listed models and to 0 for every other type,
            // including types that no switch case handles.
            if (tDeviceType != eRDDeviceTypes.STiR_Plus_Int &&
                tDeviceType != eRDDeviceTypes.STiR_Plus_Na &&
                tDeviceType != eRDDeviceTypes.STiR_Plus_Mtr_Ctk &&
                tDeviceType != eRDDeviceTypes.Sabre_Extreme &&
                tDeviceType != eRDDeviceTypes.Bogart_Extreme && 
                tDeviceType != eRDDeviceTypes.Bogart) 
            {
                // Reached for every type outside the six listed above, for example M_Series,
                // Diablo or STiR_Plus_Mtr.
                sensitivityOptions.Value = 0;
            }
            else
            {
                // Reached only for STiR_Plus_Int, STiR_Plus_Na, STiR_Plus_Mtr_Ctk, Sabre_Extreme,
                // Bogart_Extreme and Bogart.
                sensitivityOptions.Value = 2;
            }
            // Default selections for the option sets. These run before the switch, so any case
            // that changes an option's items or checks works on top of these starting values.
            brightnessOptions.Value = 4;
            pilotOptions.Value = 0;
            speedAlertOptions.Value = 1;
            autoLearnOptions.Value = 1;
            // The rows some models relabel start from their own texts.
            tsrCheckBox.Text = "TSR";
            // The Sabre_Extreme, Bogart and Bogart_Extreme case renames these three Ka rows to K
            // Narrow 1 to 3, and several STiR cases rename the K-Band row. Without this reset, a
            // later call for another device would show the old labels.
            kBandCheckBox.Text = "K-Band";
            kaBandN5CheckBox.Text = "Ka Narrow 5";
            kaBandN6CheckBox.Text = "Ka Narrow 6";
            kaBandN7CheckBox.Text = "Ka Narrow 7";
            meterOptions.Value = 0;
            autoMuteOptions.Value = 1;
            autoVolumeOptions.Value = 1;
            unitsOptions.Value = 0;
            voiceOptions.Value = 1;
            // The speed-limit combo starts at index 9, so the combo must already hold at least ten
            // items when this runs.
            speedLimitComboEditor.SelectedIndex = 9;
            detectorBrandOptionSet.Value = 10;
            barGraphOptions.Value = 0;


            // Control Layouts            
            languageGroupBox.Visible = false;
            // This is only the baseline spot for the hidden language box. The STiR_Plus_Mtr and
            // STiR_Plus_Mtr_Ctk cases show it and move it below the brightness box.
            languageGroupBox.Location = new System.Drawing.Point(12, 1588);
            displayColorGroupBox.Visible = false;
            alertTonesGroupBox.Visible = false;
            // Every optional band row and marker editor starts hidden. Each device case then makes
            // visible only the rows its model uses, so a row stays hidden unless some case turns
            // it on.
            kPulseCheckBox.Visible = false;
            kuBandCheckBox.Visible = false;
            kaSuperWideCheckBox.Visible = false;
            kBandMCheckBox.Visible = false;
            strelkaCheckBox.Visible = false;
            kBandN1CheckBox.Visible = false;
            kBandN2CheckBox.Visible = false;
            kBandN3CheckBox.Visible = false;
            kaBandN1CheckBox.Visible = false;
            kaBandN2CheckBox.Visible = false;
            kaBandN3CheckBox.Visible = false;
            kaBandN4CheckBox.Visible = false;
            kaBandN5CheckBox.Visible = false;
            kaBandN6CheckBox.Visible = false;
            kaBandN7CheckBox.Visible = false;
            kaBandN8CheckBox.Visible = false;
            kaBandN9CheckBox.Visible = false;
            kaBandN10CheckBox.Visible = false;
            speedCameraCheckEditor.Visible = false;
            speedTrapCheckEditor.Visible = false;
            averageSpeedCamerasCheckEditor.Visible = false;
            redLightCameraCheckEditor.Visible = false;
            redLightSpeedCameraCheckEditor.Visible = false;
            otherCheckEditor.Visible = false;
            hovLaneCameraCheckEditor.Visible = false;

            // The baseline shows SWS, enables Ku and hides RDR. Cases that use RDR show it again,
            // and the Sabre_Extreme, Bogart and Bogart_Extreme case hides SWS.
            swsCheckBox.Visible = true;
            kuBandCheckBox.Enabled = true;
            rdrCheckBox.Visible = false;
            // TSR starts in bold. The Sabre_Extreme, Bogart and Bogart_Extreme case turns this off
            // because it reuses the row as K-Pulse, and M_Series sets it bold again explicitly.
            tsrCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;

            // Group boxes are placed at fixed coordinates on the settings panel, all at x = 12.
            // Changing the height of one box means shifting the Y values of the boxes placed below
            // it by hand, because nothing here stacks them automatically.
            pilotGroupBox.Location = new Point(12, 1);
            speedAlertGroupBox.Location = new Point(12,133);
            autoMuteGroupBox.Location = new Point(12,460);
            unitsGroupBox.Location = new Point(12,730);
            voiceGroupBox.Location = new Point(12,821);
            
            // The bands box is emptied and refilled with every band row and the three text
            // editors. This makes the box the parent of all of them, so the per-device Location
            // values below are relative to the box and not to the panel.
            bandsGroupBox.Location = new Point(12,909);
            // Layout is suspended while about thirty controls are re-added, and ResumeLayout(true)
            // then lays the box out once instead of after each Add.
            bandsGroupBox.SuspendLayout();
            bandsGroupBox.Controls.Clear();
            bandsGroupBox.Controls.Add(xBandCheckBox);
            bandsGroupBox.Controls.Add(kuBandCheckBox);
            bandsGroupBox.Controls.Add(kBandCheckBox);
            bandsGroupBox.Controls.Add(kBandN1CheckBox);
            bandsGroupBox.Controls.Add(kBandN2CheckBox);
            bandsGroupBox.Controls.Add(kBandN3CheckBox);
            bandsGroupBox.Controls.Add(kBandMCheckBox);
            bandsGroupBox.Controls.Add(strelkaCheckBox);
            bandsGroupBox.Controls.Add(kaBandCheckBox);
            bandsGroupBox.Controls.Add(kaBandN1CheckBox);
            bandsGroupBox.Controls.Add(kaBandN2CheckBox);
            bandsGroupBox.Controls.Add(kaBandN3CheckBox);
            bandsGroupBox.Controls.Add(kaBandN4CheckBox);
            bandsGroupBox.Controls.Add(kaBandN5CheckBox);
            bandsGroupBox.Controls.Add(kaBandN6CheckBox);
            bandsGroupBox.Controls.Add(kaBandN7CheckBox);
            bandsGroupBox.Controls.Add(kaBandN8CheckBox);
            bandsGroupBox.Controls.Add(kaBandN9CheckBox);
            bandsGroupBox.Controls.Add(kaBandN10CheckBox);
            bandsGroupBox.Controls.Add(popCheckBox);
            bandsGroupBox.Controls.Add(swsCheckBox);
            bandsGroupBox.Controls.Add(tsrCheckBox);
            bandsGroupBox.Controls.Add(laserCheckBox);
            bandsGroupBox.Controls.Add(rdrCheckBox);
            bandsGroupBox.Controls.Add(kBandMtr_CTCheckBox);
            bandsGroupBox.Controls.Add(mtrctCheckBox);
            bandsGroupBox.Controls.Add(gatsoCheckBox);
            bandsGroupBox.Controls.Add(bandsHeaderFormattedTextEditor);
            bandsGroupBox.Controls.Add(bandsInfoFormattedTextEditor);
            bandsGroupBox.Controls.Add(bandsKeyFormattedTextEditor);
            bandsGroupBox.ResumeLayout(true);

            // The remaining group boxes get their baseline positions. brightnessGroupBox must be
            // placed here, before the switch, because two cases compute the language box position
            // from its location and height.
            sensitivityGroupBox.Location = new Point(12,1679);
            brightnessGroupBox.Location = new Point(12,1470);
            gpsGroupBox.Location = new Point(12,1378);
            markerGroupBox.Location = new Point(12,130);
            autoLearnGroupBox.Location = new Point(12,279);
            autoPowerGroupBox.Location = new Point(12,640);
            powerOnGroupBox.Location = new Point(12,1409);
            shifterModeGroupBox.Location = new Point(12,1795);
            alertTonesGroupBox.Location = new Point(12, 2452);
            userAlertsGroupBox.Location = new Point(12,1887);
            cruiseAlertGroupBox.Location = new Point(12,1983);
            speedLimitGroupBox.Location = new Point(12,2065);
            displayColorGroupBox.Location = new Point(12,2351);
            autoVolumeGroupBox.Location = new Point(12, 550);
            meterGroupBox.Location = new Point(12, 366);

            // Select Langauge based on Europe
            if (DeviceType == eRDDeviceTypes.Diablo)
            {
                // For Diablo the bold emphasis moves from the first language item to the second.
                // The Diablo case below repeats the same two assignments.
                languageOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                languageOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
            }

            // No default branch exists. Types that no case names, such as R7, V7, Passport_Max or
            // OBD, keep the baseline layout, labels and visibility set above.
            switch (tDeviceType)
            {
                // These three models share one layout. The TSR row is relabelled K-Pulse and
                // placed first, and the Ka Narrow 5 to 7 rows become K Narrow 1 to 3 under the
                // K-Band row. Rows go down in 18-pixel steps from 45 to 279, and nested rows are
                // indented to x = 20.
                case eRDDeviceTypes.Sabre_Extreme:
                case eRDDeviceTypes.Bogart:
                case eRDDeviceTypes.Bogart_Extreme:
                {
                    
                    // Kill M4 Specific Items
                    kuBandCheckBox.Visible = false;
                    // Ku stays hidden. Its location matches the K-Pulse row, but only K-Pulse is
                    // visible there.
                    kuBandCheckBox.Location = new Point(12,45);
                    tsrCheckBox.Text = "K-Pulse";
                    tsrCheckBox.Visible = true;
                    tsrCheckBox.Location = new Point(12,45);
                    tsrCheckBox.Appearance.FontData.Bold = DefaultableBoolean.False;

                    kBandCheckBox.Text = "K-Band (SuperWide)";
                    kBandCheckBox.Location = new Point(12,63);
                    kaBandN5CheckBox.Text = "K Narrow 1";
                    kaBandN5CheckBox.Visible = true;
                    kaBandN5CheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kaBandN5CheckBox.Location = new Point(20,81);
                    kaBandN6CheckBox.Text = "K Narrow 2";
                    kaBandN6CheckBox.Visible = true;
                    kaBandN6CheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kaBandN6CheckBox.Location = new Point(20,99);
                    kaBandN7CheckBox.Text = "K Narrow 3";
                    kaBandN7CheckBox.Visible = true;
                    kaBandN7CheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kaBandN7CheckBox.Location = new Point(20,117);
                    kaBandCheckBox.Location = new Point(12,135);
                    kaBandN1CheckBox.Visible = true;
                    kaBandN1CheckBox.Location = new Point(20,153);
                    kaBandN2CheckBox.Visible = true;
                    kaBandN2CheckBox.Location = new Point(20,171);
                    kaBandN3CheckBox.Visible = true;
                    kaBandN3CheckBox.Location = new Point(20,189);
                    kaBandN4CheckBox.Visible = true;
                    kaBandN4CheckBox.Location = new Point(20,207);
                    kaBandN8CheckBox.Visible = false;
                    kaBandN9CheckBox.Visible = false;
                    kaBandN10CheckBox.Visible = false;
                    popCheckBox.Location = new Point(12, 225);
                    swsCheckBox.Visible = false;
                    laserCheckBox.Location = new Point(12,261);
                    // Laser is set to two states here. The block after the switch sets ThreeState
                    // false again for these types, so this does not change the result.
                    laserCheckBox.ThreeState = false;
                    rdrCheckBox.Visible = true;
                    rdrCheckBox.Location = new Point(12,279);
                    
                    bandsHeaderFormattedTextEditor.Value =      GetResourceValue("gx998_Narrows_Header");
                    bandsInfoFormattedTextEditor.Value =        GetResourceValue("gx998_Narrows_Info");
                    // The key text sits on the RDR row. With RDR at y = 279 the key goes to (113,
                    // 279).
                    bandsKeyFormattedTextEditor.Location = new Point(113, rdrCheckBox.Location.Y);

                    averageSpeedCamerasCheckEditor.Visible = true;
                    // This enable does not last for Sabre_Extreme. The V7 and Sabre_Extreme block
                    // near the end of the method disables and unchecks the same editor again,
                    // while Bogart and Bogart_Extreme keep it enabled.
                    eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                    // The average-speed editor takes the y = 81 slot in the marker box, and the
                    // Other editor moves down to 99 beneath it. Cases that hide the average-speed
                    // editor put Other back at 81.
                    averageSpeedCamerasCheckEditor.Location = new Point(12,81);
                    otherCheckEditor.Location = new Point(12, 99);
                    // Called with true in every case that shows the average-speed marker editor,
                    // and with false in the cases that hide it.
                    CreateMarkerOptions(true);


                    break;
                }
                case eRDDeviceTypes.STiR_Plus_Int:
                {
                    // Inside this case tDeviceType is always STiR_Plus_Int, so the choice rests on
                    // CurrentVersion[0].Minor. For example, minor 28 or above gives the layout
                    // with K narrow rows and a 410-pixel bands box, and minor 27 or below gives
                    // the plain Ka narrow layout.
                    if (tDeviceType == eRDDeviceTypes.STiR_Plus_Int &&
                        CurrentVersion[0].Minor > 27) 
                    {
                        // Kill M4 Specific Items
                        kuBandCheckBox.Visible = false;

                        kBandCheckBox.Text = "K Band (Super Wide)";
                        // K-Band moves to the top and its three narrow rows follow, indented to x
                        // = 20. The Ka rows continue below them in 18-pixel steps down to Ka
                        // Narrow 10 at y = 297.
                        kBandCheckBox.Location = new Point(12,45);
                        kBandN1CheckBox.Visible = true;
                        kBandN1CheckBox.Location = new Point(20,63);
                        kBandN2CheckBox.Visible = true;
                        kBandN2CheckBox.Location = new Point(20,81);
                        kBandN3CheckBox.Visible = true;
                        kBandN3CheckBox.Location = new Point(20,99);
                        kaBandCheckBox.Location = new Point(12,117);
                        kaBandN1CheckBox.Visible = true;
                        kaBandN1CheckBox.Location = new Point(20,135);
                        kaBandN2CheckBox.Visible = true;
                        kaBandN2CheckBox.Location = new Point(20,153);
                        kaBandN3CheckBox.Visible = true;
                        kaBandN3CheckBox.Location = new Point(20,171);
                        kaBandN4CheckBox.Visible = true;
                        kaBandN4CheckBox.Location = new Point(20,189);
                        kaBandN5CheckBox.Visible = true;
                        kaBandN5CheckBox.Location = new Point(20,207);
                        kaBandN6CheckBox.Visible = true;
                        kaBandN6CheckBox.Location = new Point(20,225);
                        kaBandN7CheckBox.Visible = true;
                        kaBandN7CheckBox.Location = new Point(20,243);
                        kaBandN8CheckBox.Visible = true;
                        kaBandN8CheckBox.Location = new Point(20,261);
                        kaBandN9CheckBox.Visible = true;
                        kaBandN9CheckBox.Location = new Point(20,279);
                        kaBandN10CheckBox.Visible = true;
                        kaBandN10CheckBox.Location = new Point(20,297);
                        popCheckBox.Location = new Point(12, 315);
                        swsCheckBox.Location = new Point(12,333);
                        laserCheckBox.Location = new Point(12,351);
                        rdrCheckBox.Visible = true;
                        rdrCheckBox.Location = new Point(12,369);
                        tsrCheckBox.Visible = false;

                        userAlertsGroupBox.Text = "User Alerts (STiR Plus)";
                        // The default label is moved only in this firmware branch. In the other
                        // branch it stays wherever earlier layout code left it.
                        defaultLabel.Location = new Point(12, 1745);

                        bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_STiRPlusESP_Header");
                        bandsInfoFormattedTextEditor.Value =   GetResourceValue("Bands_STiRPlus_Info");
                        // The key sits just under the RDR row at y = 369, and the bands box is cut
                        // to 410 so it ends below the key.
                        bandsKeyFormattedTextEditor.Location = new Point(103, 389);
                        bandsGroupBox.Size = new System.Drawing.Size(563, 410);

                        averageSpeedCamerasCheckEditor.Visible = true;
                        eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                        averageSpeedCamerasCheckEditor.Location = new Point(12,81);
                        otherCheckEditor.Location = new Point(12, 99);
                        CreateMarkerOptions(true);

                    }
                    else
                    {
                        // Kill M4 Specific Items
                        kuBandCheckBox.Visible = false;

                        // Without the K narrow rows, K-Band and Ka-Band take y = 45 and 63, and
                        // the ten Ka narrow rows run from 81 to 243 before POP, SWS, laser and
                        // RDR.
                        kBandCheckBox.Location = new Point(12,45);
                        kaBandCheckBox.Location = new Point(12,63);
                        kaBandN1CheckBox.Visible = true;
                        kaBandN1CheckBox.Location = new Point(20,81);
                        kaBandN2CheckBox.Visible = true;
                        kaBandN2CheckBox.Location = new Point(20,99);
                        kaBandN3CheckBox.Visible = true;
                        kaBandN3CheckBox.Location = new Point(20,117);
                        kaBandN4CheckBox.Visible = true;
                        kaBandN4CheckBox.Location = new Point(20,135);
                        kaBandN5CheckBox.Visible = true;
                        kaBandN5CheckBox.Location = new Point(20,153);
                        kaBandN6CheckBox.Visible = true;
                        kaBandN6CheckBox.Location = new Point(20,171);
                        kaBandN7CheckBox.Visible = true;
                        kaBandN7CheckBox.Location = new Point(20,189);
                        kaBandN8CheckBox.Visible = true;
                        kaBandN8CheckBox.Location = new Point(20,207);
                        kaBandN9CheckBox.Visible = true;
                        kaBandN9CheckBox.Location = new Point(20,225);
                        kaBandN10CheckBox.Visible = true;
                        kaBandN10CheckBox.Location = new Point(20,243);
                        popCheckBox.Location = new Point(12, 261);
                        swsCheckBox.Location = new Point(12,279);
                        laserCheckBox.Location = new Point(12,297);
                        rdrCheckBox.Visible = true;
                        rdrCheckBox.Location = new Point(12,315);
                        tsrCheckBox.Visible = false;

                        if (tDeviceType == eRDDeviceTypes.STiR_Plus_Na) 
                        {
                            // Show TSR
                            tsrCheckBox.Visible = true;
                            tsrCheckBox.Location = new Point(12,333);
                            userAlertsGroupBox.Text = "User Alerts (STiR Plus NA)";
                            userAlertsOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                            userAlertsOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
                        }
                        else
                        {
                            tsrCheckBox.Visible = false;
                            userAlertsGroupBox.Text = "User Alerts (STiR Plus)";
                        }

                        // This branch uses the same header and info resources as the STiR_Plus_Na
                        // case, because both produce the same list of Ka narrow rows.
                        bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_M3Narrows_Header");
                        bandsInfoFormattedTextEditor.Value =   GetResourceValue("Bands_M3Narrows_Info");
                        // The key lines up with the laser row, so with laser at y = 297 it is
                        // placed at (113, 297).
                        bandsKeyFormattedTextEditor.Location = new Point(113, laserCheckBox.Location.Y);

                        averageSpeedCamerasCheckEditor.Visible = true;
                        eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                        averageSpeedCamerasCheckEditor.Location = new Point(12,81);
                        otherCheckEditor.Location = new Point(12, 99);
                        CreateMarkerOptions(true);
                    
                    }
                    break;
                }
                // The same row positions as the older STiR_Plus_Int layout, plus the TSR row at y
                // = 333. The bands box shrinks to 380 so it ends just below the key at y = 353.
                case eRDDeviceTypes.STiR_Plus_Na:
                {
                    // Kill M4 Specific Items
                    kuBandCheckBox.Visible = false;

                    kBandCheckBox.Location = new Point(12,45);
                    kaBandCheckBox.Location = new Point(12,63);
                    kaBandN1CheckBox.Visible = true;
                    kaBandN1CheckBox.Location = new Point(20,81);
                    kaBandN2CheckBox.Visible = true;
                    kaBandN2CheckBox.Location = new Point(20,99);
                    kaBandN3CheckBox.Visible = true;
                    kaBandN3CheckBox.Location = new Point(20,117);
                    kaBandN4CheckBox.Visible = true;
                    kaBandN4CheckBox.Location = new Point(20,135);
                    kaBandN5CheckBox.Visible = true;
                    kaBandN5CheckBox.Location = new Point(20,153);
                    kaBandN6CheckBox.Visible = true;
                    kaBandN6CheckBox.Location = new Point(20,171);
                    kaBandN7CheckBox.Visible = true;
                    kaBandN7CheckBox.Location = new Point(20,189);
                    kaBandN8CheckBox.Visible = true;
                    kaBandN8CheckBox.Location = new Point(20,207);
                    kaBandN9CheckBox.Visible = true;
                    kaBandN9CheckBox.Location = new Point(20,225);
                    kaBandN10CheckBox.Visible = true;
                    kaBandN10CheckBox.Location = new Point(20,243);
                    popCheckBox.Location = new Point(12, 261);
                    swsCheckBox.Location = new Point(12,279);
                    laserCheckBox.Location = new Point(12,297);
                    rdrCheckBox.Visible = true;
                    rdrCheckBox.Location = new Point(12,315);
                    tsrCheckBox.Visible = true;
                    tsrCheckBox.Location = new Point(12,333);
                    userAlertsGroupBox.Text = "User Alerts (STiR Plus NA)";
                    // The user-alerts emphasis moves from item 0 to item 1 for this model.
                    userAlertsOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                    userAlertsOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
                    bandsGroupBox.Size = new System.Drawing.Size(563, 380);

                    bandsKeyFormattedTextEditor.Location = new Point(103, 353);

                    bandsHeaderFormattedTextEditor.Value =  GetResourceValue("Bands_M3Narrows_Header");
                    bandsInfoFormattedTextEditor.Value =    GetResourceValue("Bands_M3Narrows_Info");

                    averageSpeedCamerasCheckEditor.Visible = true;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                    averageSpeedCamerasCheckEditor.Location = new Point(12,81);
                    otherCheckEditor.Location = new Point(12, 99);
                    CreateMarkerOptions(true);

                    break;
                }
                // Unlike the other cases, this one uses 17-pixel row steps from y = 25 and indents
                // nested rows to x = 31. It sets Visible and Bold explicitly on each row and calls
                // Refresh to repaint each changed row at once.
                case eRDDeviceTypes.STiR_Plus_Mtr: 
                {
                    xBandCheckBox.Location = new Point(12,25);
                    xBandCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    xBandCheckBox.Visible = true;
                    xBandCheckBox.Refresh();

                    kBandCheckBox.Text = "K-Band (Super Wide)";
                    kBandCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kBandCheckBox.Location = new Point(12,42);
                    kBandCheckBox.Visible = true;
                    kBandCheckBox.Refresh();
                    kBandN1CheckBox.Location = new Point(31,59);
                    kBandN1CheckBox.Visible = true;
                    kBandN1CheckBox.Refresh();
                    kBandN2CheckBox.Location = new Point(31,76);
                    kBandN2CheckBox.Visible = true;
                    kBandN2CheckBox.Refresh();
                    kBandN3CheckBox.Location = new Point(31,93);
                    kBandN3CheckBox.Visible = true;
                    kBandN3CheckBox.Refresh();

                    kBandMCheckBox.Text = "MTR CD";
                    kBandMCheckBox.Location = new Point(12,110);
                    kBandMCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kBandMCheckBox.Visible = true;
                    // The MTR CD row is checked here. The band initialisation after the switch
                    // sets X, Ku, K, Ka, POP, SWS and laser but not this row, so the check
                    // remains.
                    kBandMCheckBox.Checked = true;
                    kBandMCheckBox.Refresh();

                    kaBandCheckBox.Text = "Ka-Band (Super Wide)";
                    kaBandCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kaBandCheckBox.Visible = true;
                    kaBandN1CheckBox.Visible = true;
                    kaBandN2CheckBox.Visible = true;
                    kaBandN3CheckBox.Visible = true;
                    kaBandN4CheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kaBandN4CheckBox.Visible = true;
                    kaBandN5CheckBox.Visible = true;
                    kaBandN6CheckBox.Visible = true;
                    kaBandN7CheckBox.Visible = true;
                    kaBandN8CheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                    kaBandN8CheckBox.Visible = true;
                    kaBandN9CheckBox.Visible = true;
                    kaBandN10CheckBox.Visible = true;

                    // The Strelka, MTR-CT and Gatso rows start hidden. The firmware test below
                    // shows them only for versions that use them.
                    strelkaCheckBox.Visible = false;
                    mtrctCheckBox.Visible = false;
                    gatsoCheckBox.Visible = false;
                    popCheckBox.Visible = true;
                    swsCheckBox.Visible = true;
                    laserCheckBox.Visible = true;
                    rdrCheckBox.Visible = true;
                    tsrCheckBox.Visible = false;
                    bandsHeaderFormattedTextEditor.Visible = true;
                    bandsInfoFormattedTextEditor.Visible = true;
                    bandsKeyFormattedTextEditor.Visible = true;

                    // CurrentVersion[0] picks the row set. Version 4.39 to 4.48 adds the Strelka
                    // row, for example 4.45. Version 4.49 and above, or any major above 4 such as
                    // 5.0, adds MTR-CT, Gatso and Strelka. Below 4.39, for example 4.38, neither
                    // branch runs and the Ka rows keep their earlier positions.
                    if (CurrentVersion[0].Major == 4 &&
                        CurrentVersion[0].Minor >= 39 &&
                        CurrentVersion[0].Minor < 49)
                    {
                        strelkaCheckBox.Visible = true;
                        strelkaCheckBox.Location = new Point(12,127);
                        strelkaCheckBox.Refresh();
                        kaBandCheckBox.Location = new Point(12,144);
                        kaBandN1CheckBox.Location = new Point(31,161);
                        kaBandN2CheckBox.Location = new Point(31,178);
                        kaBandN3CheckBox.Location = new Point(31,195);
                        kaBandN4CheckBox.Location = new Point(31,212);
                        kaBandN5CheckBox.Location = new Point(31,229);
                        kaBandN6CheckBox.Location = new Point(31,246);
                        kaBandN7CheckBox.Location = new Point(31,263);
                        kaBandN8CheckBox.Location = new Point(31,280);
                        kaBandN9CheckBox.Location = new Point(31,297);
                        kaBandN10CheckBox.Location = new Point(31,314);
                        popCheckBox.Location = new Point(12, 331);
                        swsCheckBox.Location = new Point(12,348);
                        laserCheckBox.Location = new Point(12,365);
                        rdrCheckBox.Location = new Point(12,382);
                        mtrctCheckBox.Visible = false;
                        gatsoCheckBox.Visible = false;

                        bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_STiRPlusMTR_Header_2");
                        bandsInfoFormattedTextEditor.Value =   GetResourceValue("Bands_STiRPlusMTR_Info_2");
                        // The key goes below RDR at y = 382. The bands box keeps its baseline
                        // height of 500 in this branch.
                        bandsKeyFormattedTextEditor.Location = new Point(103, 442);
                    }
                    else if (CurrentVersion[0].Major > 4 ||
                             (CurrentVersion[0].Major == 4 && CurrentVersion[0].Minor >= 49))
                    {
                        mtrctCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                        mtrctCheckBox.Location = new Point(12,127);
                        mtrctCheckBox.Visible = true;
                        gatsoCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                        gatsoCheckBox.Location = new Point(12,144);
                        gatsoCheckBox.Visible = true;
                        strelkaCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
                        strelkaCheckBox.Visible = true;
                        strelkaCheckBox.Location = new Point(12,161);
                        kaBandCheckBox.Location = new Point(12,178);
                        kaBandN1CheckBox.Location = new Point(31,195);
                        kaBandN2CheckBox.Location = new Point(31,212);
                        kaBandN3CheckBox.Location = new Point(31,229);
                        kaBandN4CheckBox.Location = new Point(31,246);
                        kaBandN5CheckBox.Location = new Point(31,263);
                        kaBandN6CheckBox.Location = new Point(31,280);
                        kaBandN7CheckBox.Location = new Point(31,297);
                        kaBandN8CheckBox.Location = new Point(31,314);
                        kaBandN9CheckBox.Location = new Point(31,331);
                        kaBandN10CheckBox.Location = new Point(31,348);
                        popCheckBox.Location = new Point(12, 365);
                        swsCheckBox.Location = new Point(12,382);
                        laserCheckBox.Location = new Point(12,399);
                        rdrCheckBox.Location = new Point(12,416);

                        bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_STiRPlusMTR_Header_3");
                        bandsInfoFormattedTextEditor.Value =   GetResourceValue("Bands_STiRPlusMTR_Info_3");
                        // With three extra rows, RDR lands at y = 416, the key at 456 and the box
                        // is cut to 480 to end below the key.
                        bandsKeyFormattedTextEditor.Location = new Point(103, 456);
                        bandsGroupBox.Size = new System.Drawing.Size(563, 480);
                    }

                    userAlertsGroupBox.Text = "User Alerts (STiR Plus Intl MTR)";

                    // SHOW LANGUAGES
                    languageGroupBox.Visible = true;
                    // The language box is stacked under the brightness box with a 5-pixel gap.
                    // With brightness at y = 1470 and height 125, it goes to 1470 + 125 + 5 =
                    // 1600, and the default label to 1600 + 79 + 5 = 1684.
                    languageGroupBox.Location = new Point(12, brightnessGroupBox.Location.Y + brightnessGroupBox.Size.Height + 5);
                    defaultLabel.Location = new Point(12, languageGroupBox.Location.Y + languageGroupBox.Size.Height + 5);

                    averageSpeedCamerasCheckEditor.Visible = true;
                    averageSpeedCamerasCheckEditor.Location = new Point(12,81);
                    eraseAverageSpeedCamerasCheckEditor.Visible = true;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                    otherCheckEditor.Location = new Point(12, 99);

                    // This case and STiR_Plus_Mtr_Ctk swap in the marker header and info texts
                    // that mention average-speed cameras. Other cases leave those editors
                    // unchanged.
                    markerHeadingFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Header_AvgSpd");
                    markerInfoFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Info_AvgSpd");
                    CreateMarkerOptions(true);

                    // Only this model grows the sensitivity box from its baseline 105 to 116
                    // pixels.
                    sensitivityGroupBox.Size = new System.Drawing.Size(563, 116);

                    autoLearnOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                    autoLearnOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
                    // Besides moving the bold emphasis to the second auto-learn item, this marks
                    // that item checked and refreshes the option set so the change shows at once.
                    autoLearnOptions.Items[1].CheckState = CheckState.Checked;
                    autoLearnOptions.Refresh();

                    break;
                }
                // This case uses the same 18-pixel layout as the newer STiR_Plus_Int branch, from
                // K-Band at 45 to RDR at 369, but it also shows the language box. It sets the
                // average-speed marker texts but does not call CreateMarkerOptions.
                case eRDDeviceTypes.STiR_Plus_Mtr_Ctk: 
                {
                    // Kill M4 Specific Items
                    kuBandCheckBox.Visible = false;

                    kBandCheckBox.Text = "K Band (Super Wide)";
                    kBandCheckBox.Location = new Point(12,45);
                    kBandN1CheckBox.Visible = true;
                    kBandN1CheckBox.Location = new Point(20,63);
                    kBandN2CheckBox.Visible = true;
                    kBandN2CheckBox.Location = new Point(20,81);
                    kBandN3CheckBox.Visible = true;
                    kBandN3CheckBox.Location = new Point(20,99);
                    kaBandCheckBox.Location = new Point(12,117);
                    kaBandN1CheckBox.Visible = true;
                    kaBandN1CheckBox.Location = new Point(20,135);
                    kaBandN2CheckBox.Visible = true;
                    kaBandN2CheckBox.Location = new Point(20,153);
                    kaBandN3CheckBox.Visible = true;
                    kaBandN3CheckBox.Location = new Point(20,171);
                    kaBandN4CheckBox.Visible = true;
                    kaBandN4CheckBox.Location = new Point(20,189);
                    kaBandN5CheckBox.Visible = true;
                    kaBandN5CheckBox.Location = new Point(20,207);
                    kaBandN6CheckBox.Visible = true;
                    kaBandN6CheckBox.Location = new Point(20,225);
                    kaBandN7CheckBox.Visible = true;
                    kaBandN7CheckBox.Location = new Point(20,243);
                    kaBandN8CheckBox.Visible = true;
                    kaBandN8CheckBox.Location = new Point(20,261);
                    kaBandN9CheckBox.Visible = true;
                    kaBandN9CheckBox.Location = new Point(20,279);
                    kaBandN10CheckBox.Visible = true;
                    kaBandN10CheckBox.Location = new Point(20,297);
                    popCheckBox.Location = new Point(12, 315);
                    swsCheckBox.Location = new Point(12,333);
                    laserCheckBox.Location = new Point(12,351);
                    rdrCheckBox.Visible = true;
                    rdrCheckBox.Location = new Point(12,369);
                    tsrCheckBox.Visible = false;
                    userAlertsGroupBox.Text = "User Alerts (STiR Plus Intl)";

                    // SHOW LANGUAGES
                    languageGroupBox.Visible = true;
                    // The same stacking as in the STiR_Plus_Mtr case: 1470 + 125 + 5 = 1600 for
                    // the language box and 1684 for the default label, as long as the brightness
                    // box keeps its baseline position and height.
                    languageGroupBox.Location = new Point(12, brightnessGroupBox.Location.Y + brightnessGroupBox.Size.Height + 5);
                    defaultLabel.Location = new Point(12, languageGroupBox.Location.Y + languageGroupBox.Size.Height + 5);

                    bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_STiRPlusESP_Header");
                    bandsInfoFormattedTextEditor.Value =   GetResourceValue("Bands_STiRPlus_Info");
                    // The key is fixed at (113, 156) and is not derived from a row position. The
                    // bands box keeps its baseline height of 500.
                    bandsKeyFormattedTextEditor.Location = new Point(113, 156);
                    averageSpeedCamerasCheckEditor.Visible = true;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                    averageSpeedCamerasCheckEditor.Location = new Point(12,81);
                    otherCheckEditor.Location = new Point(12, 99);

                    markerHeadingFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Header_AvgSpd");
                    markerInfoFormattedTextEditor.Value = GetResourceValue("Marker_Enables_Info_AvgSpd");

                    autoLearnOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                    autoLearnOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
                    autoLearnOptions.Items[1].CheckState = CheckState.Checked;
                    autoLearnOptions.Refresh();

                    break; 
                }
                // These three types show a short list with no narrow rows: Ku, K, Ka, POP, SWS and
                // laser in 18-pixel steps from y = 45, plus TSR when the firmware allows it.
                case eRDDeviceTypes.STiR_Plus_Mtr_Ctk_2: 
                case eRDDeviceTypes.STiR_Plus_Mtr_Ctk_3: 
                case eRDDeviceTypes.STiR_Plus_Mtr_CtkAsc_3: 
                {
                    kuBandCheckBox.Visible = true;
                    kuBandCheckBox.Location = new Point(12,45);
                    // This test reads the DeviceType member. For the two _3 types the Ku row stays
                    // visible but is disabled and unchecked, so it cannot be turned on.
                    if (DeviceType == eRDDeviceTypes.STiR_Plus_Mtr_Ctk_3 || DeviceType == eRDDeviceTypes.STiR_Plus_Mtr_CtkAsc_3) 
                    {
                        kuBandCheckBox.Enabled = false;
                        kuBandCheckBox.Checked = false;
                    }

                    kBandCheckBox.Location = new Point(12,63);
                    kaBandCheckBox.Location = new Point(12,81);
                    kaBandN1CheckBox.Visible = false;
                    kaBandN2CheckBox.Visible = false;
                    kaBandN3CheckBox.Visible = false;
                    kaBandN4CheckBox.Visible = false;
                    kaBandN5CheckBox.Visible = false;
                    kaBandN6CheckBox.Visible = false;
                    kaBandN7CheckBox.Visible = false;
                    kaBandN8CheckBox.Visible = false;
                    kaBandN9CheckBox.Visible = false;
                    kaBandN10CheckBox.Visible = false;
                    popCheckBox.Location = new Point(12, 99);
                    swsCheckBox.Location = new Point(12,117);
                    laserCheckBox.Location = new Point(12,135);
                    laserCheckBox.ThreeState = false;
                    // The TSR row is shown only when entry 3 of CurrentVersion has a minor number
                    // of 4 or more. Otherwise it stays hidden and takes no slot.
                    if (CurrentVersion[3].Minor >= 4) 
                    {
                        tsrCheckBox.Visible = true;
                        tsrCheckBox.Location = new Point(12,153);
                    }
                    else
                    {
                        tsrCheckBox.Visible = false;
                    }
                    bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_All_Header");;
                    bandsInfoFormattedTextEditor.Value = GetResourceValue("Bands_All_Info");
                    // Ctk_2 gets a 200-pixel box with the key at y = 160, and the _3 types get 220
                    // with the key at 180, 20 pixels lower.
                    if (DeviceType == eRDDeviceTypes.STiR_Plus_Mtr_Ctk_2)
                    {
                        bandsGroupBox.Size = new System.Drawing.Size(563, 200);
                        bandsKeyFormattedTextEditor.Location = new Point(103, 160);
                    }
                    else
                    {
                        bandsGroupBox.Size = new System.Drawing.Size(563, 220);
                        bandsKeyFormattedTextEditor.Location = new Point(103, 180);
                    }

                    averageSpeedCamerasCheckEditor.Visible = false;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = false;
                    otherCheckEditor.Location = new Point(12, 81);
                    // Average-speed markers are hidden and their erase option disabled for these
                    // models, so Other moves up to the y = 81 slot.
                    CreateMarkerOptions(false);
                   

                    break; 
                }
                case eRDDeviceTypes.Diablo:
                {
                    // Kill Ku Band
                    kuBandCheckBox.Visible = false;
                    // Ku is hidden, disabled and unchecked so no earlier state keeps it on for
                    // Diablo. The band initialisation after the switch unchecks it again in any
                    // case.
                    kuBandCheckBox.Enabled = false;
                    kuBandCheckBox.Checked = false;

                    kBandCheckBox.Location = new Point(12,45);
                    kaBandCheckBox.Location = new Point(12,63);
                    kaBandN1CheckBox.Visible = false;
                    kaBandN2CheckBox.Visible = false;
                    kaBandN3CheckBox.Visible = false;
                    kaBandN4CheckBox.Visible = false;
                    kaBandN5CheckBox.Visible = false;
                    kaBandN6CheckBox.Visible = false;
                    kaBandN7CheckBox.Visible = false;
                    kaBandN8CheckBox.Visible = false;
                    kaBandN9CheckBox.Visible = false;
                    kaBandN10CheckBox.Visible = false;
                    popCheckBox.Location = new Point(12, 81);
                    // POP and SWS lose their bold emphasis and then have their appearance reset.
                    popCheckBox.Appearance.FontData.Bold = DefaultableBoolean.False;
                    popCheckBox.ResetAppearance();
                    swsCheckBox.Location = new Point(12, 99);
                    swsCheckBox.Appearance.FontData.Bold = DefaultableBoolean.False;
                    swsCheckBox.ResetAppearance();
                    laserCheckBox.Location = new Point(12,117);
                    laserCheckBox.ThreeState = false;
                    if (CurrentVersion[3].Minor >= 4) 
                    {
                        tsrCheckBox.Visible = true;
                        tsrCheckBox.Location = new Point(12,135);
                    }
                    else
                    {
                        tsrCheckBox.Visible = false;
                    }

                    // Diablo uses its own header and info texts but the same 200-pixel box and key
                    // position (103, 160) as Ctk_2.
                    bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_Diablo_Header");
                    bandsInfoFormattedTextEditor.Value =   GetResourceValue("Bands_Diablo_Info");
                    bandsGroupBox.Size = new System.Drawing.Size(563, 200);
                    bandsKeyFormattedTextEditor.Location = new Point(103, 160);

                    averageSpeedCamerasCheckEditor.Visible = false;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = false;
                    otherCheckEditor.Location = new Point(12, 81);
                    CreateMarkerOptions(false);
                    // Select Langauge based on Europe
                    languageOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;;
                    languageOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;;
                    break;
                }
                // M_Series lists Ku, K, Ka, POP, SWS, laser and TSR without narrow rows, and
                // always shows TSR at y = 135 with no firmware check.
                case eRDDeviceTypes.M_Series: 
                {
                    // Kill M4 Specific Items
                    kuBandCheckBox.Visible = false;
                    kuBandCheckBox.Enabled = false;
                    kuBandCheckBox.Checked = false;
                    kBandCheckBox.Location = new Point(12,45);
                    kaBandCheckBox.Location = new Point(12,63);
                    kaBandN1CheckBox.Visible = false;
                    kaBandN2CheckBox.Visible = false;
                    kaBandN3CheckBox.Visible = false;
                    kaBandN4CheckBox.Visible = false;
                    kaBandN5CheckBox.Visible = false;
                    kaBandN6CheckBox.Visible = false;
                    kaBandN7CheckBox.Visible = false;
                    kaBandN8CheckBox.Visible = false;
                    kaBandN9CheckBox.Visible = false;
                    kaBandN10CheckBox.Visible = false;
                    popCheckBox.Location = new Point(12, 81);
                    swsCheckBox.Location = new Point(12,99);
                    laserCheckBox.Location = new Point(12,117);
                    laserCheckBox.ThreeState = false;
                    tsrCheckBox.Visible = true;
                    tsrCheckBox.Location = new Point(12,135);
                    tsrCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;

                    bandsHeaderFormattedTextEditor.Value =  GetResourceValue("Bands_NoKu_Header");
                    bandsInfoFormattedTextEditor.Value =    GetResourceValue("Bands_NoKu_Info");
                    // The key aligns with the TSR row, so it goes to (113, 135).
                    bandsKeyFormattedTextEditor.Location = new Point(113, tsrCheckBox.Location.Y);
                    
                    averageSpeedCamerasCheckEditor.Visible = false;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = false;
                    otherCheckEditor.Location = new Point(12, 81);
                    CreateMarkerOptions(false);
                    break; 
                }
            }

            // Unit Setup
            if ((DeviceType == eRDDeviceTypes.STiR_Plus_Int) ||
                (DeviceType == eRDDeviceTypes.R7) ||
                (DeviceType == eRDDeviceTypes.R7_Extreme) ||
                (DeviceType == eRDDeviceTypes.V7_Extreme) ||
                (DeviceType == eRDDeviceTypes.STiR_Plus_Mtr_Ctk) ||
                (DeviceType == eRDDeviceTypes.STiR_Plus_Mtr) ||
                (DeviceType == eRDDeviceTypes.V7) ||
                (DeviceType == eRDDeviceTypes.Sabre_Extreme) ||
                (DeviceType == eRDDeviceTypes.Bogart_Extreme) ||
                (DeviceType == eRDDeviceTypes.Bogart)
                ) 
            {
                // For the listed types the bold emphasis goes to the second units item and off the
                // first. Every type not listed here or in the Passport branch keeps the first item
                // bold.
                unitsOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                unitsOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
            }
            else if ((DeviceType == eRDDeviceTypes.Passport_Max) || (DeviceType == eRDDeviceTypes.Passport_Max2))
            {
                // Both Passport types also put the bold emphasis on the second units item.
                unitsOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                unitsOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.True;
            }
            else
            {
                unitsOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.True;
                unitsOptions.Items[1].Appearance.FontData.Bold = DefaultableBoolean.False;
            }

            // The cruise-alert range and step come from application settings. STiR_Plus_Mtr swaps
            // in its own maximum below, while the minimum and step stay shared.
            uint tCruiseAlert_Min = Detector_Tools.Properties.Settings.Default.cruiseAlert_Min;
            uint tCruiseAlert_Max = Detector_Tools.Properties.Settings.Default.cruiseAlert_Max;
            uint tCruiseAlert_Step = Detector_Tools.Properties.Settings.Default.cruiseAlert_Step;
            cruiseAlertInfoFormattedTextEditor.Value = GetResourceValue("CruiseAlert_Info");
            if (DeviceType == eRDDeviceTypes.STiR_Plus_Mtr) 
            {
                cruiseAlertHeaderFormattedTextEditor.Value = GetResourceValue("CruiseAlert_Header_MTR");
                tCruiseAlert_Max = Detector_Tools.Properties.Settings.Default.cruiseAlert_Max_MTR;
            }
            else
            {
                cruiseAlertHeaderFormattedTextEditor.Value = GetResourceValue("CruiseAlert_Header");
            }

            // Clearing the old items lets a repeat call rebuild the list instead of adding a
            // second copy after the first.
            if (cruiseAlertComboEditor.Items.Count > 0) 
            {
                cruiseAlertComboEditor.Items.Clear();
            }
            // Value 0 stands for Off and is always the first entry, ahead of the numeric values.
            cruiseAlertComboEditor.Items.Add(new ValueListItem((uint)0,"Off"));
            // The loop adds Min, Min + Step and so on while the value is at most Max. For example,
            // Min 20, Max 50 and Step 10 give Off, 20, 30, 40, 50. Step must be greater than zero
            // for the loop to move forward.
            for (uint nCount = tCruiseAlert_Min; nCount <= tCruiseAlert_Max; nCount = nCount + tCruiseAlert_Step) 
            {
                cruiseAlertComboEditor.Items.Add(new ValueListItem(nCount,nCount.ToString()));
            }
            // The first item, "Off", is selected.
            cruiseAlertComboEditor.SelectedIndex = 0;

            // Initialize Bands
            xBandCheckBox.Checked = true;
            // These checks run after the switch and override it: Ku always ends unchecked, even
            // where the Ku row is visible, while X, K and Ka end checked and POP and SWS
            // unchecked.
            kuBandCheckBox.Checked = false;
            kBandCheckBox.Checked = true;
            kaBandCheckBox.Checked = true;
            popCheckBox.Checked = false;
            swsCheckBox.Checked = false;

            // The first test is true for every type except STiR_Plus_Int, so only STiR_Plus_Int
            // reaches the three-state laser branch. Every other type gets a two-state laser box
            // that is checked, with the dash key text.
            if (tDeviceType != eRDDeviceTypes.STiR_Plus_Int || 
                tDeviceType == eRDDeviceTypes.STiR_Plus_Na ||
                tDeviceType == eRDDeviceTypes.STiR_Plus_Mtr_Ctk ||
                tDeviceType == eRDDeviceTypes.STiR_Plus_Mtr) 
            {
                laserCheckBox.ThreeState = false;
                laserCheckBox.Checked = true;
                bandsKeyFormattedTextEditor.Value = GetResourceValue("LaserKey_Dash");
            } 
            else 
            {
                // For STiR_Plus_Int the laser box allows three states and starts in the Checked
                // state, and the key explains the remotes marking.
                laserCheckBox.ThreeState = true;
                laserCheckBox.CheckState = CheckState.Checked;
                bandsKeyFormattedTextEditor.Value = GetResourceValue("LaserKey_Remotes");
            }

            // OBD hides the whole marker box. Because no switch case handles OBD, its band rows
            // also keep the baseline layout.
            if (tDeviceType == eRDDeviceTypes.OBD) 
            {
                markerGroupBox.Visible = false;
            }
            else
            {
                markerGroupBox.Visible = true;
                redLightCameraCheckEditor.Checked = true;
                speedCameraCheckEditor.Checked = true;
                speedTrapCheckEditor.Checked = true;
                otherCheckEditor.Checked = true;
                // Average-speed markers start checked and their erase option enabled for these
                // four types. Every other non-OBD type starts with them unchecked.
                if (tDeviceType == eRDDeviceTypes.STiR_Plus_Int ||
                    tDeviceType == eRDDeviceTypes.STiR_Plus_Na ||
                    DeviceType == eRDDeviceTypes.STiR_Plus_Mtr_Ctk ||
                    DeviceType == eRDDeviceTypes.STiR_Plus_Mtr)
                {
                    averageSpeedCamerasCheckEditor.Checked = true;
                    eraseAverageSpeedCamerasCheckEditor.Enabled = true;
                }
                else
                {
                    averageSpeedCamerasCheckEditor.Checked = false;
                }
            }

            // This runs last among the marker steps. For Sabre_Extreme it overrides the enable set
            // in its switch case, so the erase option ends disabled and unchecked, and V7 gets the
            // same result.
            if ((DeviceType == eRDDeviceTypes.V7) || 
                (DeviceType == eRDDeviceTypes.Sabre_Extreme))
            {
                eraseAverageSpeedCamerasCheckEditor.Enabled = false;
                eraseAverageSpeedCamerasCheckEditor.Checked = false;
            }
            
            // Repaints the bands box and the settings panel after all the moves, size changes and
            // visibility changes above.
            bandsGroupBox.Invalidate();
            settingsPanel.Invalidate();
        }
    }
}

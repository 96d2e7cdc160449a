/*
 * Adapts the settings panel to a detector connected over bulk USB, using the preference list that
 * GetBulkUSBPreferences returns. InitializeBulkUSBSettings runs once the link is up. It picks the
 * option group boxes that match the reported preference types, in the order they arrive, and fills
 * their lists from semicolon-separated resource strings or from a preference's minimum, maximum
 * and step. It also sizes the boxes and shows only the band check boxes the device lists as
 * supported. GetBulkUSBSettings reads the list again and turns each preference's Current value
 * into an item index, a raw list value or check-box states. Both methods treat a null first entry
 * as an empty list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Detector_Tools
{
   public partial class ToolsMainForm : Form
   {
      /// <summary>
      /// Does nothing unless cBulkUSB reports a connection. When it runs, it rebuilds several
      /// option lists, so calling it again replaces their items instead of adding to them.
      /// </summary>
      private void InitializeBulkUSBSettings()
      {
         if (cBulkUSB.Connected)
         {
            // A null first entry means the device gave no preferences. The loop is then skipped,
            // but the band arrays and band layout below are still set.
            BulkPreference[] prefs = GetBulkUSBPreferences();
            
            // Collects the group boxes that apply, in the same order as the preferences. The
            // result is stored in Options_BulkUSB after the loop.
            List<UltraGroupBox> optionsList = new List<UltraGroupBox>();
            
            // Holds the BandEnables preference so its supported settings can drive check-box
            // visibility after the loop. If it stays null, band visibility is left as it was. If
            // the type appeared twice, the last one would win.
            BulkPreference kComp = null;
            
            // These scratch locals are shared by the cases that build option lists. Each case
            // resets them before use, so no value carries over between preferences.
            string[] temp;
            
            int temp2;
            
            string temp3;
            
            char[] temp4;
            
            string[] tempArray;
            
            int temp5;
            
            uint speed;
            
            if (prefs[0] != null)
            {
               foreach (BulkPreference pref in prefs)
               {
                  // Types that only break here (distance unit, Passport, bogey lock, diagnostic,
                  // quiet, safety), and any type not listed, add no group box.
                  switch (pref.PrefType)
                  {
                     case PreferenceType.Sensitivity:
                        optionsList.Add(sensitivityGroupBox);
                        // Bolds item 0 and clears bold on item 2 of the existing sensitivity list.
                        // That list is not rebuilt here, so it must already hold at least three
                        // items.
                        sensitivityOptions.Items[0].Appearance = BoldOption();
                        sensitivityOptions.Items[2].Appearance.FontData.Bold = DefaultableBoolean.False;
                        sensHeaderFormattedTextEditor.Value = GetResourceValue("Sensitivity_Header");
                        sensInfoFormattedTextEditor.Value = GetResourceValue("Sensitivity_Info");
                        break;
                     case PreferenceType.Brightness:
                        optionsList.Add(brightnessGroupBox);
                        brightnessGroupBox.Size = new Size(563, 125);
                        break;
                     case PreferenceType.DistanceUnit:
                        break;
                     case PreferenceType.VoiceAlertMode:
                        optionsList.Add(pilotGroupBox);
                        // Clears the list first, so the items come only from the resource string
                        // below.
                        pilotOptions.Items.Clear();
                        // Each ';'-separated piece becomes one item whose value is its index as a
                        // byte. For example, "A;B" gives items (0,"A") and (1,"B").
                        // GetBulkUSBSettings later selects these items by that index.
                        temp = GetResourceValue("Pilot_Options_Max").Split(new char[] { ';' });
                        temp2 = 0;
                        while (temp2 < temp.Length)
                        {
                           pilotOptions.Items.Add(new ValueListItem((byte)temp2, temp[temp2]));
                           temp2++;
                        }
                        // Item 1 is bolded and item 0 is not, so the resource must split into at
                        // least two pieces.
                        pilotOptions.Items[0].Appearance.FontData.Bold = DefaultableBoolean.False;
                        pilotOptions.Items[1].Appearance = BoldOption();
                        pilotGroupBox.Size = new Size(563, 78);
                        // The pilot list's height comes from the auto-power list's current height
                        // plus 63. This makes it depend on that control's size when this line
                        // runs.
                        pilotOptions.Size = new Size(autoPowerOptions.Size.Width, autoPowerOptions.Size.Height + 63);
                        pilotHeaderFormattedTextEditor.Value = GetResourceValue("Pilot_Header_Max");
                        pilotInfoFormattedTextEditor.Value = GetResourceValue("Pilot_Info_Max");
                        break;
                     case PreferenceType.Passport:
                        break;
                     case PreferenceType.MeterMode:
                        optionsList.Add(meterGroupBox);
                        meterOptions.Items.Clear();
                        // Built the same way as the pilot list: pieces of the resource string
                        // become items with their index as the byte value.
                        temp3 = GetResourceValue("Meter_Options_Max");
                        temp4 = new char[] { ';' };
                        tempArray = temp3.Split(temp4);
                        temp5 = 0;
                        while (temp5 < tempArray.Length)
                        {
                           meterOptions.Items.Add(new ValueListItem((byte)temp5, tempArray[temp5]));
                           temp5++;
                        }
                        meterOptions.Size = new Size(120, 85);
                        // Only item 0 of the meter list is bolded.
                        meterOptions.Items[0].Appearance = BoldOption();
                        meterGroupBox.Size = new Size(563, 113);
                        meterHeaderFormattedTextEditor.Value = GetResourceValue("Max_SignalMeter_Header");
                        meterInfoFormattedTextEditor.Value = GetResourceValue("Max_SignalMeter_Info");
                        break;
                     case PreferenceType.AutoMute:
                        optionsList.Add(autoMuteGroupBox);
                        autoMuteGroupBox.Size = new Size(563, 89);
                        break;
                     case PreferenceType.AlertToneMode:
                        optionsList.Add(alertTonesGroupBox);
                        alertTonesGroupBox.Size = new Size(563, 79);
                        break;
                     case PreferenceType.BogeyLock:
                        break;
                     case PreferenceType.Sound:
                        optionsList.Add(voiceGroupBox);
                        voiceGroupBox.Size = new Size(563, 89);
                        break;
                     case PreferenceType.Diagnostic:
                        break;
                     case PreferenceType.AutoMuteSilentMode:
                        optionsList.Add(autoVolumeGroupBox);
                        autoVolumeGroupBox.Size = new Size(563, 89);
                        break;
                     case PreferenceType.AutoPower:
                        optionsList.Add(autoPowerGroupBox);
                        autoPowerOptions.Items.Clear();
                        // The auto-power resource must split into at least four pieces, because
                        // item 3 is bolded below. Indexes 0 to 4 are the values GetBulkUSBSettings
                        // writes for this list.
                        temp3 = GetResourceValue("AutoPower_Options_Max");
                        temp4 = new char[] { ';' };
                        tempArray = temp3.Split(temp4);
                        temp5 = 0;
                        while (temp5 < tempArray.Length)
                        {
                           autoPowerOptions.Items.Add(new ValueListItem((byte)temp5, tempArray[temp5]));
                           temp5++;
                        }
                        autoPowerOptions.Items[3].Appearance = BoldOption();
                        autoPowerGroupBox.Size = new Size(563, 128);
                        autoPowerOptions.Size = new Size(autoPowerOptions.Size.Width, autoPowerOptions.Size.Height);
                        autoPowerHeaderFormattedTextEditor.Value = GetResourceValue("Max_AutoPower_Header");
                        autoPowerInfoFormattedTextEditor.Value = GetResourceValue("Max_AutoPower_Info");
                        break;
                     case PreferenceType.Units:
                        optionsList.Add(unitsGroupBox);
                        unitsGroupBox.Size = new Size(563, 79);
                        break;
                     case PreferenceType.GPS:
                        optionsList.Add(gpsGroupBox);
                        gpsGroupBox.Size = new Size(563, 109);
                        break;
                     case PreferenceType.AutoLearn:
                        optionsList.Add(autoLearnGroupBox);
                        autoLearnGroupBox.Size = new Size(563, 89);
                        break;
                     case PreferenceType.Quiet:
                        break;
                     case PreferenceType.Safety:
                        break;
                     case PreferenceType.CruiseAlertSpeed:
                        optionsList.Add(cruiseAlertGroupBox);
                        cruiseAlertComboEditor.Items.Clear();
                        // "Off" comes first with value 0. The device's own steps follow from
                        // Minimum up to and including Maximum. For example, Minimum 20, Maximum 40
                        // and Step 10 give Off, 20, 30, 40.
                        cruiseAlertComboEditor.Items.Add(new ValueListItem(0u, "Off"));
                        speed = pref.Minimum;
                        while (speed <= pref.Maximum)
                        {
                           // Each item's value is the speed itself, not its position.
                           // GetBulkUSBSettings assigns the raw Current value, so it selects by
                           // speed.
                           cruiseAlertComboEditor.Items.Add(new ValueListItem(speed, speed.ToString()));
                           speed += pref.Step;
                        }
                        cruiseAlertHeaderFormattedTextEditor.Value = GetResourceValue("Max_CruiseAlert_Header");
                        cruiseAlertGroupBox.Visible = true;
                        break;
                     case PreferenceType.SpeedLimitSpeed:
                        optionsList.Add(speedLimitGroupBox);
                        speedLimitComboEditor.Items.Clear();
                        // Built the same way as the cruise-alert list. It also uses the
                        // cruise-alert header resource for its own header.
                        speedLimitComboEditor.Items.Add(new ValueListItem(0u, "Off"));
                        speed = pref.Minimum;
                        while (speed <= pref.Maximum)
                        {
                           speedLimitComboEditor.Items.Add(new ValueListItem(speed, speed.ToString()));
                           speed += pref.Step;
                        }
                        speedLimitHeaderFormattedTextEditor.Value = GetResourceValue("Max_CruiseAlert_Header");
                        break;
                     case PreferenceType.SpeedAlertMode:
                        optionsList.Add(speedAlertGroupBox);
                        break;
                     case PreferenceType.Language:
                        optionsList.Add(languageGroupBox);
                        languageGroupBox.Size = new Size(563, 79);
                        break;
                     case PreferenceType.DisplayColor:
                        optionsList.Add(displayColorGroupBox);
                        displayColorGroupBox.Size = new Size(563, 110);
                        // Unlike most boxes, this box and the cruise-alert box are also made
                        // visible here.
                        displayColorGroupBox.Visible = true;
                        break;
                     case PreferenceType.BandEnables:
                        // The band preference is only saved here. Its supported settings are
                        // applied after the loop, once every preference has been seen.
                        kComp = pref;
                        optionsList.Add(bandsGroupBox);
                        bandsGroupBox.Size = new Size(563, 200);
                        break;
                     case PreferenceType.MarkerEnables:
                        optionsList.Add(markerGroupBox);
                        // The marker options are built by CreateMarkerOptions, called with false.
                        CreateMarkerOptions(false);
                        break;
                  }
               }
            }
            Options_BulkUSB = optionsList.ToArray();
            // Both band arrays are set whenever the device is connected, whatever preferences it
            // reported. The Passport array has one extra entry, the RDR box.
            BandDefaults_BulkUSB = new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, popCheckBox, laserCheckBox, tsrCheckBox };
            BandDefaults_Passport = new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, popCheckBox, laserCheckBox, tsrCheckBox, rdrCheckBox };
            // When the device reports band enables, every band check box is hidden first. Only
            // those matching a supported setting are shown again, so a band the device doesn't
            // list stays hidden.
            if (kComp != null)
            {
               xBandCheckBox.Visible = false;
               kBandCheckBox.Visible = false;
               kPulseCheckBox.Visible = false;
               kaBandCheckBox.Visible = false;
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
               kBandN1CheckBox.Visible = false;
               kBandN2CheckBox.Visible = false;
               kBandN3CheckBox.Visible = false;
               kuBandCheckBox.Visible = false;
               laserCheckBox.Visible = false;
               popCheckBox.Visible = false;
               rdrCheckBox.Visible = false;
               swsCheckBox.Visible = false;
               tsrCheckBox.Visible = false;
               foreach (BulkPreferenceSetting s in kComp.SupportedSettings)
               {
                  // Each supported setting's Value is read as a BandEnableSetting. A value that
                  // matches no case reveals nothing.
                  BandEnableSetting b = (BandEnableSetting)s.Value;
                  switch (b)
                  {
                     case BandEnableSetting.X:
                        xBandCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.K:
                        kBandCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.K_Pulse:
                        kPulseCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.Ka:
                        kaBandCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow1:
                        kaBandN1CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow2:
                        kaBandN2CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow3:
                        kaBandN3CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow4:
                        kaBandN4CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow5:
                        kaBandN5CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow6:
                        kaBandN6CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow7:
                        kaBandN7CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow8:
                        kaBandN8CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow9:
                        kaBandN9CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.KaNarrow10:
                        kaBandN10CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.Laser:
                        laserCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.Pop:
                        popCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.RDR:
                        rdrCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.SWS:
                        swsCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.TSR:
                        tsrCheckBox.Visible = true;
                        break;
                     case BandEnableSetting.K_Narrow_1:
                        kBandN1CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.K_Narrow_2:
                        kBandN2CheckBox.Visible = true;
                        break;
                     case BandEnableSetting.K_Narrow_3:
                        kBandN3CheckBox.Visible = true;
                        break;
                  }
               }
            }
            // Places the six main band boxes 18 pixels apart, at y = 27, 45, 63, 81, 99 and 117.
            // These fixed spots are used even for boxes hidden above, which leaves empty rows
            // where a band is unsupported.
            xBandCheckBox.Location = new Point(12, 27);
            xBandCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
            kBandCheckBox.Location = new Point(12, 45);
            kBandCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
            kaBandCheckBox.Location = new Point(12, 63);
            kaBandCheckBox.Text = "Ka-Band";
            kaBandCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
            // Unlike the other five main band boxes, POP is moved but not bolded here.
            popCheckBox.Location = new Point(12, 81);
            laserCheckBox.Location = new Point(12, 99);
            laserCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
            tsrCheckBox.Location = new Point(12, 117);
            tsrCheckBox.Appearance.FontData.Bold = DefaultableBoolean.True;
            // Sets the band box height to 170. This overrides the 200 set in the BandEnables case,
            // because this line always runs later.
            bandsGroupBox.Size = new Size(563, 170);
            bandsKeyFormattedTextEditor.Value = GetResourceValue("LaserKey_Dash");
            // Puts the key text at y = 137, one row below the last band box at 117.
            bandsKeyFormattedTextEditor.Location = new Point(103, 137);
            bandsHeaderFormattedTextEditor.Value = GetResourceValue("Bands_Max_Header");
            bandsInfoFormattedTextEditor.Value = GetResourceValue("Bands_Max_Info");
         }
      }
      
      /// <summary>
      /// Loads each preference's Current value into its control, using the layout
      /// InitializeBulkUSBSettings prepared. It calls GetBulkUSBPreferences again instead of
      /// reusing the earlier array. Unlike the initializer, it doesn't check the connection.
      /// </summary>
      private void GetBulkUSBSettings()
      {
         BulkPreference[] settings = GetBulkUSBPreferences();
         
         // A null first entry skips all updates, but the panel is still invalidated at the end.
         if (settings[0] != null)
         {
            foreach (BulkPreference pref in settings)
            {
               switch (pref.PrefType)
               {
                  case PreferenceType.Sensitivity:
                     // Auto maps to 0, AutoNoX to 1 and Highway to 2. Any other value falls back
                     // to 0.
                     switch ((SensitivityModeSetting)pref.Current)
                     {
                        case SensitivityModeSetting.Auto:
                           sensitivityOptions.Value = 0;
                           break;
                        case SensitivityModeSetting.AutoNoX:
                           sensitivityOptions.Value = 1;
                           break;
                        case SensitivityModeSetting.Highway:
                           sensitivityOptions.Value = 2;
                           break;
                        default:
                           sensitivityOptions.Value = 0;
                           break;
                     }
                     break;
                  case PreferenceType.Brightness:
                     // Dark to Maximum map to 0 to 3. Any other value selects 4 rather than 0.
                     switch ((BrightnessSetting)pref.Current)
                     {
                        case BrightnessSetting.Dark:
                           brightnessOptions.Value = 0;
                           break;
                        case BrightnessSetting.Minimum:
                           brightnessOptions.Value = 1;
                           break;
                        case BrightnessSetting.Medium:
                           brightnessOptions.Value = 2;
                           break;
                        case BrightnessSetting.Maximum:
                           brightnessOptions.Value = 3;
                           break;
                        default:
                           brightnessOptions.Value = 4;
                           break;
                     }
                     break;
                  case PreferenceType.DistanceUnit:
                     break;
                  case PreferenceType.VoiceAlertMode:
                     // Only a Current of 2 selects item 1. Every other value, including 1, selects
                     // item 0.
                     if (pref.Current == 2)
                     {
                        pilotOptions.Value = 1;
                        break;
                     }
                     pilotOptions.Value = 0;
                     break;
                  case PreferenceType.Passport:
                     break;
                  case PreferenceType.MeterMode:
                     // The cases use continue instead of break. Nothing follows the outer switch
                     // in the loop, so both go straight to the next preference. Full, Compact and
                     // FullMono map to 1, 2 and 3, and anything else to 0.
                     switch ((MeterModeSetting)pref.Current)
                     {
                        case MeterModeSetting.Full:
                           meterOptions.Value = 1;
                           continue;
                        case MeterModeSetting.Compact:
                           meterOptions.Value = 2;
                           continue;
                        case MeterModeSetting.FullMono:
                           meterOptions.Value = 3;
                           continue;
                        default:
                           meterOptions.Value = 0;
                           continue;
                     }
                  case PreferenceType.AutoMute:
                     // Zero selects item 0 and any nonzero value selects item 1. GPS, auto-learn,
                     // auto-volume and speed alert use the same rule.
                     if (pref.Current == 0)
                     {
                        autoMuteOptions.Value = 0;
                     }
                     else
                     {
                        autoMuteOptions.Value = 1;
                     }
                     break;
                  case PreferenceType.AlertToneMode:
                     // As with voice alert mode, only a Current of 2 selects item 1.
                     if (pref.Current == 2)
                     {
                        alertTonesOptions.Value = 1;
                        break;
                     }
                     alertTonesOptions.Value = 0;
                     break;
                  case PreferenceType.BogeyLock:
                     break;
                  case PreferenceType.Sound:
                     if (pref.Current == 0)
                     {
                        voiceOptions.Value = 0;
                        break;
                     }
                     voiceOptions.Value = 1;
                     break;
                  case PreferenceType.Diagnostic:
                     break;
                  case PreferenceType.AutoMuteSilentMode:
                     if (pref.Current == 0)
                     {
                        autoVolumeOptions.Value = 0;
                     }
                     else
                     {
                        autoVolumeOptions.Value = 1;
                     }
                     break;
                  case PreferenceType.AutoPower:
                     // The one-, thirty-, sixty- and ninety-minute settings map to items 1 to 4.
                     // Anything else maps to item 0.
                     switch ((AutoPowerSetting)pref.Current)
                     {
                        case AutoPowerSetting.OnOneMinute:
                           autoPowerOptions.Value = 1;
                           break;
                        case AutoPowerSetting.OnThirtyMinutes:
                           autoPowerOptions.Value = 2;
                           break;
                        case AutoPowerSetting.OnSixtyMinutes:
                           autoPowerOptions.Value = 3;
                           break;
                        case AutoPowerSetting.OnNinetyMinutes:
                           autoPowerOptions.Value = 4;
                           break;
                        default:
                           autoPowerOptions.Value = 0;
                           break;
                     }
                     break;
                  case PreferenceType.Units:
                     // Only a Current of exactly 1 selects item 1. Any other value selects 0. The
                     // language preference below uses the same rule.
                     if (pref.Current == 1)
                     {
                        unitsOptions.Value = 1;
                        break;
                     }
                     unitsOptions.Value = 0;
                     break;
                  case PreferenceType.GPS:
                     if (pref.Current == 0)
                     {
                        gpsOptions.Value = 0;
                     }
                     else
                     {
                        gpsOptions.Value = 1;
                     }
                     break;
                  case PreferenceType.AutoLearn:
                     if (pref.Current == 0)
                     {
                        autoLearnOptions.Value = 0;
                     }
                     else
                     {
                        autoLearnOptions.Value = 1;
                     }
                     break;
                  case PreferenceType.Quiet:
                     break;
                  case PreferenceType.Safety:
                     break;
                  case PreferenceType.CruiseAlertSpeed:
                     // The raw speed is assigned as the value instead of an index. It lines up
                     // with the speed-valued items InitializeBulkUSBSettings added, where 0 is
                     // "Off".
                     cruiseAlertComboEditor.Value = pref.Current;
                     break;
                  case PreferenceType.SpeedLimitSpeed:
                     speedLimitComboEditor.Value = pref.Current;
                     break;
                  case PreferenceType.Language:
                     if (pref.Current == 1)
                     {
                        languageOptions.Value = 1;
                        break;
                     }
                     languageOptions.Value = 0;
                     break;
                  case PreferenceType.DisplayColor:
                     // Amber, Red and Green map to 3, 2 and 1, the reverse of the order they are
                     // checked here. Anything else maps to 0.
                     switch ((DisplayColorSetting)pref.Current)
                     {
                        case DisplayColorSetting.Amber:
                           displayColorOptions.Value = 3;
                           break;
                        case DisplayColorSetting.Red:
                           displayColorOptions.Value = 2;
                           break;
                        case DisplayColorSetting.Green:
                           displayColorOptions.Value = 1;
                           break;
                        default:
                           displayColorOptions.Value = 0;
                           break;
                     }
                     break;
                  case PreferenceType.SpeedAlertMode:
                     if (pref.Current == 0)
                     {
                        speedAlertOptions.Value = 0;
                     }
                     else
                     {
                        speedAlertOptions.Value = 1;
                     }
                     break;
                  case PreferenceType.BandEnables:
                     // Each box tracks one bit of the mask: 1 is X, 4 is K, 8 is Ka, 16 is POP, 64
                     // is laser and 512 is TSR. For example, Current 13 (1+4+8) checks X, K and Ka
                     // and clears POP, laser and TSR. Narrow-band and other band boxes are not
                     // touched.
                     xBandCheckBox.Checked = (pref.Current & 1) != 0;
                     kBandCheckBox.Checked = (pref.Current & 4) != 0;
                     kaBandCheckBox.Checked = (pref.Current & 8) != 0;
                     popCheckBox.Checked = (pref.Current & 16) != 0;
                     laserCheckBox.Checked = (pref.Current & 64) != 0;
                     tsrCheckBox.Checked = (pref.Current & 512) != 0;
                     break;
                  case PreferenceType.MarkerEnables:
                     // Each marker box tracks one bit: 1024 is speed trap, 512 is speed camera, 64
                     // is red light, 128 is red-light speed camera, 8 is average speed and 2 is
                     // other. For example, 576 (512+64) checks only the speed camera and red light
                     // boxes.
                     speedTrapCheckEditor.Checked = (pref.Current & 1024) != 0;
                     speedCameraCheckEditor.Checked = (pref.Current & 512) != 0;
                     redLightCameraCheckEditor.Checked = (pref.Current & 64) != 0;
                     redLightSpeedCameraCheckEditor.Checked = (pref.Current & 128) != 0;
                     averageSpeedCamerasCheckEditor.Checked = (pref.Current & 8) != 0;
                     otherCheckEditor.Checked = (pref.Current & 2) != 0;
                     break;
               }
            }
         }
         // Requests a repaint of the settings panel, even when no preferences were read.
         settingsPanel.Invalidate();
      }
   }
}

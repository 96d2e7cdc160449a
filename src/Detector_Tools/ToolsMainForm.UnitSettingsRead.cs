/*
 * Reads a detector's stored settings bytes, decodes them into UnitSettings with the byte layout
 * that fits DeviceType, and pushes the decoded values into the settings form's controls. A
 * connected bulk USB link is handed to GetBulkUSBSettings, which does the whole job. Otherwise the
 * bytes come from a serial request or from a Passport.ReadEEPROM read whose offset and size depend
 * on the model. One if/else chain on DeviceType then decodes the bytes and sets three local flags.
 * Those flags later decide whether the Ku box, the marker boxes and a three-state laser box are
 * used. The display stage clamps each value to its control's range, maps speed values to combo
 * indexes and repaints the panel.
 */
using System;
using System.IO.Ports;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Drawing;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Microsoft.Win32;
using Tordarix.Messaging;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Automation;

namespace Detector_Tools
{
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// Returns true once the settings are shown. Returns false when too few bytes arrive, when
        /// the model has no decoding branch, or when any exception is thrown. SpeedLimit,
        /// DetectorBrand and BarGraphEnable are never assigned here, so the controls for them show
        /// whatever UnitSettings already held before the call.
        /// </summary>
        private bool GetUnitSettings()
        {
            // The try covers every read and every control update. An index past the end of a short
            // buffer, or a failed control lookup or cast, therefore lands in the catch and the
            // method returns false, with part of the form already updated.
            try
            {
                // When the bulk USB link is up, the method reports success straight after
                // GetBulkUSBSettings and never touches the byte buffer or anything below.
                if (cBulkUSB.Connected)
                {
                    GetBulkUSBSettings();
                    return true;
                }

                // The buffer starts empty rather than null. A serial read that leaves it untouched
                // then fails the length test below and returns false, instead of throwing on a
                // null array.
                byte[] settingsData = new byte[0];
                // addCruiseMarkers gates the Ku band box, addAvgSpeMarker gates the marker boxes,
                // and laser3Options switches the laser box to three states. Each decoding branch
                // overwrites all three before they are read.
                bool addCruiseMarkers = false;
                bool addAvgSpeMarker = false;
                bool laser3Options = false;
                // The byte source is tried in this order: PASSPORT and TORDARIX read 20 bytes at
                // offset 27, then an open serial link, then a 32-byte read at offset 2 for
                // TordarixRedLionXV, and finally 18 bytes at offset 2 for every other model.
                if (DeviceType == (int)ProductCode.PASSPORT || DeviceType == (int)ProductCode.TORDARIX)
                {
                    settingsData = Passport.ReadEEPROM(0, 27, 20);
                }
                else
                    if (cSerial != null && cSerial.Connected)
                    {
                        // A nonzero result from SerialSettings only shows a warning, and execution
                        // carries on with whatever settingsData holds. An empty buffer then fails
                        // the length check and the method returns false.
                        if (SerialSettings(true, ref settingsData) != 0)
                            MessageBox.Show(GetResourceValue("Obtain_Prefs_Error"), GetResourceValue("Obtain_Prefs_Title"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                        if (DeviceType == (int)ProductCode.TordarixRedLionXV)
                        {
                            // This model needs 32 bytes because its branch reads the language byte
                            // at index 29 of the same buffer.
                            settingsData = Passport.ReadEEPROM(0, 2, 32);
                        }
                        else
                        {
                            // 18 bytes cover the highest index most layouts read, which is index
                            // 16 for Volume in the V1 and Gemini layouts.
                            settingsData = Passport.ReadEEPROM(0, 2, 18);
                        }

                //Read in Settings
                if ((settingsData.Length >= 18) || //most detector types are 18 
                    ((DeviceType == (int)ProductCode.BLITZ//blitz is 16
                    || DeviceType == (int)ProductCode.AMPLIFIER// Amplifier is 16. 
                    || DeviceType == (int)ProductCode.CYCLONE
                    || DeviceType == (int)ProductCode.CONNEXION 
                    || DeviceType == (int)ProductCode.ELITEONE
                    || DeviceType == (int)ProductCode.ELITEONEE) && settingsData.Length == 16))
                {
                    // The length test above passes for 18 or more bytes from any model. It also
                    // passes for exactly 16 bytes from BLITZ, AMPLIFIER, CYCLONE, CONNEXION,
                    // ELITEONE or ELITEONEE. The X band box is moved to (12, 27) before any
                    // decoding, so it moves even when a later step returns false.
                    xBandCheckBox.Location = new System.Drawing.Point(12, 27);

                    // TORDARIX layout: bytes 6 to 8 are units, speed alert and auto-mute. Byte 9
                    // holds marker bits and byte 11 holds one band bit each, from X at bit 0 to
                    // TSR at bit 7.
                    if (DeviceType == (int)ProductCode.TordarixLiveWFWBand ||
                        DeviceType == (int)ProductCode.TordarixLive ||
                        DeviceType == (int)ProductCode.ESCORTLIVEGoLive || 
                        DeviceType == (int)ProductCode.ESCORTLIVEMini)
                    {
                        //TORDARIX
                        UnitSettings.Sensitivity = settingsData[0];
                        // Bytes 0 to 5 hold Sensitivity, Pilot, Brightness, Meter, GPS and Voice
                        // in the same order in every decoding branch of this chain. Only the bytes
                        // after them differ between layouts.
                        UnitSettings.Pilot = settingsData[1];
                        UnitSettings.Brightness = settingsData[2];
                        UnitSettings.Meter = settingsData[3];
                        UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                        UnitSettings.Voice = settingsData[5];
                        UnitSettings.Units = settingsData[6];
                        UnitSettings.SpeedAlert = settingsData[7];
                        UnitSettings.AutoMute = settingsData[8];

                        // Each marker is one bit of byte 9. The code shifts that bit down to bit
                        // 0, masks it with 0x01, and Convert.ToBoolean turns 1 into true. Example:
                        // 0x12 sets SpeedCamera (bit 1) and Camera (bit 4) and clears the other
                        // three.
                        UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[9] &
                            0x01);
                        UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[9] >> 1) &
                            0x01);
                        UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[9] >> 2) &
                            0x01);
                        UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[9] >> 3) &
                            0x01);
                        UnitSettings.MarkerEnables.Camera = Convert.ToBoolean((settingsData[9] >> 4) &
                            0x01);

                        // ZR3 reaches shifterModeOptions only when the laser box is two-state,
                        // which this branch selects.
                        UnitSettings.ZR3 = settingsData[13];

                        // Volume sits at byte 14 in this layout. The V1, Gemini and XV layouts
                        // keep it at byte 16.
                        UnitSettings.Volume = settingsData[14];

                        // Worked example: byte 11 = 0x35 sets bits 0, 2, 4 and 5. That gives X =
                        // 1, Ku = 0, K = 1, Ka = 0, POP = 1, SWS = 1, Laser = 0 and TSR = 0. Each
                        // band value stays an int of 0 or 1 and becomes a bool only when shown.
                        UnitSettings.BandEnables.X_Band = settingsData[11] & (1 << 0);
                        UnitSettings.BandEnables.Ku_Band = settingsData[11] >> 1 & 0x01;
                        UnitSettings.BandEnables.K_Band = settingsData[11] >> 2 & 0x01;
                        UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 3 & 0x01;
                        UnitSettings.BandEnables.POP = settingsData[11] >> 4 & 0x01;
                        UnitSettings.BandEnables.SWS = settingsData[11] >> 5 & 0x01;
                        UnitSettings.BandEnables.Laser = settingsData[11] >> 6 & 0x01;
                        UnitSettings.BandEnables.TSR = settingsData[11] >> 7 & 0x01;

                        // Only the plain TordarixLive shows the Ku band box. That box is driven by
                        // addCruiseMarkers further down.
                        if (DeviceType == (int)ProductCode.ESCORTLIVEGoLive ||
                        DeviceType == (int)ProductCode.TordarixLiveWFWBand || DeviceType == (int)ProductCode.ESCORTLIVEMini)
                        {
                            addCruiseMarkers = false;
                        }
                        else
                        {
                            addCruiseMarkers = true;
                        }
                        // A false laser3Options keeps the laser box two-state, so any nonzero
                        // Laser bit checks it, and ZR3 is shown through shifterModeOptions.
                        laser3Options = false;
                        addAvgSpeMarker = true;

                    }

                    else
                        if (DeviceType == (int)ProductCode.TordarixInterceptorCord)
                        {

                            //TORDARIX
                            UnitSettings.Sensitivity = settingsData[0];
                            // Bytes 0 to 14 use the same map as the branch above. This model
                            // differs only in its flags and in the extra language read at the end.
                            UnitSettings.Pilot = settingsData[1];
                            UnitSettings.Brightness = settingsData[2];
                            UnitSettings.Meter = settingsData[3];
                            UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                            UnitSettings.Voice = settingsData[5];
                            UnitSettings.Units = settingsData[6];
                            UnitSettings.SpeedAlert = settingsData[7];
                            UnitSettings.AutoMute = settingsData[8];

                            UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[9] &
                                0x01);
                            UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[9] >> 1) &
                                0x01);
                            UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[9] >> 2) &
                                0x01);
                            UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[9] >> 3) &
                                0x01);
                            UnitSettings.MarkerEnables.Camera = Convert.ToBoolean((settingsData[9] >> 4) &
                                0x01);

                            UnitSettings.ZR3 = settingsData[13];

                            UnitSettings.Volume = settingsData[14];

                            UnitSettings.BandEnables.X_Band = settingsData[11] & (1 << 0);
                            UnitSettings.BandEnables.Ku_Band = settingsData[11] >> 1 & 0x01;
                            UnitSettings.BandEnables.K_Band = settingsData[11] >> 2 & 0x01;
                            UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 3 & 0x01;
                            UnitSettings.BandEnables.POP = settingsData[11] >> 4 & 0x01;
                            UnitSettings.BandEnables.SWS = settingsData[11] >> 5 & 0x01;
                            UnitSettings.BandEnables.Laser = settingsData[11] >> 6 & 0x01;
                            UnitSettings.BandEnables.TSR = settingsData[11] >> 7 & 0x01;


                            // With three-state laser, the Laser bit (0 or 1) is later matched
                            // against LaserOptions members rather than converted to a bool, and
                            // ZR3 is not pushed to shifterModeOptions.
                            addCruiseMarkers = false;
                            addAvgSpeMarker = true;
                            laser3Options = true;

                            // settingsData is replaced by a 10-byte read at offset 22 and only its
                            // first byte is used. Nothing after the decoding chain reads
                            // settingsData, so dropping the first buffer here is harmless.
                            settingsData = Passport.ReadEEPROM(0, 22, 10);
                            UnitSettings.LanguageOptions = settingsData[0];
                        }
                    else
                        if (DeviceType == (int)ProductCode.V1
                        || (DeviceType == (int)ProductCode.Gemini && CurrentVersion[0].Minor > 27))
                        {
                            //TORDARIX
                            UnitSettings.Sensitivity = settingsData[0];
                            // This branch also takes a Gemini whose CurrentVersion[0].Minor is
                            // above 27, and the test checks Minor alone. A Gemini at Minor 28 gets
                            // this layout, while one at Minor 27 falls through to the Gemini and
                            // ESCORTLIVE branch below.
                            UnitSettings.Pilot = settingsData[1];
                            UnitSettings.Brightness = settingsData[2];
                            UnitSettings.Meter = settingsData[3];
                            UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                            UnitSettings.Voice = settingsData[5];
                            // In this layout byte 6 is AutoLearn and the markers move to byte 7.
                            // That pushes Units, SpeedAlert and AutoMute to bytes 8 to 10.
                            UnitSettings.AutoLearn = settingsData[6];

                            UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[7] &
                                0x01);
                            UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[7] >> 1) &
                                0x01);
                            UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[7] >> 2) &
                                0x01);
                            UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[7] >> 3) &
                                0x01);
                            UnitSettings.MarkerEnables.Camera = Convert.ToBoolean((settingsData[7] >> 4) &
                                0x01);
                            // Bit 5 adds the average speed camera marker, which the layouts read
                            // from byte 9 for the TordarixLive group do not carry.
                            UnitSettings.MarkerEnables.AvgSpeedCamera = Convert.ToBoolean((settingsData[7] >> 5) &
                                0x01);

                            UnitSettings.Units = settingsData[8];
                            UnitSettings.SpeedAlert = settingsData[9];
                            UnitSettings.AutoMute = settingsData[10];

                            UnitSettings.Volume = settingsData[16];

                            UnitSettings.BandEnables.X_Band = settingsData[11] &
                                0x01;
                            // Ku is forced to 0 because this layout has no Ku bit. Byte 11 carries
                            // X, K, three K narrows, Ka and the first two Ka narrows in bits 0 to
                            // 7, in that order.
                            UnitSettings.BandEnables.Ku_Band = 0;
                            UnitSettings.BandEnables.K_Band = settingsData[11] >> 1 &
                                0x01;
                            UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow1] = settingsData[11] >> 2 &
                                0x01;
                            UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow2] = settingsData[11] >> 3 &
                                0x01;
                            UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow3] = settingsData[11] >> 4 &
                                0x01;
                            UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 5 &
                                0x01;
                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1] = settingsData[11] >> 6 &
                                0x01;
                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow2] = settingsData[11] >> 7 &
                                0x01;
                            // Byte 12 fills eight consecutive Ka narrow slots starting at
                            // BandNarrow3, with bit i going to BandNarrow3 + i. Example: 0x81 sets
                            // the first and the last of those eight slots.
                            for (int i = 0; i < 8; i++)
                                UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow3 + i] = settingsData[12] >> i &
                                    0x01;
                            // Byte 13 holds POP at bit 0, SWS at bit 1 and RDR at bit 3. Bit 2 is
                            // not read.
                            UnitSettings.BandEnables.POP = settingsData[13] &
                                0x01;
                            UnitSettings.BandEnables.SWS = settingsData[13] >> 1 &
                                0x01;
                            UnitSettings.BandEnables.RDR = settingsData[13] >> 3 &
                                0x01;
                            // Laser takes the whole of byte 15, not a single bit. Its value can
                            // therefore match any LaserOptions case in the three-state display,
                            // and a value matching none shows as unchecked.
                            UnitSettings.BandEnables.Laser = settingsData[15];

                            addCruiseMarkers = false;
                            laser3Options = true;
                            addAvgSpeMarker = true;

                            // The cruise alert is kept at offset 2036, as the XV's; user alerts come
                            // from a separate 1-byte read at offset 2038.
                            UnitSettings.CruiseAlert = Passport.ReadEEPROM(0, 2036, 1)[0];
                            settingsData = Passport.ReadEEPROM(0, 2038, 1);
                            UnitSettings.UserAlerts = settingsData[0];

                            // Only V1 reads the language byte, a single byte at offset 31. A newer
                            // Gemini that takes this branch leaves LanguageOptions as it was, and
                            // the language selector is not set for Gemini further down.
                            if (DeviceType == (int)ProductCode.V1)
                                UnitSettings.LanguageOptions = Passport.ReadEEPROM(0, 31, 1)[0];
                        }
                        else
                            if (DeviceType == (int)ProductCode.Gemini ||
                                DeviceType == (int)ProductCode.ESCORTLIVE)
                            {
                                //TORDARIX
                                UnitSettings.Sensitivity = settingsData[0];
                                // Bytes 0 to 10, the marker bits and Volume follow the V1 layout.
                                // Only the band bits in bytes 11 to 13 are arranged differently.
                                UnitSettings.Pilot = settingsData[1];
                                UnitSettings.Brightness = settingsData[2];
                                UnitSettings.Meter = settingsData[3];
                                UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                                UnitSettings.Voice = settingsData[5];
                                UnitSettings.AutoLearn = settingsData[6];

                                UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[7] &
                                    0x01);
                                UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[7] >> 1) &
                                    0x01);
                                UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[7] >> 2) &
                                    0x01);
                                UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[7] >> 3) &
                                    0x01);
                                UnitSettings.MarkerEnables.Camera = Convert.ToBoolean((settingsData[7] >> 4) &
                                    0x01);
                                UnitSettings.MarkerEnables.AvgSpeedCamera = Convert.ToBoolean((settingsData[7] >> 5) &
                                    0x01);

                                UnitSettings.Units = settingsData[8];
                                UnitSettings.SpeedAlert = settingsData[9];
                                UnitSettings.AutoMute = settingsData[10];

                                UnitSettings.Volume = settingsData[16];

                                UnitSettings.BandEnables.X_Band = settingsData[11] &
                                    0x01;
                                UnitSettings.BandEnables.Ku_Band = 0;
                                UnitSettings.BandEnables.K_Band = settingsData[11] >> 1 &
                                    0x01;
                                UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 2 &
                                    0x01;
                                // `>>` binds looser than `+`, so the shift amount is 3 + i, and
                                // bits 3 to 7 of byte 11 fill five narrows from BandNarrow1.
                                // Example: 0x28 sets the slots for i = 0 (bit 3) and i = 2 (bit
                                // 5). The next loop puts bits 0 to 4 of byte 12 into five slots
                                // from BandNarrow6.
                                for (int i = 0; i < 5; i++)
                                    UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1 + i] = settingsData[11] >> 3 + i &
                                        0x01;
                                for (int i = 0; i < 5; i++)
                                    UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow6 + i] = settingsData[12] >> i &
                                        0x01;
                                // POP and SWS take bits 5 and 6 of byte 12, and RDR is bit 0 of
                                // byte 13. Bit 1 of byte 13 becomes TSR only for ESCORTLIVE, so a
                                // Gemini keeps its earlier TSR value.
                                UnitSettings.BandEnables.POP = settingsData[12] >> 5 &
                                    0x01;
                                UnitSettings.BandEnables.SWS = settingsData[12] >> 6 &
                                    0x01;
                                UnitSettings.BandEnables.RDR = settingsData[13] &
                                    0x01;
                                if (DeviceType == (int)ProductCode.ESCORTLIVE)
                                    UnitSettings.BandEnables.TSR = settingsData[13] >> 1 &
                                        0x01;
                                UnitSettings.BandEnables.Laser = settingsData[15];

                                addCruiseMarkers = false;
                                laser3Options = true;
                                addAvgSpeMarker = true;

                                // The cruise alert and user alert bytes come from the same offsets
                                // and separate reads as in the V1 branch.
                                UnitSettings.CruiseAlert = Passport.ReadEEPROM(0, 2036, 1)[0];
                                settingsData = Passport.ReadEEPROM(0, 2038, 1);
                                UnitSettings.UserAlerts = settingsData[0];
                            }
                            else
                                if (DeviceType == (int)ProductCode.TordarixRedLionXV)
                                {
                                    //TORDARIX
                                    UnitSettings.Sensitivity = settingsData[0];
                                    // Bytes 0 to 10 and Volume follow the V1 layout. All of these
                                    // values come from the 32-byte buffer read earlier for this
                                    // model.
                                    UnitSettings.Pilot = settingsData[1];
                                    UnitSettings.Brightness = settingsData[2];
                                    UnitSettings.Meter = settingsData[3];
                                    UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                                    UnitSettings.Voice = settingsData[5];
                                    UnitSettings.AutoLearn = settingsData[6];

                                    UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[7] &
                                        0x01);
                                    UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[7] >> 1) &
                                        0x01);
                                    UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[7] >> 2) &
                                        0x01);
                                    UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[7] >> 3) &
                                        0x01);
                                    UnitSettings.MarkerEnables.Camera = Convert.ToBoolean((settingsData[7] >> 4) &
                                        0x01);
                                    UnitSettings.MarkerEnables.AvgSpeedCamera = Convert.ToBoolean((settingsData[7] >> 5) &
                                        0x01);

                                    UnitSettings.Units = settingsData[8];
                                    UnitSettings.SpeedAlert = settingsData[9];
                                    UnitSettings.AutoMute = settingsData[10];

                                    UnitSettings.Volume = settingsData[16];

                                    // Index 29 exists only because this model's earlier read asked
                                    // for 32 bytes. An 18-byte buffer would throw here and return
                                    // false through the catch.
                                    UnitSettings.LanguageOptions = settingsData[29];

                                    UnitSettings.BandEnables.X_Band = settingsData[11] &
                                        0x01;
                                    UnitSettings.BandEnables.Ku_Band = 0;
                                    UnitSettings.BandEnables.K_Band = settingsData[11] >> 1 &
                                        0x01;
                                    UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow1] = settingsData[11] >> 2 &
                                        0x01;
                                    UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow2] = settingsData[11] >> 3 &
                                        0x01;
                                    UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow3] = settingsData[11] >> 4 &
                                        0x01;
                                    // Bits 0 to 5 of byte 11 are fixed across firmware: X, K,
                                    // three K narrows and K_Band_Mtr. Bits 6 and 7 and bytes 12
                                    // and 13 depend on the firmware version checked next.
                                    UnitSettings.BandEnables.K_Band_Mtr = settingsData[11] >> 5 &
                                        0x01;

                                    // Major 4 with Minor 39 to 48 uses this layout. For example,
                                    // 4.45 takes this branch, while 4.49 and 5.0 take the next
                                    // one. Versions below 4.39 match neither, so Ka, its narrows,
                                    // POP, SWS, RDR, Strelka, Mtr_Ct, Gatso and Laser keep their
                                    // earlier values.
                                    if (CurrentVersion[0].Major == 4 && CurrentVersion[0].Minor >= 39
                                        && CurrentVersion[0].Minor < 49)
                                    {
                                        // In this firmware range Strelka is bit 6 and Ka is bit 7
                                        // of byte 11. The ten Ka narrows then fill all of byte 12
                                        // plus bits 0 and 1 of byte 13.
                                        UnitSettings.BandEnables.Strelka = settingsData[11] >> 6 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 7 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1] = settingsData[12] &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow2] = settingsData[12] >> 1 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow3] = settingsData[12] >> 2 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow4] = settingsData[12] >> 3 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow5] = settingsData[12] >> 4 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow6] = settingsData[12] >> 5 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow7] = settingsData[12] >> 6 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow8] = settingsData[12] >> 7 &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow9] = settingsData[13] &
                                            0x01;
                                        UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow10] = settingsData[13] >> 1 &
                                            0x01;
                                        // POP, SWS and RDR sit at bits 2, 3 and 5 of byte 13. Bit
                                        // 4 is not read, and Laser again takes the whole of byte
                                        // 15.
                                        UnitSettings.BandEnables.POP = settingsData[13] >> 2 &
                                            0x01;
                                        UnitSettings.BandEnables.SWS = settingsData[13] >> 3 &
                                            0x01;
                                        UnitSettings.BandEnables.RDR = settingsData[13] >> 5 &
                                            0x01;
                                        UnitSettings.BandEnables.Laser = settingsData[15];
                                    }
                                    else
                                        if (CurrentVersion[0].Major > 4 || (CurrentVersion[0].Major == 4 && CurrentVersion[0].Minor >= 49))
                                        {
                                            // In newer firmware Ka moves down to bit 6 and its
                                            // first narrow to bit 7. Narrows 2 to 9 then fill byte
                                            // 12 and narrow 10 lands on bit 0 of byte 13. Byte 13
                                            // gains Strelka, Mtr_Ct and Gatso at bits 5 to 7, and
                                            // its bit 3 is not read.
                                            UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 6 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1] = settingsData[11] >> 7 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow2] = settingsData[12] &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow3] = settingsData[12] >> 1 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow4] = settingsData[12] >> 2 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow5] = settingsData[12] >> 3 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow6] = settingsData[12] >> 4 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow7] = settingsData[12] >> 5 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow8] = settingsData[12] >> 6 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow9] = settingsData[12] >> 7 &
                                                0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow10] = settingsData[13] &
                                                0x01;
                                            UnitSettings.BandEnables.POP = settingsData[13] >> 1 &
                                                0x01;
                                            UnitSettings.BandEnables.SWS = settingsData[13] >> 2 &
                                                0x01;
                                            UnitSettings.BandEnables.RDR = settingsData[13] >> 4 &
                                                0x01;
                                            UnitSettings.BandEnables.Strelka = settingsData[13] >> 5 &
                                                0x01;
                                            UnitSettings.BandEnables.Mtr_Ct = settingsData[13] >> 6 &
                                                0x01;
                                            UnitSettings.BandEnables.Gatso = settingsData[13] >> 7 &
                                                0x01;
                                            UnitSettings.BandEnables.Laser = settingsData[15];
                                        }

                                    addCruiseMarkers = false;
                                    laser3Options = true;
                                    addAvgSpeMarker = true;

                                    // One 3-byte read at offset 2036 replaces the two separate
                                    // reads of the V1 branch. Index 0 is CruiseAlert, index 2 is
                                    // UserAlerts, and index 1 is not used.
                                    settingsData = Passport.ReadEEPROM(0, 2036, 3);
                                    UnitSettings.CruiseAlert = settingsData[0];
                                    UnitSettings.UserAlerts = settingsData[2];
                                }
                                else
                                    if (DeviceType == (int)ProductCode.RedLion)
                                    {
                                        //TORDARIX
                                        UnitSettings.Sensitivity = settingsData[0];
                                        UnitSettings.Pilot = settingsData[1];
                                        UnitSettings.Brightness = settingsData[2];
                                        UnitSettings.Meter = settingsData[3];
                                        UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                                        UnitSettings.Voice = settingsData[5];
                                        // RedLion uses the TORDARIX byte order for 0 to 8 but stores
                                        // auto volume and auto power in bytes 14 and 15.
                                        UnitSettings.Units = settingsData[6];
                                        UnitSettings.SpeedAlert = settingsData[7];
                                        UnitSettings.AutoMute = settingsData[8];

                                        // In this layout speed trap is bit 3 and other is bit 4.
                                        // Bit 2 is skipped, and no Camera or AvgSpeedCamera marker
                                        // is set.
                                        UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[9] &
                                            0x01);
                                        UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[9] >> 1) &
                                            0x01);
                                        UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[9] >> 3) &
                                            0x01);
                                        UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[9] >> 4) &
                                            0x01);

                                        // Bytes 14 and 15 hold AutoVolume and AutoPower here, so
                                        // this model has no Volume byte. AutoVolume is only ever
                                        // compared against 0x55 further down.
                                        UnitSettings.AutoVolume = settingsData[14];
                                        UnitSettings.AutoPower = settingsData[15];
                                        UnitSettings.ZR3 = settingsData[13];

                                        // The K narrows are written straight to array indexes 0 to
                                        // 2, not through BandNarrows values. Bits 2 to 4 of byte
                                        // 11 fill them.
                                        UnitSettings.BandEnables.X_Band = settingsData[11] & (1 << 0);
                                        UnitSettings.BandEnables.K_Band = settingsData[11] >> 1 & 0x01;
                                        for (int i = 0; i < 3; i++)
                                            UnitSettings.BandEnables.K_Band_Narrows[i] = settingsData[11] >> (2 + i) & (1 << 0);
                                        // KPOP comes from bits 5 and 6 of byte 11. Both set gives
                                        // 2, bit 6 alone gives 1, and anything else, including bit
                                        // 5 alone, gives 0. Examples: 0x60 gives 2, 0x40 gives 1
                                        // and 0x20 gives 0.
                                        if (((settingsData[11] >> 5) & (1 << 0)) == 1 && ((settingsData[11] >> 6) & (1 << 0)) == 1)
                                            UnitSettings.BandEnables.KPOP = 2;
                                        else if (((settingsData[11] >> 5) & (1 << 0)) == 0 && ((settingsData[11] >> 6) & (1 << 0)) == 1)
                                            UnitSettings.BandEnables.KPOP = 1;
                                        else
                                            UnitSettings.BandEnables.KPOP = 0;

                                        UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 7 & 0x01;
                                        // In byte 12, bits 0 to 3 are Ka narrows 0 to 3, bit 4 is
                                        // POP, bit 5 is Laser and bit 6 is RDR. Because this
                                        // branch selects three-state laser, the 0 or 1 Laser bit
                                        // is matched against LaserOptions.
                                        for (int i = 0; i < 4; i++)
                                            UnitSettings.BandEnables.Ka_Band_Narrows[i] = settingsData[12] >> i & (1 << 0);
                                        UnitSettings.BandEnables.POP = settingsData[12] >> 4 & 0x01;
                                        UnitSettings.BandEnables.Laser = settingsData[12] >> 5 & 0x01;
                                        UnitSettings.BandEnables.RDR = settingsData[12] >> 6 & 0x01;


                                        addCruiseMarkers = false;
                                        laser3Options = true;
                                        addAvgSpeMarker = true;
                                    }
                                    //Begin Shivers
                                    else
                                        if (DeviceType == (int)ProductCode.Shivers ||
                                            DeviceType == (int)ProductCode.Speedbands)
                                        {
                                            //TORDARIX
                                            UnitSettings.Sensitivity = settingsData[0];
                                            // Byte 9 holds seven marker bits in bits 0 to 6,
                                            // including AvgSpeedCamera at bit 2 and Hov at bit 6.
                                            // Byte 10 is AutoPower and byte 14 is AutoVolume.
                                            UnitSettings.Pilot = settingsData[1];
                                            UnitSettings.Brightness = settingsData[2];
                                            UnitSettings.Meter = settingsData[3];
                                            UnitSettings.GPS = settingsData[4]; //Voice and GPS Options are different from Passport.
                                            UnitSettings.Voice = settingsData[5];
                                            UnitSettings.Units = settingsData[6];
                                            UnitSettings.SpeedAlert = settingsData[7];
                                            UnitSettings.AutoMute = settingsData[8];

                                            UnitSettings.MarkerEnables.RedLightCamera = Convert.ToBoolean(settingsData[9] &
                                                0x01);
                                            UnitSettings.MarkerEnables.SpeedCamera = Convert.ToBoolean((settingsData[9] >> 1) &
                                                0x01);
                                            UnitSettings.MarkerEnables.AvgSpeedCamera = Convert.ToBoolean((settingsData[9] >> 2) &
                                                0x01);
                                            UnitSettings.MarkerEnables.SpeedTrap = Convert.ToBoolean((settingsData[9] >> 3) &
                                                0x01);
                                            UnitSettings.MarkerEnables.Other = Convert.ToBoolean((settingsData[9] >> 4) &
                                                0x01);
                                            UnitSettings.MarkerEnables.Camera = Convert.ToBoolean((settingsData[9] >> 5) &
                                                0x01);
                                            UnitSettings.MarkerEnables.Hov = Convert.ToBoolean((settingsData[9] >> 6) &
                                                0x01);

                                            UnitSettings.AutoPower = settingsData[10];
                                            UnitSettings.ZR3 = settingsData[13];

                                            UnitSettings.AutoVolume = settingsData[14];

                                            // Byte 11 holds X, K, K narrows 0 to 2 (bits 2 to 4),
                                            // TSR at bit 5, Ka at bit 6 and Ka narrow 0 at bit 7.
                                            // Byte 12 continues with Ka narrows 1 to 3 at bits 0
                                            // to 2, then POP, Laser and RDR at bits 3 to 5.
                                            UnitSettings.BandEnables.X_Band = settingsData[11] & (1 << 0);
                                            UnitSettings.BandEnables.K_Band = settingsData[11] >> 1 & 0x01;
                                            for (int i = 0; i < 3; i++)
                                                UnitSettings.BandEnables.K_Band_Narrows[i] = settingsData[11] >> (2 + i) & (1 << 0);
                                            UnitSettings.BandEnables.TSR = settingsData[11] >> 5 &
                                                0x01;

                                            UnitSettings.BandEnables.Ka_Band = settingsData[11] >> 6 & 0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[0] = settingsData[11] >> 7 & 0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[1] = settingsData[12] & 0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[2] = settingsData[12] >> 1 & 0x01;
                                            UnitSettings.BandEnables.Ka_Band_Narrows[3] = settingsData[12] >> 2 & 0x01;
                                            UnitSettings.BandEnables.POP = settingsData[12] >> 3 & 0x01;
                                            UnitSettings.BandEnables.Laser = settingsData[12] >> 4 & 0x01;
                                            UnitSettings.BandEnables.RDR = settingsData[12] >> 5 & 0x01;

                                            addCruiseMarkers = false;
                                            laser3Options = false;
                                            addAvgSpeMarker = true;
                                        }
                                        //End Shivers
                                        else
                                        {
                                            // Any model without a decoding branch returns false
                                            // here. By this point the only control changed is
                                            // xBandCheckBox's location.
                                            return false;
                                        }

                    if (laser3Options)
                    {
                        // The Office2007 glyph and a black IndeterminateAppearance are set before
                        // any state is assigned. The indeterminate state then uses this look once
                        // the laser switch below selects it.
                        Infragistics.Win.Appearance a = new Infragistics.Win.Appearance();
                        a.ForeColor = System.Drawing.Color.Black;

                        laserCheckBox.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                        laserCheckBox.IndeterminateAppearance = a;
                    }
                }
                else
                {
                    // This branch is reached when the length test fails, for example after a
                    // failed serial read left the buffer empty.
                    return false;
                }

                //Spinning The Myriad Wheels
                if (UnitSettings.GPS < 2)
                    gpsOptions.Value = UnitSettings.GPS;
                else
                    gpsOptions.Value = 0;

                // Each option is shown only when it lies inside its control's range; otherwise the
                // control is set to 0. Sensitivity is bounded by the item count of
                // sensitivityOptions and the rest by fixed limits. Example: Brightness 7 fails the
                // < 5 test, so brightnessOptions shows 0. GPS above follows the same rule with a
                // limit of 2.
                if (UnitSettings.Sensitivity < sensitivityOptions.Items.Count)
                    sensitivityOptions.Value = UnitSettings.Sensitivity;
                else
                    sensitivityOptions.Value = 0;

                if (UnitSettings.Brightness < 5)
                    brightnessOptions.Value = UnitSettings.Brightness;
                else
                    brightnessOptions.Value = 0;

                if (UnitSettings.Pilot < 4)
                    pilotOptions.Value = UnitSettings.Pilot;
                else
                    pilotOptions.Value = 0;

                if (UnitSettings.SpeedAlert < 2)
                    speedAlertOptions.Value = UnitSettings.SpeedAlert;
                else
                    speedAlertOptions.Value = 0;

                // AutoLearn is decoded only by the V1, Gemini and XV branches. The other models
                // show the value UnitSettings already held, clamped to 0 or 1.
                if (UnitSettings.AutoLearn < 2)
                    autoLearnOptions.Value = UnitSettings.AutoLearn;
                else
                    autoLearnOptions.Value = 0;

                if (UnitSettings.Meter < 3)
                    meterOptions.Value = UnitSettings.Meter;
                else
                    meterOptions.Value = 0;

                if (UnitSettings.AutoMute < 2)
                    autoMuteOptions.Value = UnitSettings.AutoMute;
                else
                    autoMuteOptions.Value = 0;

                if (UnitSettings.Units < 2)
                    unitsOptions.Value = UnitSettings.Units;
                else
                    unitsOptions.Value = 0;

                if (UnitSettings.Voice < 2)
                    voiceOptions.Value = UnitSettings.Voice;
                else
                    voiceOptions.Value = 0;

                // BarGraphEnable is not decoded in this method, so this box shows the value
                // already held, clamped to 0 or 1.
                if (UnitSettings.BarGraphEnable < 2)
                    barGraphOptions.Value = UnitSettings.BarGraphEnable;
                else
                    barGraphOptions.Value = 0;

                // AutoPower is decoded only for RedLion and Shivers/Speedbands. Values 0 to 4 pass
                // through and anything higher shows 0.
                if (UnitSettings.AutoPower < 5)
                    autoPowerOptions.Value = UnitSettings.AutoPower;
                else
                    autoPowerOptions.Value = 0;

                // Only 0x55 has a case, and it hands autoVolumeGroupBox to RemoveSettingsControl.
                // Every other value leaves the group box in place and sets no value in it here.
                switch (UnitSettings.AutoVolume)
                {
                    case 0x55:
                        RemoveSettingsControl(autoVolumeGroupBox);
                        break;
                }

                //x1band
                xBandCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.X_Band);

                //kuband
                if (addCruiseMarkers)
                    kuBandCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ku_Band);

                //kband
                kBandCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band);


                //kaband
                kaBandCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band);

                //kaband narrows and angular separators
                if (DeviceType == (int)ProductCode.V1 ||
                    DeviceType == (int)ProductCode.Gemini ||
                    DeviceType == (int)ProductCode.ESCORTLIVE)
                {
                    // The null checks skip a group of boxes when its array was never allocated.
                    // These models do not decode K_Band_Mtr, Mtr_Ct or Strelka, so those three
                    // boxes show held values.
                    if (UnitSettings.BandEnables.Ka_Band_Narrows != null)
                    {
                        kaBandN1CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1]);
                        kaBandN2CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow2]);
                        kaBandN3CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow3]);
                        kaBandN4CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow4]);
                        kaBandN5CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow5]);
                        kaBandN6CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow6]);
                        kaBandN7CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow7]);
                        kaBandN8CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow8]);
                        kaBandN9CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow9]);
                        kaBandN10CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow10]);
                    }

                    if (UnitSettings.BandEnables.K_Band_Narrows != null)
                    {
                        kBandN1CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow1]);
                        kBandN2CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow2]);
                        kBandN3CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow3]);
                    }
                    kBandMCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Mtr);
                    kBandMtr_CTCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Mtr_Ct);
                    strelkaCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Strelka);
                }
                else if (DeviceType == (int)ProductCode.TordarixRedLionXV)
                {
                    // The XV fills the same narrow boxes but uses mtrctCheckBox for Mtr_Ct and
                    // adds gatsoCheckBox. On firmware below 4.39 the Ka values shown are whatever
                    // the arrays already held.
                    if (UnitSettings.BandEnables.Ka_Band_Narrows != null)
                    {
                        kaBandN1CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1]);
                        kaBandN2CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow2]);
                        kaBandN3CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow3]);
                        kaBandN4CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow4]);
                        kaBandN5CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow5]);
                        kaBandN6CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow6]);
                        kaBandN7CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow7]);
                        kaBandN8CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow8]);
                        kaBandN9CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow9]);
                        kaBandN10CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow10]);
                    }

                    if (UnitSettings.BandEnables.K_Band_Narrows != null)
                    {
                        kBandN1CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow1]);
                        kBandN2CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow2]);
                        kBandN3CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow3]);
                    }
                    kBandMCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Mtr);
                    mtrctCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Mtr_Ct);
                    gatsoCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Gatso);
                    strelkaCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Strelka);
                }
                else
                {
                    // The remaining models show Ka narrows only when the array holds exactly four
                    // entries. That matches the four narrows the RedLion and Shivers branches
                    // decode.
                    if (UnitSettings.BandEnables.Ka_Band_Narrows != null && UnitSettings.BandEnables.Ka_Band_Narrows.Length == 4)
                    {
                        kaBandN1CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow1]);
                        kaBandN2CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow2]);
                        kaBandN3CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow3]);
                        kaBandN4CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[(int)BandNarrows.BandNarrow4]);
                    }

                    if (UnitSettings.BandEnables.K_Band_Narrows != null && UnitSettings.BandEnables.K_Band_Narrows.Length == 3)
                    {
                        kaBandN5CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow1]);
                        kaBandN6CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow2]);
                        kaBandN7CheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[(int)BandNarrows.BandNarrow3]);
                    }
                }

                //popband
                popCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.POP);

                //switches
                swsCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.SWS);

                //radar
                rdrCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.RDR);

                // The TSR box is set for every model. Only the TordarixLive group, the interceptor
                // cord, ESCORTLIVE and Shivers/Speedbands decode a TSR bit; the others show the
                // held value.
                tsrCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.TSR);

                //laser
                if (laser3Options)
                {
                    // The three-state display shows the LaserKey_Remotes resource as its key text.
                    // The laser value is matched against LaserOptions members, and a value
                    // matching none shows as unchecked.
                    laserCheckBox.ThreeState = true;

                    bandsKeyFormattedTextEditor.Value = GetResourceValue("LaserKey_Remotes");

                    switch (UnitSettings.BandEnables.Laser)
                    {
                        case (int)LaserOptions.Off:
                            laserCheckBox.CheckState = CheckState.Unchecked;
                            break;
                        case (int)LaserOptions.On:
                            laserCheckBox.CheckState = CheckState.Checked;
                            break;
                        case (int)LaserOptions.Indeterminate:
                            laserCheckBox.CheckState = CheckState.Indeterminate;
                            break;
                        default:
                            laserCheckBox.CheckState = CheckState.Unchecked;
                            break;
                    }
                }
                else
                {
                    // The two-state display uses the LaserKey_Dash text, and any nonzero laser
                    // value checks the box. ZR3 reaches shifterModeOptions only here and in the
                    // named-control block below, and is clamped to 0 to 2.
                    laserCheckBox.ThreeState = false;
                    laserCheckBox.Checked = Convert.ToBoolean(UnitSettings.BandEnables.Laser);
                    bandsKeyFormattedTextEditor.Value = GetResourceValue("LaserKey_Dash");

                    if (UnitSettings.ZR3 < 3)
                        shifterModeOptions.Value = UnitSettings.ZR3;
                    else
                        shifterModeOptions.Value = 0;
                }

                // Models listed next get a second set of controls looked up by name with
                // Controls.Find through all child controls. The X and K lookups check for an empty
                // result. Later lookups index [0] directly, so a control that is not found throws
                // into the catch and the method returns false.
                Control[] ctls;

                if (DeviceType == (int)ProductCode.BLITZ ||
                    DeviceType == (int)ProductCode.AMPLIFIER ||
                    DeviceType == (int)ProductCode.ELITE ||
                    DeviceType == (int)ProductCode.CYCLONE)
                {
                    ctls = this.Controls.Find("chkXBand", true);
                    if (ctls != null && ctls.Length > 0)
                        ((UltraCheckEditor)ctls[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.X_Band);

                    ctls = this.Controls.Find("chkKBand", true);
                    if (ctls != null && ctls.Length > 0)
                        ((UltraCheckEditor)ctls[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band);

                    // chkKSegment is checked when any of the three K narrows is set, and only then
                    // are the three per-narrow boxes updated. Otherwise chkKSegment is cleared and
                    // those boxes keep their earlier state.
                    if (UnitSettings.BandEnables.K_Band_Narrows[0] == 1
                        || UnitSettings.BandEnables.K_Band_Narrows[1] == 1
                        || UnitSettings.BandEnables.K_Band_Narrows[2] == 1)
                    {
                        ((UltraCheckEditor)this.Controls.Find("chkKSegment", true)[0]).Checked = true;
                        ((UltraCheckEditor)this.Controls.Find("chkK1Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[0]);
                        ((UltraCheckEditor)this.Controls.Find("chkK2Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[1]);
                        ((UltraCheckEditor)this.Controls.Find("chkK3Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.K_Band_Narrows[2]);

                    }
                    else
                    {
                        ((UltraCheckEditor)this.Controls.Find("chkKSegment", true)[0]).Checked = false;
                    }

                    // A KPOP of 1 or 2 checks the matching radio button. Any other value clears
                    // both.
                    if (UnitSettings.BandEnables.KPOP == 1)
                    {
                        ((RadioButton)this.Controls.Find("rdKPOP1", true)[0]).Checked = true;
                    }
                    else if (UnitSettings.BandEnables.KPOP == 2)
                    {
                        ((RadioButton)this.Controls.Find("rdKPOP2", true)[0]).Checked = true;
                    }
                    else
                    {
                        ((RadioButton)this.Controls.Find("rdKPOP1", true)[0]).Checked = false;
                        ((RadioButton)this.Controls.Find("rdKPOP2", true)[0]).Checked = false;
                    }

                    ((UltraCheckEditor)this.Controls.Find("chkKaSw", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band);

                    // The Ka narrow group is turned on only when full Ka is off and at least one
                    // of the four narrows is set. With Ka on, chkKaNarrow is cleared and the
                    // narrow boxes are left untouched.
                    if (!Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band)
                        && (UnitSettings.BandEnables.Ka_Band_Narrows[0] == 1
                            || UnitSettings.BandEnables.Ka_Band_Narrows[1] == 1
                            || UnitSettings.BandEnables.Ka_Band_Narrows[2] == 1
                            || UnitSettings.BandEnables.Ka_Band_Narrows[3] == 1))
                    {
                        ((UltraCheckEditor)this.Controls.Find("chkKaNarrow", true)[0]).Checked = true;
                        ((UltraCheckEditor)this.Controls.Find("chkKa1Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[0]);
                        ((UltraCheckEditor)this.Controls.Find("chkKa2Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[1]);
                        ((UltraCheckEditor)this.Controls.Find("chkKa3Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[2]);
                        ((UltraCheckEditor)this.Controls.Find("chkKa4Band", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.Ka_Band_Narrows[3]);
                    }
                    else
                    {
                        ((UltraCheckEditor)this.Controls.Find("chkKaNarrow", true)[0]).Checked = false;
                    }

                    ((UltraCheckEditor)this.Controls.Find("chkKaPOP", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.POP);

                    ((UltraCheckEditor)this.Controls.Find("chkRDR", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.RDR);

                    ((UltraCheckEditor)this.Controls.Find("chkSWS", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.SWS);

                    ((UltraCheckEditor)this.Controls.Find("chkLaser", true)[0]).Checked = Convert.ToBoolean(UnitSettings.BandEnables.Laser);

                    if (UnitSettings.ZR3 < 3)
                        shifterModeOptions.Value = UnitSettings.ZR3;
                    else
                        shifterModeOptions.Value = 0;
                }

                // Every decoding branch that reaches this point sets addAvgSpeMarker to true. The
                // average speed box is loaded from data only for the models listed below, whose
                // branches decode that bit; all others get it cleared.
                if (addAvgSpeMarker)
                {
                    redLightCameraCheckEditor.Checked = UnitSettings.MarkerEnables.RedLightCamera;
                   
                    speedCameraCheckEditor.Checked = UnitSettings.MarkerEnables.SpeedCamera;
                    

                    speedTrapCheckEditor.Checked = UnitSettings.MarkerEnables.SpeedTrap;
                   

                    otherCheckEditor.Checked = UnitSettings.MarkerEnables.Other;
                   

                    if (DeviceType == (int)ProductCode.V1 ||
                        DeviceType == (int)ProductCode.ESCORTLIVE ||
                        DeviceType == (int)ProductCode.TordarixRedLionXV ||
                        DeviceType == (int)ProductCode.Gemini ||
                        DeviceType == (int)ProductCode.Speedbands ||
                        DeviceType == (int)ProductCode.Shivers)
                    {
                        averageSpeedCamerasCheckEditor.Checked = UnitSettings.MarkerEnables.AvgSpeedCamera;
                        
                    }
                    else
                    {
                        averageSpeedCamerasCheckEditor.Checked = false;
                        
                    }
                }

                // XV and X50 use a table that adds 20 and 25 before 30 and runs to 100, so index =
                // (value - 15) / 5. Example: 30 gives index 3 here but 1 in the other table. A
                // value not listed, such as 33, selects index 0.
                if (DeviceType == (int)ProductCode.TordarixRedLionXV || DeviceType == (int)ProductCode.TordarixRedLionX50)
                {
                    switch (UnitSettings.CruiseAlert)
                    {
                        case 0:
                            cruiseAlertComboEditor.SelectedIndex = 0;
                            break;
                        case 20:
                            cruiseAlertComboEditor.SelectedIndex = 1;
                            break;
                        case 25:
                            cruiseAlertComboEditor.SelectedIndex = 2;
                            break;
                        case 30:
                            cruiseAlertComboEditor.SelectedIndex = 3;
                            break;
                        case 35:
                            cruiseAlertComboEditor.SelectedIndex = 4;
                            break;
                        case 40:
                            cruiseAlertComboEditor.SelectedIndex = 5;
                            break;
                        case 45:
                            cruiseAlertComboEditor.SelectedIndex = 6;
                            break;
                        case 50:
                            cruiseAlertComboEditor.SelectedIndex = 7;
                            break;
                        case 55:
                            cruiseAlertComboEditor.SelectedIndex = 8;
                            break;
                        case 60:
                            cruiseAlertComboEditor.SelectedIndex = 9;
                            break;
                        case 65:
                            cruiseAlertComboEditor.SelectedIndex = 10;
                            break;
                        case 70:
                            cruiseAlertComboEditor.SelectedIndex = 11;
                            break;
                        case 75:
                            cruiseAlertComboEditor.SelectedIndex = 12;
                            break;
                        case 80:
                            cruiseAlertComboEditor.SelectedIndex = 13;
                            break;
                        case 85:
                            cruiseAlertComboEditor.SelectedIndex = 14;
                            break;
                        case 90:
                            cruiseAlertComboEditor.SelectedIndex = 15;
                            break;
                        case 95:
                            cruiseAlertComboEditor.SelectedIndex = 16;
                            break;
                        case 100:
                            cruiseAlertComboEditor.SelectedIndex = 17;
                            break;
                        default:
                            cruiseAlertComboEditor.SelectedIndex = 0;
                            break;
                    }
                }
                else
                {
                    // The other models start at 30 and stop at 95, so index = (value - 25) / 5.
                    // Example: 95 gives (95 - 25) / 5 = 14. Zero and any unlisted value select
                    // index 0.
                    switch (UnitSettings.CruiseAlert)
                    {
                        case 0:
                            cruiseAlertComboEditor.SelectedIndex = 0;
                            break;
                        case 30:
                            cruiseAlertComboEditor.SelectedIndex = 1;
                            break;
                        case 35:
                            cruiseAlertComboEditor.SelectedIndex = 2;
                            break;
                        case 40:
                            cruiseAlertComboEditor.SelectedIndex = 3;
                            break;
                        case 45:
                            cruiseAlertComboEditor.SelectedIndex = 4;
                            break;
                        case 50:
                            cruiseAlertComboEditor.SelectedIndex = 5;
                            break;
                        case 55:
                            cruiseAlertComboEditor.SelectedIndex = 6;
                            break;
                        case 60:
                            cruiseAlertComboEditor.SelectedIndex = 7;
                            break;
                        case 65:
                            cruiseAlertComboEditor.SelectedIndex = 8;
                            break;
                        case 70:
                            cruiseAlertComboEditor.SelectedIndex = 9;
                            break;
                        case 75:
                            cruiseAlertComboEditor.SelectedIndex = 10;
                            break;
                        case 80:
                            cruiseAlertComboEditor.SelectedIndex = 11;
                            break;
                        case 85:
                            cruiseAlertComboEditor.SelectedIndex = 12;
                            break;
                        case 90:
                            cruiseAlertComboEditor.SelectedIndex = 13;
                            break;
                        case 95:
                            cruiseAlertComboEditor.SelectedIndex = 14;
                            break;
                        default:
                            cruiseAlertComboEditor.SelectedIndex = 0;
                            break;
                    }
                }

                // SpeedLimit uses the same 30 to 95 table as the second cruise alert switch. It is
                // not decoded in this method, so it reflects the value UnitSettings already held.
                switch (UnitSettings.SpeedLimit)
                {
                    case 0:
                        speedLimitComboEditor.SelectedIndex = 0;
                        break;
                    case 30:
                        speedLimitComboEditor.SelectedIndex = 1;
                        break;
                    case 35:
                        speedLimitComboEditor.SelectedIndex = 2;
                        break;
                    case 40:
                        speedLimitComboEditor.SelectedIndex = 3;
                        break;
                    case 45:
                        speedLimitComboEditor.SelectedIndex = 4;
                        break;
                    case 50:
                        speedLimitComboEditor.SelectedIndex = 5;
                        break;
                    case 55:
                        speedLimitComboEditor.SelectedIndex = 6;
                        break;
                    case 60:
                        speedLimitComboEditor.SelectedIndex = 7;
                        break;
                    case 65:
                        speedLimitComboEditor.SelectedIndex = 8;
                        break;
                    case 70:
                        speedLimitComboEditor.SelectedIndex = 9;
                        break;
                    case 75:
                        speedLimitComboEditor.SelectedIndex = 10;
                        break;
                    case 80:
                        speedLimitComboEditor.SelectedIndex = 11;
                        break;
                    case 85:
                        speedLimitComboEditor.SelectedIndex = 12;
                        break;
                    case 90:
                        speedLimitComboEditor.SelectedIndex = 13;
                        break;
                    case 95:
                        speedLimitComboEditor.SelectedIndex = 14;
                        break;
                    default:
                        speedLimitComboEditor.SelectedIndex = 0;
                        break;
                }

                // This bound uses <=, so 10 is accepted, unlike the strict < limits above.
                // Anything above 10 shows 0.
                if (UnitSettings.DetectorBrand <= 10)
                    detectorBrandOptionSet.Value = UnitSettings.DetectorBrand;
                else
                    detectorBrandOptionSet.Value = 0;

                // Only 0xAA passes through; every other byte, including 0, shows as 0xFF. The
                // control therefore only ever receives one of these two values.
                if (UnitSettings.UserAlerts == 0xAA)
                    userAlertsOptions.Value = (byte)0xAA;
                else
                    userAlertsOptions.Value = (byte)0xFF;

                // V1, XV and the interceptor cord decode a language byte. Other models leave the
                // language selector unchanged.
                if (DeviceType == (int)ProductCode.V1 || DeviceType == (int)ProductCode.TordarixRedLionXV
                    || DeviceType == (int)ProductCode.TordarixInterceptorCord)
                    languageOptions.Value = UnitSettings.LanguageOptions;

                // Invalidate makes settingsPanel repaint after all the control changes. Success is
                // reported only after every control above has been set without an exception.
                settingsPanel.Invalidate();
                return true;
            }
            catch (Exception ex)
            {
                // The exception, m_strCompleteSN and the current method's name go to
                // IMessage.HandleException, and its result is passed to SendToDesktop. Execution
                // then falls through to the final return false.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod()
                    , ex), true);
            }
            // This line is reached only from the catch, because every other path returns earlier.
            return false;
        }
    }
}

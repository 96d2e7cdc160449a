using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Net;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NavDarLibrary;
using PassportLibrary;
using Tordarix.BulkUSBLibrary;
using Tordarix.DetectorTools.Resources;
using Tordarix.SerialLibrary;

namespace Detector_Tools
{
    /// <summary>
    /// The main window's construction, state, device arrival and the page, progress, settings and
    /// encryption helpers the job code calls.
    /// </summary>
    public partial class ToolsMainForm : Form
    {
        private static string ModuleName = "Detector Tools";
        // Tries of each step of a HID unit's loader handshake.
        private const int MAX_RETRIES = 10;

        // The workers run one at a time; the record workers name it through the class.
        private static BackgroundWorker backgroundWorker;

        // The unit links. They are made before the window so its messages can reach them.
        private ISerialDevice cSerial = new ISerialDevice();
        private IBulkUSBDevice cBulkUSB = new IBulkUSBDevice();
        private NavDarDevice NavDar = new NavDarDevice();
        private PassportDevice Passport = new PassportDevice();
        private ConnectForm ConnectForm = new ConnectForm();

        // The connected unit: its device type (the last one used while none is connected), its
        // serial number, and the state of the job running on it.
        private byte DeviceType;
        private string m_strCompleteSN = string.Empty;
        private bool PassportBusy;
        private int m_nDBValidationType;
        private string m_strCurrentDBDate = string.Empty;
        private byte LastDatabaseType;
        private Progress m_stProgress = new Progress();
        private byte[] m_baScratch = new byte[0];
        private Control.ControlCollection m_cCtrls;

        // A HID unit's processors, and the newest version of each processor type.
        private ProcessorInfo[] Processors = new ProcessorInfo[0];
        private CStructs.VersionInfo[] CurrentVersion = new CStructs.VersionInfo[8];

        // Versions by part: the newest available (Current) and, for the PASSPORT iQ, the unit's own.
        private Hashtable m_htCurrentQiVer = new Hashtable();
        private Hashtable m_htCurrentBulkUSBVer = new Hashtable();
        private Hashtable m_htCurrentIQVer = new Hashtable();
        private Hashtable m_htIQVer = new Hashtable();

        // The location records of a HID unit's flash: bytes per record, records per page and
        // pages of records; the link sets them from the unit's flash.
        private int PackedRecordSize;
        private int RecordsPerPage;
        private int NumRecordPages;

        // The antenna's loader, sent ahead of fast programming. It is a binary the sources do not
        // hold; empty until it is supplied.
        private static readonly byte[] AntennaLoadFunction = new byte[0];

        private DeviceSettings UnitSettings;

        // The settings page by model: which option groups are shown (in this order) and which
        // bands are on by default (shown bold).
        private UltraGroupBox[] Options_All, Options_GX65, Options_Diablo, Options_GX65NoKU, Options_STiRPlus,
            Options_STiRPlusMtr, Options_GX998, Options_BulkUSB;
        private UltraCheckEditor[] BandSettings_All, BandDefaults_GX65, BandDefaults_Diablo, BandDefaults_GX65NoKU,
            BandDefaults_STiRPlus, BandDefaults_STiRPlusNA, BandDefaults_STiRPlusMtr, BandDefaults_GX998,
            BandDefaults_BulkUSB, BandDefaults_Passport;

        public ToolsMainForm()
        {
            InitializeComponent();
            components = new Container();
            components.Add(cSerial);
            components.Add(cBulkUSB);
            components.Add(NavDar);
            components.Add(ConnectForm);

            Options_All = new[] { pilotGroupBox, markerGroupBox, speedAlertGroupBox, autoLearnGroupBox, meterGroupBox,
                autoVolumeGroupBox, autoMuteGroupBox, autoPowerGroupBox, unitsGroupBox, voiceGroupBox, bandsGroupBox, gpsGroupBox,
                powerOnGroupBox, brightnessGroupBox, languageGroupBox, sensitivityGroupBox, shifterModeGroupBox, userAlertsGroupBox,
                cruiseAlertGroupBox, speedLimitGroupBox, displayColorGroupBox, alertTonesGroupBox, barGraphEnableGroupBox,
                detectorBrandGroupBox };
            Options_GX65 = new[] { pilotGroupBox, markerGroupBox, autoLearnGroupBox, meterGroupBox, autoMuteGroupBox,
                autoPowerGroupBox, unitsGroupBox, voiceGroupBox, bandsGroupBox, gpsGroupBox, brightnessGroupBox, sensitivityGroupBox,
                cruiseAlertGroupBox, speedLimitGroupBox };
            Options_GX65NoKU = Options_GX65;
            Options_Diablo = new[] { pilotGroupBox, markerGroupBox, autoLearnGroupBox, meterGroupBox, autoMuteGroupBox,
                unitsGroupBox, voiceGroupBox, bandsGroupBox, gpsGroupBox, brightnessGroupBox, languageGroupBox, sensitivityGroupBox };
            Options_STiRPlus = new[] { pilotGroupBox, markerGroupBox, speedAlertGroupBox, autoLearnGroupBox, meterGroupBox,
                autoMuteGroupBox, unitsGroupBox, voiceGroupBox, bandsGroupBox, gpsGroupBox, brightnessGroupBox, sensitivityGroupBox,
                shifterModeGroupBox, userAlertsGroupBox, cruiseAlertGroupBox, speedLimitGroupBox };
            Options_STiRPlusMtr = new[] { pilotGroupBox, markerGroupBox, speedAlertGroupBox, autoLearnGroupBox, meterGroupBox,
                autoMuteGroupBox, unitsGroupBox, voiceGroupBox, bandsGroupBox, gpsGroupBox, brightnessGroupBox, languageGroupBox,
                sensitivityGroupBox, shifterModeGroupBox, userAlertsGroupBox, cruiseAlertGroupBox, speedLimitGroupBox,
                displayColorGroupBox };
            Options_GX998 = new[] { pilotGroupBox, markerGroupBox, autoLearnGroupBox, meterGroupBox, autoMuteGroupBox,
                autoPowerGroupBox, unitsGroupBox, voiceGroupBox, bandsGroupBox, gpsGroupBox, brightnessGroupBox, sensitivityGroupBox,
                shifterModeGroupBox };
            Options_BulkUSB = new UltraGroupBox[0];

            BandSettings_All = new[] { xBandCheckBox, kuBandCheckBox, kBandCheckBox, kBandN1CheckBox, kBandN2CheckBox,
                kBandN3CheckBox, kBandMCheckBox, kPulseCheckBox, strelkaCheckBox, kaBandCheckBox, kaSuperWideCheckBox,
                kaBandN1CheckBox, kaBandN2CheckBox, kaBandN3CheckBox, kaBandN4CheckBox, kaBandN5CheckBox, kaBandN6CheckBox,
                kaBandN7CheckBox, kaBandN8CheckBox, kaBandN9CheckBox, kaBandN10CheckBox, popCheckBox, swsCheckBox, tsrCheckBox,
                laserCheckBox, rdrCheckBox, kBandMtr_CTCheckBox, mtrctCheckBox, gatsoCheckBox };
            UltraCheckEditor[] kaNarrows = { kaBandN1CheckBox, kaBandN2CheckBox, kaBandN3CheckBox, kaBandN4CheckBox,
                kaBandN5CheckBox, kaBandN6CheckBox, kaBandN7CheckBox, kaBandN8CheckBox, kaBandN9CheckBox, kaBandN10CheckBox };
            UltraCheckEditor[] kNarrows = { kBandN1CheckBox, kBandN2CheckBox, kBandN3CheckBox };
            BandDefaults_GX65 = new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, laserCheckBox, tsrCheckBox };
            BandDefaults_GX65NoKU = new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, laserCheckBox };
            BandDefaults_Diablo = new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, popCheckBox, swsCheckBox, laserCheckBox };
            BandDefaults_STiRPlusNA = Join(new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, laserCheckBox }, kaNarrows);
            BandDefaults_STiRPlus = Join(BandDefaults_STiRPlusNA, kNarrows);
            BandDefaults_STiRPlusMtr = Join(Join(new[] { xBandCheckBox, kBandCheckBox, kBandMCheckBox, mtrctCheckBox,
                kaBandCheckBox, laserCheckBox, gatsoCheckBox }, kNarrows), kaNarrows);
            BandDefaults_GX998 = new[] { xBandCheckBox, kBandCheckBox, kaBandN5CheckBox, kaBandN6CheckBox, kaBandN7CheckBox,
                kaBandCheckBox, kaBandN1CheckBox, kaBandN2CheckBox, kaBandN3CheckBox, kaBandN4CheckBox, popCheckBox,
                laserCheckBox, rdrCheckBox };
            BandDefaults_BulkUSB = new UltraCheckEditor[0];
            BandDefaults_Passport = new UltraCheckEditor[0];

            AllowSerialUnits();
            cSerial.OnDeviceArrived += DeviceArrived;
            cSerial.OnDeviceRemoved += DeviceRemoved;
            cBulkUSB.OnDeviceArrived += DeviceArrived;
            cBulkUSB.OnDeviceRemoved += DeviceRemoved;
            NavDar.OnDeviceArrived += DeviceArrived;
            NavDar.OnDeviceRemoved += DeviceRemoved;
        }

        private static UltraCheckEditor[] Join(UltraCheckEditor[] first, UltraCheckEditor[] second)
        {
            UltraCheckEditor[] joined = new UltraCheckEditor[first.Length + second.Length];
            first.CopyTo(joined, 0);
            second.CopyTo(joined, first.Length);
            return joined;
        }

        /// <summary>
        /// Registers the window with the links, which connects a unit that is already there (no
        /// arrival message comes for it), and sets the window up for that unit or for none.
        /// </summary>
        private void ToolsMainForm_Load(object sender, EventArgs e)
        {
            cSerial.RegisterHandle(this.Handle);
            cBulkUSB.RegisterHandle(this);
            NavDar.RegisterHandle(this.Handle);

            if (cSerial.Connected || cBulkUSB.Connected || NavDar.Connected || Passport.Connected)
                DeviceArrived(this, EventArgs.Empty);
            else
                NoDeviceFound();
        }

        /// <summary>Hands device change messages on to the links that watch for them.</summary>
        protected override void WndProc(ref Message m)
        {
            cSerial.ParseMessages(ref m);
            NavDar.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// A unit was connected: the pages are laid out for it and its serial number is checked.
        /// </summary>
        private void DeviceArrived(object sender, EventArgs e)
        {
            WaitMouseCursor(true);
            IdentifyDevice();
            Properties.Settings.Default.LastDeviceType = DeviceType;

            serialNumberLabel.Text = "S/N: " + m_strCompleteSN;
            serialNumberLabel.Visible = true;
            ConnectForm.deviceInfoLabel.Appearance.ForeColor = Color.Black;
            ConnectForm.deviceInfoLabel.Text = GetUnitName(DeviceType);
            ConnectForm.okButton.Enabled = true;

            // A HID unit's option lists are built for its model; the layout then picks their first values.
            if (Passport.Connected)
            {
                CreatePilotOptions(DeviceType);
                CreateMeterOptions();
                CreateShifterOptions();
                CreateSensitivityOptions(DeviceType);
            }
            InitPreferences(DeviceType);
            InitTabs(DeviceType);
            // A bulk unit's page shows the preferences it reports, which InitializeSettings lays
            // out, with the unit's values.
            if (cBulkUSB.Connected)
            {
                InitializeBulkUSBSettings();
                GetBulkUSBSettings();
            }
            InitializeSettings(DeviceType);
            DefaultTabView(DeviceType);

            ValidateSerialNumber();
            WaitMouseCursor(false);
        }

        private void DeviceRemoved(object sender, EventArgs e)
        {
            NoDeviceFound();
        }

        #region Jobs the pages start

        /// <summary>
        /// Location database update: the newest database for the unit's subscription goes to the
        /// update worker of the unit's link.
        /// </summary>
        private void updateDatabaseButton_Click(object sender, EventArgs e)
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy)
                return;
            try
            {
                ChangeButtonEnables(false);
                WaitMouseCursor(true);
                byte[] database = GetDatabaseFile();

                backgroundWorker = new BackgroundWorker();
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(UpdateProgressBar);
                if (DeviceType == (byte)Tordarix.ETP.DEVICE_TYPES_SUPPORTED.PATRIOT)
                {
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateSQLiteDatabaseCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(UpdateSQLiteDatabase);
                }
                else if (cSerial.Connected && cSerial.HasDatabase)
                {
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateQiDatabaseCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(UpdateQiDatabase);
                }
                else if (cBulkUSB.Connected && cBulkUSB.HasDatabase)
                {
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateBulkUSBDatabaseCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(UpdateBulkUSBDatabase);
                }
                else
                {
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateDatabaseCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(UpdateDatabase);
                }
                PassportBusy = true;
                backgroundWorker.RunWorkerAsync(database);
            }
            catch (Exception exc)
            {
                Tordarix.Messaging.IMessage.SendToDesktop(Tordarix.Messaging.IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDownloading") + GetResourceValue("Update_ErrorRestart"),
                    GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ChangeButtonEnables(true);
                WaitMouseCursor(false);
            }
        }

        /// <summary>Restores the locations of a location file to the unit.</summary>
        private void uploadButton_Click(object sender, EventArgs e)
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy)
                return;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = GetResourceValue("Upload_FileTitle");
            openFileDialog.Filter = GetResourceValue("FileFilter_TrueLock");
            openFileDialog.InitialDirectory = InitialDirectory;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK
                && MessageBox.Show(this, GetResourceValue("Upload_Question"), GetResourceValue("Upload_QuestionCaption"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                backgroundWorker = new BackgroundWorker();
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(UpdateProgressBar);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UploadCompleted);
                backgroundWorker.DoWork += new DoWorkEventHandler(UploadRecords);
                PassportBusy = true;
                ChangeButtonEnables(false);
                WaitMouseCursor(true);
                backgroundWorker.RunWorkerAsync(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Reads a settings file made by Export back: a bulk unit restores its own backup; for
        /// the other units the page takes the file's values, if the file is for the unit's model.
        /// </summary>
        private void importSettingsButton_Click(object sender, EventArgs e)
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy)
                return;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = GetResourceValue("OpenSettings_FileTitle");
            openFileDialog.Filter = GetResourceValue("FileFilter_9500Settings");
            openFileDialog.InitialDirectory = InitialDirectory;
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                if (cBulkUSB.Connected)
                {
                    cBulkUSB.RestorePreferences(openFileDialog.FileName, DeviceType);
                    GetUnitSettings();
                }
                else if (!ReadSettingsFile(File.ReadAllBytes(openFileDialog.FileName)))
                {
                    MessageBox.Show(this, GetResourceValue("Prefs_InvalidFile"), GetResourceValue("Prefs_InvalidTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                statusBarLabel.Text = GetResourceValue("Prefs_ReadComplete");
                statusBarLabel.Refresh();
            }
            catch (Exception exc)
            {
                Tordarix.Messaging.IMessage.SendToDesktop(Tordarix.Messaging.IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                MessageBox.Show(this, GetResourceValue("Prefs_CorruptFile"), GetResourceValue("Prefs_CorruptTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the values of an exported settings file on the page. The file must start with the
        /// unit's model byte and the settings marker, and hold its model's whole layout.
        /// </summary>
        private bool ReadSettingsFile(byte[] data)
        {
            object[] layout = SettingsFileLayout(DeviceType);
            if (layout == null || data.Length < 2 + layout.Length || data[0] != DeviceType || data[1] != XenonParser.SETTINGS)
                return false;
            for (int i = 0; i < layout.Length; i++)
            {
                byte value = data[2 + i];
                if (layout[i] is UltraOptionSet)
                    ((UltraOptionSet)layout[i]).Value = value;
                else if (layout[i] is UltraComboEditor)
                    ((UltraComboEditor)layout[i]).SelectedIndex = value;
                else if (layout[i] is UltraCheckEditor)
                    ((UltraCheckEditor)layout[i]).CheckState = (CheckState)value;
                else
                {
                    Control[][] flags = (Control[][])layout[i];
                    for (int bit = 0; bit < flags.Length; bit++)
                    {
                        foreach (Control control in flags[bit])
                        {
                            if (control is RadioButton)
                                ((RadioButton)control).Checked = (value & (1 << bit)) != 0;
                            else
                                ((CheckBox)control).Checked = (value & (1 << bit)) != 0;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// What a model's settings file holds after its model byte and settings marker, in the
        /// order exportSettingsButton_Click writes it: an option's value, a list's index, the
        /// laser's three states (the laser box), or a byte of flags (the boxes of each bit from
        /// bit 0). Null for a model that has no settings file.
        /// </summary>
        private object[] SettingsFileLayout(byte Device)
        {
            Func<string, Control> Band = name => Controls.Find(name, true)[0];
            Func<Control[], Control[][]> Flags = boxes => Array.ConvertAll(boxes, box => box == null ? new Control[0] : new[] { box });
            Control[][] markers = Flags(new Control[] { speedTrapCheckEditor, speedCameraCheckEditor, redLightCameraCheckEditor, otherCheckEditor });
            Control[][] markersAvg = Flags(new Control[] { speedTrapCheckEditor, speedCameraCheckEditor, redLightCameraCheckEditor,
                otherCheckEditor, averageSpeedCamerasCheckEditor });
            object[] optionsA = { sensitivityOptions, brightnessOptions, gpsOptions, pilotOptions, speedAlertOptions, meterOptions,
                autoMuteOptions, unitsOptions, voiceOptions };
            object[] optionsC = { sensitivityOptions, brightnessOptions, pilotOptions, gpsOptions, autoLearnOptions, speedAlertOptions,
                meterOptions, autoMuteOptions, unitsOptions, voiceOptions };
            object[] optionsE = { sensitivityOptions, brightnessOptions, gpsOptions, pilotOptions, speedAlertOptions, meterOptions,
                autoMuteOptions, autoPowerOptions, unitsOptions, voiceOptions };
            Func<object[], object[], object[]> Join = (first, rest) => { object[] all = new object[first.Length + rest.Length]; first.CopyTo(all, 0); rest.CopyTo(all, first.Length); return all; };

            switch (Device)
            {
                case XenonParser.TORDARIX_3000_MD:
                case XenonParser.RADAR_360R:
                case XenonParser.PASSPORT_PLUS:
                case XenonParser.TORDARIX_3000_MD_DEMO:
                    return Join(optionsA, new object[] { Flags(new Control[] { xBandCheckBox, kuBandCheckBox, kBandCheckBox, kaBandCheckBox,
                        popCheckBox, swsCheckBox, laserCheckBox }), markers, shifterModeOptions });
                case XenonParser.JAVELIN:
                    return Join(optionsA, new object[] { Flags(new Control[] { xBandCheckBox, kuBandCheckBox, kBandCheckBox, kaBandCheckBox,
                        popCheckBox, swsCheckBox, laserCheckBox, tsrCheckBox }), markers, shifterModeOptions, languageOptions });
                case XenonParser.COBRA_XRS_9470_US:
                case XenonParser.COBRA_XRS_9470_C:
                case XenonParser.COBRA_XRS_9470_D:
                    Control[][] first = Flags(new Control[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, null, null, kaBandN1CheckBox, kaBandN2CheckBox, null });
                    first[7] = new Control[] { kaBandN3CheckBox, kaBandN4CheckBox, kaBandN5CheckBox };
                    object[] cobra = Join(optionsC, new object[] { first, Flags(new Control[] { kaBandN6CheckBox, kaBandN7CheckBox, kaBandN8CheckBox,
                        kaBandN9CheckBox, kaBandN10CheckBox, popCheckBox, swsCheckBox }), Flags(new Control[] { rdrCheckBox }), laserCheckBox, markersAvg });
                    return Device == XenonParser.COBRA_XRS_9470_C ? Join(cobra, new object[] { languageOptions }) : cobra;
                case XenonParser.COBRA_XRS_9570_US:
                    return Join(optionsC, new object[] { Flags(new Control[] { xBandCheckBox, kBandCheckBox, kBandN1CheckBox, kBandN2CheckBox,
                        kBandN3CheckBox, kBandMCheckBox, kaBandCheckBox, kaBandN1CheckBox }), Flags(new Control[] { kaBandN2CheckBox, kaBandN3CheckBox,
                        kaBandN4CheckBox, kaBandN5CheckBox, kaBandN6CheckBox, kaBandN7CheckBox, kaBandN8CheckBox, kaBandN9CheckBox }),
                        Flags(new Control[] { kaBandN10CheckBox, popCheckBox, swsCheckBox, null, rdrCheckBox, strelkaCheckBox }), laserCheckBox,
                        markersAvg, languageOptions, cruiseAlertComboEditor, userAlertsOptions });
                case XenonParser.COBRA_XRS_9470_USM:
                    return Join(optionsE, new object[] { Flags(new[] { Band("chkXBand"), Band("chkKBand"), Band("chkK1Band"), Band("chkK2Band"),
                        Band("chkK3Band"), Band("rdKPOP1"), Band("rdKPOP2"), Band("chkKaSw") }), Flags(new[] { Band("chkKa1Band"), Band("chkKa2Band"),
                        Band("chkKa3Band"), Band("chkKa4Band"), Band("chkKaPOP"), Band("chkLaser"), Band("chkRDR") }), markers, shifterModeOptions });
                case 33:
                case 34:
                    return Join(optionsE, new object[] { Flags(new Control[] { xBandCheckBox, kBandCheckBox, kaBandN5CheckBox, kaBandN6CheckBox,
                        kaBandN7CheckBox, tsrCheckBox, kaBandCheckBox, kaBandN1CheckBox }), Flags(new Control[] { kaBandN2CheckBox, kaBandN3CheckBox,
                        kaBandN4CheckBox, popCheckBox, laserCheckBox, rdrCheckBox }), markers, shifterModeOptions });
            }
            return null;
        }

        #endregion

        #region Pages and buttons

        /// <summary>
        /// Shows the tabs of the jobs the unit has: the PASSPORT iQ has its own settings page and
        /// no preferences page, police data is read from HID units, and Bluetooth devices are
        /// cleared on Bluetooth units. A serial or bulk unit without a database has no database
        /// or location pages, a serial unit without settings no preferences page, and locations
        /// are restored to HID units only. With no known unit every tab is shown.
        /// </summary>
        private void InitTabs(byte Device)
        {
            bool known = Device != 0;
            bool iq = Device == (byte)Tordarix.ETP.DEVICE_TYPES_SUPPORTED.PATRIOT;
            bool noDatabase = (cSerial.Connected && !cSerial.HasDatabase) || (cBulkUSB.Connected && !cBulkUSB.HasDatabase);

            mainTabPageControl.Tabs["LocationDatabase"].Visible = !noDatabase;
            mainTabPageControl.Tabs["UserLocations"].Visible = !noDatabase;
            uploadButton.Visible = Passport.Connected || !(cSerial.Connected || cBulkUSB.Connected || NavDar.Connected);
            mainTabPageControl.Tabs["Preferences"].Visible = !iq && !(cSerial.Connected && !cSerial.HasSettings);
            mainTabPageControl.Tabs["PoliceData"].Visible = !known || (!iq && !cSerial.Connected && !cBulkUSB.Connected && Device != 51);
            mainTabPageControl.Tabs["IQSettings"].Visible = !known || iq;
            mainTabPageControl.Tabs["Bluetooth"].Visible = !known || (cSerial.Connected && cSerial.HasBluetooth) || cBulkUSB.Connected;
        }

        /// <summary>Opens the window on the firmware update page.</summary>
        private void DefaultTabView(byte Device)
        {
            mainTabPageControl.SelectedTab = mainTabPageControl.Tabs["SoftwareUpdate"];
        }

        /// <summary>Enables or disables every job button, so no second job starts while one runs.</summary>
        private void ChangeButtonEnables(bool Enable)
        {
            foreach (UltraButton button in new[] { updateButton, btnForceUpdates, updateDatabaseButton, downloadButton,
                uploadButton, eraseButton, downloadSettingsButton, uploadSettingsButton, exportSettingsButton,
                importSettingsButton, resetSettingsButton, policeDataDownloadButton, policeDataEraseButton, settingsButton,
                settingsRestoreButton, btnClearTrusted })
            {
                button.Enabled = Enable;
            }
        }

        /// <summary>The unit's model name, or "Unknown Device" for a device type no model has.</summary>
        private string GetUnitName(byte Device)
        {
            if (Device == (byte)Tordarix.ETP.DEVICE_TYPES_SUPPORTED.PATRIOT)
                return "PASSPORT iQ";
            if (cSerial.Connected && !string.IsNullOrEmpty(cSerial.DevicePublicName))
                return cSerial.DevicePublicName;
            if (cBulkUSB.Connected)
                return cBulkUSB.DeviceName;
            if (Enum.IsDefined(typeof(Connection.GXUSBProductID), Device))
                return ((Connection.GXUSBProductID)Device).ToString().Replace('_', ' ');
            return "Unknown Device";
        }

        /// <summary>Sounds the system beep before an error message.</summary>
        public static bool MessageBeep(uint uType)
        {
            SystemSounds.Beep.Play();
            return true;
        }

        #endregion

        #region Progress

        /// <summary>A worker's progress: the bar's position and, when it sends one, the step shown in the status bar.</summary>
        private void UpdateProgressBar(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
            if (e.UserState != null)
            {
                statusBarLabel.Text = e.UserState.ToString();
                statusBarLabel.Refresh();
            }
        }

        /// <summary>A serial unit's progress, as a count of its total.</summary>
        private void BackgroundProgress(int nProgress, int nMax)
        {
            if (nMax > 0 && progressBar.Maximum != nMax)
                progressBar.Maximum = nMax;
            backgroundWorker.ReportProgress(nProgress);
        }

        /// <summary>A bulk unit's progress, scaled to the bar the worker set up, with the worker's step.</summary>
        private void BulkUSBProgress(string step, int nProgress, int nMax)
        {
            int value = nMax > 0 ? (int)((long)nProgress * progressBar.Maximum / nMax) : 0;
            backgroundWorker.ReportProgress(value, m_stProgress.Status);
        }

        #endregion

        #region Settings

        /// <summary>
        /// Puts the settings page to its defaults: each option takes its bold (default) item, each
        /// band its bold state, each marker is on, and cruise alert is off. The unit's own defaults
        /// are then written from the page.
        /// </summary>
        private void SetDefaults()
        {
            foreach (UltraGroupBox group in Options_All)
            {
                foreach (Control control in group.Controls)
                {
                    UltraOptionSet options = control as UltraOptionSet;
                    if (options == null || options.Items.Count == 0)
                        continue;
                    options.CheckedIndex = 0;
                    for (int i = 0; i < options.Items.Count; i++)
                    {
                        if (options.Items[i].Appearance.FontData.Bold == DefaultableBoolean.True)
                        {
                            options.CheckedIndex = i;
                            break;
                        }
                    }
                }
            }

            foreach (UltraCheckEditor band in BandSettings_All)
                band.CheckState = band.Appearance.FontData.Bold == DefaultableBoolean.True ? CheckState.Checked : CheckState.Unchecked;
            // Models 32 and 33 show the Band8500ciPlusIntl control in place of the band boxes.
            if (bandsGroupBox.Controls.Count > 0 && bandsGroupBox.Controls[0] is Band8500ciPlusIntl)
                SetBandDefaults(bandsGroupBox.Controls[0]);
            foreach (UltraCheckEditor marker in new[] { speedTrapCheckEditor, speedCameraCheckEditor, redLightCameraCheckEditor,
                otherCheckEditor, averageSpeedCamerasCheckEditor, redLightSpeedCameraCheckEditor, hovLaneCameraCheckEditor })
            {
                marker.Checked = true;
            }

            if (cruiseAlertComboEditor.Items.Count > 0)
                cruiseAlertComboEditor.SelectedIndex = 0;
            if (speedLimitComboEditor.Items.Count > 9)
                speedLimitComboEditor.SelectedIndex = 9;
        }

        /// <summary>Puts the band control's boxes and K POP choice to their bold (default) states.</summary>
        private static void SetBandDefaults(Control Parent)
        {
            foreach (Control control in Parent.Controls)
            {
                if (control is UltraCheckEditor)
                    ((UltraCheckEditor)control).CheckState = ((UltraCheckEditor)control).Appearance.FontData.Bold == DefaultableBoolean.True
                        ? CheckState.Checked : CheckState.Unchecked;
                else if (control is RadioButton)
                    ((RadioButton)control).Checked = control.Font.Bold;
                SetBandDefaults(control);
            }
        }

        /// <summary>Reads (Read true) or writes a serial unit's settings bytes; 0 on success.</summary>
        private int SerialSettings(bool Read, ref byte[] Settings)
        {
            return Read ? cSerial.GetSettings(ref Settings) : cSerial.SetSettings(Settings);
        }

        /// <summary>Starts the link to the unit again after it stopped answering.</summary>
        private void ResetUnit()
        {
            if (cSerial.Connected)
                cSerial.ResetConnection();
            else if (cBulkUSB.Connected)
            {
                cBulkUSB.Disconnect();
                cBulkUSB.Connect();
            }
            else if (Passport.Connected)
                Passport.Connect();
        }

        #endregion

        #region Versions and images

        /// <summary>
        /// Compares a processor's version on the unit with the newest one: the major number first,
        /// then the minor. A unit newer in either is "newer".
        /// </summary>
        private UPDATE_OPTIONS IsProcessorUpToDate(CStructs.VersionInfo Device, CStructs.VersionInfo Newest)
        {
            if (Device.Major < Newest.Major)
                return UPDATE_OPTIONS.DeviceMajorOlder;
            if (Device.Major > Newest.Major || Device.Minor > Newest.Minor)
                return UPDATE_OPTIONS.DeviceMinorNewer;
            return Device.Minor < Newest.Minor ? UPDATE_OPTIONS.DeviceMinorOlder : UPDATE_OPTIONS.Current;
        }

        /// <summary>
        /// Sizes a firmware image to the flash of the chip whose signature is given: the second
        /// signature byte 0x9n means 2^n KB. An image for an unknown chip is left as it is.
        /// </summary>
        private void ResizeFirmware(byte[] Signature, ref byte[] Firmware)
        {
            if (Signature != null && Signature.Length > 1 && (Signature[1] & 0xF0) == 0x90)
                Array.Resize(ref Firmware, 1024 << (Signature[1] & 0x0F));
        }

        /// <summary>Writes a 16-bit number low byte first at the offset.</summary>
        private void WriteNumberToBuffer(ref byte[] Buffer, int Offset, short Number)
        {
            Buffer[Offset] = (byte)(Number & 0xFF);
            Buffer[Offset + 1] = (byte)((Number >> 8) & 0xFF);
        }

        #endregion

        #region Encryption and web services

        // The web services take the serial number and their text arguments encrypted with the
        // string key, and send their errors back the same way.
        private string EncryptSerial(string SerialNumber)
        {
            return IEncryption.EncryptString(SerialNumber, Tordarix.DetectorTools.Constants.STRING_PASSWORD);
        }

        private string EncryptString(string Text)
        {
            return IEncryption.EncryptString(Text, Tordarix.DetectorTools.Constants.STRING_PASSWORD);
        }

        private string DecryptString(string Text)
        {
            return IEncryption.DecryptString(Text, Tordarix.DetectorTools.Constants.STRING_PASSWORD);
        }

        /// <summary>Encrypts a PASSPORT iQ settings archive with the settings file key.</summary>
        private byte[] EncryptIQFile(byte[] Data, string Key)
        {
            return IEncryption.EncryptFile(Data, Key);
        }

        private byte[] DecryptIQFile(byte[] Data, string Key)
        {
            return IEncryption.DecryptFile(Data, Key);
        }

        /// <summary>The tools web service.</summary>
        private DT_WS.DTInterim GetWSConnection
        {
            get { return WSConnection(Properties.Resources.URL_Tool_WS, Properties.Resources.WSCredsPass); }
        }

        /// <summary>The tools web service of the second division, which checks subscriptions.</summary>
        private DT_WS.DTInterim GetBelWSConnection
        {
            get { return WSConnection(Properties.Resources.URL_Tool_WS_BEL, Properties.Resources.WSBCredsPass); }
        }

        private static DT_WS.DTInterim WSConnection(string url, string password)
        {
            DT_WS.DTInterim ws = new DT_WS.DTInterim();
            ws.Url = url + Properties.Resources.WS_Tool;
            ws.Credentials = new NetworkCredential(Properties.Resources.WSCredsUser, password);
            ws.PreAuthenticate = true;
            return ws;
        }

        #endregion
    }
}

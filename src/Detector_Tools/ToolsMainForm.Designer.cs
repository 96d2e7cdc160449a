namespace Detector_Tools
{
    partial class ToolsMainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem45 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem48 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem49 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem50 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem51 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem52 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem53 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem54 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem55 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem56 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem57 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem58 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem59 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem60 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem61 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem62 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem63 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem64 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem65 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem66 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem67 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem68 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem69 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem70 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem71 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem72 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem73 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem74 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem75 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem76 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem77 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem78 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem79 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem80 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem81 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem82 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem83 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem84 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem85 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem86 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem87 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem88 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem89 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem90 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.connectedPictureBox = new System.Windows.Forms.PictureBox();
            this.serialNumberLabel = new Infragistics.Win.Misc.UltraLabel();
            this.mainTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.progressBar = new WorkerProgressBar();
            this.statusBarLabel = new Infragistics.Win.Misc.UltraLabel();
            this.softwareUpdateTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.locationDatabaseTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.userLocationsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.preferencesTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.policeDataTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.iqSettingsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.bluetoothTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.updateButton = new Infragistics.Win.Misc.UltraButton();
            this.btnForceUpdates = new Infragistics.Win.Misc.UltraButton();
            this.updateDatabaseButton = new Infragistics.Win.Misc.UltraButton();
            this.downloadButton = new Infragistics.Win.Misc.UltraButton();
            this.uploadButton = new Infragistics.Win.Misc.UltraButton();
            this.eraseOptionsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.eraseTrueLocksCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseOthersCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseRedLightsCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseRedLightsDBCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseSpeedCamerasCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseSpeedCamerasDBCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseSpeedTrapsCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseSpeedTrapsDBCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseAverageSpeedCamerasCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseRedLightSpeedCamerasCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseHovLaneCamerasCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseAirPatrolCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.eraseButton = new Infragistics.Win.Misc.UltraButton();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.pilotGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.pilotOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.pilotHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.pilotInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.markerGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.speedTrapCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.speedCameraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.redLightCameraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.otherCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.averageSpeedCamerasCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.redLightSpeedCameraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.hovLaneCameraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.markerHeadingFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.markerInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.markerKeyFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.speedAlertGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.speedAlertOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.autoLearnGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.autoLearnOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.meterGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.meterOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.meterHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.meterInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.autoVolumeGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.autoVolumeOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.autoMuteGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.autoMuteOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.autoPowerGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.autoPowerOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.autoPowerHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.autoPowerInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.unitsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.unitsOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.voiceGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.voiceOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.bandsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.xBandCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kBandCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.popCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.swsCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.laserCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tsrCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kBandMtr_CTCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.mtrctCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gatsoCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kuBandCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kPulseCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaSuperWideCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kBandMCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.strelkaCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.rdrCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kBandN1CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kBandN2CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kBandN3CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN1CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN2CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN3CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN4CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN5CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN6CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN7CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN8CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN9CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.kaBandN10CheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.bandsHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.bandsInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.bandsKeyFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.gpsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.gpsOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.powerOnGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.brightnessGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.brightnessOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.languageGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.languageOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.sensitivityGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.sensitivityOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.sensHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.sensInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.shifterModeGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.shifterModeOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.shifterHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.shifterInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.userAlertsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.userAlertsOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.cruiseAlertGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.cruiseAlertComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cruiseAlertHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.cruiseAlertInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.speedLimitGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.speedLimitComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.speedLimitHeaderFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.speedLimitInfoFormattedTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.displayColorGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.displayColorOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.alertTonesGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.alertTonesOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.barGraphEnableGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.barGraphOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.detectorBrandGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.detectorBrandOptionSet = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.defaultLabel = new Infragistics.Win.Misc.UltraLabel();
            this.devicePreferencesUnitLabel = new Infragistics.Win.Misc.UltraLabel();
            this.downloadSettingsButton = new Infragistics.Win.Misc.UltraButton();
            this.uploadSettingsButton = new Infragistics.Win.Misc.UltraButton();
            this.fileLabel = new Infragistics.Win.Misc.UltraLabel();
            this.exportSettingsButton = new Infragistics.Win.Misc.UltraButton();
            this.importSettingsButton = new Infragistics.Win.Misc.UltraButton();
            this.defaultsLabel = new Infragistics.Win.Misc.UltraLabel();
            this.resetSettingsButton = new Infragistics.Win.Misc.UltraButton();
            this.policeDataDownloadButton = new Infragistics.Win.Misc.UltraButton();
            this.policeDataEraseButton = new Infragistics.Win.Misc.UltraButton();
            this.settingsButton = new Infragistics.Win.Misc.UltraButton();
            this.settingsRestoreButton = new Infragistics.Win.Misc.UltraButton();
            this.btnClearTrusted = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.connectedPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabPageControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseOptionsGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseTrueLocksCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseOthersCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseRedLightsCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseRedLightsDBCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedCamerasCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedCamerasDBCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedTrapsCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedTrapsDBCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseAverageSpeedCamerasCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseRedLightSpeedCamerasCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseHovLaneCamerasCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseAirPatrolCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrapCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedCameraCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redLightCameraCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.averageSpeedCamerasCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redLightSpeedCameraCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hovLaneCameraCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerHeadingFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerKeyFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedAlertGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedAlertOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoLearnGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoLearnOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoVolumeGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoVolumeOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoMuteGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoMuteOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xBandCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.swsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsrCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandMtr_CTCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtrctCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gatsoCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kuBandCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kPulseCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaSuperWideCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandMCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.strelkaCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdrCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandN1CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandN2CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandN3CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN1CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN2CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN3CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN4CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN5CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN6CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN7CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN8CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN9CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN10CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsKeyFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivityGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivityOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterModeGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterModeOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userAlertsGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userAlertsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitHeaderFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitInfoFormattedTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayColorGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayColorOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertTonesGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertTonesOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barGraphEnableGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barGraphOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorBrandGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorBrandOptionSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePreferencesUnitLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultsLabel)).BeginInit();
            this.mainTabPageControl.SuspendLayout();
            this.softwareUpdateTabPage.SuspendLayout();
            this.locationDatabaseTabPage.SuspendLayout();
            this.userLocationsTabPage.SuspendLayout();
            this.preferencesTabPage.SuspendLayout();
            this.policeDataTabPage.SuspendLayout();
            this.iqSettingsTabPage.SuspendLayout();
            this.bluetoothTabPage.SuspendLayout();
            this.eraseOptionsGroupBox.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.pilotGroupBox.SuspendLayout();
            this.markerGroupBox.SuspendLayout();
            this.speedAlertGroupBox.SuspendLayout();
            this.autoLearnGroupBox.SuspendLayout();
            this.meterGroupBox.SuspendLayout();
            this.autoVolumeGroupBox.SuspendLayout();
            this.autoMuteGroupBox.SuspendLayout();
            this.autoPowerGroupBox.SuspendLayout();
            this.unitsGroupBox.SuspendLayout();
            this.voiceGroupBox.SuspendLayout();
            this.bandsGroupBox.SuspendLayout();
            this.gpsGroupBox.SuspendLayout();
            this.powerOnGroupBox.SuspendLayout();
            this.brightnessGroupBox.SuspendLayout();
            this.languageGroupBox.SuspendLayout();
            this.sensitivityGroupBox.SuspendLayout();
            this.shifterModeGroupBox.SuspendLayout();
            this.userAlertsGroupBox.SuspendLayout();
            this.cruiseAlertGroupBox.SuspendLayout();
            this.speedLimitGroupBox.SuspendLayout();
            this.displayColorGroupBox.SuspendLayout();
            this.alertTonesGroupBox.SuspendLayout();
            this.barGraphEnableGroupBox.SuspendLayout();
            this.detectorBrandGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // connectedPictureBox
            // 
            this.connectedPictureBox.Location = new System.Drawing.Point(12, 8);
            this.connectedPictureBox.Size = new System.Drawing.Size(200, 56);
            this.connectedPictureBox.Image = Properties.Resources.Connected_None;
            this.connectedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.connectedPictureBox.TabStop = false;
            this.connectedPictureBox.Name = "connectedPictureBox";
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.Location = new System.Drawing.Point(230, 26);
            this.serialNumberLabel.Size = new System.Drawing.Size(260, 20);
            this.serialNumberLabel.TabIndex = 1;
            this.serialNumberLabel.Text = "S/N: ";
            this.serialNumberLabel.UseAppStyling = false;
            this.serialNumberLabel.Visible = false;
            this.serialNumberLabel.Name = "serialNumberLabel";
            // 
            // mainTabPageControl
            // 
            this.mainTabPageControl.Location = new System.Drawing.Point(12, 72);
            this.mainTabPageControl.Size = new System.Drawing.Size(776, 548);
            this.mainTabPageControl.TabIndex = 2;
            this.mainTabPageControl.UseAppStyling = false;
            this.mainTabPageControl.Name = "mainTabPageControl";
            this.mainTabPageControl.Controls.Add(this.softwareUpdateTabPage);
            this.mainTabPageControl.Controls.Add(this.locationDatabaseTabPage);
            this.mainTabPageControl.Controls.Add(this.userLocationsTabPage);
            this.mainTabPageControl.Controls.Add(this.preferencesTabPage);
            this.mainTabPageControl.Controls.Add(this.policeDataTabPage);
            this.mainTabPageControl.Controls.Add(this.iqSettingsTabPage);
            this.mainTabPageControl.Controls.Add(this.bluetoothTabPage);
            ultraTab1.Key = "SoftwareUpdate";
            ultraTab1.TabPage = this.softwareUpdateTabPage;
            ultraTab1.Text = "Software Update";
            ultraTab2.Key = "LocationDatabase";
            ultraTab2.TabPage = this.locationDatabaseTabPage;
            ultraTab2.Text = "Location Database";
            ultraTab3.Key = "UserLocations";
            ultraTab3.TabPage = this.userLocationsTabPage;
            ultraTab3.Text = "User Locations";
            ultraTab4.Key = "Preferences";
            ultraTab4.TabPage = this.preferencesTabPage;
            ultraTab4.Text = "Preferences";
            ultraTab5.Key = "PoliceData";
            ultraTab5.TabPage = this.policeDataTabPage;
            ultraTab5.Text = "Police Data";
            ultraTab6.Key = "IQSettings";
            ultraTab6.TabPage = this.iqSettingsTabPage;
            ultraTab6.Text = "PASSPORT iQ Settings";
            ultraTab7.Key = "Bluetooth";
            ultraTab7.TabPage = this.bluetoothTabPage;
            ultraTab7.Text = "Bluetooth";
            this.mainTabPageControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7});
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 626);
            this.progressBar.Size = new System.Drawing.Size(776, 16);
            this.progressBar.TabIndex = 3;
            this.progressBar.Name = "progressBar";
            // 
            // statusBarLabel
            // 
            this.statusBarLabel.Location = new System.Drawing.Point(12, 646);
            this.statusBarLabel.Size = new System.Drawing.Size(776, 20);
            this.statusBarLabel.TabIndex = 4;
            this.statusBarLabel.Text = "";
            this.statusBarLabel.UseAppStyling = false;
            this.statusBarLabel.Name = "statusBarLabel";
            // 
            // softwareUpdateTabPage
            // 
            this.softwareUpdateTabPage.Location = new System.Drawing.Point(1, 22);
            this.softwareUpdateTabPage.Size = new System.Drawing.Size(772, 524);
            this.softwareUpdateTabPage.Name = "softwareUpdateTabPage";
            this.softwareUpdateTabPage.Controls.Add(this.updateButton);
            this.softwareUpdateTabPage.Controls.Add(this.btnForceUpdates);
            // 
            // locationDatabaseTabPage
            // 
            this.locationDatabaseTabPage.Location = new System.Drawing.Point(1, 22);
            this.locationDatabaseTabPage.Size = new System.Drawing.Size(772, 524);
            this.locationDatabaseTabPage.Name = "locationDatabaseTabPage";
            this.locationDatabaseTabPage.Controls.Add(this.updateDatabaseButton);
            // 
            // userLocationsTabPage
            // 
            this.userLocationsTabPage.Location = new System.Drawing.Point(1, 22);
            this.userLocationsTabPage.Size = new System.Drawing.Size(772, 524);
            this.userLocationsTabPage.Name = "userLocationsTabPage";
            this.userLocationsTabPage.Controls.Add(this.downloadButton);
            this.userLocationsTabPage.Controls.Add(this.uploadButton);
            this.userLocationsTabPage.Controls.Add(this.eraseOptionsGroupBox);
            this.userLocationsTabPage.Controls.Add(this.eraseButton);
            // 
            // preferencesTabPage
            // 
            this.preferencesTabPage.Location = new System.Drawing.Point(1, 22);
            this.preferencesTabPage.Size = new System.Drawing.Size(772, 524);
            this.preferencesTabPage.Name = "preferencesTabPage";
            this.preferencesTabPage.Controls.Add(this.settingsPanel);
            // 
            // policeDataTabPage
            // 
            this.policeDataTabPage.Location = new System.Drawing.Point(1, 22);
            this.policeDataTabPage.Size = new System.Drawing.Size(772, 524);
            this.policeDataTabPage.Name = "policeDataTabPage";
            this.policeDataTabPage.Controls.Add(this.policeDataDownloadButton);
            this.policeDataTabPage.Controls.Add(this.policeDataEraseButton);
            // 
            // iqSettingsTabPage
            // 
            this.iqSettingsTabPage.Location = new System.Drawing.Point(1, 22);
            this.iqSettingsTabPage.Size = new System.Drawing.Size(772, 524);
            this.iqSettingsTabPage.Name = "iqSettingsTabPage";
            this.iqSettingsTabPage.Controls.Add(this.settingsButton);
            this.iqSettingsTabPage.Controls.Add(this.settingsRestoreButton);
            // 
            // bluetoothTabPage
            // 
            this.bluetoothTabPage.Location = new System.Drawing.Point(1, 22);
            this.bluetoothTabPage.Size = new System.Drawing.Size(772, 524);
            this.bluetoothTabPage.Name = "bluetoothTabPage";
            this.bluetoothTabPage.Controls.Add(this.btnClearTrusted);
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(24, 24);
            this.updateButton.Size = new System.Drawing.Size(170, 34);
            this.updateButton.TabIndex = 5;
            this.updateButton.Text = LanguageResource.GetResourceString("Update_Label");
            this.updateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.updateButton.UseAppStyling = false;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            this.updateButton.Name = "updateButton";
            // 
            // btnForceUpdates
            // 
            this.btnForceUpdates.Location = new System.Drawing.Point(24, 70);
            this.btnForceUpdates.Size = new System.Drawing.Size(170, 34);
            this.btnForceUpdates.TabIndex = 6;
            this.btnForceUpdates.Text = LanguageResource.GetResourceString("UpdateAll_Label");
            this.btnForceUpdates.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnForceUpdates.UseAppStyling = false;
            this.btnForceUpdates.Click += new System.EventHandler(this.btnForceUpdates_Click);
            this.btnForceUpdates.Name = "btnForceUpdates";
            // 
            // updateDatabaseButton
            // 
            this.updateDatabaseButton.Location = new System.Drawing.Point(24, 24);
            this.updateDatabaseButton.Size = new System.Drawing.Size(170, 34);
            this.updateDatabaseButton.TabIndex = 7;
            this.updateDatabaseButton.Text = "Update database";
            this.updateDatabaseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.updateDatabaseButton.UseAppStyling = false;
            this.updateDatabaseButton.Click += new System.EventHandler(this.updateDatabaseButton_Click);
            this.updateDatabaseButton.Name = "updateDatabaseButton";
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(24, 24);
            this.downloadButton.Size = new System.Drawing.Size(170, 34);
            this.downloadButton.TabIndex = 8;
            this.downloadButton.Text = LanguageResource.GetResourceString("Download_Label");
            this.downloadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.downloadButton.UseAppStyling = false;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            this.downloadButton.Name = "downloadButton";
            // 
            // uploadButton
            // 
            this.uploadButton.Location = new System.Drawing.Point(24, 70);
            this.uploadButton.Size = new System.Drawing.Size(170, 34);
            this.uploadButton.TabIndex = 9;
            this.uploadButton.Text = LanguageResource.GetResourceString("Upload_Label");
            this.uploadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uploadButton.UseAppStyling = false;
            this.uploadButton.Click += new System.EventHandler(this.uploadButton_Click);
            this.uploadButton.Name = "uploadButton";
            // 
            // eraseOptionsGroupBox
            // 
            this.eraseOptionsGroupBox.Location = new System.Drawing.Point(220, 12);
            this.eraseOptionsGroupBox.Size = new System.Drawing.Size(521, 339);
            this.eraseOptionsGroupBox.TabIndex = 10;
            this.eraseOptionsGroupBox.Text = LanguageResource.GetResourceString("Remove_Options_Label");
            this.eraseOptionsGroupBox.UseAppStyling = false;
            this.eraseOptionsGroupBox.Name = "eraseOptionsGroupBox";
            this.eraseOptionsGroupBox.Controls.Add(this.eraseTrueLocksCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseOthersCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseRedLightsCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseRedLightsDBCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseSpeedCamerasCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseSpeedCamerasDBCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseSpeedTrapsCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseSpeedTrapsDBCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseAverageSpeedCamerasCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseRedLightSpeedCamerasCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseHovLaneCamerasCheckEditor);
            this.eraseOptionsGroupBox.Controls.Add(this.eraseAirPatrolCheckEditor);
            // 
            // eraseTrueLocksCheckEditor
            // 
            this.eraseTrueLocksCheckEditor.Location = new System.Drawing.Point(16, 30);
            this.eraseTrueLocksCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseTrueLocksCheckEditor.TabIndex = 11;
            this.eraseTrueLocksCheckEditor.Text = LanguageResource.GetResourceString("Erase_TrueLocks");
            this.eraseTrueLocksCheckEditor.UseAppStyling = false;
            this.eraseTrueLocksCheckEditor.Name = "eraseTrueLocksCheckEditor";
            // 
            // eraseOthersCheckEditor
            // 
            this.eraseOthersCheckEditor.Location = new System.Drawing.Point(16, 52);
            this.eraseOthersCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseOthersCheckEditor.TabIndex = 12;
            this.eraseOthersCheckEditor.Text = LanguageResource.GetResourceString("Erase_Others_Label");
            this.eraseOthersCheckEditor.UseAppStyling = false;
            this.eraseOthersCheckEditor.Name = "eraseOthersCheckEditor";
            // 
            // eraseRedLightsCheckEditor
            // 
            this.eraseRedLightsCheckEditor.Location = new System.Drawing.Point(16, 74);
            this.eraseRedLightsCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseRedLightsCheckEditor.TabIndex = 13;
            this.eraseRedLightsCheckEditor.Text = LanguageResource.GetResourceString("Erase_RedCameras_Label");
            this.eraseRedLightsCheckEditor.UseAppStyling = false;
            this.eraseRedLightsCheckEditor.Name = "eraseRedLightsCheckEditor";
            // 
            // eraseRedLightsDBCheckEditor
            // 
            this.eraseRedLightsDBCheckEditor.Location = new System.Drawing.Point(16, 96);
            this.eraseRedLightsDBCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseRedLightsDBCheckEditor.TabIndex = 14;
            this.eraseRedLightsDBCheckEditor.Text = LanguageResource.GetResourceString("Erase_RedCameras_DB_Label");
            this.eraseRedLightsDBCheckEditor.UseAppStyling = false;
            this.eraseRedLightsDBCheckEditor.Name = "eraseRedLightsDBCheckEditor";
            // 
            // eraseSpeedCamerasCheckEditor
            // 
            this.eraseSpeedCamerasCheckEditor.Location = new System.Drawing.Point(16, 118);
            this.eraseSpeedCamerasCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseSpeedCamerasCheckEditor.TabIndex = 15;
            this.eraseSpeedCamerasCheckEditor.Text = LanguageResource.GetResourceString("Erase_SpeedCameras_Label");
            this.eraseSpeedCamerasCheckEditor.UseAppStyling = false;
            this.eraseSpeedCamerasCheckEditor.Name = "eraseSpeedCamerasCheckEditor";
            // 
            // eraseSpeedCamerasDBCheckEditor
            // 
            this.eraseSpeedCamerasDBCheckEditor.Location = new System.Drawing.Point(16, 140);
            this.eraseSpeedCamerasDBCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseSpeedCamerasDBCheckEditor.TabIndex = 16;
            this.eraseSpeedCamerasDBCheckEditor.Text = LanguageResource.GetResourceString("Erase_SpeedCameras_DB_Label");
            this.eraseSpeedCamerasDBCheckEditor.UseAppStyling = false;
            this.eraseSpeedCamerasDBCheckEditor.Name = "eraseSpeedCamerasDBCheckEditor";
            // 
            // eraseSpeedTrapsCheckEditor
            // 
            this.eraseSpeedTrapsCheckEditor.Location = new System.Drawing.Point(16, 162);
            this.eraseSpeedTrapsCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseSpeedTrapsCheckEditor.TabIndex = 17;
            this.eraseSpeedTrapsCheckEditor.Text = LanguageResource.GetResourceString("Erase_SpeedTraps_Label");
            this.eraseSpeedTrapsCheckEditor.UseAppStyling = false;
            this.eraseSpeedTrapsCheckEditor.Name = "eraseSpeedTrapsCheckEditor";
            // 
            // eraseSpeedTrapsDBCheckEditor
            // 
            this.eraseSpeedTrapsDBCheckEditor.Location = new System.Drawing.Point(16, 184);
            this.eraseSpeedTrapsDBCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseSpeedTrapsDBCheckEditor.TabIndex = 18;
            this.eraseSpeedTrapsDBCheckEditor.Text = LanguageResource.GetResourceString("Erase_SpeedTraps_DB_Label");
            this.eraseSpeedTrapsDBCheckEditor.UseAppStyling = false;
            this.eraseSpeedTrapsDBCheckEditor.Name = "eraseSpeedTrapsDBCheckEditor";
            // 
            // eraseAverageSpeedCamerasCheckEditor
            // 
            this.eraseAverageSpeedCamerasCheckEditor.Location = new System.Drawing.Point(16, 206);
            this.eraseAverageSpeedCamerasCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseAverageSpeedCamerasCheckEditor.TabIndex = 19;
            this.eraseAverageSpeedCamerasCheckEditor.Text = LanguageResource.GetResourceString("Erase_AvgCameras_Label");
            this.eraseAverageSpeedCamerasCheckEditor.UseAppStyling = false;
            this.eraseAverageSpeedCamerasCheckEditor.Name = "eraseAverageSpeedCamerasCheckEditor";
            // 
            // eraseRedLightSpeedCamerasCheckEditor
            // 
            this.eraseRedLightSpeedCamerasCheckEditor.Location = new System.Drawing.Point(16, 228);
            this.eraseRedLightSpeedCamerasCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseRedLightSpeedCamerasCheckEditor.TabIndex = 20;
            this.eraseRedLightSpeedCamerasCheckEditor.Text = LanguageResource.GetResourceString("Erase_RedLightSpeed_DB_Label");
            this.eraseRedLightSpeedCamerasCheckEditor.UseAppStyling = false;
            this.eraseRedLightSpeedCamerasCheckEditor.Name = "eraseRedLightSpeedCamerasCheckEditor";
            // 
            // eraseHovLaneCamerasCheckEditor
            // 
            this.eraseHovLaneCamerasCheckEditor.Location = new System.Drawing.Point(16, 250);
            this.eraseHovLaneCamerasCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseHovLaneCamerasCheckEditor.TabIndex = 21;
            this.eraseHovLaneCamerasCheckEditor.Text = LanguageResource.GetResourceString("Erase_HOV_DB_Label");
            this.eraseHovLaneCamerasCheckEditor.UseAppStyling = false;
            this.eraseHovLaneCamerasCheckEditor.Name = "eraseHovLaneCamerasCheckEditor";
            // 
            // eraseAirPatrolCheckEditor
            // 
            this.eraseAirPatrolCheckEditor.Location = new System.Drawing.Point(16, 272);
            this.eraseAirPatrolCheckEditor.Size = new System.Drawing.Size(300, 18);
            this.eraseAirPatrolCheckEditor.TabIndex = 22;
            this.eraseAirPatrolCheckEditor.Text = LanguageResource.GetResourceString("Erase_AirPatrol_DB_Label");
            this.eraseAirPatrolCheckEditor.UseAppStyling = false;
            this.eraseAirPatrolCheckEditor.Name = "eraseAirPatrolCheckEditor";
            // 
            // eraseButton
            // 
            this.eraseButton.Location = new System.Drawing.Point(220, 362);
            this.eraseButton.Size = new System.Drawing.Size(170, 34);
            this.eraseButton.TabIndex = 23;
            this.eraseButton.Text = LanguageResource.GetResourceString("Erase_Options_Label");
            this.eraseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eraseButton.UseAppStyling = false;
            this.eraseButton.Click += new System.EventHandler(this.eraseButton_Click);
            this.eraseButton.Name = "eraseButton";
            // 
            // settingsPanel
            // 
            this.settingsPanel.AutoScroll = true;
            this.settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPanel.TabIndex = 24;
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Controls.Add(this.pilotGroupBox);
            this.settingsPanel.Controls.Add(this.markerGroupBox);
            this.settingsPanel.Controls.Add(this.speedAlertGroupBox);
            this.settingsPanel.Controls.Add(this.autoLearnGroupBox);
            this.settingsPanel.Controls.Add(this.meterGroupBox);
            this.settingsPanel.Controls.Add(this.autoVolumeGroupBox);
            this.settingsPanel.Controls.Add(this.autoMuteGroupBox);
            this.settingsPanel.Controls.Add(this.autoPowerGroupBox);
            this.settingsPanel.Controls.Add(this.unitsGroupBox);
            this.settingsPanel.Controls.Add(this.voiceGroupBox);
            this.settingsPanel.Controls.Add(this.bandsGroupBox);
            this.settingsPanel.Controls.Add(this.gpsGroupBox);
            this.settingsPanel.Controls.Add(this.powerOnGroupBox);
            this.settingsPanel.Controls.Add(this.brightnessGroupBox);
            this.settingsPanel.Controls.Add(this.languageGroupBox);
            this.settingsPanel.Controls.Add(this.sensitivityGroupBox);
            this.settingsPanel.Controls.Add(this.shifterModeGroupBox);
            this.settingsPanel.Controls.Add(this.userAlertsGroupBox);
            this.settingsPanel.Controls.Add(this.cruiseAlertGroupBox);
            this.settingsPanel.Controls.Add(this.speedLimitGroupBox);
            this.settingsPanel.Controls.Add(this.displayColorGroupBox);
            this.settingsPanel.Controls.Add(this.alertTonesGroupBox);
            this.settingsPanel.Controls.Add(this.barGraphEnableGroupBox);
            this.settingsPanel.Controls.Add(this.detectorBrandGroupBox);
            this.settingsPanel.Controls.Add(this.defaultLabel);
            this.settingsPanel.Controls.Add(this.devicePreferencesUnitLabel);
            this.settingsPanel.Controls.Add(this.downloadSettingsButton);
            this.settingsPanel.Controls.Add(this.uploadSettingsButton);
            this.settingsPanel.Controls.Add(this.fileLabel);
            this.settingsPanel.Controls.Add(this.exportSettingsButton);
            this.settingsPanel.Controls.Add(this.importSettingsButton);
            this.settingsPanel.Controls.Add(this.defaultsLabel);
            this.settingsPanel.Controls.Add(this.resetSettingsButton);
            // 
            // pilotGroupBox
            // 
            this.pilotGroupBox.Location = new System.Drawing.Point(12, 12);
            this.pilotGroupBox.Size = new System.Drawing.Size(563, 128);
            this.pilotGroupBox.TabIndex = 25;
            this.pilotGroupBox.Text = LanguageResource.GetResourceString("Pilot_Box_Label");
            this.pilotGroupBox.UseAppStyling = false;
            this.pilotGroupBox.Name = "pilotGroupBox";
            this.pilotGroupBox.Controls.Add(this.pilotOptions);
            this.pilotGroupBox.Controls.Add(this.pilotHeaderFormattedTextEditor);
            this.pilotGroupBox.Controls.Add(this.pilotInfoFormattedTextEditor);
            // 
            // pilotOptions
            // 
            appearance1.FontData.BoldAsString = "True";
            valueListItem1.Appearance = appearance1;
            valueListItem1.DataValue = ((byte)(0));
            valueListItem1.DisplayText = LanguageResource.GetResourceString("Pilot_Options").Split(';')[0];
            valueListItem2.DataValue = ((byte)(1));
            valueListItem2.DisplayText = LanguageResource.GetResourceString("Pilot_Options").Split(';')[1];
            valueListItem3.DataValue = ((byte)(2));
            valueListItem3.DisplayText = LanguageResource.GetResourceString("Pilot_Options").Split(';')[2];
            valueListItem4.DataValue = ((byte)(3));
            valueListItem4.DisplayText = LanguageResource.GetResourceString("Pilot_Options").Split(';')[3];
            this.pilotOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem1,
                        valueListItem2,
                        valueListItem3,
                        valueListItem4});
            this.pilotOptions.Location = new System.Drawing.Point(12, 24);
            this.pilotOptions.Size = new System.Drawing.Size(200, 98);
            this.pilotOptions.TabIndex = 26;
            this.pilotOptions.UseAppStyling = false;
            this.pilotOptions.Name = "pilotOptions";
            // 
            // pilotHeaderFormattedTextEditor
            // 
            this.pilotHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.pilotHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.pilotHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.pilotHeaderFormattedTextEditor.ReadOnly = true;
            this.pilotHeaderFormattedTextEditor.UseAppStyling = false;
            this.pilotHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("Pilot_Header");
            this.pilotHeaderFormattedTextEditor.Name = "pilotHeaderFormattedTextEditor";
            // 
            // pilotInfoFormattedTextEditor
            // 
            this.pilotInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.pilotInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 80);
            this.pilotInfoFormattedTextEditor.ReadOnly = true;
            this.pilotInfoFormattedTextEditor.UseAppStyling = false;
            this.pilotInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("Pilot_Info");
            this.pilotInfoFormattedTextEditor.Name = "pilotInfoFormattedTextEditor";
            // 
            // markerGroupBox
            // 
            this.markerGroupBox.Location = new System.Drawing.Point(12, 146);
            this.markerGroupBox.Size = new System.Drawing.Size(563, 198);
            this.markerGroupBox.TabIndex = 27;
            this.markerGroupBox.Text = LanguageResource.GetResourceString("Marker_Box_Label");
            this.markerGroupBox.UseAppStyling = false;
            this.markerGroupBox.Name = "markerGroupBox";
            this.markerGroupBox.Controls.Add(this.speedTrapCheckEditor);
            this.markerGroupBox.Controls.Add(this.speedCameraCheckEditor);
            this.markerGroupBox.Controls.Add(this.redLightCameraCheckEditor);
            this.markerGroupBox.Controls.Add(this.otherCheckEditor);
            this.markerGroupBox.Controls.Add(this.averageSpeedCamerasCheckEditor);
            this.markerGroupBox.Controls.Add(this.redLightSpeedCameraCheckEditor);
            this.markerGroupBox.Controls.Add(this.hovLaneCameraCheckEditor);
            this.markerGroupBox.Controls.Add(this.markerHeadingFormattedTextEditor);
            this.markerGroupBox.Controls.Add(this.markerInfoFormattedTextEditor);
            this.markerGroupBox.Controls.Add(this.markerKeyFormattedTextEditor);
            // 
            // speedTrapCheckEditor
            // 
            this.speedTrapCheckEditor.Location = new System.Drawing.Point(12, 27);
            this.speedTrapCheckEditor.AutoSize = true;
            this.speedTrapCheckEditor.TabIndex = 28;
            this.speedTrapCheckEditor.Text = LanguageResource.GetResourceString("Marker_Options").Split(';')[0];
            this.speedTrapCheckEditor.UseAppStyling = false;
            this.speedTrapCheckEditor.Name = "speedTrapCheckEditor";
            // 
            // speedCameraCheckEditor
            // 
            this.speedCameraCheckEditor.Location = new System.Drawing.Point(12, 45);
            this.speedCameraCheckEditor.AutoSize = true;
            this.speedCameraCheckEditor.TabIndex = 29;
            this.speedCameraCheckEditor.Text = LanguageResource.GetResourceString("Marker_Options").Split(';')[1];
            this.speedCameraCheckEditor.UseAppStyling = false;
            this.speedCameraCheckEditor.Name = "speedCameraCheckEditor";
            // 
            // redLightCameraCheckEditor
            // 
            this.redLightCameraCheckEditor.Location = new System.Drawing.Point(12, 63);
            this.redLightCameraCheckEditor.AutoSize = true;
            this.redLightCameraCheckEditor.TabIndex = 30;
            this.redLightCameraCheckEditor.Text = LanguageResource.GetResourceString("Marker_Options").Split(';')[2];
            this.redLightCameraCheckEditor.UseAppStyling = false;
            this.redLightCameraCheckEditor.Name = "redLightCameraCheckEditor";
            // 
            // otherCheckEditor
            // 
            this.otherCheckEditor.Location = new System.Drawing.Point(12, 81);
            this.otherCheckEditor.AutoSize = true;
            this.otherCheckEditor.TabIndex = 31;
            this.otherCheckEditor.Text = LanguageResource.GetResourceString("Marker_Options").Split(';')[3];
            this.otherCheckEditor.UseAppStyling = false;
            this.otherCheckEditor.Name = "otherCheckEditor";
            // 
            // averageSpeedCamerasCheckEditor
            // 
            this.averageSpeedCamerasCheckEditor.Location = new System.Drawing.Point(12, 99);
            this.averageSpeedCamerasCheckEditor.AutoSize = true;
            this.averageSpeedCamerasCheckEditor.TabIndex = 32;
            this.averageSpeedCamerasCheckEditor.Text = LanguageResource.GetResourceString("Marker_Options_AvgSpeed").Split(';')[3];
            this.averageSpeedCamerasCheckEditor.UseAppStyling = false;
            this.averageSpeedCamerasCheckEditor.Name = "averageSpeedCamerasCheckEditor";
            // 
            // redLightSpeedCameraCheckEditor
            // 
            this.redLightSpeedCameraCheckEditor.Location = new System.Drawing.Point(12, 117);
            this.redLightSpeedCameraCheckEditor.AutoSize = true;
            this.redLightSpeedCameraCheckEditor.TabIndex = 33;
            this.redLightSpeedCameraCheckEditor.Text = LanguageResource.GetResourceString("Marker_Options_Max").Split(';')[3];
            this.redLightSpeedCameraCheckEditor.UseAppStyling = false;
            this.redLightSpeedCameraCheckEditor.Name = "redLightSpeedCameraCheckEditor";
            // 
            // hovLaneCameraCheckEditor
            // 
            this.hovLaneCameraCheckEditor.Location = new System.Drawing.Point(12, 135);
            this.hovLaneCameraCheckEditor.AutoSize = true;
            this.hovLaneCameraCheckEditor.TabIndex = 34;
            this.hovLaneCameraCheckEditor.Text = "HOV Lane Camera";
            this.hovLaneCameraCheckEditor.UseAppStyling = false;
            this.hovLaneCameraCheckEditor.Name = "hovLaneCameraCheckEditor";
            // 
            // markerHeadingFormattedTextEditor
            // 
            this.markerHeadingFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.markerHeadingFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.markerHeadingFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.markerHeadingFormattedTextEditor.ReadOnly = true;
            this.markerHeadingFormattedTextEditor.UseAppStyling = false;
            this.markerHeadingFormattedTextEditor.Value = LanguageResource.GetResourceString("Marker_Enables_Header");
            this.markerHeadingFormattedTextEditor.Name = "markerHeadingFormattedTextEditor";
            // 
            // markerInfoFormattedTextEditor
            // 
            this.markerInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.markerInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 60);
            this.markerInfoFormattedTextEditor.ReadOnly = true;
            this.markerInfoFormattedTextEditor.UseAppStyling = false;
            this.markerInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("Marker_Enables_Info");
            this.markerInfoFormattedTextEditor.Name = "markerInfoFormattedTextEditor";
            // 
            // markerKeyFormattedTextEditor
            // 
            this.markerKeyFormattedTextEditor.Location = new System.Drawing.Point(103, 160);
            this.markerKeyFormattedTextEditor.Size = new System.Drawing.Size(440, 18);
            this.markerKeyFormattedTextEditor.ReadOnly = true;
            this.markerKeyFormattedTextEditor.UseAppStyling = false;
            this.markerKeyFormattedTextEditor.Value = LanguageResource.GetResourceString("Marker_Key");
            this.markerKeyFormattedTextEditor.Name = "markerKeyFormattedTextEditor";
            // 
            // speedAlertGroupBox
            // 
            this.speedAlertGroupBox.Location = new System.Drawing.Point(12, 350);
            this.speedAlertGroupBox.Size = new System.Drawing.Size(563, 88);
            this.speedAlertGroupBox.TabIndex = 35;
            this.speedAlertGroupBox.Text = LanguageResource.GetResourceString("SpeedAlert_Box_Label");
            this.speedAlertGroupBox.UseAppStyling = false;
            this.speedAlertGroupBox.Name = "speedAlertGroupBox";
            this.speedAlertGroupBox.Controls.Add(this.speedAlertOptions);
            // 
            // speedAlertOptions
            // 
            valueListItem5.DataValue = ((byte)(0));
            valueListItem5.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            appearance2.FontData.BoldAsString = "True";
            valueListItem6.Appearance = appearance2;
            valueListItem6.DataValue = ((byte)(1));
            valueListItem6.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.speedAlertOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem5,
                        valueListItem6});
            this.speedAlertOptions.Location = new System.Drawing.Point(12, 24);
            this.speedAlertOptions.Size = new System.Drawing.Size(200, 58);
            this.speedAlertOptions.TabIndex = 36;
            this.speedAlertOptions.UseAppStyling = false;
            this.speedAlertOptions.Name = "speedAlertOptions";
            // 
            // autoLearnGroupBox
            // 
            this.autoLearnGroupBox.Location = new System.Drawing.Point(12, 444);
            this.autoLearnGroupBox.Size = new System.Drawing.Size(563, 88);
            this.autoLearnGroupBox.TabIndex = 37;
            this.autoLearnGroupBox.Text = LanguageResource.GetResourceString("AutoLearn_Box_Label");
            this.autoLearnGroupBox.UseAppStyling = false;
            this.autoLearnGroupBox.Name = "autoLearnGroupBox";
            this.autoLearnGroupBox.Controls.Add(this.autoLearnOptions);
            // 
            // autoLearnOptions
            // 
            valueListItem7.DataValue = ((byte)(0));
            valueListItem7.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            appearance3.FontData.BoldAsString = "True";
            valueListItem8.Appearance = appearance3;
            valueListItem8.DataValue = ((byte)(1));
            valueListItem8.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.autoLearnOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem7,
                        valueListItem8});
            this.autoLearnOptions.Location = new System.Drawing.Point(12, 24);
            this.autoLearnOptions.Size = new System.Drawing.Size(200, 58);
            this.autoLearnOptions.TabIndex = 38;
            this.autoLearnOptions.UseAppStyling = false;
            this.autoLearnOptions.Name = "autoLearnOptions";
            // 
            // meterGroupBox
            // 
            this.meterGroupBox.Location = new System.Drawing.Point(12, 538);
            this.meterGroupBox.Size = new System.Drawing.Size(563, 98);
            this.meterGroupBox.TabIndex = 39;
            this.meterGroupBox.Text = LanguageResource.GetResourceString("SignalMeter_Box_Label");
            this.meterGroupBox.UseAppStyling = false;
            this.meterGroupBox.Name = "meterGroupBox";
            this.meterGroupBox.Controls.Add(this.meterOptions);
            this.meterGroupBox.Controls.Add(this.meterHeaderFormattedTextEditor);
            this.meterGroupBox.Controls.Add(this.meterInfoFormattedTextEditor);
            // 
            // meterOptions
            // 
            appearance4.FontData.BoldAsString = "True";
            valueListItem9.Appearance = appearance4;
            valueListItem9.DataValue = ((byte)(0));
            valueListItem9.DisplayText = LanguageResource.GetResourceString("Meter_Options_Bel").Split(';')[0];
            valueListItem10.DataValue = ((byte)(1));
            valueListItem10.DisplayText = LanguageResource.GetResourceString("Meter_Options_Bel").Split(';')[1];
            valueListItem11.DataValue = ((byte)(2));
            valueListItem11.DisplayText = LanguageResource.GetResourceString("Meter_Options_Bel").Split(';')[2];
            this.meterOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem9,
                        valueListItem10,
                        valueListItem11});
            this.meterOptions.Location = new System.Drawing.Point(12, 24);
            this.meterOptions.Size = new System.Drawing.Size(200, 68);
            this.meterOptions.TabIndex = 40;
            this.meterOptions.UseAppStyling = false;
            this.meterOptions.Name = "meterOptions";
            // 
            // meterHeaderFormattedTextEditor
            // 
            this.meterHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.meterHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.meterHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.meterHeaderFormattedTextEditor.ReadOnly = true;
            this.meterHeaderFormattedTextEditor.UseAppStyling = false;
            this.meterHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("SignalMeter_Header");
            this.meterHeaderFormattedTextEditor.Name = "meterHeaderFormattedTextEditor";
            // 
            // meterInfoFormattedTextEditor
            // 
            this.meterInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.meterInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 50);
            this.meterInfoFormattedTextEditor.ReadOnly = true;
            this.meterInfoFormattedTextEditor.UseAppStyling = false;
            this.meterInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("SignalMeter_Info");
            this.meterInfoFormattedTextEditor.Name = "meterInfoFormattedTextEditor";
            // 
            // autoVolumeGroupBox
            // 
            this.autoVolumeGroupBox.Location = new System.Drawing.Point(12, 642);
            this.autoVolumeGroupBox.Size = new System.Drawing.Size(563, 88);
            this.autoVolumeGroupBox.TabIndex = 41;
            this.autoVolumeGroupBox.Text = LanguageResource.GetResourceString("AutoVolume_Box_Label");
            this.autoVolumeGroupBox.UseAppStyling = false;
            this.autoVolumeGroupBox.Name = "autoVolumeGroupBox";
            this.autoVolumeGroupBox.Controls.Add(this.autoVolumeOptions);
            // 
            // autoVolumeOptions
            // 
            valueListItem12.DataValue = ((byte)(0));
            valueListItem12.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            appearance5.FontData.BoldAsString = "True";
            valueListItem13.Appearance = appearance5;
            valueListItem13.DataValue = ((byte)(1));
            valueListItem13.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.autoVolumeOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem12,
                        valueListItem13});
            this.autoVolumeOptions.Location = new System.Drawing.Point(12, 24);
            this.autoVolumeOptions.Size = new System.Drawing.Size(200, 58);
            this.autoVolumeOptions.TabIndex = 42;
            this.autoVolumeOptions.UseAppStyling = false;
            this.autoVolumeOptions.Name = "autoVolumeOptions";
            // 
            // autoMuteGroupBox
            // 
            this.autoMuteGroupBox.Location = new System.Drawing.Point(12, 736);
            this.autoMuteGroupBox.Size = new System.Drawing.Size(563, 89);
            this.autoMuteGroupBox.TabIndex = 43;
            this.autoMuteGroupBox.Text = LanguageResource.GetResourceString("AutoMute_Box_Label");
            this.autoMuteGroupBox.UseAppStyling = false;
            this.autoMuteGroupBox.Name = "autoMuteGroupBox";
            this.autoMuteGroupBox.Controls.Add(this.autoMuteOptions);
            // 
            // autoMuteOptions
            // 
            valueListItem14.DataValue = ((byte)(0));
            valueListItem14.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            appearance6.FontData.BoldAsString = "True";
            valueListItem15.Appearance = appearance6;
            valueListItem15.DataValue = ((byte)(1));
            valueListItem15.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.autoMuteOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem14,
                        valueListItem15});
            this.autoMuteOptions.Location = new System.Drawing.Point(12, 24);
            this.autoMuteOptions.Size = new System.Drawing.Size(200, 59);
            this.autoMuteOptions.TabIndex = 44;
            this.autoMuteOptions.UseAppStyling = false;
            this.autoMuteOptions.Name = "autoMuteOptions";
            // 
            // autoPowerGroupBox
            // 
            this.autoPowerGroupBox.Location = new System.Drawing.Point(12, 831);
            this.autoPowerGroupBox.Size = new System.Drawing.Size(563, 88);
            this.autoPowerGroupBox.TabIndex = 45;
            this.autoPowerGroupBox.Text = LanguageResource.GetResourceString("AutoPower_Box_Label");
            this.autoPowerGroupBox.UseAppStyling = false;
            this.autoPowerGroupBox.Name = "autoPowerGroupBox";
            this.autoPowerGroupBox.Controls.Add(this.autoPowerOptions);
            this.autoPowerGroupBox.Controls.Add(this.autoPowerHeaderFormattedTextEditor);
            this.autoPowerGroupBox.Controls.Add(this.autoPowerInfoFormattedTextEditor);
            // 
            // autoPowerOptions
            // 
            appearance7.FontData.BoldAsString = "True";
            valueListItem16.Appearance = appearance7;
            valueListItem16.DataValue = ((byte)(0));
            valueListItem16.DisplayText = LanguageResource.GetResourceString("AutoPower_Options_Max").Split(';')[0];
            valueListItem17.DataValue = ((byte)(1));
            valueListItem17.DisplayText = LanguageResource.GetResourceString("AutoPower_Options_Max").Split(';')[1];
            valueListItem18.DataValue = ((byte)(2));
            valueListItem18.DisplayText = LanguageResource.GetResourceString("AutoPower_Options_Max").Split(';')[2];
            valueListItem19.DataValue = ((byte)(3));
            valueListItem19.DisplayText = LanguageResource.GetResourceString("AutoPower_Options_Max").Split(';')[3];
            valueListItem20.DataValue = ((byte)(4));
            valueListItem20.DisplayText = LanguageResource.GetResourceString("AutoPower_Options_Max").Split(';')[4];
            this.autoPowerOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem16,
                        valueListItem17,
                        valueListItem18,
                        valueListItem19,
                        valueListItem20});
            this.autoPowerOptions.Location = new System.Drawing.Point(12, 24);
            this.autoPowerOptions.Size = new System.Drawing.Size(200, 58);
            this.autoPowerOptions.TabIndex = 46;
            this.autoPowerOptions.UseAppStyling = false;
            this.autoPowerOptions.Name = "autoPowerOptions";
            // 
            // autoPowerHeaderFormattedTextEditor
            // 
            this.autoPowerHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.autoPowerHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.autoPowerHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.autoPowerHeaderFormattedTextEditor.ReadOnly = true;
            this.autoPowerHeaderFormattedTextEditor.UseAppStyling = false;
            this.autoPowerHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("AutoPower_Box_Label");
            this.autoPowerHeaderFormattedTextEditor.Name = "autoPowerHeaderFormattedTextEditor";
            // 
            // autoPowerInfoFormattedTextEditor
            // 
            this.autoPowerInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.autoPowerInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 40);
            this.autoPowerInfoFormattedTextEditor.ReadOnly = true;
            this.autoPowerInfoFormattedTextEditor.UseAppStyling = false;
            this.autoPowerInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("AutoPower_Info");
            this.autoPowerInfoFormattedTextEditor.Name = "autoPowerInfoFormattedTextEditor";
            // 
            // unitsGroupBox
            // 
            this.unitsGroupBox.Location = new System.Drawing.Point(12, 925);
            this.unitsGroupBox.Size = new System.Drawing.Size(563, 79);
            this.unitsGroupBox.TabIndex = 47;
            this.unitsGroupBox.Text = LanguageResource.GetResourceString("Units_Box_Label");
            this.unitsGroupBox.UseAppStyling = false;
            this.unitsGroupBox.Name = "unitsGroupBox";
            this.unitsGroupBox.Controls.Add(this.unitsOptions);
            // 
            // unitsOptions
            // 
            appearance8.FontData.BoldAsString = "True";
            valueListItem21.Appearance = appearance8;
            valueListItem21.DataValue = ((byte)(0));
            valueListItem21.DisplayText = LanguageResource.GetResourceString("Units_Options").Split(';')[0];
            valueListItem22.DataValue = ((byte)(1));
            valueListItem22.DisplayText = LanguageResource.GetResourceString("Units_Options").Split(';')[1];
            this.unitsOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem21,
                        valueListItem22});
            this.unitsOptions.Location = new System.Drawing.Point(12, 24);
            this.unitsOptions.Size = new System.Drawing.Size(200, 49);
            this.unitsOptions.TabIndex = 48;
            this.unitsOptions.UseAppStyling = false;
            this.unitsOptions.Name = "unitsOptions";
            // 
            // voiceGroupBox
            // 
            this.voiceGroupBox.Location = new System.Drawing.Point(12, 1010);
            this.voiceGroupBox.Size = new System.Drawing.Size(563, 94);
            this.voiceGroupBox.TabIndex = 49;
            this.voiceGroupBox.Text = LanguageResource.GetResourceString("Voice_Box_Label");
            this.voiceGroupBox.UseAppStyling = false;
            this.voiceGroupBox.Name = "voiceGroupBox";
            this.voiceGroupBox.Controls.Add(this.voiceOptions);
            // 
            // voiceOptions
            // 
            valueListItem23.DataValue = ((byte)(0));
            valueListItem23.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            appearance9.FontData.BoldAsString = "True";
            valueListItem24.Appearance = appearance9;
            valueListItem24.DataValue = ((byte)(1));
            valueListItem24.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.voiceOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem23,
                        valueListItem24});
            this.voiceOptions.Location = new System.Drawing.Point(12, 24);
            this.voiceOptions.Size = new System.Drawing.Size(200, 64);
            this.voiceOptions.TabIndex = 50;
            this.voiceOptions.UseAppStyling = false;
            this.voiceOptions.Name = "voiceOptions";
            // 
            // bandsGroupBox
            // 
            this.bandsGroupBox.Location = new System.Drawing.Point(12, 1110);
            this.bandsGroupBox.Size = new System.Drawing.Size(563, 500);
            this.bandsGroupBox.TabIndex = 51;
            this.bandsGroupBox.Text = LanguageResource.GetResourceString("Bands_Box_Label");
            this.bandsGroupBox.UseAppStyling = false;
            this.bandsGroupBox.Name = "bandsGroupBox";
            this.bandsGroupBox.Controls.Add(this.xBandCheckBox);
            this.bandsGroupBox.Controls.Add(this.kBandCheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandCheckBox);
            this.bandsGroupBox.Controls.Add(this.popCheckBox);
            this.bandsGroupBox.Controls.Add(this.swsCheckBox);
            this.bandsGroupBox.Controls.Add(this.laserCheckBox);
            this.bandsGroupBox.Controls.Add(this.tsrCheckBox);
            this.bandsGroupBox.Controls.Add(this.kBandMtr_CTCheckBox);
            this.bandsGroupBox.Controls.Add(this.mtrctCheckBox);
            this.bandsGroupBox.Controls.Add(this.gatsoCheckBox);
            this.bandsGroupBox.Controls.Add(this.kuBandCheckBox);
            this.bandsGroupBox.Controls.Add(this.kPulseCheckBox);
            this.bandsGroupBox.Controls.Add(this.kaSuperWideCheckBox);
            this.bandsGroupBox.Controls.Add(this.kBandMCheckBox);
            this.bandsGroupBox.Controls.Add(this.strelkaCheckBox);
            this.bandsGroupBox.Controls.Add(this.rdrCheckBox);
            this.bandsGroupBox.Controls.Add(this.kBandN1CheckBox);
            this.bandsGroupBox.Controls.Add(this.kBandN2CheckBox);
            this.bandsGroupBox.Controls.Add(this.kBandN3CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN1CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN2CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN3CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN4CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN5CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN6CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN7CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN8CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN9CheckBox);
            this.bandsGroupBox.Controls.Add(this.kaBandN10CheckBox);
            this.bandsGroupBox.Controls.Add(this.bandsHeaderFormattedTextEditor);
            this.bandsGroupBox.Controls.Add(this.bandsInfoFormattedTextEditor);
            this.bandsGroupBox.Controls.Add(this.bandsKeyFormattedTextEditor);
            // 
            // xBandCheckBox
            // 
            this.xBandCheckBox.Location = new System.Drawing.Point(12, 27);
            this.xBandCheckBox.AutoSize = true;
            this.xBandCheckBox.TabIndex = 52;
            this.xBandCheckBox.Text = "X-Band";
            this.xBandCheckBox.UseAppStyling = false;
            this.xBandCheckBox.Name = "xBandCheckBox";
            // 
            // kBandCheckBox
            // 
            this.kBandCheckBox.Location = new System.Drawing.Point(12, 45);
            this.kBandCheckBox.AutoSize = true;
            this.kBandCheckBox.TabIndex = 53;
            this.kBandCheckBox.Text = "K-Band";
            this.kBandCheckBox.UseAppStyling = false;
            this.kBandCheckBox.Name = "kBandCheckBox";
            // 
            // kaBandCheckBox
            // 
            this.kaBandCheckBox.Location = new System.Drawing.Point(12, 63);
            this.kaBandCheckBox.AutoSize = true;
            this.kaBandCheckBox.TabIndex = 54;
            this.kaBandCheckBox.Text = "Ka-Band";
            this.kaBandCheckBox.UseAppStyling = false;
            this.kaBandCheckBox.Name = "kaBandCheckBox";
            // 
            // popCheckBox
            // 
            this.popCheckBox.Location = new System.Drawing.Point(12, 81);
            this.popCheckBox.AutoSize = true;
            this.popCheckBox.TabIndex = 55;
            this.popCheckBox.Text = "POP";
            this.popCheckBox.UseAppStyling = false;
            this.popCheckBox.Name = "popCheckBox";
            // 
            // swsCheckBox
            // 
            this.swsCheckBox.Location = new System.Drawing.Point(12, 99);
            this.swsCheckBox.AutoSize = true;
            this.swsCheckBox.TabIndex = 56;
            this.swsCheckBox.Text = "SWS";
            this.swsCheckBox.UseAppStyling = false;
            this.swsCheckBox.Name = "swsCheckBox";
            // 
            // laserCheckBox
            // 
            this.laserCheckBox.Location = new System.Drawing.Point(12, 117);
            this.laserCheckBox.AutoSize = true;
            this.laserCheckBox.TabIndex = 57;
            this.laserCheckBox.Text = "Laser";
            this.laserCheckBox.UseAppStyling = false;
            this.laserCheckBox.Name = "laserCheckBox";
            // 
            // tsrCheckBox
            // 
            this.tsrCheckBox.Location = new System.Drawing.Point(12, 135);
            this.tsrCheckBox.AutoSize = true;
            this.tsrCheckBox.TabIndex = 58;
            this.tsrCheckBox.Text = "TSR";
            this.tsrCheckBox.UseAppStyling = false;
            this.tsrCheckBox.Name = "tsrCheckBox";
            // 
            // kBandMtr_CTCheckBox
            // 
            this.kBandMtr_CTCheckBox.Location = new System.Drawing.Point(12, 153);
            this.kBandMtr_CTCheckBox.AutoSize = true;
            this.kBandMtr_CTCheckBox.TabIndex = 59;
            this.kBandMtr_CTCheckBox.Text = "K-Band MRCT";
            this.kBandMtr_CTCheckBox.UseAppStyling = false;
            this.kBandMtr_CTCheckBox.Name = "kBandMtr_CTCheckBox";
            // 
            // mtrctCheckBox
            // 
            this.mtrctCheckBox.Location = new System.Drawing.Point(12, 171);
            this.mtrctCheckBox.AutoSize = true;
            this.mtrctCheckBox.TabIndex = 60;
            this.mtrctCheckBox.Text = "MRCT";
            this.mtrctCheckBox.UseAppStyling = false;
            this.mtrctCheckBox.Name = "mtrctCheckBox";
            // 
            // gatsoCheckBox
            // 
            this.gatsoCheckBox.Location = new System.Drawing.Point(12, 189);
            this.gatsoCheckBox.AutoSize = true;
            this.gatsoCheckBox.TabIndex = 61;
            this.gatsoCheckBox.Text = "Gatso";
            this.gatsoCheckBox.UseAppStyling = false;
            this.gatsoCheckBox.Name = "gatsoCheckBox";
            // 
            // kuBandCheckBox
            // 
            this.kuBandCheckBox.Location = new System.Drawing.Point(12, 207);
            this.kuBandCheckBox.AutoSize = true;
            this.kuBandCheckBox.TabIndex = 62;
            this.kuBandCheckBox.Text = "Ku-Band";
            this.kuBandCheckBox.UseAppStyling = false;
            this.kuBandCheckBox.Name = "kuBandCheckBox";
            // 
            // kPulseCheckBox
            // 
            this.kPulseCheckBox.Location = new System.Drawing.Point(12, 225);
            this.kPulseCheckBox.AutoSize = true;
            this.kPulseCheckBox.TabIndex = 63;
            this.kPulseCheckBox.Text = "K-Pulse";
            this.kPulseCheckBox.UseAppStyling = false;
            this.kPulseCheckBox.Name = "kPulseCheckBox";
            // 
            // kaSuperWideCheckBox
            // 
            this.kaSuperWideCheckBox.Location = new System.Drawing.Point(12, 243);
            this.kaSuperWideCheckBox.AutoSize = true;
            this.kaSuperWideCheckBox.TabIndex = 64;
            this.kaSuperWideCheckBox.Text = "Ka SuperWide";
            this.kaSuperWideCheckBox.UseAppStyling = false;
            this.kaSuperWideCheckBox.Name = "kaSuperWideCheckBox";
            // 
            // kBandMCheckBox
            // 
            this.kBandMCheckBox.Location = new System.Drawing.Point(12, 261);
            this.kBandMCheckBox.AutoSize = true;
            this.kBandMCheckBox.TabIndex = 65;
            this.kBandMCheckBox.Text = "K-Band M";
            this.kBandMCheckBox.UseAppStyling = false;
            this.kBandMCheckBox.Name = "kBandMCheckBox";
            // 
            // strelkaCheckBox
            // 
            this.strelkaCheckBox.Location = new System.Drawing.Point(12, 279);
            this.strelkaCheckBox.AutoSize = true;
            this.strelkaCheckBox.TabIndex = 66;
            this.strelkaCheckBox.Text = "Strelka";
            this.strelkaCheckBox.UseAppStyling = false;
            this.strelkaCheckBox.Name = "strelkaCheckBox";
            // 
            // rdrCheckBox
            // 
            this.rdrCheckBox.Location = new System.Drawing.Point(12, 297);
            this.rdrCheckBox.AutoSize = true;
            this.rdrCheckBox.TabIndex = 67;
            this.rdrCheckBox.Text = "RDR";
            this.rdrCheckBox.UseAppStyling = false;
            this.rdrCheckBox.Name = "rdrCheckBox";
            // 
            // kBandN1CheckBox
            // 
            this.kBandN1CheckBox.Location = new System.Drawing.Point(20, 315);
            this.kBandN1CheckBox.AutoSize = true;
            this.kBandN1CheckBox.TabIndex = 68;
            this.kBandN1CheckBox.Text = "K Narrow 1";
            this.kBandN1CheckBox.UseAppStyling = false;
            this.kBandN1CheckBox.Name = "kBandN1CheckBox";
            // 
            // kBandN2CheckBox
            // 
            this.kBandN2CheckBox.Location = new System.Drawing.Point(20, 333);
            this.kBandN2CheckBox.AutoSize = true;
            this.kBandN2CheckBox.TabIndex = 69;
            this.kBandN2CheckBox.Text = "K Narrow 2";
            this.kBandN2CheckBox.UseAppStyling = false;
            this.kBandN2CheckBox.Name = "kBandN2CheckBox";
            // 
            // kBandN3CheckBox
            // 
            this.kBandN3CheckBox.Location = new System.Drawing.Point(20, 351);
            this.kBandN3CheckBox.AutoSize = true;
            this.kBandN3CheckBox.TabIndex = 70;
            this.kBandN3CheckBox.Text = "K Narrow 3";
            this.kBandN3CheckBox.UseAppStyling = false;
            this.kBandN3CheckBox.Name = "kBandN3CheckBox";
            // 
            // kaBandN1CheckBox
            // 
            this.kaBandN1CheckBox.Location = new System.Drawing.Point(140, 225);
            this.kaBandN1CheckBox.AutoSize = true;
            this.kaBandN1CheckBox.TabIndex = 71;
            this.kaBandN1CheckBox.Text = "Ka Narrow 1";
            this.kaBandN1CheckBox.UseAppStyling = false;
            this.kaBandN1CheckBox.Name = "kaBandN1CheckBox";
            // 
            // kaBandN2CheckBox
            // 
            this.kaBandN2CheckBox.Location = new System.Drawing.Point(140, 243);
            this.kaBandN2CheckBox.AutoSize = true;
            this.kaBandN2CheckBox.TabIndex = 72;
            this.kaBandN2CheckBox.Text = "Ka Narrow 2";
            this.kaBandN2CheckBox.UseAppStyling = false;
            this.kaBandN2CheckBox.Name = "kaBandN2CheckBox";
            // 
            // kaBandN3CheckBox
            // 
            this.kaBandN3CheckBox.Location = new System.Drawing.Point(140, 261);
            this.kaBandN3CheckBox.AutoSize = true;
            this.kaBandN3CheckBox.TabIndex = 73;
            this.kaBandN3CheckBox.Text = "Ka Narrow 3";
            this.kaBandN3CheckBox.UseAppStyling = false;
            this.kaBandN3CheckBox.Name = "kaBandN3CheckBox";
            // 
            // kaBandN4CheckBox
            // 
            this.kaBandN4CheckBox.Location = new System.Drawing.Point(140, 279);
            this.kaBandN4CheckBox.AutoSize = true;
            this.kaBandN4CheckBox.TabIndex = 74;
            this.kaBandN4CheckBox.Text = "Ka Narrow 4";
            this.kaBandN4CheckBox.UseAppStyling = false;
            this.kaBandN4CheckBox.Name = "kaBandN4CheckBox";
            // 
            // kaBandN5CheckBox
            // 
            this.kaBandN5CheckBox.Location = new System.Drawing.Point(140, 297);
            this.kaBandN5CheckBox.AutoSize = true;
            this.kaBandN5CheckBox.TabIndex = 75;
            this.kaBandN5CheckBox.Text = "Ka Narrow 5";
            this.kaBandN5CheckBox.UseAppStyling = false;
            this.kaBandN5CheckBox.Name = "kaBandN5CheckBox";
            // 
            // kaBandN6CheckBox
            // 
            this.kaBandN6CheckBox.Location = new System.Drawing.Point(140, 315);
            this.kaBandN6CheckBox.AutoSize = true;
            this.kaBandN6CheckBox.TabIndex = 76;
            this.kaBandN6CheckBox.Text = "Ka Narrow 6";
            this.kaBandN6CheckBox.UseAppStyling = false;
            this.kaBandN6CheckBox.Name = "kaBandN6CheckBox";
            // 
            // kaBandN7CheckBox
            // 
            this.kaBandN7CheckBox.Location = new System.Drawing.Point(140, 333);
            this.kaBandN7CheckBox.AutoSize = true;
            this.kaBandN7CheckBox.TabIndex = 77;
            this.kaBandN7CheckBox.Text = "Ka Narrow 7";
            this.kaBandN7CheckBox.UseAppStyling = false;
            this.kaBandN7CheckBox.Name = "kaBandN7CheckBox";
            // 
            // kaBandN8CheckBox
            // 
            this.kaBandN8CheckBox.Location = new System.Drawing.Point(140, 351);
            this.kaBandN8CheckBox.AutoSize = true;
            this.kaBandN8CheckBox.TabIndex = 78;
            this.kaBandN8CheckBox.Text = "Ka Narrow 8";
            this.kaBandN8CheckBox.UseAppStyling = false;
            this.kaBandN8CheckBox.Name = "kaBandN8CheckBox";
            // 
            // kaBandN9CheckBox
            // 
            this.kaBandN9CheckBox.Location = new System.Drawing.Point(140, 369);
            this.kaBandN9CheckBox.AutoSize = true;
            this.kaBandN9CheckBox.TabIndex = 79;
            this.kaBandN9CheckBox.Text = "Ka Narrow 9";
            this.kaBandN9CheckBox.UseAppStyling = false;
            this.kaBandN9CheckBox.Name = "kaBandN9CheckBox";
            // 
            // kaBandN10CheckBox
            // 
            this.kaBandN10CheckBox.Location = new System.Drawing.Point(140, 387);
            this.kaBandN10CheckBox.AutoSize = true;
            this.kaBandN10CheckBox.TabIndex = 80;
            this.kaBandN10CheckBox.Text = "Ka Narrow 10";
            this.kaBandN10CheckBox.UseAppStyling = false;
            this.kaBandN10CheckBox.Name = "kaBandN10CheckBox";
            // 
            // bandsHeaderFormattedTextEditor
            // 
            this.bandsHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bandsHeaderFormattedTextEditor.Location = new System.Drawing.Point(260, 22);
            this.bandsHeaderFormattedTextEditor.Size = new System.Drawing.Size(290, 18);
            this.bandsHeaderFormattedTextEditor.ReadOnly = true;
            this.bandsHeaderFormattedTextEditor.UseAppStyling = false;
            this.bandsHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("Bands_All_Header");
            this.bandsHeaderFormattedTextEditor.Name = "bandsHeaderFormattedTextEditor";
            // 
            // bandsInfoFormattedTextEditor
            // 
            this.bandsInfoFormattedTextEditor.Location = new System.Drawing.Point(260, 42);
            this.bandsInfoFormattedTextEditor.Size = new System.Drawing.Size(290, 80);
            this.bandsInfoFormattedTextEditor.ReadOnly = true;
            this.bandsInfoFormattedTextEditor.UseAppStyling = false;
            this.bandsInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("Bands_All_Info");
            this.bandsInfoFormattedTextEditor.Name = "bandsInfoFormattedTextEditor";
            // 
            // bandsKeyFormattedTextEditor
            // 
            this.bandsKeyFormattedTextEditor.Location = new System.Drawing.Point(113, 189);
            this.bandsKeyFormattedTextEditor.Size = new System.Drawing.Size(140, 18);
            this.bandsKeyFormattedTextEditor.ReadOnly = true;
            this.bandsKeyFormattedTextEditor.UseAppStyling = false;
            this.bandsKeyFormattedTextEditor.Value = LanguageResource.GetResourceString("LaserKey_Dash");
            this.bandsKeyFormattedTextEditor.Name = "bandsKeyFormattedTextEditor";
            // 
            // gpsGroupBox
            // 
            this.gpsGroupBox.Location = new System.Drawing.Point(12, 1616);
            this.gpsGroupBox.Size = new System.Drawing.Size(563, 109);
            this.gpsGroupBox.TabIndex = 81;
            this.gpsGroupBox.Text = LanguageResource.GetResourceString("GPS_Filter_Box_Label");
            this.gpsGroupBox.UseAppStyling = false;
            this.gpsGroupBox.Name = "gpsGroupBox";
            this.gpsGroupBox.Controls.Add(this.gpsOptions);
            // 
            // gpsOptions
            // 
            valueListItem25.DataValue = ((byte)(0));
            valueListItem25.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            appearance10.FontData.BoldAsString = "True";
            valueListItem26.Appearance = appearance10;
            valueListItem26.DataValue = ((byte)(1));
            valueListItem26.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.gpsOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem25,
                        valueListItem26});
            this.gpsOptions.Location = new System.Drawing.Point(12, 24);
            this.gpsOptions.Size = new System.Drawing.Size(200, 79);
            this.gpsOptions.TabIndex = 82;
            this.gpsOptions.UseAppStyling = false;
            this.gpsOptions.Name = "gpsOptions";
            // 
            // powerOnGroupBox
            // 
            this.powerOnGroupBox.Location = new System.Drawing.Point(12, 1731);
            this.powerOnGroupBox.Size = new System.Drawing.Size(563, 88);
            this.powerOnGroupBox.TabIndex = 83;
            this.powerOnGroupBox.Text = "Power On";
            this.powerOnGroupBox.UseAppStyling = false;
            this.powerOnGroupBox.Name = "powerOnGroupBox";
            // 
            // brightnessGroupBox
            // 
            this.brightnessGroupBox.Location = new System.Drawing.Point(12, 1825);
            this.brightnessGroupBox.Size = new System.Drawing.Size(563, 125);
            this.brightnessGroupBox.TabIndex = 84;
            this.brightnessGroupBox.Text = LanguageResource.GetResourceString("Brightness_Box_Label");
            this.brightnessGroupBox.UseAppStyling = false;
            this.brightnessGroupBox.Name = "brightnessGroupBox";
            this.brightnessGroupBox.Controls.Add(this.brightnessOptions);
            // 
            // brightnessOptions
            // 
            valueListItem27.DataValue = ((byte)(0));
            valueListItem27.DisplayText = LanguageResource.GetResourceString("Brightness_Options").Split(';')[0];
            valueListItem28.DataValue = ((byte)(1));
            valueListItem28.DisplayText = LanguageResource.GetResourceString("Brightness_Options").Split(';')[1];
            valueListItem29.DataValue = ((byte)(2));
            valueListItem29.DisplayText = LanguageResource.GetResourceString("Brightness_Options").Split(';')[2];
            valueListItem30.DataValue = ((byte)(3));
            valueListItem30.DisplayText = LanguageResource.GetResourceString("Brightness_Options").Split(';')[3];
            appearance11.FontData.BoldAsString = "True";
            valueListItem31.Appearance = appearance11;
            valueListItem31.DataValue = ((byte)(4));
            valueListItem31.DisplayText = LanguageResource.GetResourceString("Brightness_Options").Split(';')[4];
            this.brightnessOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem27,
                        valueListItem28,
                        valueListItem29,
                        valueListItem30,
                        valueListItem31});
            this.brightnessOptions.Location = new System.Drawing.Point(12, 24);
            this.brightnessOptions.Size = new System.Drawing.Size(200, 95);
            this.brightnessOptions.TabIndex = 85;
            this.brightnessOptions.UseAppStyling = false;
            this.brightnessOptions.Name = "brightnessOptions";
            // 
            // languageGroupBox
            // 
            this.languageGroupBox.Location = new System.Drawing.Point(12, 1956);
            this.languageGroupBox.Size = new System.Drawing.Size(563, 79);
            this.languageGroupBox.TabIndex = 86;
            this.languageGroupBox.Text = "Language";
            this.languageGroupBox.UseAppStyling = false;
            this.languageGroupBox.Name = "languageGroupBox";
            this.languageGroupBox.Controls.Add(this.languageOptions);
            // 
            // languageOptions
            // 
            appearance12.FontData.BoldAsString = "True";
            valueListItem32.Appearance = appearance12;
            valueListItem32.DataValue = ((byte)(0));
            valueListItem32.DisplayText = "English";
            valueListItem33.DataValue = ((byte)(1));
            valueListItem33.DisplayText = "Deutsch";
            this.languageOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem32,
                        valueListItem33});
            this.languageOptions.Location = new System.Drawing.Point(12, 24);
            this.languageOptions.Size = new System.Drawing.Size(200, 49);
            this.languageOptions.TabIndex = 87;
            this.languageOptions.UseAppStyling = false;
            this.languageOptions.Name = "languageOptions";
            // 
            // sensitivityGroupBox
            // 
            this.sensitivityGroupBox.Location = new System.Drawing.Point(12, 2041);
            this.sensitivityGroupBox.Size = new System.Drawing.Size(563, 105);
            this.sensitivityGroupBox.TabIndex = 88;
            this.sensitivityGroupBox.Text = LanguageResource.GetResourceString("Sensitivity_Box_Label");
            this.sensitivityGroupBox.UseAppStyling = false;
            this.sensitivityGroupBox.Name = "sensitivityGroupBox";
            this.sensitivityGroupBox.Controls.Add(this.sensitivityOptions);
            this.sensitivityGroupBox.Controls.Add(this.sensHeaderFormattedTextEditor);
            this.sensitivityGroupBox.Controls.Add(this.sensInfoFormattedTextEditor);
            // 
            // sensitivityOptions
            // 
            appearance13.FontData.BoldAsString = "True";
            valueListItem34.Appearance = appearance13;
            valueListItem34.DataValue = ((byte)(0));
            valueListItem34.DisplayText = "AutoScan";
            valueListItem35.DataValue = ((byte)(1));
            valueListItem35.DisplayText = "AutoScan NoX";
            valueListItem36.DataValue = ((byte)(2));
            valueListItem36.DisplayText = "Highway";
            this.sensitivityOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem34,
                        valueListItem35,
                        valueListItem36});
            this.sensitivityOptions.Location = new System.Drawing.Point(12, 24);
            this.sensitivityOptions.Size = new System.Drawing.Size(200, 75);
            this.sensitivityOptions.TabIndex = 89;
            this.sensitivityOptions.UseAppStyling = false;
            this.sensitivityOptions.Name = "sensitivityOptions";
            // 
            // sensHeaderFormattedTextEditor
            // 
            this.sensHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.sensHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.sensHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.sensHeaderFormattedTextEditor.ReadOnly = true;
            this.sensHeaderFormattedTextEditor.UseAppStyling = false;
            this.sensHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("Sensitivity_Header");
            this.sensHeaderFormattedTextEditor.Name = "sensHeaderFormattedTextEditor";
            // 
            // sensInfoFormattedTextEditor
            // 
            this.sensInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.sensInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 57);
            this.sensInfoFormattedTextEditor.ReadOnly = true;
            this.sensInfoFormattedTextEditor.UseAppStyling = false;
            this.sensInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("Sensitivity_Info");
            this.sensInfoFormattedTextEditor.Name = "sensInfoFormattedTextEditor";
            // 
            // shifterModeGroupBox
            // 
            this.shifterModeGroupBox.Location = new System.Drawing.Point(12, 2152);
            this.shifterModeGroupBox.Size = new System.Drawing.Size(563, 93);
            this.shifterModeGroupBox.TabIndex = 90;
            this.shifterModeGroupBox.Text = LanguageResource.GetResourceString("Shifter_Box_Label");
            this.shifterModeGroupBox.UseAppStyling = false;
            this.shifterModeGroupBox.Name = "shifterModeGroupBox";
            this.shifterModeGroupBox.Controls.Add(this.shifterModeOptions);
            this.shifterModeGroupBox.Controls.Add(this.shifterHeaderFormattedTextEditor);
            this.shifterModeGroupBox.Controls.Add(this.shifterInfoFormattedTextEditor);
            // 
            // shifterModeOptions
            // 
            appearance14.FontData.BoldAsString = "True";
            valueListItem37.Appearance = appearance14;
            valueListItem37.DataValue = ((byte)(0));
            valueListItem37.DisplayText = LanguageResource.GetResourceString("Shifter_Options").Split(';')[0];
            valueListItem38.DataValue = ((byte)(1));
            valueListItem38.DisplayText = LanguageResource.GetResourceString("Shifter_Options").Split(';')[1];
            valueListItem39.DataValue = ((byte)(2));
            valueListItem39.DisplayText = LanguageResource.GetResourceString("Shifter_Options").Split(';')[2];
            this.shifterModeOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem37,
                        valueListItem38,
                        valueListItem39});
            this.shifterModeOptions.Location = new System.Drawing.Point(12, 24);
            this.shifterModeOptions.Size = new System.Drawing.Size(200, 63);
            this.shifterModeOptions.TabIndex = 91;
            this.shifterModeOptions.UseAppStyling = false;
            this.shifterModeOptions.Name = "shifterModeOptions";
            // 
            // shifterHeaderFormattedTextEditor
            // 
            this.shifterHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.shifterHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.shifterHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.shifterHeaderFormattedTextEditor.ReadOnly = true;
            this.shifterHeaderFormattedTextEditor.UseAppStyling = false;
            this.shifterHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("Shifter_Header");
            this.shifterHeaderFormattedTextEditor.Name = "shifterHeaderFormattedTextEditor";
            // 
            // shifterInfoFormattedTextEditor
            // 
            this.shifterInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.shifterInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 45);
            this.shifterInfoFormattedTextEditor.ReadOnly = true;
            this.shifterInfoFormattedTextEditor.UseAppStyling = false;
            this.shifterInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("Shifter_Info");
            this.shifterInfoFormattedTextEditor.Name = "shifterInfoFormattedTextEditor";
            // 
            // userAlertsGroupBox
            // 
            this.userAlertsGroupBox.Location = new System.Drawing.Point(12, 2251);
            this.userAlertsGroupBox.Size = new System.Drawing.Size(563, 93);
            this.userAlertsGroupBox.TabIndex = 92;
            this.userAlertsGroupBox.Text = "User Alerts";
            this.userAlertsGroupBox.UseAppStyling = false;
            this.userAlertsGroupBox.Name = "userAlertsGroupBox";
            this.userAlertsGroupBox.Controls.Add(this.userAlertsOptions);
            // 
            // userAlertsOptions
            // 
            appearance15.FontData.BoldAsString = "True";
            valueListItem40.Appearance = appearance15;
            valueListItem40.DataValue = ((byte)(0xFF));
            valueListItem40.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            valueListItem41.DataValue = ((byte)(0xAA));
            valueListItem41.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.userAlertsOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem40,
                        valueListItem41});
            this.userAlertsOptions.Location = new System.Drawing.Point(12, 24);
            this.userAlertsOptions.Size = new System.Drawing.Size(200, 63);
            this.userAlertsOptions.TabIndex = 93;
            this.userAlertsOptions.UseAppStyling = false;
            this.userAlertsOptions.Name = "userAlertsOptions";
            // 
            // cruiseAlertGroupBox
            // 
            this.cruiseAlertGroupBox.Location = new System.Drawing.Point(12, 2350);
            this.cruiseAlertGroupBox.Size = new System.Drawing.Size(563, 98);
            this.cruiseAlertGroupBox.TabIndex = 94;
            this.cruiseAlertGroupBox.Text = LanguageResource.GetResourceString("CruiseAlert_Box_Title");
            this.cruiseAlertGroupBox.UseAppStyling = false;
            this.cruiseAlertGroupBox.Name = "cruiseAlertGroupBox";
            this.cruiseAlertGroupBox.Controls.Add(this.cruiseAlertComboEditor);
            this.cruiseAlertGroupBox.Controls.Add(this.cruiseAlertHeaderFormattedTextEditor);
            this.cruiseAlertGroupBox.Controls.Add(this.cruiseAlertInfoFormattedTextEditor);
            // 
            // cruiseAlertComboEditor
            // 
            this.cruiseAlertComboEditor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            valueListItem42.DataValue = 0u;
            valueListItem42.DisplayText = "Off";
            valueListItem43.DataValue = 30u;
            valueListItem43.DisplayText = "30";
            valueListItem44.DataValue = 35u;
            valueListItem44.DisplayText = "35";
            valueListItem45.DataValue = 40u;
            valueListItem45.DisplayText = "40";
            valueListItem46.DataValue = 45u;
            valueListItem46.DisplayText = "45";
            valueListItem47.DataValue = 50u;
            valueListItem47.DisplayText = "50";
            valueListItem48.DataValue = 55u;
            valueListItem48.DisplayText = "55";
            valueListItem49.DataValue = 60u;
            valueListItem49.DisplayText = "60";
            valueListItem50.DataValue = 65u;
            valueListItem50.DisplayText = "65";
            valueListItem51.DataValue = 70u;
            valueListItem51.DisplayText = "70";
            valueListItem52.DataValue = 75u;
            valueListItem52.DisplayText = "75";
            valueListItem53.DataValue = 80u;
            valueListItem53.DisplayText = "80";
            valueListItem54.DataValue = 85u;
            valueListItem54.DisplayText = "85";
            valueListItem55.DataValue = 90u;
            valueListItem55.DisplayText = "90";
            valueListItem56.DataValue = 95u;
            valueListItem56.DisplayText = "95";
            this.cruiseAlertComboEditor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem42,
                        valueListItem43,
                        valueListItem44,
                        valueListItem45,
                        valueListItem46,
                        valueListItem47,
                        valueListItem48,
                        valueListItem49,
                        valueListItem50,
                        valueListItem51,
                        valueListItem52,
                        valueListItem53,
                        valueListItem54,
                        valueListItem55,
                        valueListItem56});
            this.cruiseAlertComboEditor.Location = new System.Drawing.Point(12, 30);
            this.cruiseAlertComboEditor.Size = new System.Drawing.Size(120, 21);
            this.cruiseAlertComboEditor.TabIndex = 95;
            this.cruiseAlertComboEditor.UseAppStyling = false;
            this.cruiseAlertComboEditor.Name = "cruiseAlertComboEditor";
            // 
            // cruiseAlertHeaderFormattedTextEditor
            // 
            this.cruiseAlertHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cruiseAlertHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.cruiseAlertHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.cruiseAlertHeaderFormattedTextEditor.ReadOnly = true;
            this.cruiseAlertHeaderFormattedTextEditor.UseAppStyling = false;
            this.cruiseAlertHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("CruiseAlert_Header");
            this.cruiseAlertHeaderFormattedTextEditor.Name = "cruiseAlertHeaderFormattedTextEditor";
            // 
            // cruiseAlertInfoFormattedTextEditor
            // 
            this.cruiseAlertInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.cruiseAlertInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 50);
            this.cruiseAlertInfoFormattedTextEditor.ReadOnly = true;
            this.cruiseAlertInfoFormattedTextEditor.UseAppStyling = false;
            this.cruiseAlertInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("CruiseAlert_Info");
            this.cruiseAlertInfoFormattedTextEditor.Name = "cruiseAlertInfoFormattedTextEditor";
            // 
            // speedLimitGroupBox
            // 
            this.speedLimitGroupBox.Location = new System.Drawing.Point(12, 2454);
            this.speedLimitGroupBox.Size = new System.Drawing.Size(563, 78);
            this.speedLimitGroupBox.TabIndex = 96;
            this.speedLimitGroupBox.Text = LanguageResource.GetResourceString("SpeedLimit_Box_Title");
            this.speedLimitGroupBox.UseAppStyling = false;
            this.speedLimitGroupBox.Name = "speedLimitGroupBox";
            this.speedLimitGroupBox.Controls.Add(this.speedLimitComboEditor);
            this.speedLimitGroupBox.Controls.Add(this.speedLimitHeaderFormattedTextEditor);
            this.speedLimitGroupBox.Controls.Add(this.speedLimitInfoFormattedTextEditor);
            // 
            // speedLimitComboEditor
            // 
            this.speedLimitComboEditor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            valueListItem57.DataValue = 0u;
            valueListItem57.DisplayText = "Off";
            valueListItem58.DataValue = 30u;
            valueListItem58.DisplayText = "30";
            valueListItem59.DataValue = 35u;
            valueListItem59.DisplayText = "35";
            valueListItem60.DataValue = 40u;
            valueListItem60.DisplayText = "40";
            valueListItem61.DataValue = 45u;
            valueListItem61.DisplayText = "45";
            valueListItem62.DataValue = 50u;
            valueListItem62.DisplayText = "50";
            valueListItem63.DataValue = 55u;
            valueListItem63.DisplayText = "55";
            valueListItem64.DataValue = 60u;
            valueListItem64.DisplayText = "60";
            valueListItem65.DataValue = 65u;
            valueListItem65.DisplayText = "65";
            valueListItem66.DataValue = 70u;
            valueListItem66.DisplayText = "70";
            valueListItem67.DataValue = 75u;
            valueListItem67.DisplayText = "75";
            valueListItem68.DataValue = 80u;
            valueListItem68.DisplayText = "80";
            valueListItem69.DataValue = 85u;
            valueListItem69.DisplayText = "85";
            valueListItem70.DataValue = 90u;
            valueListItem70.DisplayText = "90";
            valueListItem71.DataValue = 95u;
            valueListItem71.DisplayText = "95";
            this.speedLimitComboEditor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem57,
                        valueListItem58,
                        valueListItem59,
                        valueListItem60,
                        valueListItem61,
                        valueListItem62,
                        valueListItem63,
                        valueListItem64,
                        valueListItem65,
                        valueListItem66,
                        valueListItem67,
                        valueListItem68,
                        valueListItem69,
                        valueListItem70,
                        valueListItem71});
            this.speedLimitComboEditor.Location = new System.Drawing.Point(12, 30);
            this.speedLimitComboEditor.Size = new System.Drawing.Size(120, 21);
            this.speedLimitComboEditor.TabIndex = 97;
            this.speedLimitComboEditor.UseAppStyling = false;
            this.speedLimitComboEditor.Name = "speedLimitComboEditor";
            // 
            // speedLimitHeaderFormattedTextEditor
            // 
            this.speedLimitHeaderFormattedTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.speedLimitHeaderFormattedTextEditor.Location = new System.Drawing.Point(220, 22);
            this.speedLimitHeaderFormattedTextEditor.Size = new System.Drawing.Size(330, 18);
            this.speedLimitHeaderFormattedTextEditor.ReadOnly = true;
            this.speedLimitHeaderFormattedTextEditor.UseAppStyling = false;
            this.speedLimitHeaderFormattedTextEditor.Value = LanguageResource.GetResourceString("SpeedLimit_Header");
            this.speedLimitHeaderFormattedTextEditor.Name = "speedLimitHeaderFormattedTextEditor";
            // 
            // speedLimitInfoFormattedTextEditor
            // 
            this.speedLimitInfoFormattedTextEditor.Location = new System.Drawing.Point(220, 42);
            this.speedLimitInfoFormattedTextEditor.Size = new System.Drawing.Size(330, 30);
            this.speedLimitInfoFormattedTextEditor.ReadOnly = true;
            this.speedLimitInfoFormattedTextEditor.UseAppStyling = false;
            this.speedLimitInfoFormattedTextEditor.Value = LanguageResource.GetResourceString("SpeedLimit_Info");
            this.speedLimitInfoFormattedTextEditor.Name = "speedLimitInfoFormattedTextEditor";
            // 
            // displayColorGroupBox
            // 
            this.displayColorGroupBox.Location = new System.Drawing.Point(12, 2538);
            this.displayColorGroupBox.Size = new System.Drawing.Size(563, 100);
            this.displayColorGroupBox.TabIndex = 98;
            this.displayColorGroupBox.Text = "Display Color";
            this.displayColorGroupBox.UseAppStyling = false;
            this.displayColorGroupBox.Name = "displayColorGroupBox";
            this.displayColorGroupBox.Controls.Add(this.displayColorOptions);
            // 
            // displayColorOptions
            // 
            appearance16.FontData.BoldAsString = "True";
            valueListItem72.Appearance = appearance16;
            valueListItem72.DataValue = ((byte)(0));
            valueListItem72.DisplayText = "Blue";
            valueListItem73.DataValue = ((byte)(1));
            valueListItem73.DisplayText = "Green";
            valueListItem74.DataValue = ((byte)(2));
            valueListItem74.DisplayText = "Red";
            valueListItem75.DataValue = ((byte)(3));
            valueListItem75.DisplayText = "Amber";
            this.displayColorOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem72,
                        valueListItem73,
                        valueListItem74,
                        valueListItem75});
            this.displayColorOptions.Location = new System.Drawing.Point(12, 24);
            this.displayColorOptions.Size = new System.Drawing.Size(200, 70);
            this.displayColorOptions.TabIndex = 99;
            this.displayColorOptions.UseAppStyling = false;
            this.displayColorOptions.Name = "displayColorOptions";
            // 
            // alertTonesGroupBox
            // 
            this.alertTonesGroupBox.Location = new System.Drawing.Point(12, 2644);
            this.alertTonesGroupBox.Size = new System.Drawing.Size(563, 89);
            this.alertTonesGroupBox.TabIndex = 100;
            this.alertTonesGroupBox.Text = "Alert Tones";
            this.alertTonesGroupBox.UseAppStyling = false;
            this.alertTonesGroupBox.Name = "alertTonesGroupBox";
            this.alertTonesGroupBox.Controls.Add(this.alertTonesOptions);
            // 
            // alertTonesOptions
            // 
            appearance17.FontData.BoldAsString = "True";
            valueListItem76.Appearance = appearance17;
            valueListItem76.DataValue = ((byte)(0));
            valueListItem76.DisplayText = "Standard";
            valueListItem77.DataValue = ((byte)(1));
            valueListItem77.DisplayText = "Mild";
            this.alertTonesOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem76,
                        valueListItem77});
            this.alertTonesOptions.Location = new System.Drawing.Point(12, 24);
            this.alertTonesOptions.Size = new System.Drawing.Size(200, 59);
            this.alertTonesOptions.TabIndex = 101;
            this.alertTonesOptions.UseAppStyling = false;
            this.alertTonesOptions.Name = "alertTonesOptions";
            // 
            // barGraphEnableGroupBox
            // 
            this.barGraphEnableGroupBox.Location = new System.Drawing.Point(12, 2739);
            this.barGraphEnableGroupBox.Size = new System.Drawing.Size(563, 93);
            this.barGraphEnableGroupBox.TabIndex = 102;
            this.barGraphEnableGroupBox.Text = "Bar Graph";
            this.barGraphEnableGroupBox.UseAppStyling = false;
            this.barGraphEnableGroupBox.Name = "barGraphEnableGroupBox";
            this.barGraphEnableGroupBox.Controls.Add(this.barGraphOptions);
            // 
            // barGraphOptions
            // 
            appearance18.FontData.BoldAsString = "True";
            valueListItem78.Appearance = appearance18;
            valueListItem78.DataValue = ((byte)(0));
            valueListItem78.DisplayText = LanguageResource.GetResourceString("Turned_Off");
            valueListItem79.DataValue = ((byte)(1));
            valueListItem79.DisplayText = LanguageResource.GetResourceString("Turned_On");
            this.barGraphOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem78,
                        valueListItem79});
            this.barGraphOptions.Location = new System.Drawing.Point(12, 24);
            this.barGraphOptions.Size = new System.Drawing.Size(200, 63);
            this.barGraphOptions.TabIndex = 103;
            this.barGraphOptions.UseAppStyling = false;
            this.barGraphOptions.Name = "barGraphOptions";
            // 
            // detectorBrandGroupBox
            // 
            this.detectorBrandGroupBox.Location = new System.Drawing.Point(12, 2838);
            this.detectorBrandGroupBox.Size = new System.Drawing.Size(563, 107);
            this.detectorBrandGroupBox.TabIndex = 104;
            this.detectorBrandGroupBox.Text = "Detector Brand";
            this.detectorBrandGroupBox.UseAppStyling = false;
            this.detectorBrandGroupBox.Name = "detectorBrandGroupBox";
            this.detectorBrandGroupBox.Controls.Add(this.detectorBrandOptionSet);
            // 
            // detectorBrandOptionSet
            // 
            valueListItem80.DataValue = ((byte)(0));
            valueListItem80.DisplayText = "Brand 0";
            valueListItem81.DataValue = ((byte)(1));
            valueListItem81.DisplayText = "Brand 1";
            valueListItem82.DataValue = ((byte)(2));
            valueListItem82.DisplayText = "Brand 2";
            valueListItem83.DataValue = ((byte)(3));
            valueListItem83.DisplayText = "Brand 3";
            valueListItem84.DataValue = ((byte)(4));
            valueListItem84.DisplayText = "Brand 4";
            valueListItem85.DataValue = ((byte)(5));
            valueListItem85.DisplayText = "Brand 5";
            valueListItem86.DataValue = ((byte)(6));
            valueListItem86.DisplayText = "Brand 6";
            valueListItem87.DataValue = ((byte)(7));
            valueListItem87.DisplayText = "Brand 7";
            valueListItem88.DataValue = ((byte)(8));
            valueListItem88.DisplayText = "Brand 8";
            valueListItem89.DataValue = ((byte)(9));
            valueListItem89.DisplayText = "Brand 9";
            appearance19.FontData.BoldAsString = "True";
            valueListItem90.Appearance = appearance19;
            valueListItem90.DataValue = ((byte)(10));
            valueListItem90.DisplayText = "Brand 10";
            this.detectorBrandOptionSet.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        valueListItem80,
                        valueListItem81,
                        valueListItem82,
                        valueListItem83,
                        valueListItem84,
                        valueListItem85,
                        valueListItem86,
                        valueListItem87,
                        valueListItem88,
                        valueListItem89,
                        valueListItem90});
            this.detectorBrandOptionSet.Location = new System.Drawing.Point(12, 24);
            this.detectorBrandOptionSet.Size = new System.Drawing.Size(540, 77);
            this.detectorBrandOptionSet.TabIndex = 105;
            this.detectorBrandOptionSet.UseAppStyling = false;
            this.detectorBrandOptionSet.Name = "detectorBrandOptionSet";
            // 
            // defaultLabel
            // 
            this.defaultLabel.Location = new System.Drawing.Point(12, 2951);
            this.defaultLabel.Size = new System.Drawing.Size(563, 20);
            this.defaultLabel.TabIndex = 106;
            this.defaultLabel.Text = "Settings in bold are the factory defaults.";
            this.defaultLabel.UseAppStyling = false;
            this.defaultLabel.Name = "defaultLabel";
            // 
            // devicePreferencesUnitLabel
            // 
            this.devicePreferencesUnitLabel.Location = new System.Drawing.Point(592, 11);
            this.devicePreferencesUnitLabel.Size = new System.Drawing.Size(130, 20);
            this.devicePreferencesUnitLabel.TabIndex = 107;
            this.devicePreferencesUnitLabel.Text = LanguageResource.GetResourceString("Pref_Unit_Label");
            this.devicePreferencesUnitLabel.UseAppStyling = false;
            this.devicePreferencesUnitLabel.Name = "devicePreferencesUnitLabel";
            // 
            // downloadSettingsButton
            // 
            this.downloadSettingsButton.Location = new System.Drawing.Point(592, 34);
            this.downloadSettingsButton.Size = new System.Drawing.Size(130, 35);
            this.downloadSettingsButton.TabIndex = 108;
            this.downloadSettingsButton.Text = "Read from unit";
            this.downloadSettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.downloadSettingsButton.UseAppStyling = false;
            this.downloadSettingsButton.Click += new System.EventHandler(this.downloadSettingsButton_Click);
            this.downloadSettingsButton.Name = "downloadSettingsButton";
            // 
            // uploadSettingsButton
            // 
            this.uploadSettingsButton.Location = new System.Drawing.Point(592, 75);
            this.uploadSettingsButton.Size = new System.Drawing.Size(130, 35);
            this.uploadSettingsButton.TabIndex = 109;
            this.uploadSettingsButton.Text = "Write to unit";
            this.uploadSettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uploadSettingsButton.UseAppStyling = false;
            this.uploadSettingsButton.Click += new System.EventHandler(this.uploadSettingsButton_Click);
            this.uploadSettingsButton.Name = "uploadSettingsButton";
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(592, 120);
            this.fileLabel.Size = new System.Drawing.Size(130, 20);
            this.fileLabel.TabIndex = 110;
            this.fileLabel.Text = LanguageResource.GetResourceString("Pref_File_Label");
            this.fileLabel.UseAppStyling = false;
            this.fileLabel.Name = "fileLabel";
            // 
            // exportSettingsButton
            // 
            this.exportSettingsButton.Location = new System.Drawing.Point(592, 143);
            this.exportSettingsButton.Size = new System.Drawing.Size(130, 35);
            this.exportSettingsButton.TabIndex = 111;
            this.exportSettingsButton.Text = "Export";
            this.exportSettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportSettingsButton.UseAppStyling = false;
            this.exportSettingsButton.Click += new System.EventHandler(this.exportSettingsButton_Click);
            this.exportSettingsButton.Name = "exportSettingsButton";
            // 
            // importSettingsButton
            // 
            this.importSettingsButton.Location = new System.Drawing.Point(592, 184);
            this.importSettingsButton.Size = new System.Drawing.Size(130, 35);
            this.importSettingsButton.TabIndex = 112;
            this.importSettingsButton.Text = "Import";
            this.importSettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importSettingsButton.UseAppStyling = false;
            this.importSettingsButton.Click += new System.EventHandler(this.importSettingsButton_Click);
            this.importSettingsButton.Name = "importSettingsButton";
            // 
            // defaultsLabel
            // 
            this.defaultsLabel.Location = new System.Drawing.Point(592, 229);
            this.defaultsLabel.Size = new System.Drawing.Size(130, 20);
            this.defaultsLabel.TabIndex = 113;
            this.defaultsLabel.Text = LanguageResource.GetResourceString("Pref_Defaults_Label");
            this.defaultsLabel.UseAppStyling = false;
            this.defaultsLabel.Name = "defaultsLabel";
            // 
            // resetSettingsButton
            // 
            this.resetSettingsButton.Location = new System.Drawing.Point(592, 252);
            this.resetSettingsButton.Size = new System.Drawing.Size(130, 35);
            this.resetSettingsButton.TabIndex = 114;
            this.resetSettingsButton.Text = LanguageResource.GetResourceString("Pref_FactoryDefaults_Label");
            this.resetSettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resetSettingsButton.UseAppStyling = false;
            this.resetSettingsButton.Click += new System.EventHandler(this.defaultsButton_Click);
            this.resetSettingsButton.Name = "resetSettingsButton";
            // 
            // policeDataDownloadButton
            // 
            this.policeDataDownloadButton.Location = new System.Drawing.Point(24, 24);
            this.policeDataDownloadButton.Size = new System.Drawing.Size(170, 34);
            this.policeDataDownloadButton.TabIndex = 115;
            this.policeDataDownloadButton.Text = "Download police data";
            this.policeDataDownloadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.policeDataDownloadButton.UseAppStyling = false;
            this.policeDataDownloadButton.Click += new System.EventHandler(this.policeDataDownloadButton_Click);
            this.policeDataDownloadButton.Name = "policeDataDownloadButton";
            // 
            // policeDataEraseButton
            // 
            this.policeDataEraseButton.Location = new System.Drawing.Point(24, 70);
            this.policeDataEraseButton.Size = new System.Drawing.Size(170, 34);
            this.policeDataEraseButton.TabIndex = 116;
            this.policeDataEraseButton.Text = "Erase police data";
            this.policeDataEraseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.policeDataEraseButton.UseAppStyling = false;
            this.policeDataEraseButton.Click += new System.EventHandler(this.policeDataEraseButton_Click);
            this.policeDataEraseButton.Name = "policeDataEraseButton";
            // 
            // settingsButton
            // 
            this.settingsButton.Location = new System.Drawing.Point(24, 24);
            this.settingsButton.Size = new System.Drawing.Size(170, 34);
            this.settingsButton.TabIndex = 117;
            this.settingsButton.Text = "Save settings";
            this.settingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.settingsButton.UseAppStyling = false;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            this.settingsButton.Name = "settingsButton";
            // 
            // settingsRestoreButton
            // 
            this.settingsRestoreButton.Location = new System.Drawing.Point(24, 70);
            this.settingsRestoreButton.Size = new System.Drawing.Size(170, 34);
            this.settingsRestoreButton.TabIndex = 118;
            this.settingsRestoreButton.Text = "Restore settings";
            this.settingsRestoreButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.settingsRestoreButton.UseAppStyling = false;
            this.settingsRestoreButton.Click += new System.EventHandler(this.settingsRestoreButton_Click);
            this.settingsRestoreButton.Name = "settingsRestoreButton";
            // 
            // btnClearTrusted
            // 
            this.btnClearTrusted.Location = new System.Drawing.Point(24, 24);
            this.btnClearTrusted.Size = new System.Drawing.Size(170, 34);
            this.btnClearTrusted.TabIndex = 119;
            this.btnClearTrusted.Text = LanguageResource.GetResourceString("ClearTrusted_Label");
            this.btnClearTrusted.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearTrusted.UseAppStyling = false;
            this.btnClearTrusted.Click += new System.EventHandler(this.btnClearTrusted_Click);
            this.btnClearTrusted.Name = "btnClearTrusted";
            // 
            // ToolsMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(800, 672);
            this.Controls.Add(this.connectedPictureBox);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.mainTabPageControl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusBarLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = Properties.Resources.DetectorTools;
            this.MaximizeBox = false;
            this.Name = "ToolsMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageResource.GetResourceString("MainForm_Title");
            this.Load += new System.EventHandler(this.ToolsMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.connectedPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabPageControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseOptionsGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseTrueLocksCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseOthersCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseRedLightsCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseRedLightsDBCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedCamerasCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedCamerasDBCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedTrapsCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseSpeedTrapsDBCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseAverageSpeedCamerasCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseRedLightSpeedCamerasCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseHovLaneCamerasCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eraseAirPatrolCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pilotInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrapCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedCameraCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redLightCameraCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.averageSpeedCamerasCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redLightSpeedCameraCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hovLaneCameraCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerHeadingFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markerKeyFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedAlertGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedAlertOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoLearnGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoLearnOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoVolumeGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoVolumeOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoMuteGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoMuteOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPowerInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xBandCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.swsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsrCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandMtr_CTCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtrctCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gatsoCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kuBandCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kPulseCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaSuperWideCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandMCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.strelkaCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdrCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandN1CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandN2CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kBandN3CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN1CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN2CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN3CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN4CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN5CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN6CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN7CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN8CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN9CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaBandN10CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandsKeyFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivityGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivityOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterModeGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterModeOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shifterInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userAlertsGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userAlertsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cruiseAlertInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitHeaderFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitInfoFormattedTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayColorGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayColorOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertTonesGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertTonesOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barGraphEnableGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barGraphOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorBrandGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorBrandOptionSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePreferencesUnitLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultsLabel)).EndInit();
            this.detectorBrandGroupBox.ResumeLayout(false);
            this.barGraphEnableGroupBox.ResumeLayout(false);
            this.alertTonesGroupBox.ResumeLayout(false);
            this.displayColorGroupBox.ResumeLayout(false);
            this.speedLimitGroupBox.ResumeLayout(false);
            this.cruiseAlertGroupBox.ResumeLayout(false);
            this.userAlertsGroupBox.ResumeLayout(false);
            this.shifterModeGroupBox.ResumeLayout(false);
            this.sensitivityGroupBox.ResumeLayout(false);
            this.languageGroupBox.ResumeLayout(false);
            this.brightnessGroupBox.ResumeLayout(false);
            this.powerOnGroupBox.ResumeLayout(false);
            this.gpsGroupBox.ResumeLayout(false);
            this.bandsGroupBox.ResumeLayout(false);
            this.voiceGroupBox.ResumeLayout(false);
            this.unitsGroupBox.ResumeLayout(false);
            this.autoPowerGroupBox.ResumeLayout(false);
            this.autoMuteGroupBox.ResumeLayout(false);
            this.autoVolumeGroupBox.ResumeLayout(false);
            this.meterGroupBox.ResumeLayout(false);
            this.autoLearnGroupBox.ResumeLayout(false);
            this.speedAlertGroupBox.ResumeLayout(false);
            this.markerGroupBox.ResumeLayout(false);
            this.pilotGroupBox.ResumeLayout(false);
            this.settingsPanel.ResumeLayout(false);
            this.eraseOptionsGroupBox.ResumeLayout(false);
            this.bluetoothTabPage.ResumeLayout(false);
            this.iqSettingsTabPage.ResumeLayout(false);
            this.policeDataTabPage.ResumeLayout(false);
            this.preferencesTabPage.ResumeLayout(false);
            this.userLocationsTabPage.ResumeLayout(false);
            this.locationDatabaseTabPage.ResumeLayout(false);
            this.softwareUpdateTabPage.ResumeLayout(false);
            this.mainTabPageControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox connectedPictureBox;
        private Infragistics.Win.Misc.UltraLabel serialNumberLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl mainTabPageControl;
        private WorkerProgressBar progressBar;
        private Infragistics.Win.Misc.UltraLabel statusBarLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl softwareUpdateTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl locationDatabaseTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl userLocationsTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl preferencesTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl policeDataTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl iqSettingsTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl bluetoothTabPage;
        private Infragistics.Win.Misc.UltraButton updateButton;
        private Infragistics.Win.Misc.UltraButton btnForceUpdates;
        private Infragistics.Win.Misc.UltraButton updateDatabaseButton;
        private Infragistics.Win.Misc.UltraButton downloadButton;
        private Infragistics.Win.Misc.UltraButton uploadButton;
        private Infragistics.Win.Misc.UltraGroupBox eraseOptionsGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseTrueLocksCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseOthersCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseRedLightsCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseRedLightsDBCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseSpeedCamerasCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseSpeedCamerasDBCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseSpeedTrapsCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseSpeedTrapsDBCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseAverageSpeedCamerasCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseRedLightSpeedCamerasCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseHovLaneCamerasCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor eraseAirPatrolCheckEditor;
        private Infragistics.Win.Misc.UltraButton eraseButton;
        private System.Windows.Forms.Panel settingsPanel;
        private Infragistics.Win.Misc.UltraGroupBox pilotGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet pilotOptions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor pilotHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor pilotInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox markerGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor speedTrapCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor speedCameraCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor redLightCameraCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor otherCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor averageSpeedCamerasCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor redLightSpeedCameraCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor hovLaneCameraCheckEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor markerHeadingFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor markerInfoFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor markerKeyFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox speedAlertGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet speedAlertOptions;
        private Infragistics.Win.Misc.UltraGroupBox autoLearnGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet autoLearnOptions;
        private Infragistics.Win.Misc.UltraGroupBox meterGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet meterOptions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor meterHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor meterInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox autoVolumeGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet autoVolumeOptions;
        private Infragistics.Win.Misc.UltraGroupBox autoMuteGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet autoMuteOptions;
        private Infragistics.Win.Misc.UltraGroupBox autoPowerGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet autoPowerOptions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor autoPowerHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor autoPowerInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox unitsGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet unitsOptions;
        private Infragistics.Win.Misc.UltraGroupBox voiceGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet voiceOptions;
        private Infragistics.Win.Misc.UltraGroupBox bandsGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor xBandCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kBandCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor popCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor swsCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor laserCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor tsrCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kBandMtr_CTCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor mtrctCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor gatsoCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kuBandCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kPulseCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaSuperWideCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kBandMCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor strelkaCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor rdrCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kBandN1CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kBandN2CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kBandN3CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN1CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN2CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN3CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN4CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN5CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN6CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN7CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN8CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN9CheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor kaBandN10CheckBox;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor bandsHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor bandsInfoFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor bandsKeyFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox gpsGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet gpsOptions;
        private Infragistics.Win.Misc.UltraGroupBox powerOnGroupBox;
        private Infragistics.Win.Misc.UltraGroupBox brightnessGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet brightnessOptions;
        private Infragistics.Win.Misc.UltraGroupBox languageGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet languageOptions;
        private Infragistics.Win.Misc.UltraGroupBox sensitivityGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet sensitivityOptions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor sensHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor sensInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox shifterModeGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet shifterModeOptions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor shifterHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor shifterInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox userAlertsGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet userAlertsOptions;
        private Infragistics.Win.Misc.UltraGroupBox cruiseAlertGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cruiseAlertComboEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor cruiseAlertHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor cruiseAlertInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox speedLimitGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor speedLimitComboEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor speedLimitHeaderFormattedTextEditor;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor speedLimitInfoFormattedTextEditor;
        private Infragistics.Win.Misc.UltraGroupBox displayColorGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet displayColorOptions;
        private Infragistics.Win.Misc.UltraGroupBox alertTonesGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet alertTonesOptions;
        private Infragistics.Win.Misc.UltraGroupBox barGraphEnableGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet barGraphOptions;
        private Infragistics.Win.Misc.UltraGroupBox detectorBrandGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet detectorBrandOptionSet;
        private Infragistics.Win.Misc.UltraLabel defaultLabel;
        private Infragistics.Win.Misc.UltraLabel devicePreferencesUnitLabel;
        private Infragistics.Win.Misc.UltraButton downloadSettingsButton;
        private Infragistics.Win.Misc.UltraButton uploadSettingsButton;
        private Infragistics.Win.Misc.UltraLabel fileLabel;
        private Infragistics.Win.Misc.UltraButton exportSettingsButton;
        private Infragistics.Win.Misc.UltraButton importSettingsButton;
        private Infragistics.Win.Misc.UltraLabel defaultsLabel;
        private Infragistics.Win.Misc.UltraButton resetSettingsButton;
        private Infragistics.Win.Misc.UltraButton policeDataDownloadButton;
        private Infragistics.Win.Misc.UltraButton policeDataEraseButton;
        private Infragistics.Win.Misc.UltraButton settingsButton;
        private Infragistics.Win.Misc.UltraButton settingsRestoreButton;
        private Infragistics.Win.Misc.UltraButton btnClearTrusted;
    }
}

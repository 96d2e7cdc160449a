/*
 * Two click handlers start firmware updates on the connected device. The branch is picked by
 * DeviceType and then by which connection object reports Connected: IQ tables, serial, bulk USB,
 * or HID processors. updateButton_Click queues only the parts it finds out of date, and offers to
 * re-send everything when none are. btnForceUpdates_Click queues every part, and asks before
 * sending an older version to an HID processor. A path that finds work puts its keys or
 * ProcessorInfo array into a newly created BackgroundWorker, sets PassportBusy and the wait
 * cursor, and leaves the rest to that worker's DoWork, progress and completion handlers.
 */
namespace Detector_Tools {
    public partial class ToolsMainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Starts an update that skips the out-of-date test. For IQ, serial and bulk USB devices,
        /// every entry of the newest-version table is queued. For HID devices, every valid
        /// processor whose comparison is Current, DeviceMinorOlder or an allowed DeviceMajorOlder
        /// is queued. A serial link is checked before a bulk USB link, so the serial one wins when
        /// both are connected.
        /// </summary>
        private void btnForceUpdates_Click(object sender, System.EventArgs e) {
            try {
                // Controls are switched off before any slow version query; the branches that give
                // up below switch them back on with ChangeButtonEnables(true).
                ChangeButtonEnables(false);
                if(DeviceType == 6){			// Patriot
					// m_htCurrentIQVer is read only after GetCurrentIQVersions returns true.
					// Unlike the serial and bulk USB branches there is no empty-table check here,
					// so an empty table still starts a worker with an empty key list.
					if(GetCurrentIQVersions()) {
						// Copies every key of the newest-version table, so all IQ parts are sent
						// whatever versions the device reports.
						System.Collections.ArrayList myKeys = new System.Collections.ArrayList(m_htCurrentIQVer.Keys);
                        // A new run starts only when no worker exists or the previous one has
                        // finished; while one is busy, the click starts nothing.
                        if(backgroundWorker == null || !backgroundWorker.IsBusy) {
                            // A new worker instance on every run keeps handlers from an earlier
                            // run from being attached twice to the same object.
                            backgroundWorker = new System.ComponentModel.BackgroundWorker();
                            // Lets the DoWork routine report to UpdateProgressBar; with this
                            // false, BackgroundWorker.ReportProgress throws
                            // InvalidOperationException.
                            backgroundWorker.WorkerReportsProgress = true;
                            backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
                            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateIQFilesCompleted);
                            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateIQFiles);
                            // The busy flag and the wait cursor are set on the UI thread before
                            // the run starts. RunWorkerCompleted is raised back on that thread, so
                            // the completion handler can undo them there.
                            PassportBusy = true;
                            ChangeButtonEnables(false);
							WaitMouseCursor(true);
							// The key list arrives in UpdateIQFiles as DoWorkEventArgs.Argument;
							// all three handlers are attached above because they must be in place
							// before the run begins.
							backgroundWorker.RunWorkerAsync(myKeys);
						}
					}
					else {
						ChangeButtonEnables(true);
					}
				}
                else{							// Bluetooth device
					// A connected serial link is tried first, then a connected bulk USB link; the
					// HID route below runs only when neither is connected.
					if(cSerial != null && cSerial.Connected) {
						if(GetCurrentSerialVersions()) {
							// A null or empty table ends the click with the Firmware_None message
							// and re-enabled buttons, so no worker is started for an empty list.
							if(m_htCurrentQiVer == null || m_htCurrentQiVer.Count < 1) {
								System.Windows.Forms.MessageBox.Show(this,GetResourceValue("Firmware_None"),GetResourceValue("Update_MessageBoxTitle"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
								ChangeButtonEnables(true);
								return;
							}
							// Every serial part in the table is queued, with no comparison against
							// cSerial.DeviceVersions.
							System.Collections.ArrayList myKeys = new System.Collections.ArrayList(m_htCurrentQiVer.Keys);
                            if(backgroundWorker == null || !backgroundWorker.IsBusy) {
                                backgroundWorker = new System.ComponentModel.BackgroundWorker();
                                backgroundWorker.WorkerReportsProgress = true;
                                backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
                                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateQiFilesCompleted);
                                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateQiFiles);
                                PassportBusy = true;
                                ChangeButtonEnables(false);
								WaitMouseCursor(true);
								backgroundWorker.RunWorkerAsync(myKeys);
							}
						}
						else {
							ChangeButtonEnables(true);
						}
					}
					else if(cBulkUSB != null && cBulkUSB.Connected) {
						if(GetCurrentBulkUSBVersions()) {
							// Same empty-table exit as the serial branch, using the bulk USB
							// table.
							if(m_htCurrentBulkUSBVer == null || m_htCurrentBulkUSBVer.Count < 1) {
								System.Windows.Forms.MessageBox.Show(this,GetResourceValue("Firmware_None"),GetResourceValue("Update_MessageBoxTitle"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
								ChangeButtonEnables(true);
								return;
							}
							// The DEVICEVERSION entry is dropped from the list, so only the other
							// processors reach UpdateBulkUSBFiles.
							System.Collections.ArrayList myKeys = new System.Collections.ArrayList(m_htCurrentBulkUSBVer.Keys);
							if(myKeys.Count > 0) {
		                        // Iterates over a copy because removing from the list being
		                        // enumerated makes ArrayList's enumerator throw
		                        // InvalidOperationException. Each key is cast to
		                        // BulkUSBProcessors, so a key of another type throws
		                        // InvalidCastException and lands in the catch block.
		                        foreach(Tordarix.BulkUSBLibrary.BulkUSBProcessors myKey in new System.Collections.ArrayList(myKeys)) {
									if(myKey == Tordarix.BulkUSBLibrary.BulkUSBProcessors.DEVICEVERSION)
										myKeys.Remove(myKey);
								}
							}
		                    if(backgroundWorker == null || !backgroundWorker.IsBusy) {
		                        backgroundWorker = new System.ComponentModel.BackgroundWorker();
		                        backgroundWorker.WorkerReportsProgress = true;
		                        backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
		                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateBulkUSBFilesCompleted);
		                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateBulkUSBFiles);
                                PassportBusy = true;
                                ChangeButtonEnables(false);
								WaitMouseCursor(true);
								backgroundWorker.RunWorkerAsync(myKeys);
							}
						}
						else {
							ChangeButtonEnables(true);
						}
					}
                    else{
						// bShowMessage becomes true when HID processors may be examined. That is
						// immediate for device types outside the four listed, and for those four
						// only once WhichM3Mode reports an accepted mode.
						bool bShowMessage = false;

						if(   DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.DLS_UNIT
						   || DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.PD_UNIT
						   || DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.SL_UNIT
						   || DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.RM2RF_UNIT )
                        {
							// Polls the mode until it is accepted. Each failed check shows
							// ConnectForm, and only Cancel leaves the method, so any other dialog
							// result repeats the check.
							while(true)
							{
								byte iMode = WhichM3Mode();
								switch(iMode)
								{
									case (byte)Tordarix.HID.M3M_MODE.M3M_HID_0WIRE:   // Linux Mode
									case (byte)Tordarix.HID.M3M_MODE.M3M_HID_TORDARIX_2WIRE: // HID 2 Wire
									case (byte)Tordarix.HID.M3M_MODE.M3M_HID_STD_3WIRE: // HID 3 Wire
									case (byte)Tordarix.HID.M3M_MODE.M3M_HID_NON_STD_3WIRE: // HID 3 Wire
										bShowMessage = true;
										break;
								}
								// The break inside the switch only leaves the switch, so this test
								// is what exits the polling loop.
								if(bShowMessage)
									break;
                                if (ConnectForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                                    ChangeButtonEnables(true);
                                    return;
                                }
							}
						}
						else
							bShowMessage = true;

						if(bShowMessage) {
							// Processors and CurrentVersion are read only after GetVersionInfo and
							// GetCurrentHidVersions have run.
							GetVersionInfo();
							// numberProcessors becomes the processor count, or -10 when the array
							// is empty; -10 selects the Firmware_None branch below.
							int numberProcessors = -1;
							GetCurrentHidVersions();

							if(Processors.Length > 0)
								numberProcessors = Processors.Length;
							else {
								numberProcessors = -10;
							}
							if(numberProcessors > 0) {
								bool checkUpdateable = false;
								// Collects the processors to send; the list becomes the worker
								// argument for UpdateProcessors.
								System.Collections.Generic.List<ProcessorInfo> updateableFiles = new System.Collections.Generic.List<ProcessorInfo>();
								updateableFiles.Clear();

								// Each processor is validated by type and then compared with
								// CurrentVersion at the index of its Type, so the Type byte also
								// serves as an index into CurrentVersion.
								for(int i = 0; i < Processors.Length; i++) {
									bool processorValid = false;
									// A failed antenna or receiver check retypes the processor as
									// INVALID, which keeps it out of the comparison below; other
									// types are not validated.
									if(Processors[i].Type == (byte)ProcessorTypes.ANTENNA) {
										processorValid = ValidateHidAntenna();
										if(processorValid == false)
											Processors[i].Type = (byte)ProcessorTypes.INVALID;
									}
									else if(Processors[i].Type == (byte)ProcessorTypes.RECEIVER) {
										// Only RM2RF units get the version rewrite described
										// inside the loop; for every other device type the
										// receiver is validated directly.
										if(DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.RM2RF_UNIT) {
											processorValid = ValidateHidReceiver();
											for(int j = 0; j < CurrentVersion.Length; j++) {
												// An RM2RF receiver is validated as any other, but if
												// a newest version of 2.69 exists and the receiver
												// reports 2.74, the reported version is rewritten as
												// 3.1 and processorValid is cleared, so the receiver
												// is marked INVALID and skipped. No further
												// CurrentVersion entries are checked once this happens.
												if(CurrentVersion[j].Major == 2 && CurrentVersion[j].Minor == 69 && Processors[i].Version.Major == 2 && Processors[i].Version.Minor == 74) {
													Processors[i].Version.Major = 3;
													Processors[i].Version.Minor = 1;
													processorValid = false;
													break;
												}
											}
										}
										else
											processorValid = ValidateHidReceiver();
										if(processorValid == false)
											Processors[i].Type = (byte)ProcessorTypes.INVALID;
									}

									// Updateable is cleared first and set again only for
									// processors that are queued in this pass.
									Processors[i].Updateable = false;
									if(Processors[i].Type != (byte)ProcessorTypes.INVALID) {
										// The comparison result picks the action. DeviceMinorNewer
										// asks before sending an older version. Current and
										// DeviceMinorOlder queue the processor. DeviceMajorOlder
										// queues it unless its Type is 0 or ANTENNA. Any other
										// result leaves it out.
										UPDATE_OPTIONS updateResult = IsProcessorUpToDate(Processors[i].Version, CurrentVersion[Processors[i].Type]);
										if(updateResult.Equals(UPDATE_OPTIONS.DeviceMinorNewer)) {
											// Button2 makes No the default, so pressing Enter
											// declines the older version and skips this processor.
											if(System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Update_OlderVersion"), GetResourceValue("Update_OlderVersionTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
												Processors[i].Updateable = true;
												updateableFiles.Add(Processors[i]);
												checkUpdateable = true;
											}
										}
										else {
											if(updateResult.Equals(UPDATE_OPTIONS.Current) || updateResult.Equals(UPDATE_OPTIONS.DeviceMinorOlder)) {
												Processors[i].Updateable = true;
												updateableFiles.Add(Processors[i]);
												checkUpdateable = true;
											}
											else if(updateResult.Equals(UPDATE_OPTIONS.DeviceMajorOlder)) {
												// For example, a receiver whose result is
												// DeviceMajorOlder is queued, while a type-0
												// processor or an antenna with the same result is
												// not.
												if((Processors[i].Updateable == false) && (Processors[i].Type != 0) && (Processors[i].Type != (int)ProcessorTypes.ANTENNA) ) {
													Processors[i].Updateable = true;
													updateableFiles.Add(Processors[i]);
													checkUpdateable = true;
												}
											}
										}
									}
								}
								// The worker starts only when at least one processor was queued;
								// otherwise the buttons are re-enabled and nothing is sent.
								if(checkUpdateable) {
									if(updateableFiles.Count > 0) {
			                            if(backgroundWorker == null || !backgroundWorker.IsBusy) {
											backgroundWorker = new System.ComponentModel.BackgroundWorker();
			                                backgroundWorker.WorkerReportsProgress = true;
			                                backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
			                                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateCompleted);
			                                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateProcessors);
			                                PassportBusy = true;
			                                ChangeButtonEnables(false);
											WaitMouseCursor(true);
											// ToArray copies the list into a new ProcessorInfo
											// array, and that array is what UpdateProcessors
											// receives as its argument.
											backgroundWorker.RunWorkerAsync(updateableFiles.ToArray());
										}
									}
									else {
										ChangeButtonEnables(true);
									}
								}
								else {
									ChangeButtonEnables(true);
								}
							}
							else if(numberProcessors == -10) {
								// An empty processor array shows the Firmware_None message and
								// resets the busy flag, cursor, progress bar and status text.
								System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Firmware_None"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
								PassportBusy = false;
								ChangeButtonEnables(true);
								// Only this forced handler also sets updateButton.Enabled directly
								// on the empty-array path.
								updateButton.Enabled = true;
								WaitMouseCursor(false);
								progressBar.Value = 0;
								statusBarLabel.Text = "";
							}
							else if(numberProcessors == -8) {
								return;
							} else {
								System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Update_ErrorInvalidFile"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
								PassportBusy = false;
								ChangeButtonEnables(true);
								WaitMouseCursor(false);
								progressBar.Value = 0;
								statusBarLabel.Text = "";
							}
						}
                    }
				}
			} catch(System.Exception exc) {
				// Any exception in the handler lands here, including a failed cast. The user sees
				// an error naming the unit, the exception goes to SendToDesktop together with
				// m_strCompleteSN and the method name, and the buttons are re-enabled.
				System.Windows.Forms.MessageBox.Show(this, string.Format(GetResourceValue("Update_Error"),GetUnitName(DeviceType)), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				Tordarix.Messaging.IMessage.SendToDesktop(Tordarix.Messaging.IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + System.Reflection.MethodBase.GetCurrentMethod(), exc), true);
				ChangeButtonEnables(true);
			}
        }
        /// <summary>
        /// Starts an update of only the parts that lag behind the newest versions. For IQ, serial
        /// and bulk USB devices a part is queued when the device lacks it or its version test
        /// returns false. For HID devices only processors that compare as DeviceMinorOlder are
        /// queued. When nothing is queued, the user may choose to re-send everything; for HID this
        /// repeats the forced handler's selection.
        /// </summary>
        private void updateButton_Click(object sender, System.EventArgs e) {
            try {
                // Controls are switched off first; the branches that give up below switch them
                // back on.
                ChangeButtonEnables(false);

                if(DeviceType == (byte)Tordarix.ETP.DEVICE_TYPES_SUPPORTED.PATRIOT) {			// Patriot
                    if(GetCurrentIQVersions()) {
                        bool bDeviceCurrent = true;
                        System.Collections.ArrayList myKeys = new System.Collections.ArrayList();
                        // A key missing from the device table m_htIQVer is queued without a
                        // version test.
                        foreach(string myKey in m_htCurrentIQVer.Keys) {
                            if(!m_htIQVer.ContainsKey(myKey)) {
                                bDeviceCurrent = false;
                                myKeys.Add(myKey);
                                continue;
                            }
                            // Versions are first compared as upper-cased strings. For example,
                            // "1.2a" on the device and "1.2A" in the table match, so the key is
                            // skipped without calling IsVersionCurrent.
                            if(!m_htIQVer[myKey].ToString().ToUpper().Equals(m_htCurrentIQVer[myKey].ToString().ToUpper())) {
                                bool? bRetVal = null;
                                // The key text must be a NAVDAR_VERSION_TYPE member name.
                                // Enum.Parse throws ArgumentException otherwise, which ends in the
                                // catch block.
                                int iType = (int)System.Enum.Parse(typeof(NavDarLibrary.NavDarConstants.NAVDAR_VERSION_TYPE),myKey);
                                bRetVal = NavDar.IsVersionCurrent(m_htCurrentIQVer[myKey].ToString(),iType);
                                // A null result counts as current, so only an explicit false
                                // queues the key.
                                if(bRetVal != null && !((bool)bRetVal)) {
                                    bDeviceCurrent = false;
                                    myKeys.Add(myKey);
                                    continue;
                                }
                            }
                        }
                        // When nothing was queued the user is asked whether to send anyway. Yes
                        // replaces the list with every key of the newest-version table; No
                        // re-enables the buttons.
                        if(bDeviceCurrent) {
                            System.Windows.Forms.DialogResult iResult = System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Firmware_Current"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            if(iResult.CompareTo(System.Windows.Forms.DialogResult.Yes) == 0) {
                                bDeviceCurrent = false;
                                myKeys = new System.Collections.ArrayList(m_htCurrentIQVer.Keys);
                            }
                        }
                        if(!bDeviceCurrent) {
                            // Same worker setup as in the forced handler; the list holds only the
                            // out-of-date keys unless the user chose to send everything.
                            if(backgroundWorker == null || !backgroundWorker.IsBusy) {
                                backgroundWorker = new System.ComponentModel.BackgroundWorker();
                                backgroundWorker.WorkerReportsProgress = true;
                                backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
                                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateIQFilesCompleted);
                                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateIQFiles);
                                PassportBusy = true;
                                ChangeButtonEnables(false);
                                WaitMouseCursor(true);
                                backgroundWorker.RunWorkerAsync(myKeys);
                            }
                        }
                        else {
                            ChangeButtonEnables(true);
                        }
                    }
                    else {
                        ChangeButtonEnables(true);
                    }
                }
                else {							// Bluetooth device
                    if(cSerial != null && cSerial.Connected) {
                        if(GetCurrentSerialVersions()) {
                            // A null or empty table ends the click with the Firmware_None message
                            // before any comparison.
                            if(m_htCurrentQiVer == null || m_htCurrentQiVer.Count < 1) {
                                System.Windows.Forms.MessageBox.Show(this,GetResourceValue("Firmware_None"),GetResourceValue("Update_MessageBoxTitle"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
                                ChangeButtonEnables(true);
                                return;
                            }
                            bool bDeviceCurrent = true;
                            System.Collections.ArrayList myKeys = new System.Collections.ArrayList();
                            foreach(object myKey in m_htCurrentQiVer.Keys) {
                                // The key's upper-cased text is parsed into a PROCESSORS value so
                                // it can index cSerial.DeviceVersions. The original key object,
                                // not the parsed value, is what goes into myKeys.
                                Tordarix.SerialLibrary.SerialResources.PROCESSORS type = (Tordarix.SerialLibrary.SerialResources.PROCESSORS)System.Enum.Parse(typeof(Tordarix.SerialLibrary.SerialResources.PROCESSORS),myKey.ToString().ToUpper());
                                if(!cSerial.DeviceVersions.ContainsKey(type)) {
                                    bDeviceCurrent = false;
                                    myKeys.Add(myKey);
                                    continue;
                                }
                                // As in the IQ branch, matching upper-cased strings skip the
                                // check. A mismatch defers to cSerial.IsVersionCurrent, where null
                                // again counts as current.
                                if(!cSerial.DeviceVersions[type].ToString().ToUpper().Equals(m_htCurrentQiVer[myKey].ToString().ToUpper())) {
                                    bool? bRetVal = null;
                                    bRetVal = cSerial.IsVersionCurrent(type,m_htCurrentQiVer[myKey].ToString());
                                    if(bRetVal != null && !((bool)bRetVal)) {
                                        bDeviceCurrent = false;
                                        myKeys.Add(myKey);
                                        continue;
                                    }
                                }
                            }
                            // With every serial part current, Yes queues all table keys and No
                            // sends nothing.
                            if(bDeviceCurrent) {
                                System.Windows.Forms.DialogResult iResult = System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Firmware_Current"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                if(iResult.CompareTo(System.Windows.Forms.DialogResult.Yes) == 0) {
                                    bDeviceCurrent = false;
                                    myKeys = new System.Collections.ArrayList(m_htCurrentQiVer.Keys);
                                }
                            }
                            if(!bDeviceCurrent) {
                                if(backgroundWorker == null || !backgroundWorker.IsBusy) {
                                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                                    backgroundWorker.WorkerReportsProgress = true;
                                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
                                    backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateQiFilesCompleted);
                                    backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateQiFiles);
                                    PassportBusy = true;
                                    ChangeButtonEnables(false);
                                    WaitMouseCursor(true);
                                    backgroundWorker.RunWorkerAsync(myKeys);
                                }
                            }
                            else {
                                ChangeButtonEnables(true);
                            }
                        }
                        else {
                            ChangeButtonEnables(true);
                        }
                    }
                    else if(cBulkUSB != null && cBulkUSB.Connected) {
                        if(GetCurrentBulkUSBVersions()) {
                            // Same empty-table exit as the serial branch, for the bulk USB table.
                            if(m_htCurrentBulkUSBVer == null || m_htCurrentBulkUSBVer.Count < 1) {
                                System.Windows.Forms.MessageBox.Show(this,GetResourceValue("Firmware_None"),GetResourceValue("Update_MessageBoxTitle"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
                                ChangeButtonEnables(true);
                                return;
                            }
                            bool bDeviceCurrent = true;
                            System.Collections.ArrayList myKeys = new System.Collections.ArrayList();
                            // DEVICEVERSION is never tested or queued. Other processors are queued
                            // when they are absent from cBulkUSB.DeviceVersions, or when
                            // IsVersionCurrent returns false against the table's value. That value
                            // is cast to VERSION_INFO, so a value of another type throws.
                            foreach(Tordarix.BulkUSBLibrary.BulkUSBProcessors myKey in m_htCurrentBulkUSBVer.Keys) {
                                if(myKey != Tordarix.BulkUSBLibrary.BulkUSBProcessors.DEVICEVERSION) {
                                    if(cBulkUSB.DeviceVersions.ContainsKey(myKey)) {
                                        bool? bRetVal = null;
                                        bRetVal = cBulkUSB.IsVersionCurrent(myKey,(Tordarix.BulkUSBLibrary.VERSION_INFO)m_htCurrentBulkUSBVer[myKey]);
                                        if(bRetVal != null && !((bool)bRetVal)) {
                                            bDeviceCurrent = false;
                                            // Keys are queued here as their names, while the
                                            // send-all branch below and the forced handler queue
                                            // the enum values themselves, so UpdateBulkUSBFiles
                                            // receives either form.
                                            myKeys.Add(myKey.ToString());
                                            continue;
                                        }
                                    }
                                    else {
                                        bDeviceCurrent = false;
                                        myKeys.Add(myKey.ToString());
                                    }
                                }
                            }
                            if(bDeviceCurrent) {
                                System.Windows.Forms.DialogResult iResult = System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Firmware_Current"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                if(iResult.CompareTo(System.Windows.Forms.DialogResult.Yes) == 0) {
                                    bDeviceCurrent = false;
                                    // Send-all drops DEVICEVERSION the same way as the forced
                                    // handler, iterating over a copy so the removal does not
                                    // disturb the enumeration.
                                    myKeys = new System.Collections.ArrayList(m_htCurrentBulkUSBVer.Keys);
									if(myKeys.Count > 0) {
				                        foreach(Tordarix.BulkUSBLibrary.BulkUSBProcessors myKey in new System.Collections.ArrayList(myKeys)) {
											if(myKey == Tordarix.BulkUSBLibrary.BulkUSBProcessors.DEVICEVERSION)
												myKeys.Remove(myKey);
										}
									}
                                }
                            }
                            if(!bDeviceCurrent) {
                                if(backgroundWorker == null || !backgroundWorker.IsBusy) {
                                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                                    backgroundWorker.WorkerReportsProgress = true;
                                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
                                    backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateBulkUSBFilesCompleted);
                                    backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateBulkUSBFiles);
                                    PassportBusy = true;
                                    ChangeButtonEnables(false);
                                    WaitMouseCursor(true);
                                    backgroundWorker.RunWorkerAsync(myKeys);
                                }
                            }
                            else {
                                ChangeButtonEnables(true);
                            }
                        }
                        else {
                            ChangeButtonEnables(true);
                        }
                    }
                    else{
                        bool bShowMessage = false;

                        // Same mode polling as the forced handler: ConnectForm is shown until an
                        // accepted mode is reported or the user cancels.
                        if(   DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.DLS_UNIT
                        || DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.PD_UNIT
                        || DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.SL_UNIT
                        || DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.RM2RF_UNIT )
                        {
                            while(true)
                            {
                                byte iMode = WhichM3Mode();
                                switch(iMode)
                                {
                                    case (byte)Tordarix.HID.M3M_MODE.M3M_HID_0WIRE:   // Linux Mode
                                    case (byte)Tordarix.HID.M3M_MODE.M3M_HID_TORDARIX_2WIRE: // HID 2 Wire
                                    case (byte)Tordarix.HID.M3M_MODE.M3M_HID_STD_3WIRE: // HID 3 Wire
                                    case (byte)Tordarix.HID.M3M_MODE.M3M_HID_NON_STD_3WIRE: // HID 3 Wire
                                        bShowMessage = true;
                                        break;
                                }
                                if(bShowMessage)
                                    break;
                                if(ConnectForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                                    ChangeButtonEnables(true);
                                    return;
                                }
                            }
                        }
                        else
                            bShowMessage = true;

                        if(bShowMessage) {
                            GetVersionInfo();
                            int numberProcessors = -1;
                            GetCurrentHidVersions();

                            // numberProcessors is the processor count, or -10 for an empty array,
                            // which selects the Firmware_None branch below.
                            if(Processors.Length > 0)
                                numberProcessors = Processors.Length;
                            else {
                                numberProcessors = -10;
                            }
                            if(numberProcessors > 0) {
                                // checkAllCurrent stays true unless the pass below finds some
                                // processor minor-older.
                                bool checkAllCurrent = true;
                                System.Collections.Generic.List<ProcessorInfo> updateableFiles = new System.Collections.Generic.List<ProcessorInfo>();


                                // Walks the newest-version entries by type index and, for each,
                                // every processor of that type. An entry of 4.0 has Minor 0 and is
                                // skipped, so its processors are not checked in this pass, while
                                // an entry of 2.69 is used. This pass queues only DeviceMinorOlder
                                // results; Current, major-older and newer processors are left to
                                // the send-all choice.
                                for(int i = 0; i < CurrentVersion.Length; i++) {
                                    if(CurrentVersion[i].Minor > 0) {  // Use minor as valid indication for updatable version
                                        for(int j = 0; j < Processors.Length; j++) {
                                            // Updateable is cleared for every processor on each
                                            // outer pass, including processors whose type does not
                                            // match i.
                                            Processors[j].Updateable = false;
                                            if(i == Processors[j].Type) {
                                                // Processors of types other than ANTENNA and
                                                // RECEIVER skip validation and go straight to the
                                                // comparison.
                                                bool processorValid = true;
                                                if(i == (byte)ProcessorTypes.ANTENNA)
                                                    processorValid = ValidateHidAntenna();
                                                else if (i == (byte)ProcessorTypes.RECEIVER) {
                                                    // For the RM2RF receiver, the reported 2.74 is
                                                    // treated as 3.1 when the newest version is 2.69.
                                                    // Unlike in the forced path, a rewritten receiver
                                                    // is still validated and compared here.
                                                    if(DeviceType == (byte)NavDarLibrary.UpdateManager.DYNAMIC_LINKS.RM2RF_UNIT && CurrentVersion[i].Major == 2 && CurrentVersion[i].Minor == 69 && Processors[j].Version.Major == 2 && Processors[j].Version.Minor == 74) {
                                                        Processors[j].Version.Major = 3;
                                                        Processors[j].Version.Minor = 1;
                                                    }
                                                    processorValid = ValidateHidReceiver();
                                                }
                                                // A processor failing validation is only skipped
                                                // here; its Type is not changed to INVALID, unlike
                                                // in the forced handler.
                                                if(processorValid) {
                                                    UPDATE_OPTIONS updateResult = IsProcessorUpToDate(Processors[j].Version, CurrentVersion[i]);
                                                    if(Processors[j].Updateable == false && updateResult.Equals(UPDATE_OPTIONS.DeviceMinorOlder)) {
                                                        checkAllCurrent = false;
                                                        Processors[j].Updateable = true;
                                                        updateableFiles.Add(Processors[j]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                
                                // forceUpdate is true when something is out of date, or when the
                                // user asks to re-send while everything is current;
                                // checkUpdateable then decides which list is sent.
                                bool forceUpdate = !checkAllCurrent;
                                if(checkAllCurrent == true) {
                                    System.Windows.Forms.DialogResult iResult = System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Firmware_Current"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                    if(iResult.CompareTo(System.Windows.Forms.DialogResult.Yes) == 0)
                                        forceUpdate = true;
                                }
                                
                                bool checkUpdateable = false;
                                // Out-of-date processors keep the list built above; only the
                                // send-all choice rebuilds it.
                                if(!checkAllCurrent)
                                    checkUpdateable = true;
                                else if(forceUpdate) {
                                    // Send-all clears the list and re-selects every processor with
                                    // the forced handler's rules, without running validation
                                    // again. A processor that failed validation above is still
                                    // considered unless its Type was already INVALID, and a
                                    // rewritten RM2RF receiver version is compared in its
                                    // rewritten form.
                                    updateableFiles.Clear();
                                    for(int j = 0; j < Processors.Length; j++) {
                                        Processors[j].Updateable = false;
                                        if(Processors[j].Type != (byte)ProcessorTypes.INVALID) {
                                            UPDATE_OPTIONS updateResult = IsProcessorUpToDate(Processors[j].Version, CurrentVersion[Processors[j].Type]);
                                            if(updateResult.Equals(UPDATE_OPTIONS.DeviceMinorNewer)) {
                                                // No is the default button, so Enter declines
                                                // sending an older version, as in the forced
                                                // handler.
                                                if(System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Update_OlderVersion"), GetResourceValue("Update_OlderVersionTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                                                    Processors[j].Updateable = true;
                                                    updateableFiles.Add(Processors[j]);
                                                    checkUpdateable = true;
                                                }
                                            }
                                            else {
                                                if(updateResult.Equals(UPDATE_OPTIONS.Current) || updateResult.Equals(UPDATE_OPTIONS.DeviceMinorOlder)) {
                                                    Processors[j].Updateable = true;
                                                    updateableFiles.Add(Processors[j]);
                                                    checkUpdateable = true;
                                                }
                                                else if(updateResult.Equals(UPDATE_OPTIONS.DeviceMajorOlder)) {
                                                    // As in the forced handler, a DeviceMajorOlder
                                                    // result is queued only when the processor's Type is
                                                    // neither 0 nor ANTENNA.
                                                    if((Processors[j].Updateable == false) && (Processors[j].Type != 0) && (Processors[j].Type != (int)ProcessorTypes.ANTENNA) ) {
                                                        Processors[j].Updateable = true;
                                                        updateableFiles.Add(Processors[j]);
                                                        checkUpdateable = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The worker starts only when the chosen list is non-empty;
                                // declining send-all or queuing nothing re-enables the buttons.
                                if(checkUpdateable) {
                                    if(updateableFiles.Count > 0) {
                                        if(backgroundWorker == null || !backgroundWorker.IsBusy) {
                                            backgroundWorker = new System.ComponentModel.BackgroundWorker();
                                            backgroundWorker.WorkerReportsProgress = true;
                                            backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(UpdateProgressBar);
                                            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateCompleted);
                                            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateProcessors);
                                            PassportBusy = true;
                                            ChangeButtonEnables(false);
                                            WaitMouseCursor(true);
                                            // The selected processors are copied into an array
                                            // that becomes the UpdateProcessors argument.
                                            backgroundWorker.RunWorkerAsync(updateableFiles.ToArray());
                                        }
                                    }
                                    else {
                                        ChangeButtonEnables(true);
                                    }
                                }
                                else {
                                    ChangeButtonEnables(true);
                                }
                            }
                            else if(numberProcessors == -10) {
                                // Same empty-array reset as the forced handler, except that
                                // updateButton is not enabled directly here.
                                System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Firmware_None"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                PassportBusy = false;
                                ChangeButtonEnables(true);
                                WaitMouseCursor(false);
                                progressBar.Value = 0;
                                statusBarLabel.Text = "";
                            }
                            else if(numberProcessors == -8) {
                                return;
                            } else {
                                System.Windows.Forms.MessageBox.Show(this, GetResourceValue("Update_ErrorInvalidFile"), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                PassportBusy = false;
                                ChangeButtonEnables(true);
                                WaitMouseCursor(false);
                                progressBar.Value = 0;
                                statusBarLabel.Text = "";
                            }
                        }
                    }
                }
            } catch(System.Exception exc) {
                // As in the forced handler, exceptions show an error naming the unit, go to
                // SendToDesktop with the serial number and method name, and re-enable the buttons;
                // a failed Enum.Parse ends here too.
                System.Windows.Forms.MessageBox.Show(this, string.Format(GetResourceValue("Update_Error"),GetUnitName(DeviceType)), GetResourceValue("Update_MessageBoxTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Tordarix.Messaging.IMessage.SendToDesktop(Tordarix.Messaging.IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + System.Reflection.MethodBase.GetCurrentMethod(), exc), true);
                ChangeButtonEnables(true);
            }
        }
    }
}

/*
 * Backs up and restores device location records through BackgroundWorker handlers, each paired
 * with a completion handler. QiDownloadRecords reads the serial device's flash image, decodes each
 * record slot and keeps valid records and marker types 245, 246, 254 and 255, packing them into an
 * encrypted file. BulkUSBDownloadRecords reads the user locations over bulk USB in one call and
 * encrypts the raw bytes. UploadRecords decrypts such a file, appends it after the records it
 * keeps from the device, erases flash, writes each page to a primary and a mirror location, then
 * verifies both copies and the record count. Each worker leaves an int in e.Result: zero or a
 * count on success, a negative code on failure; the matching Completed handler turns it into a
 * message and re-enables the UI.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary;
using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;
using Tordarix.SerialLibrary;

namespace Detector_Tools
{
	public partial class ToolsMainForm : Form
	{
		/// <summary>
		/// Worker body whose e.Argument is the target file name. It reports the kept record count,
		/// or -1 for an empty name, -2 when a flash read fails and -3 when the file cannot be
		/// written. Pages are taken from the image read at the start; a page whose slot decodes as
		/// 5 is redone from a second full read of flash.
		/// </summary>
		private void QiDownloadRecords(object sender, DoWorkEventArgs e)
		{
			string fileName = (string)e.Argument;
			FileEncryption fileEncryption = new FileEncryption();
			string filePassword = "ENCRYPTION_KEY_PLACEHOLDER";
			int recordResult = 0;
			int pageOffset = 0;
			int keptOffset = 0;
			byte[] record = new byte[0];
			byte[] xflash = new byte[0];
			byte[] backupXFlash = new byte[0];
			// pageKeptRecords holds the records kept from one page before they are appended;
			// keptRecords has room for every slot of NumRecordPages pages and is trimmed to the
			// kept count before saving.
			byte[] pageKeptRecords = new byte[this.RecordsPerPage * this.PackedRecordSize];
			byte[] keptRecords = new byte[this.PackedRecordSize * this.NumRecordPages * this.RecordsPerPage];
			try
			{
				// Starting at -1 means a return before any other code is set reports an invalid
				// name.
				e.Result = -1;
				ProgressDG progressDG = new ProgressDG(this.BackgroundProgress);
				byte[] scratch = new byte[100000];
				this.m_baScratch = scratch;
				if (this.m_baScratch[0] == 0)
				{
					this.m_baScratch[0] = this.DeviceType;
				}
				if (!string.IsNullOrEmpty(fileName))
				{
					ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("UpdateDatabase_Downloading"));
					// A non-zero return means the first full read failed, which gives -2; on
					// success xflash holds NumPages pages of PageSize bytes that are sliced page
					// by page below.
					if (this.cSerial.ReadXFlash(progressDG, false, ref xflash) == 0)
					{
						this.progressBar.Step = 1;
						this.progressBar.Minimum = 0;
						// The bar counts pages; each finished page reports its index, and the
						// total is reported after the loop.
						this.progressBar.Maximum = this.cSerial.XFlashInfo.NumPages;
						ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Download_Downloading"));
						int keptCount = 0;
						bool fromBackup = false;
						bool pageRetried = false;
						long numPages = 0;
						while (numPages < this.cSerial.XFlashInfo.NumPages)
						{
							// Both flags are reset per page, so a reread on one page does not
							// carry over to the next.
							fromBackup = false;
							pageRetried = false;
							int keptOnPage = 0;
							// Repeats the current page until its slots are walked without a reread
							// request; the second pass reads the same page from backupXFlash.
							while (true)
							{
								byte[] page = new byte[this.cSerial.XFlashInfo.PageSize];
								if (!fromBackup)
								{
									System.Array.Copy(xflash, numPages * this.cSerial.XFlashInfo.PageSize, page, 0, this.cSerial.XFlashInfo.PageSize);
								}
								else
								{
									// The second image is read only the first time any page needs
									// it and is then reused for every later page; if that read
									// fails the whole download ends with -2.
									if (backupXFlash == null || backupXFlash.Length < 1)
									{
										ToolsMainForm.backgroundWorker.ReportProgress(0, "Rereading Your TrueLock & Marked Locations...");
										if (this.cSerial.ReadXFlash(progressDG, true, ref backupXFlash) != 0)
										{
											e.Result = -2;
											return;
										}
										else
										{
											ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Download_Downloading"));
										}
									}
									System.Array.Copy(backupXFlash, numPages * this.cSerial.XFlashInfo.PageSize, page, 0, this.cSerial.XFlashInfo.PageSize);
								}
								if (page.Length < this.cSerial.XFlashInfo.PageSize)
								{
									if (pageRetried)
									{
										e.Result = -2;
										return;
									}
									pageRetried = true;
									continue;
								}
								// A restarted pass begins with no kept records, so slots kept on
								// the failed pass are dropped.
								keptOnPage = 0;
								pageOffset = 0;
								bool rereadPage = false;
								int slot = 0;
								while (slot < RecordsPerPage)
								{
									// On pages larger than 264 bytes the second half of the slots
									// starts at the page midpoint instead of following the first
									// half. For example, with 528-byte pages and 20 records per
									// page, slot 10 starts at offset 264.
									if (this.cSerial.XFlashInfo.PageSize > 264 && slot == this.RecordsPerPage / 2)
									{
										pageOffset = this.cSerial.XFlashInfo.PageSize / 2;
									}
									bool keep = false;
									// Result 0 keeps the slot, result 1 keeps it only for the
									// listed marker types, result 5 asks for the reread, and any
									// other result drops the slot.
									recordResult = this.DecryptRecord(ref page, pageOffset, ref record);
									switch (recordResult)
									{
										case 0:
											{
												keep = true;
												break;
											}
										case 1:
											{
												byte markerType = this.GetMarkerType(ref page, pageOffset);
												if (markerType == 245 || markerType == 246 || markerType == 254 || markerType == 255)
												{
													keep = true;
												}
												break;
											}
										// Result 5 makes the page be read again from the second
										// copy, taken from a full reread. It happens at most once
										// per page, because fromBackup stays set for the later passes.
										case 5:
											{
												if (!fromBackup)
												{
													fromBackup = true;
													rereadPage = true;
												}
												break;
											}
									}
									// Leaving the slot loop at once skips the remaining slots; the
									// outer loop then restarts this page from the second copy.
									if (rereadPage)
									{
										break;
									}
									if (keep)
									{
										// Kept records are taken from the page bytes at
										// pageOffset, not from the decoded record buffer, and are
										// packed back to back.
										keptOffset = keptOnPage * PackedRecordSize;
										System.Array.Copy(page, pageOffset, pageKeptRecords, keptOffset, PackedRecordSize);
										keptOnPage++;
									}
									slot++;
									pageOffset = pageOffset + PackedRecordSize;
								}
								if (!rereadPage)
								{
									break;
								}
							}
							// Records join keptRecords only after the page is finished, so a
							// restarted page cannot add its records twice.
							if (keptOnPage > 0)
							{
								System.Array.Copy(pageKeptRecords, 0, keptRecords, keptCount * PackedRecordSize, keptOnPage * PackedRecordSize);
								keptCount += keptOnPage;
							}
							ToolsMainForm.backgroundWorker.ReportProgress((int)numPages);
							numPages++;
						}
						ToolsMainForm.backgroundWorker.ReportProgress(this.cSerial.XFlashInfo.NumPages);
						try
						{
							// The output holds only the records kept, keptCount records of
							// PackedRecordSize bytes each.
							System.Array.Resize<byte>(ref keptRecords, keptCount * PackedRecordSize);
							fileEncryption.Encrypt(keptRecords, fileName, filePassword);
							e.Result = keptCount;
						}
						catch (Exception)
						{
							// Any failure while writing the file is turned into -3 instead of
							// failing the worker.
							e.Result = -3;
						}
					}
					else
					{
						e.Result = -2;
					}
				}
				else
				{
					e.Result = -1;
				}
			}
			catch (Exception exception1)
			{
				// Other exceptions propagate, so the completion handler receives them in e.Error.
				Exception exception2 = exception1;
				throw exception2;
			}
		}

		/// <summary>
		/// Restores the busy flag, buttons, cursor, bar and status text before looking at the
		/// result, so every path leaves the form usable. A worker error is rethrown into the catch
		/// below, which sends it through IMessage to the desktop and shows the generic download
		/// error.
		/// </summary>
		private void QiDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				this.PassportBusy = false;
				this.ChangeButtonEnables(true);
				this.WaitMouseCursor(false);
				this.progressBar.Value = 0;
				this.statusBarLabel.Text = "";
				if (e.Error == null)
				{
					if (!e.Cancelled)
					{
						int result = (int)e.Result;
						// Zero and the negative codes each get a message; any other value not
						// listed falls to the generic error.
						if (result <= 0)
						{
							switch (result)
							{
								case -3:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, "Unable to save backup file.", this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									}
								case -2:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, "Unable to read device locations.", this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									}
								case -1:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, "Invalid file name.  Please start over.", this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										break;
									}
								case 0:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, this.GetResourceValue("Download_NoneFound"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										break;
									}
								default:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, this.GetResourceValue("Download_Error"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									}
							}
						}
						else
						{
							// A positive result is the number of records saved, formatted into the
							// found message.
							MessageBox.Show(this, string.Format(this.GetResourceValue("Download_LocationsFound"), (int)e.Result), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						MessageBox.Show(this, string.Format(this.GetResourceValue("Cancel_Action"), "Backing up locations"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					Exception error = e.Error;
					// Rethrowing the worker's error sends it down the same reporting path as
					// errors raised in this handler.
					throw error;
				}
			}
			catch (Exception exception)
			{
				IMessage.SendToDesktop(IMessage.HandleException(this.m_strCompleteSN, "Detector Tools", exception), true);
				MessageBox.Show(this, this.GetResourceValue("Download_Error"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Worker body for bulk USB devices, with the file name in e.Argument. The result is the
		/// valid record count given by CLocationManagement, -2 when the read returns non-zero, -3
		/// when writing the file fails and -1 for an empty name. The file receives the whole
		/// locations buffer, not a filtered set of records.
		/// </summary>
		private void BulkUSBDownloadRecords(object sender, DoWorkEventArgs e)
		{
			string fileName = (string)e.Argument;
			FileEncryption fileEncryption = new FileEncryption();
			string filePassword = "ENCRYPTION_KEY_PLACEHOLDER";
			try
			{
				e.Result = -1;
				BulkUSBProgressDG bulkUSBProgressDG = new BulkUSBProgressDG(this.BulkUSBProgress);
				if (!string.IsNullOrEmpty(fileName))
				{
					// The bar runs from 0 to 100 here, and status text goes through m_stProgress
					// rather than a progress report.
					this.progressBar.Step = 1;
					this.progressBar.Minimum = 0;
					this.progressBar.Maximum = 100;
					this.m_stProgress.Status = string.Format(this.GetResourceValue("Download_Downloading"), new object[0]);
					byte[] locations = new byte[0];
					bool userBackup = false;
					int userLocations = this.cBulkUSB.ReadUserLocations(ref locations, bulkUSBProgressDG, new bool?(userBackup), true);
					// A zero return with no data leaves e.Result at -1.
					if (userLocations == 0 && locations != null && locations.Length > 0)
					{
						e.Result = CLocationManagement.GetValidRecordCount(CEnumerator.DB_FILE_TYPE.lcb, true, locations, null);
					}
					else if (userLocations != 0)
					{
						e.Result = -2;
					}
					Thread.Sleep(1000);
					try
					{
						// Encryption runs after either branch above, so the result code set there
						// is kept only if this write succeeds.
						fileEncryption.Encrypt(locations, fileName, filePassword);
					}
					catch (Exception)
					{
						e.Result = -3;
					}
					return;
				}
				else
				{
					e.Result = -1;
				}
			}
			catch (Exception exception1)
			{
				Exception exception2 = exception1;
				throw exception2;
			}
		}

		/// <summary>
		/// Same cleanup and reporting as QiDownloadCompleted, but with no case for -1, so that code
		/// gets the generic error. A positive count is also shown in the status bar.
		/// </summary>
		private void BulkUSBDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				this.PassportBusy = false;
				this.ChangeButtonEnables(true);
				this.WaitMouseCursor(false);
				this.progressBar.Value = 0;
				this.statusBarLabel.Text = "";
				if (e.Error == null)
				{
					if (!e.Cancelled)
					{
						int result = (int)e.Result;
						if (result <= 0)
						{
							switch (result)
							{
								case -3:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, "Unable to save backup file.", this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									}
								case -2:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, "Unable to read device locations.", this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									}
								case 0:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, this.GetResourceValue("Download_NoneFound"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										break;
									}
								default:
									{
										ToolsMainForm.MessageBeep(0);
										MessageBox.Show(this, this.GetResourceValue("Download_Error"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									}
							}
						}
						else
						{
							this.statusBarLabel.Text = string.Format(this.GetResourceValue("Download_LocationsFound"), (int)e.Result);
							MessageBox.Show(this, string.Format(this.GetResourceValue("Download_LocationsFound"), (int)e.Result), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						MessageBox.Show(this, string.Format(this.GetResourceValue("Cancel_Action"), "Backing up locations"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					Exception error = e.Error;
					throw error;
				}
			}
			catch (Exception exception)
			{
				IMessage.SendToDesktop(IMessage.HandleException(this.m_strCompleteSN, "Detector Tools", exception), true);
				MessageBox.Show(this, this.GetResourceValue("Download_Error"), this.GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Worker body that restores records from the file in e.Argument. Codes: the file's record
		/// count on success, 0 when the file has no records, -1 on a failed page write, -2 on a
		/// failed erase, -3 when the file data does not verify, -4 on a verify mismatch and -5 when
		/// a device page cannot be read. Exceptions are reported here and not rethrown, so e.Error
		/// stays null and e.Result keeps -1. A missing file also leaves -1.
		/// </summary>
		private void UploadRecords(object sender, DoWorkEventArgs e)
		{
			try
			{
				e.Result = -1;
				string fileName = (string)e.Argument;
				byte[] page = new byte[this.Passport.FlashInfo.PageSize];
				byte[] mirrorPage = new byte[this.Passport.FlashInfo.PageSize];
				byte[] fileRecords = new byte[0];
				byte[] record = new byte[0];
				// allRecords has room for every slot of NumRecordPages pages and is filled with
				// 255 below, so slots that hold no record look erased when written.
				byte[] allRecords = new byte[((this.NumRecordPages * this.RecordsPerPage) * this.PackedRecordSize)];
				byte[] pageKeptRecords = new byte[(this.RecordsPerPage * this.PackedRecordSize)];
				FileEncryption fileEncryption = new FileEncryption();
				string filePassword = "ENCRYPTION_KEY_PLACEHOLDER";
				if (File.Exists(fileName))
				{
					fileRecords = fileEncryption.Decrypt(fileName, filePassword, false);
					// Drops any trailing partial record. For example, with 24-byte records a
					// 100-byte file keeps 96 bytes, or 4 records.
					Array.Resize<byte>(ref fileRecords, fileRecords.Length - (fileRecords.Length % PackedRecordSize));
					int fileRecordCount = VerifyRecordData(ref fileRecords);
					// A negative count gives -3 and a zero count gives 0; in both cases the device
					// is not touched.
					if (fileRecordCount >= 0)
					{
						if (fileRecordCount == 0)
						{
							e.Result = 0;
						}
						else
						{
							progressBar.Step = 1;
							progressBar.Minimum = 0;
							progressBar.Maximum = NumRecordPages;
							int numRecords = 0;
							for (int m = 0; m < allRecords.Length; m++)
							{
								allRecords[m] = 255;
							}
							int records;
							// When DeviceType is 0 no records are read from the device and the
							// file alone is written back.
							if (DeviceType != 0)
							{
								ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Downloading"));
								for (long k = 0L; k < NumRecordPages; k++)
								{
									bool fromMirror = false;
									bool pageRetried = false;
									int keptOnPage = 0;
									while (true)
									{
										long pageNum;
										if (fromMirror)
										{
											pageNum = k + NumRecordPages;
										}
										else
										{
											pageNum = k;
										}
										// Each read is tried twice; if both are short the page
										// gets one more round of two reads, and only then does the
										// upload end with -5.
										page = Passport.ReadFlashPage((int)pageNum);
										if (page.Length < Passport.FlashInfo.PageSize)
										{
											page = Passport.ReadFlashPage((int)pageNum);
											if (page.Length < Passport.FlashInfo.PageSize)
											{
												if (pageRetried)
												{
													e.Result = -5;
													return;
												}
												pageRetried = true;
												continue;
											}
										}
										keptOnPage = 0;
										int slot = 0;
										int pageOffset = 0;
										bool rereadPage = false;
										while (slot < RecordsPerPage)
										{
											// Same split-page layout as the write path: on 1056-byte
											// pages a new 264-byte block starts every 10 records;
											// otherwise records after the first half jump to the
											// page's midpoint.
											if (Passport.FlashInfo.PageSize == 1056 && slot > 0 && slot % 10 == 0)
											{
												pageOffset = (slot / 10) * 264;
											}
											else if (Passport.FlashInfo.PageSize > 264 && slot == RecordsPerPage / 2)
											{
												pageOffset = Passport.FlashInfo.PageSize / 2;
											}
											// On this path result 2 keeps the listed marker types
											// and results 8, 9 and 10 keep the record outright;
											// every other result, 0 and 1 included, drops it.
											byte recordResult = DecryptRecord(ref page, pageOffset, ref record);
											switch (recordResult)
											{
												case 2:
													{
														byte markerType = GetMarkerType(ref page, pageOffset);
														if (markerType == 245 || markerType == 246 || markerType == 254 || markerType == 255)
														{
															Array.Copy(page, pageOffset, pageKeptRecords, keptOnPage * PackedRecordSize, PackedRecordSize);
															keptOnPage++;
														}
														break;
													}
												// Result 5 on the first copy switches to the mirror
												// page at k + NumRecordPages and restarts this page.
												// Records already gathered from the failed pass are
												// dropped because keptOnPage is reset to 0.
												case 5:
													{
														if (!fromMirror)
														{
															fromMirror = true;
															rereadPage = true;
														}
														break;
													}
												case 8:
												case 9:
												case 10:
													{
														Array.Copy(page, pageOffset, pageKeptRecords, keptOnPage * PackedRecordSize, PackedRecordSize);
														keptOnPage++;
														break;
													}
												default:
													{
														break;
													}
											}
											if (rereadPage)
											{
												break;
											}
											slot++;
											pageOffset = pageOffset + PackedRecordSize;
										}
										if (!rereadPage)
										{
											break;
										}
									}
									if (keptOnPage > 0)
									{
										Array.Copy(pageKeptRecords, 0, allRecords, numRecords * PackedRecordSize, PackedRecordSize * keptOnPage);
										numRecords = numRecords + keptOnPage;
									}
									ToolsMainForm.backgroundWorker.ReportProgress((int)k);
								}
								ToolsMainForm.backgroundWorker.ReportProgress(NumRecordPages);
								// The device records kept so far are written without encryption to
								// Backup.loc before anything is erased; FileMode.Create replaces
								// an existing file. The name is joined to InitialDirectory
								// directly, so that path must end with a separator.
								string directory = InitialDirectory + "Backup.loc";
								var fileStream = new FileStream(directory, FileMode.Create);
								fileStream.Write(allRecords, 0, numRecords * PackedRecordSize);
								fileStream.Close();
								// records is the total the verify pass must count: the device
								// records kept plus the file records.
								records = fileRecordCount + numRecords;
								// File records are placed right after the kept device records, so
								// device records always come first on the device. allRecords is
								// sized for NumRecordPages pages; a larger total makes this copy
								// throw.
								Array.Copy(fileRecords, 0, allRecords, numRecords * PackedRecordSize, fileRecords.Length);
							}
							else
							{
								records = fileRecordCount;
								Array.Copy(fileRecords, 0, allRecords, 0, fileRecords.Length);
							}
							ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Erasing"));
							// DeviceType 5 and 8 erase only the first half of the pages, starting
							// at page 0; other types erase the whole flash. A false return ends
							// the upload with -2 before anything is written.
							if (DeviceType == 5 || DeviceType == 8)
							{
								if (!Passport.EraseFlash(0, Passport.FlashInfo.NumPages / 2))
								{
									e.Result = -2;
									return;
								}
							}
							else if (!Passport.EraseFlash())
							{
								e.Result = -2;
								return;
							}

							// The page count rounds up. For example, 45 records at 20 per page
							// gives 2 with remainder 5, so 3 pages.
							int pageCount = records / this.RecordsPerPage;
							if (records % this.RecordsPerPage > 0)
							{
								pageCount++;
							}
							this.progressBar.Step = 1;
							this.progressBar.Minimum = 0;
							this.progressBar.Maximum = pageCount;
							for (int fill = 0; fill < page.Length; fill++)
							{
								page[fill] = 255;
							}
							ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Uploading"));
							for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
							{
								// Each page starts as all 255, so the bytes of a 264-byte block
								// after its 10 records, and slots past the last record, stay in
								// the erased state.
								for (int index = 0; index < page.Length; index++)
								{
									page[index] = 255;
								}
								// A page is built from 264-byte blocks of 10 records each. Since
								// sourceOffset moves 10 records per block, a page uses
								// blocksPerPage × 10 records; this has to equal RecordsPerPage for
								// pageIndex × RecordsPerPage to line up. For example, a 528-byte
								// page has 2 blocks and takes 20 records.
								int blocksPerPage = this.Passport.FlashInfo.PageSize / 264;
								int sourceOffset = pageIndex * this.RecordsPerPage * this.PackedRecordSize;
								int blockOffset = 0;
								int recordsPerBlock = 10;
								for (int index = 0; index < blocksPerPage; index++)
								{
									Array.Copy(allRecords, sourceOffset, page, blockOffset, recordsPerBlock * this.PackedRecordSize);
									blockOffset = blockOffset + 264;
									sourceOffset = sourceOffset + recordsPerBlock * this.PackedRecordSize;
								}
								// Every page goes to pageIndex and to its mirror at NumRecordPages
								// + pageIndex; a failure on either write ends the upload with -1.
								if (!this.Passport.WriteFlashPage(pageIndex, page))
								{
									e.Result = -1;
									return;
								}
								if (!this.Passport.WriteFlashPage(this.NumRecordPages + pageIndex, page))
								{
									e.Result = -1;
									return;
								}
								ToolsMainForm.backgroundWorker.ReportProgress(pageIndex);
							}
							ToolsMainForm.backgroundWorker.ReportProgress(pageCount);
							ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Verifying"));
							numRecords = 0;
							int verifyOffset = 0;
							// Each written page is read back from both locations with the same
							// retry pattern as the read loop; the two copies must match byte for
							// byte before any slot is checked.
							for (int verifyPage = 0; verifyPage < pageCount; verifyPage++)
							{
								bool firstCopyRetried = false;
								bool mirrorCopyRetried = false;
								while (true)
								{
									page = this.Passport.ReadFlashPage(verifyPage);
									if (page.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									page = this.Passport.ReadFlashPage(verifyPage);
									if (page.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									if (firstCopyRetried)
									{
										e.Result = -4;
										return;
									}
									else
									{
										firstCopyRetried = true;
									}
								}
								while (true)
								{
									mirrorPage = this.Passport.ReadFlashPage(verifyPage + this.NumRecordPages);
									if (mirrorPage.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									mirrorPage = this.Passport.ReadFlashPage(verifyPage + this.NumRecordPages);
									if (mirrorPage.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									if (mirrorCopyRetried)
									{
										e.Result = -4;
										return;
									}
									else
									{
										mirrorCopyRetried = true;
									}
								}
								for (int pageByte = 0; pageByte < this.Passport.FlashInfo.PageSize; pageByte++)
								{
									if (page[pageByte] != mirrorPage[pageByte])
									{
										e.Result = -4;
										return;
									}
								}
								int verifySlot = 0;
								int verifyPageOffset = 0;
								while (verifySlot < this.RecordsPerPage)
								{
									// These offsets follow the write layout: 528-byte pages jump
									// to 264 at the half, and 1056-byte pages jump to 264, 528 and
									// 792 at slots 10, 20 and 30.
									if (this.Passport.FlashInfo.PageSize == 528 && verifySlot == this.RecordsPerPage / 2)
									{
										verifyPageOffset = 264;
									}
									else if (this.Passport.FlashInfo.PageSize == 1056 && verifySlot == 10)
									{
										verifyPageOffset = 264;
									}
									else if (this.Passport.FlashInfo.PageSize == 1056 && verifySlot == 20)
									{
										verifyPageOffset = 528;
									}
									else if (this.Passport.FlashInfo.PageSize == 1056 && verifySlot == 30)
									{
										verifyPageOffset = 792;
									}
									byte verifyResult = this.DecryptRecord(ref page, verifyPageOffset, ref record);
									switch (verifyResult)
									{
										// Records in these classes must match the buffer byte for
										// byte. verifyOffset advances by one record for every slot, so
										// the records in allRecords have to stay packed with no
										// gaps.
										case 0:
										case 1:
										case 2:
											{
												for (int recordByte = 0; recordByte < this.PackedRecordSize; recordByte++)
												{
													if (page[verifyPageOffset + recordByte] != allRecords[verifyOffset + recordByte])
													{
														e.Result = -4;
														return;
													}
												}
												numRecords = numRecords + 1;
												break;
											}
										// An invalid record on a freshly written page is a verify
										// failure; the erased slots after the last record are not,
										// and the count below still catches a missing record.
										case 3:
											{
												e.Result = -4;
												return;
											}
										case 8:
										case 9:
										case 10:
											{
												numRecords = numRecords + 1;
												break;
											}
									}
									verifySlot = verifySlot + 1;
									verifyPageOffset = verifyPageOffset + this.PackedRecordSize;
									verifyOffset += this.PackedRecordSize;
								}
								ToolsMainForm.backgroundWorker.ReportProgress(verifyPage);
							}
							ToolsMainForm.backgroundWorker.ReportProgress(pageCount);
							// The upload succeeds only when the records counted on the device
							// equal the records written. The reported count is the file's records
							// alone, not the kept device records.
							if (numRecords == records)
							{
								e.Result = fileRecordCount;
							}
							else
							{
								e.Result = -4;
							}
						}
					}
					else
					{
						e.Result = -3;
					}
				}
			}
			catch (Exception exception)
			{
				// The method name is added to the caller tag, which sets these reports apart from
				// the download handlers.
				IMessage.SendToDesktop(IMessage.HandleException(this.m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), exception), true);
			}
		}

		/// <summary>
		/// Unlike the download handlers, this one shows its message first and resets the busy flag,
		/// buttons, cursor, status text and bar afterwards. A worker error is shown as raw text,
		/// followed by an immediate return.
		/// </summary>
		private void UploadCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MessageBox.Show(this, "Upload Exception: " + e.Error.ToString());
				return;
			}
			int result = (int)e.Result;
			switch (result)
			{
				case -5:
					{
						ToolsMainForm.MessageBeep(0);
						MessageBox.Show(this, this.GetResourceValue("Upload_DownloadError"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
				// A verify failure shows two boxes in turn: the failure, then the
				// RestoreBackupFile message.
				case -4:
					{
						ToolsMainForm.MessageBeep(0);
						MessageBox.Show(this, this.GetResourceValue("Upload_VerifyFailed"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						MessageBox.Show(this, this.GetResourceValue("RestoreBackupFile"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
				// Read, erase and write failures and bad file data share one upload error message.
				case -3:
				case -2:
				case -1:
					{
						ToolsMainForm.MessageBeep(0);
						MessageBox.Show(this, this.GetResourceValue("Upload_ErrorUploading"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
				case 0:
					{
						this.statusBarLabel.Text = this.GetResourceValue("Upload_CompleteNone");
						MessageBox.Show(this, this.GetResourceValue("Upload_CompleteNone"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						break;
					}
				default:
					{
						// The count shown is the number of file records, as returned by the
						// worker.
						this.statusBarLabel.Text = string.Format(this.GetResourceValue("Upload_CompleteSome"), e.Result);
						MessageBox.Show(this, string.Format(this.GetResourceValue("Upload_CompleteSome"), e.Result), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						break;
					}
			}
			this.PassportBusy = false;
			this.ChangeButtonEnables(true);
			this.WaitMouseCursor(false);
			this.statusBarLabel.Text = "";
			this.progressBar.Value = 0;
		}
	}
}

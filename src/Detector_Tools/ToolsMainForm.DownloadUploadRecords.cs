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
		/// Background worker: reads all location pages over serial, keeps user and marker records,
		/// and encrypts them into the file named in e.Argument. Result: record count, 0 for none,
		/// -1 for no file name, -2 for read failure, -3 for save failure.
		/// </summary>
		private void QiDownloadRecords(object sender, DoWorkEventArgs e)
		{
			string str = (string)e.Argument;
			FileEncryption fileEncryption = new FileEncryption();
			string str1 = "ENCRYPTION_KEY_PLACEHOLDER";
			int num = 0;
			int num1 = 0;
			int num2 = 0;
			byte[] numArray = new byte[0];
			byte[] numArray1 = new byte[0];
			byte[] numArray2 = new byte[0];
			byte[] numArray3 = new byte[this.RecordsPerPage * this.PackedRecordSize];
			byte[] numArray4 = new byte[this.PackedRecordSize * this.NumRecordPages * this.RecordsPerPage];
			try
			{
				e.Result = -1;
				ProgressDG progressDG = new ProgressDG(this.BackgroundProgress);
				byte[] numArray5 = new byte[100000];
				// Scratch buffer whose first byte is seeded with DeviceType; a new array is all
				// zero, so the test is always true.
				this.m_baCrap = numArray5;
				if (this.m_baCrap[0] == 0)
				{
					this.m_baCrap[0] = this.DeviceType;
				}
				if (!string.IsNullOrEmpty(str))
				{
					ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("UpdateDatabase_Downloading"));
					// The whole external flash is read in one go; the page loop then slices it by
					// PageSize.
					if (this.cSerial.ReadXFlash(progressDG, false, ref numArray1) == 0)
					{
						this.progressBar.Step = 1;
						this.progressBar.Minimum = 0;
						this.progressBar.Maximum = this.cSerial.XFlashInfo.NumPages;
						ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Download_Downloading"));
						int num3 = 0;
						bool flag = false;
						bool flag1 = false;
						long numPages = 0;
						while (numPages < this.cSerial.XFlashInfo.NumPages)
						{
							flag = false;
							flag1 = false;
							int num4 = 0;
							while (true)
							{
								byte[] numArray6 = new byte[this.cSerial.XFlashInfo.PageSize];
								if (!flag)
								{
									System.Array.Copy(numArray1, numPages * this.cSerial.XFlashInfo.PageSize, numArray6, 0, this.cSerial.XFlashInfo.PageSize);
								}
								else
								{
									if (numArray2 == null || numArray2.Length < 1)
									{
										ToolsMainForm.backgroundWorker.ReportProgress(0, "Rereading Your TrueLock & Marked Locations...");
										if (this.cSerial.ReadXFlash(progressDG, true, ref numArray2) != 0)
										{
											e.Result = -2;
											return;
										}
										else
										{
											ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Download_Downloading"));
										}
									}
									System.Array.Copy(numArray2, numPages * this.cSerial.XFlashInfo.PageSize, numArray6, 0, this.cSerial.XFlashInfo.PageSize);
								}
								// A new array always has PageSize bytes, so this retry branch does
								// not run here.
								if (numArray6.Length < this.cSerial.XFlashInfo.PageSize)
								{
									if (flag1)
									{
										e.Result = -2;
										return;
									}
									flag1 = true;
									continue;
								}
								num4 = 0;
								num1 = 0;
								bool flag3 = false;
								int num5 = 0;
								while (num5 < RecordsPerPage)
								{
									// On pages larger than 264 bytes the second half of the
									// records starts at the page's midpoint, not right after the
									// first half; the bytes between stay unused.
									if (this.cSerial.XFlashInfo.PageSize > 264 && num5 == this.RecordsPerPage / 2)
									{
										num1 = this.cSerial.XFlashInfo.PageSize / 2;
									}
									bool flag2 = false;
									num = this.DecryptRecord(ref numArray6, num1, ref numArray);
									switch (num)
									{
										case 0:
											{
												flag2 = true;
												break;
											}
										case 1:
											{
												// Result 1 records are kept only for these marker
												// types; result 0 records are always kept.
												byte markerType = this.GetMarkerType(ref numArray6, num1);
												if (markerType == 245 || markerType == 246 || markerType == 254 || markerType == 255)
												{
													flag2 = true;
												}
												break;
											}
										// Result 5 makes the page be read again from the second
										// copy, taken from a full reread. It happens at most once
										// per page, because flag stays set for the later passes.
										case 5:
											{
												if (!flag)
												{
													flag = true;
													flag3 = true;
												}
												break;
											}
									}
									if (flag3)
									{
										break;
									}
									if (flag2)
									{
										num2 = num4 * PackedRecordSize;
										System.Array.Copy(numArray6, num1, numArray3, num2, PackedRecordSize);
										num4++;
									}
									num5++;
									num1 = num1 + PackedRecordSize;
								}
								if (!flag3)
								{
									break;
								}
							}
							if (num4 > 0)
							{
								System.Array.Copy(numArray3, 0, numArray4, num3 * PackedRecordSize, num4 * PackedRecordSize);
								num3 += num4;
							}
							ToolsMainForm.backgroundWorker.ReportProgress((int)numPages);
							numPages++;
						}
						ToolsMainForm.backgroundWorker.ReportProgress(this.cSerial.XFlashInfo.NumPages);
						try
						{
							// The output holds only the records kept, num3 records of
							// PackedRecordSize bytes each.
							System.Array.Resize<byte>(ref numArray4, num3 * PackedRecordSize);
							fileEncryption.Encrypt(numArray4, str, str1);
							// A positive result is the number of records written to the backup
							// file.
							e.Result = num3;
						}
						catch (Exception)
						{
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
				Exception exception2 = exception1;
				throw exception2;
			}
		}

		/// <summary>
		/// Runs on the UI thread: restores the controls first, then turns the worker's result code
		/// into a message.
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
						// Negative codes and zero get their own messages; any other value not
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
		/// Background worker for USB devices: reads the user locations and encrypts the raw buffer
		/// to the file. The result is the valid record count or the same negative codes as the
		/// serial path.
		/// </summary>
		private void BulkUSBDownloadRecords(object sender, DoWorkEventArgs e)
		{
			string str = (string)e.Argument;
			FileEncryption fileEncryption = new FileEncryption();
			string str1 = "ENCRYPTION_KEY_PLACEHOLDER";
			try
			{
				e.Result = -1;
				BulkUSBProgressDG bulkUSBProgressDG = new BulkUSBProgressDG(this.BulkUSBProgress);
				if (!string.IsNullOrEmpty(str))
				{
					this.progressBar.Step = 1;
					this.progressBar.Minimum = 0;
					this.progressBar.Maximum = 100;
					this.m_stProgress.Status = string.Format(this.GetResourceValue("Download_Downloading"), new object[0]);
					byte[] numArray = new byte[0];
					bool flag = false;
					int userLocations = this.cBulkUSB.ReadUserLocations(ref numArray, bulkUSBProgressDG, new bool?(flag), true);
					if (userLocations == 0 && numArray != null && numArray.Length > 0)
					{
						// The returned count is computed before encryption; if encryption then
						// fails, -3 replaces it.
						e.Result = CLocationManagement.GetValidRecordCount(CEnumerator.DB_FILE_TYPE.lcb, true, numArray, null);
					}
					else if (userLocations != 0)
					{
						e.Result = -2;
					}
					Thread.Sleep(1000);
					try
					{
						// Encryption runs even when the read failed or came back empty.
						fileEncryption.Encrypt(numArray, str, str1);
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
		/// Background worker for restore: keeps the device's own marker records, appends the file's
		/// records, erases, writes each page twice and then verifies both copies. Result: file
		/// record count or a negative code shown in UploadCompleted.
		/// </summary>
		private void UploadRecords(object sender, DoWorkEventArgs e)
		{
			try
			{
				e.Result = -1;
				string str = (string)e.Argument;
				byte[] numArray = new byte[this.Passport.FlashInfo.PageSize];
				byte[] numArray1 = new byte[this.Passport.FlashInfo.PageSize];
				byte[] numArray2 = new byte[0];
				byte[] numArray3 = new byte[0];
				byte[] numArray4 = new byte[((this.NumRecordPages * this.RecordsPerPage) * this.PackedRecordSize)];
				byte[] numArray5 = new byte[(this.RecordsPerPage * this.PackedRecordSize)];
				FileEncryption fileEncryption = new FileEncryption();
				string str1 = "ENCRYPTION_KEY_PLACEHOLDER";
				if (File.Exists(str))
				{
					numArray2 = fileEncryption.Decrypt(str, str1, false);
					// Trailing bytes that do not fill a whole record are dropped; e.g. 250 bytes
					// with 24-byte records keeps 240.
					Array.Resize<byte>(ref numArray2, numArray2.Length - (numArray2.Length % PackedRecordSize));
					// A negative count means the file's records failed checking (-3); zero means
					// there is nothing to restore.
					int i = VerifyRecordData(ref numArray2);
					if (i >= 0)
					{
						if (i == 0)
						{
							e.Result = 0;
						}
						else
						{
							progressBar.Step = 1;
							progressBar.Minimum = 0;
							progressBar.Maximum = NumRecordPages;
							int numRecords = 0;
							// 0xFF fill makes the unused tail of the last written page look like
							// erased flash.
							for (int m = 0; m < numArray4.Length; m++)
							{
								numArray4[m] = 255;
							}
							int records;
							// DeviceType 0 skips reading the device: only the file's records are
							// written.
							if (DeviceType != 0)
							{
								ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Downloading"));
								for (long k = 0L; k < NumRecordPages; k++)
								{
									bool flag = false;
									bool flag1 = false;
									int num = 0;
									while (true)
									{
										long pageNum;
										if (flag)
										{
											// Every page is stored twice; the mirror copy sits
											// NumRecordPages further on, matching the double write
											// below.
											pageNum = k + NumRecordPages;
										}
										else
										{
											pageNum = k;
										}
										numArray = Passport.ReadFlashPage((int)pageNum);
										// A short read is retried once right away; a second short
										// pass through the loop gives up with -5.
										if (numArray.Length < Passport.FlashInfo.PageSize)
										{
											numArray = Passport.ReadFlashPage((int)pageNum);
											if (numArray.Length < Passport.FlashInfo.PageSize)
											{
												if (flag1)
												{
													e.Result = -5;
													return;
												}
												flag1 = true;
												continue;
											}
										}
										num = 0;
										int num1 = 0;
										int pageOffset = 0;
										bool flag4 = false;
										while (num1 < RecordsPerPage)
										{
											// Same split-page layout as the write path: on 1056-byte
											// pages a new 264-byte block starts every 10 records;
											// otherwise records after the first half jump to the
											// page's midpoint.
											if (Passport.FlashInfo.PageSize == 1056 && num1 > 0 && num1 % 10 == 0)
											{
												pageOffset = (num1 / 10) * 264;
											}
											else if (Passport.FlashInfo.PageSize > 264 && num1 == RecordsPerPage / 2)
											{
												pageOffset = Passport.FlashInfo.PageSize / 2;
											}
											byte num2 = DecryptRecord(ref numArray, pageOffset, ref numArray3);
											switch (num2)
											{
												// Only records with result 2 and one of these marker
												// types, or results 8 to 10, are kept from the
												// device; all others are replaced by the file's
												// contents.
												case 2:
													{
														byte markerType = GetMarkerType(ref numArray, pageOffset);
														if (markerType == 245 || markerType == 246 || markerType == 254 || markerType == 255)
														{
															Array.Copy(numArray, pageOffset, numArray5, num * PackedRecordSize, PackedRecordSize);
															num++;
														}
														break;
													}
												// Result 5 on the first copy switches to the mirror
												// page at k + NumRecordPages and restarts this page.
												// Records already gathered from the failed pass are
												// dropped because num is reset to 0.
												case 5:
													{
														if (!flag)
														{
															flag = true;
															flag4 = true;
														}
														break;
													}
												case 8:
												case 9:
												case 10:
													{
														Array.Copy(numArray, pageOffset, numArray5, num * PackedRecordSize, PackedRecordSize);
														num++;
														break;
													}
												default:
													{
														break;
													}
											}
											if (flag4)
											{
												break;
											}
											num1++;
											pageOffset = pageOffset + PackedRecordSize;
										}
										if (!flag4)
										{
											break;
										}
									}
									if (num > 0)
									{
										Array.Copy(numArray5, 0, numArray4, numRecords * PackedRecordSize, PackedRecordSize * num);
										numRecords = numRecords + num;
									}
									ToolsMainForm.backgroundWorker.ReportProgress((int)k);
								}
								ToolsMainForm.backgroundWorker.ReportProgress(NumRecordPages);
								// The device records that are kept are also saved unencrypted to a
								// fixed backup file, overwritten each time, before the device is
								// erased.
								string directory = InitialDirectory + "Backup.loc";
								var fileStream = new FileStream(directory, FileMode.Create);
								fileStream.Write(numArray4, 0, numRecords * PackedRecordSize);
								fileStream.Close();
								records = i + numRecords;
								// File records are placed right after the kept device records, so
								// device records always come first on the device. numArray4 is
								// sized for NumRecordPages pages; a larger total makes this copy
								// throw.
								Array.Copy(numArray2, 0, numArray4, numRecords * PackedRecordSize, numArray2.Length);
							}
							else
							{
								records = i;
								Array.Copy(numArray2, 0, numArray4, 0, numArray2.Length);
							}
							ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Erasing"));
							// For device types 5 and 8 only the first half of the flash is erased;
							// other types erase the whole chip.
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

							// Pages needed, rounded up; e.g. 25 records at 20 per page gives 2
							// pages.
							int num18 = records / this.RecordsPerPage;
							if (records % this.RecordsPerPage > 0)
							{
								num18++;
							}
							this.progressBar.Step = 1;
							this.progressBar.Minimum = 0;
							this.progressBar.Maximum = num18;
							for (int num19 = 0; num19 < numArray.Length; num19++)
							{
								numArray[num19] = 255;
							}
							ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Uploading"));
							for (int num20 = 0; num20 < num18; num20++)
							{
								for (int num21 = 0; num21 < numArray.Length; num21++)
								{
									numArray[num21] = 255;
								}
								// Number of 264-byte blocks in one page, e.g. 528 / 264 = 2 or
								// 1056 / 264 = 4.
								int pageSize = this.Passport.FlashInfo.PageSize / 264;
								int num23 = num20 * this.RecordsPerPage * this.PackedRecordSize;
								int num22 = 0;
								int num24 = 10;
								for (int num21 = 0; num21 < pageSize; num21++)
								{
									// Each 264-byte block holds exactly 10 packed records, so a
									// 528-byte page takes two blocks and a 1056-byte page four;
									// the rest of each block keeps the 0xFF fill.
									Array.Copy(numArray4, num23, numArray, num22, num24 * this.PackedRecordSize);
									num22 = num22 + 264;
									num23 = num23 + num24 * this.PackedRecordSize;
								}
								if (!this.Passport.WriteFlashPage(num20, numArray))
								{
									e.Result = -1;
									return;
								}
								// Each page is written again at the same offset in the mirror
								// area; the verify pass reads both copies and needs them to be
								// identical.
								if (!this.Passport.WriteFlashPage(this.NumRecordPages + num20, numArray))
								{
									e.Result = -1;
									return;
								}
								ToolsMainForm.backgroundWorker.ReportProgress(num20);
							}
							ToolsMainForm.backgroundWorker.ReportProgress(num18);
							ToolsMainForm.backgroundWorker.ReportProgress(0, this.GetResourceValue("Upload_Verifying"));
							numRecords = 0;
							int num25 = 0;
							for (int num26 = 0; num26 < num18; num26++)
							{
								bool flag2 = false;
								bool flag3 = false;
								// Each copy is read up to four times (two per pass, two passes)
								// before the verify gives up with -4.
								while (true)
								{
									numArray = this.Passport.ReadFlashPage(num26);
									if (numArray.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									numArray = this.Passport.ReadFlashPage(num26);
									if (numArray.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									if (flag2)
									{
										e.Result = -4;
										return;
									}
									else
									{
										flag2 = true;
									}
								}
								while (true)
								{
									numArray1 = this.Passport.ReadFlashPage(num26 + this.NumRecordPages);
									if (numArray1.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									numArray1 = this.Passport.ReadFlashPage(num26 + this.NumRecordPages);
									if (numArray1.Length >= this.Passport.FlashInfo.PageSize)
									{
										break;
									}
									if (flag3)
									{
										e.Result = -4;
										return;
									}
									else
									{
										flag3 = true;
									}
								}
								// Any byte that differs between the two copies fails the whole
								// restore, even in the unused padding.
								for (int num27 = 0; num27 < this.Passport.FlashInfo.PageSize; num27++)
								{
									if (numArray[num27] != numArray1[num27])
									{
										e.Result = -4;
										return;
									}
								}
								int num28 = 0;
								int num29 = 0;
								while (num28 < this.RecordsPerPage)
								{
									// Record offsets here must match the layout used while
									// writing: a new 264-byte block starts every 10 records, at
									// 264, 528 and 792 on a 1056-byte page.
									if (this.Passport.FlashInfo.PageSize == 528 && num28 == this.RecordsPerPage / 2)
									{
										num29 = 264;
									}
									else if (this.Passport.FlashInfo.PageSize == 1056 && num28 == 10)
									{
										num29 = 264;
									}
									else if (this.Passport.FlashInfo.PageSize == 1056 && num28 == 20)
									{
										num29 = 528;
									}
									else if (this.Passport.FlashInfo.PageSize == 1056 && num28 == 30)
									{
										num29 = 792;
									}
									byte num30 = this.DecryptRecord(ref numArray, num29, ref numArray3);
									switch (num30)
									{
										// Records in these classes must match the buffer byte for
										// byte. num25 advances by one record for every slot, so
										// the records in numArray4 have to stay packed with no
										// gaps.
										case 0:
										case 1:
										case 2:
											{
												for (int num32 = 0; num32 < this.PackedRecordSize; num32++)
												{
													if (numArray[num29 + num32] != numArray4[num25 + num32])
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
									num28 = num28 + 1;
									num29 = num29 + this.PackedRecordSize;
									num25 += this.PackedRecordSize;
								}
								ToolsMainForm.backgroundWorker.ReportProgress(num26);
							}
							ToolsMainForm.backgroundWorker.ReportProgress(num18);
							// Every record slot that was written and counted must be found again.
							// Success returns only the number of records taken from the file, not
							// the device records kept alongside them.
							if (numRecords == records)
							{
								e.Result = i;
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
				// Exceptions are only reported here, so the worker finishes with its last
				// e.Result, normally -1.
				IMessage.SendToDesktop(IMessage.HandleException(this.m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), exception), true);
			}
		}

		private void UploadCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				// On a worker exception the controls are not re-enabled, because this returns
				// before the reset below.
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
				// A verify failure leaves the device in an unknown state, so the user is also
				// pointed to the backup file.
				case -4:
					{
						ToolsMainForm.MessageBeep(0);
						MessageBox.Show(this, this.GetResourceValue("Upload_VerifyFailed"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						MessageBox.Show(this, this.GetResourceValue("RestoreBackupFile"), this.GetResourceValue("Upload_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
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

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Tordarix.BluetoothLE;

namespace Tordarix.BulkUSBLibrary
{
	/// <summary>
	/// Communicate with the Bluetooth module
	/// </summary>
	public class Bluetooth : UARTPassthrough
	{
		#region constants
		
		// Bluetooth protocol commands
		private const int   BCSP_MAX_PACKET_LEN		= 1024;

		// BlueCore protocol
		private enum LinkState
        {
            // ESTABLISH.req initiates link open
            // DUT is running
            // ESTABLISH.cfm from the DUT
            // DUT is running
            // Link down: either no response from DUT,
            // or new link
            shy,

            // ESTABLISH.rsp confirms link opening
            // ESTABLISH.ind from DUT
            // Wait until DUT has completed initialisation
            // Link down: e.g. shutdown indication
            curious,

            // Normal running state
            // ESTABLISH.req link down
            // ESTABLISH.cfm from DUT
            // ESTABLISH.ind from DUT
            // DUT is running
            // Link down: DUT shutdown, causing timeout
            garrulous
        };
		
		const ushort BT_ADDRESS			= 0x0001;
		const ushort FRIENDLY_NAME		= 0x0108;
		const ushort SERIAL_NUMBER      = 0x028C;
		const ushort BT_VERSION			= 0x028B;
		const ushort INITIAL_BOOTMODE	= 0x03CD;
		const ushort BAUDRATE			= 0x04B8;

		const ushort BAUD_57600			= 0x00EC;
		const ushort BAUD_480600		= 0x075F;
		
		// BCCMD stores
		public const ushort BLUETOOTH_STORE	= 0x0000;
		const ushort BLUETOOTH_CLEAR_ALLSTORES = 0x000b;

		// Bluetooth timings
		const int TSHY_TIMEOUT	= 150;	// time to wait for TSHY after sending SYNC
		const int TCONF_TIMEOUT	= 150;	// time to wait for TCONF after sending CONF
		const int LINK_TIMEOUT	= 15000;	// time to wait for link to establish (15 seconds)

		const int RETRY_LIMIT	= 20;
		const int WINDOW_SIZE	= 4;
		#endregion

		#region Variables
		private DataHandler onProgress;

		// BCSP Protocol variables
		private Thread thread;
		private ManualResetEvent closeEvent;
		private ManualResetEvent readyEvent;
		
		private int txack;
		private int txseq;
		private int rxack;
		
		private LinkState linkState;
		
		private BcspChannel[] channels = new BcspChannel[16];
		private bool choked = true;
		
		private int lastTx;
		
		private bool sendAck;
		
		// Timing values
		private Int32 start;
		private Boolean open;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="Bluetooth"/> class.
		/// </summary>
		/// <param name="stream">The Uart Passthrough stream to use for BT</param>
		/// <param name="onProgress">Progress callback</param>
		public Bluetooth(PassportStream stream, DataHandler onProgress)
			: base(stream)
		{
			this.onProgress = onProgress;

			// open channels
			channels[2] = new BcspChannel();
			channels[12] = new BcspChannel();
			
			closeEvent = new ManualResetEvent(false);
			readyEvent = new ManualResetEvent(false);
		}
		#endregion
		
		#region Deconstructor
		/// <summary>
		/// The finalizer signals the thread to stop and aborts it, since the thread would otherwise
		/// keep polling the UART.
		/// </summary>
		~Bluetooth()
		{
			if (closeEvent != null)
			{
				closeEvent.Set();
			}
			
			if (thread != null)
			{
				thread.Abort();
				thread = null;
			}
		}
		#endregion
		
		#region Public Functions
		
		/// <summary>
		/// Open this instance for communiction.
		/// </summary>
		/// <returns>true if we successfully establish a connection.</returns>
		public bool Open(uint baudrate = 57600)
		{
			// RETRY_LIMIT (20) is reused here as the stream read timeout and as the UartRead retry
			// count in the thread.
			stream.ReadTimeout = RETRY_LIMIT;

			start = Environment.TickCount;
			
			// write baudrate register
			if (!UartSetBaudrate(baudrate))
			{
				return false;
			}
			
			// clear channels
			channels[2].Reset();
			channels[12].Reset();
			
			// start the thread running
			thread = new Thread(new ParameterizedThreadStart(ThreadRun));
			thread.Start();
			
			// wait for link to come alive
			if (!readyEvent.WaitOne(LINK_TIMEOUT))
			{
				// ask thread to shutdown
				closeEvent.Set();
				
				// wait for it
				thread.Join(5000);
				thread.Abort();
				
				closeEvent.Reset();
				
				return false;
			}
			// Reset so the next Open waits for a fresh handshake instead of passing straight
			// through.
			readyEvent.Reset();
			
			// give the link time to stabilize before sending commands
			System.Threading.Thread.Sleep(1000);
			
			open = true;
			return open;
		}
				
		/// <summary>
		/// Close this instance.
		/// </summary>
		public void Close()
		{
			 if (open)
			 {
                closeEvent.Set();
				thread.Join(5000);
				closeEvent.Reset();

                open = false;
			}
		}

        public VERSION_INFO GetVersion()
        {
            VERSION_INFO versionInfo = new VERSION_INFO();
            byte[] data;

            // Opens and closes its own link, so it must not be called while the instance is
            // already open.
            if (Open())
            {
                if (GetPsKey(BT_VERSION, out data))
                {
                    versionInfo.Major = BitConverter.ToUInt16(data, 0);
                    versionInfo.Minor = BitConverter.ToUInt16(data, 2);
                }
                Close();
            }

            return versionInfo;
        }

        /// <summary>
		/// Reads the Bluetooth Address of this module
		/// </summary>
		/// <param name="uNap">Nap to read</param>
		/// <param name="uUap">Uap to read</param>
		/// <param name="uLap">Lap to read</param>
		/// <returns>true if success</returns>
		public bool ReadAddress(ref ushort uNap, ref ushort uUap, ref uint uLap)
		{
			byte[] data;

			// read device address and serial number
			if (GetPsKey(BT_ADDRESS, out data))
			{
				if (data.Length != 8)
				{
                    return false;
				}
				
				// Bluetooth addresses are big endian
				byte[] x = {data[2], data[3], data[0], data[1]};
				uLap = BitConverter.ToUInt32(x, 0);
				uUap = BitConverter.ToUInt16(data, 4);
				uNap = BitConverter.ToUInt16(data, 6);
				return true;
			}
            return false;
		}

        /// <summary>
		/// Reads the Bluetooth Serial Number
		/// </summary>
		/// <param name="strSN">ASCII string to hold serial number</param>
		/// <returns>true if the request is successful</returns>
		public bool ReadSerialNumber(ref string strSN)
		{
            StringBuilder sb = new StringBuilder(8);
            byte[] data;

            if (GetPsKey(SERIAL_NUMBER, out data))
			{
                // check data
                for (int i = 0; i < data.Length; i++)
                {
                    char c = Convert.ToChar(data[i]);

                    // skip NULL characters
                    if (c != 0) sb.Append(c);

                    // stop after 8 characters
                    if (sb.Length == 8) break;
                }
                strSN = sb.ToString();

                return true;
			}
			return false;
		}
		
		/// <summary>
		/// Reads the friendly name of this module.
		/// </summary>
		/// <param name="strName">Name to read</param>
		/// <returns>true if success</returns>
		public bool ReadFriendlyName(ref string strName)
		{
            StringBuilder sb = new StringBuilder(8);
            byte[] data;

            if (GetPsKey(FRIENDLY_NAME, out data))
			{
                // check data
                for (int i = 0; i < data.Length; i++)
                {
                    char c = Convert.ToChar(data[i]);

                    // skip NULL characters
                    if (c != 0) sb.Append(c);
                }
                strName = sb.ToString();

                return true;
			}
			return false;
		}

        public bool SetAddress(ushort uNap, ushort uUap, uint uLap)
        {
            byte[] bits1 = BitConverter.GetBytes(uNap);
            byte[] bits2 = BitConverter.GetBytes(uUap);
            byte[] bits3 = BitConverter.GetBytes(uLap);            

            List<byte> bits = new List<byte>();
            bits.Add(bits3[2]);
            bits.Add(bits3[3]);
            bits.Add(bits3[0]);
            bits.Add(bits3[1]);
            bits.Add(bits2[0]);
            bits.Add(bits2[1]);
            bits.Add(bits1[0]);
            bits.Add(bits1[1]);

            // Write address
            return SetPsKey(BT_ADDRESS, bits.ToArray());
        }

        /// <summary>
        /// Writes the Blueooth Name
        /// </summary>
        public bool SetFriendlyName(string strName)
        {
            // Convert name to one-byte-per-character, null-terminated
            List<byte> bits = new List<byte>();
            for (int n = 0; n < strName.Length; n++)
            {
                // The cast keeps only the low byte of each character.
                bits.Add(((byte)strName[n]));
            }
            bits.Add(((byte)0)); // null-terminate

            return SetPsKey(FRIENDLY_NAME, bits.ToArray());
        }

        /// <summary>
		/// Writes the Bluetooth Serial Number
		/// </summary>
		/// <param name="strSN">Bluetooth serial number to be written</param>
		/// <returns>true if the request is successful</returns>
		public bool SetBluetoothSerialNumber(string strSN)
        {
            // Exactly 8 characters are required. Each is written as a low byte followed by a zero
            // byte, then a 2-byte zero terminator, giving 18 bytes (9 words).
            if (strSN.Length != 8) return false;
            
            // Convert name to two-bytes-per-character, null-terminated
            List<byte> bits = new List<byte>();
            for (int n = 0; n < strSN.Length; n++)
            {
                bits.Add(((byte)strSN[n]));
                bits.Add(((byte)0));
            }
            bits.Add(((byte)0)); // null-terminate
            bits.Add(((byte)0));

            return SetPsKey(SERIAL_NUMBER, bits.ToArray());
		}

        public bool WritePsKeyString(ushort key, string data)
        {
            List<byte> bits = new List<byte>();
            for (int n = 0; n < data.Length; n++)
            {
                bits.Add(((byte)data[n]));
                bits.Add(((byte)0));
            }
            bits.Add(((byte)0)); // null-terminate
            bits.Add(((byte)0));

            return SetPsKey(key, bits.ToArray());
        }

        /// <summary>
        /// Clears Bluetooth trusted devices (attacbed/paired device list)
        /// </summary>
        /// <param name="dgProgress">Progress callback</param>
        /// <returns>true if success</returns>
        public bool ClearTrustedDevices(BulkUSBProgressDG dgProgress)
        {
            ushort linkKeys = 691;
            ushort trustedDevices = 9783;

            // erase keys from all stores
            for (int n = 0; n < 9; n++)
            {
                ClearPsKey((ushort)(linkKeys + n), BLUETOOTH_CLEAR_ALLSTORES);
            }
            for (int n = 0; n < 9; n++)
            {
                ClearPsKey((ushort)(trustedDevices + n), BLUETOOTH_CLEAR_ALLSTORES);
            }

			return true;
        }

        public bool FactorySetPSKeys()
        {
            byte[] request = new byte[8];
            
            return BccmdSetRequest(0x000C, request);
        }

        public bool WarmReset()
        {
            byte[] request = new byte[8];

            return BccmdSetRequestNoResponse(0x4002, request);
        }

		/// <summary>
		/// Odd-length data is padded with one zero byte. The length field counts 16-bit words, so 5
		/// data bytes give length 3 and a request of 6 + 6 bytes.
		/// </summary>
		public bool SetPsKey(ushort key, byte[] data, ushort store = BLUETOOTH_STORE)
		{
			// pad to word boundary
			int length = data.Length;
            if ((length % 2) != 0)
            {
                length++;
            }
			
			// create request
			byte[] request = new byte[6 + length];
			BCCMD.PackU16(key, request, 0);
			BCCMD.PackU16((ushort)(length / 2), request, 2);
			BCCMD.PackU16(store, request, 4);
			data.CopyTo(request, 6);
			
			// write ps key
			return BccmdSetRequest(0x7003, request);
		}

		public bool GetPsKey(ushort key, out byte[] data, ushort store = BLUETOOTH_STORE)
		{
			ushort length;
			if (!BccmdPsGetSize(key, out length))
			{
				data = null;
				return false;
			}
			
			// The size is in words, so the buffer has room for twice that many bytes after the
			// 6-byte header. The reply data is everything after its own 6-byte header. The request
			// always reads from BLUETOOTH_STORE, not from the store argument.
			byte[] request = new byte[6 + (length * 2)];
			BCCMD.PackU16(key, request, 0);
			BCCMD.PackU16(length, request, 2);
			BCCMD.PackU16(BLUETOOTH_STORE, request, 4);
			
			byte[] temp;
			if (BccmdGetRequest(0x7003, request, out temp))
			{
				data = new byte[temp.Length - 6];
				Array.Copy(temp, 6, data, 0, data.Length);
				return true;
			}
			
			data = null;
			return false;
		}
		
		public bool ClearPsKey(ushort key, ushort store = BLUETOOTH_STORE)
		{
			ushort length;
			
			// see how big this key is.
			BccmdPsGetSize(key, out length);
			
			// clear it, if it exists
			if (length > 0)
			{
                byte[] request = new byte[4 + 4];
                BCCMD.PackU16(key, request, 0);
                BCCMD.PackU16(store, request, 2);

                return BccmdSetRequest(0x500C, request);
			}
			
			return true;
		}
		#endregion

		/// <summary>
        /// Overloaded, for internal public use (e.g. by Bootstrap Util)
		/// </summary>
        public ERROR_CODES Load(byte[] data, uint baudrate = 57600)
        {
            int attempts = 0;

            if (onProgress != null)
            {
                onProgress(ProcessMessages.Connecting, -1, -1);
            }
            else
            {
                Console.Out.WriteLine("Connecting to module");
            }

            if (!Open(baudrate))
            {
                return ERROR_CODES.FAILED;
            }
            try
            {
            if (onProgress != null)
            {
                onProgress(ProcessMessages.Connecting, 100, 100);
            }
            else
            {
                Console.Out.WriteLine("Connected");
            }

            // Find out if we are in DFU mode
			DFU.DeviceDesc desc;
    		if (!DfuGetDevice(out desc))
    		{
				return ERROR_CODES.FAILED;
    		}
    		
    		// Are we in DFU mode or not?
    		if (!IsDfuMode(desc))
    		{
				// Up to 3 tries to enter DFU mode: detach, reset, then reopen the link and check
				// the descriptor again. If all 3 fail, the state check below still runs and the
				// method ends with FAILED.
				while(attempts++ < 3)
    			{
    				if (onProgress != null)
		            {
		                onProgress(ProcessMessages.Connecting, -1, -1);
		            }
		            else
		            {
		                Console.Out.WriteLine("Entering DFU Mode");
		            }
		            
		            // query the functional descriptor
					DFU.FuncDesc funcDesc;
					if (!DfuGetFunc(out funcDesc))
					{
						return ERROR_CODES.FAILED;
					}

                    // Tell it to go to DFU mode. This will cause it to reset 
                    // into DFU mode after a certain time
                    if (!DfuDetach(funcDesc.wDetachTimeout))
                    {
                        return ERROR_CODES.FAILED;
                    }
		            
		            // reset the device now to cause the above event
                    if (!DfuReset())
                    {
                        return ERROR_CODES.FAILED;
                    }
                    
                    // wait for device to reset
    				System.Threading.Thread.Sleep(200);
    				
    				// close and re-open the connection
    				Close();
					if (!Open(baudrate))
			        {
			        	return ERROR_CODES.FAILED;
			        }
			        
			        // wait for device to reset
					System.Threading.Thread.Sleep(200);
					
			        // Find out if we are in DFU mode or not?
		    		if (!DfuGetDevice(out desc))
		    		{
		    			return ERROR_CODES.FAILED;
		    		}

		    		// exit the loop early if we are actually in DFU mode
		    		if (IsDfuMode(desc))
		    		{
		    			break;
		    		}
		    	}
    		}
    		
    		// get the status and check for errors, retry up to 3 times if needed
			attempts = 0;
    		DFU.State state = DFU.State.appIDLE;
    		// An error state is cleared and re-read, up to 3 reads in total. Any state other than
    		// dfuIDLE after that leads to FAILED.
    		while(attempts++ < 3)
    		{
    			if (!DfuGetState(out state))
	    		{
					return ERROR_CODES.FAILED;
				}
				if (state == DFU.State.dfuERROR)
				{
					Console.Out.WriteLine("WARNING: Bluetooth firmware was corrupt");
					
					// we may have been interrupted in the middle of a DFU program
					// so clear any errors
					if (!DfuClrStatus())
					{
						return ERROR_CODES.FAILED;
					}
				}
				if (state == DFU.State.dfuIDLE)
				{
					break;
				}
			}
			
			if (IsDfuMode(desc)
				&& state == DFU.State.dfuIDLE)
			{
				if (onProgress != null)
	            {
	                onProgress(ProcessMessages.Connecting, 100, 100);
	            }
				else
				{
					Console.Out.WriteLine("Connected in DFU Mode");
				}
	            
   	            // query the functional descriptor
				DFU.FuncDesc funcDesc;
				if (!DfuGetFunc(out funcDesc))
				{
					return ERROR_CODES.FAILED;
				}

				// get actual amount to write (subtract footer)
				int total = data.Length - 16;
				int count = total;
				// Chunks are capped at 960 bytes. For a device reporting 1023 and a 2000-byte
				// payload, blocks are 960, 960 and 80 bytes, numbered 0, 1 and 2.
				ushort transferSize = Math.Min(funcDesc.wTransferSize, (ushort)(960)); // doing more than 960 bytes at a time seems to cause problems
				ushort blockNum = 0;
	            int offset = 0;
	            while (count > 0)
	        	{
	        		int amount = Math.Min(transferSize, count);
	
					if (!DfuDownload(blockNum++, data, offset, amount))
					{
						return ERROR_CODES.FAIL_WRITE;
					}

					// advance data
					offset += amount;
					count -= amount;
					if (onProgress != null)
					{
						onProgress(ProcessMessages.Writing, offset, total);
					}
					else
					{
						Console.Out.Write("\rDownloading: " + offset + " of " + total);
					}
	        
	    			DFU.Status status;
					// Waits while the device reports it is busy, sleeping the poll time the device
					// asks for. If the status request fails, status stays zeroed and the bStatus
					// check below passes.
					while(DfuGetStatus(out status) && status.bState == DFU.State.dfuDNBUSY)
					{
						System.Threading.Thread.Sleep((int)status.bwPollTimeout);
					}
					
					if (status.bStatus != 0)
					{
						return ERROR_CODES.FAIL_WRITE;
					}
				}

                // A zero-length download after the last block tells the device the image is
                // complete.
                if (!DfuDownload(blockNum, data, 0, 0))
                {
					return ERROR_CODES.FAIL_WRITE;
                }
				
				if (onProgress != null)
				{
					onProgress(ProcessMessages.Writing, -1, -1);
				}
				else
				{
					Console.Out.Write(	Environment.NewLine
										+ "Waiting for device to finish flashing");
				}
				// wait for flash to complete (poll)
    			DFU.Status stat;
				// Polls until the device returns to dfuIDLE. A failed status request also ends the
				// loop.
				while(DfuGetStatus(out stat) && stat.bState != DFU.State.dfuIDLE)
				{
					System.Threading.Thread.Sleep((int)stat.bwPollTimeout);
				}
				
				if (onProgress != null)
				{
					onProgress(ProcessMessages.Writing, 100, 100);
				}
				else
				{
					Console.Out.WriteLine("Load complete");
				}
				
				// reset device into normal mode
				if (!DfuReset())
				{
					return ERROR_CODES.FAIL_WRITE;
				}

				// close off old connection
				Close();
				
				return ERROR_CODES.OK;
			}
			
			return ERROR_CODES.FAILED;
            }
            finally
            {
                Close();
            }
        }
        
        /// <summary>
        /// Checks if a description is for a DFU device
        /// </summary>
        /// <param name="desc">The device descriptor</param>
        /// <returns>true if it is in DFU mode</returns>
        private bool IsDfuMode(DFU.DeviceDesc desc)
        {
        	// A device in DFU mode reports class 0xFE, subclass 0x01 and protocol 0x00.
        	return (desc.bDeviceClass == 0xFE &&
        			desc.bDeviceSubClass == 0x01 &&
        			desc.bDeviceProtocol == 0x00);
        }
	
		/// <remarks>
		/// Once this command has completed, the device should reset to the APP state
		/// and connect to the internal BT flash partition in order to retrieve the app.
		/// </remarks>
		private bool DfuDetach(ushort timeout)
		{
			byte[] request = DFU.ClassRequest(DFU.Request.DFU_DETACH, timeout, 0);
			byte[] response;
			return DfuRequest(request, out response);
		}
		
		/// <summary>
		/// Device accepts a block of code for programming
		/// </summary>
		private bool DfuDownload(ushort blockNum, byte[] data, int offset, int amount)
		{
			byte[] request = DFU.ClassRequest(DFU.Request.DFU_DNLOAD, blockNum, 0, data, offset, amount);
			byte[] response;
			return DfuRequest(request, out response);
		}
		
		/// <summary>
		/// Device sends a block of code back to us
		/// </summary>
		private bool DfuUpload(ushort length, out byte[] data)
		{
			byte[] request = DFU.ClassRequestFromDevice(DFU.Request.DFU_UPLOAD, 0, 0, length);
			return DfuRequest(request, out data);
		}
		
		/// <summary>
		/// Gets the status of the device, including programming status
		/// and minimum polling time
		/// </summary>
		private bool DfuGetStatus(out DFU.Status status)
		{
			byte[] request = DFU.ClassRequestFromDevice(DFU.Request.DFU_GETSTATUS, 0, 0, 6);
			status = new DFU.Status(); // zero all fields
			byte[] data;
			if (DfuRequest(request, out data) && data.Length >= 6)
			{
				status.bStatus = data[0];
				// The poll timeout is a 24-bit little-endian value in bytes 1 to 3. For example,
				// bytes 0x10 0x27 0x00 give 10000 ms.
				status.bwPollTimeout = data[1] | ((uint)(data[2] << 8)) | ((uint)(data[3] << 16));
				status.bState = (DFU.State)data[4];
				status.iString = data[5];
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clears a device that is in an error state
		/// </summary>
		private bool DfuClrStatus()
		{
			byte[] request = DFU.ClassRequest(DFU.Request.DFU_CLRSTATUS, 0, 0);
			byte[] response;
			return DfuRequest(request, out response);
		}
		
		/// <summary>
		/// Gets the state of the device (unlike DfuGetStatus, does not
		/// also report errors)
		/// </summary>
		private bool DfuGetState(out DFU.State state)
		{
			byte[] request = DFU.ClassRequestFromDevice(DFU.Request.DFU_GETSTATE, 0, 0, 1);
			state = DFU.State.appIDLE; // zero
			byte[] data;
			if (DfuRequest(request, out data) && data.Length >= 1)
			{
				state = (DFU.State)data[0];
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Tells a firmware download to abort and return to IDLE
		/// </summary>
		private bool DfuAbort()
		{
			byte[] request = DFU.ClassRequest(DFU.Request.DFU_ABORT, 0, 0);
			byte[] response;
			return DfuRequest(request, out response);
		}
		
		/// <summary>
		/// Gets the device descriptor (to check if we are in DFU mode)
		/// </summary>
		/// <remarks>
		/// This command is a CSR custom command
		/// </remarks>
		private bool DfuGetDevice(out DFU.DeviceDesc desc)
		{
			byte[] request = DFU.VendorRequestFromDevice(DFU.Request.DFU_GETDEVICE, 0, 0, 12);
			desc = new DFU.DeviceDesc(); // zero fields
			byte[] data;
			if (DfuRequest(request, out data) && data.Length >= 12)
			{
				// Each descriptor field arrives as a 16-bit little-endian word, 6 words (12 bytes)
				// in total.
				desc.bDeviceClass = BitConverter.ToUInt16(data, 0);
				desc.bDeviceSubClass = BitConverter.ToUInt16(data, 2);
				desc.bDeviceProtocol = BitConverter.ToUInt16(data, 4);
				desc.idVendor = BitConverter.ToUInt16(data, 6);
				desc.idProduct = BitConverter.ToUInt16(data, 8);
				desc.bcdDevice = BitConverter.ToUInt16(data, 10);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Gets the functional descriptor, including the detach timeout of the device
		/// </summary>
		/// <remarks>
		/// This command is a CSR custom command
		/// </remarks>
		private bool DfuGetFunc(out DFU.FuncDesc desc)
		{
			byte[] request = DFU.VendorRequestFromDevice(DFU.Request.DFU_GETFUNCT, 0, 0, 6);
			desc = new DFU.FuncDesc(); // zero fields
			byte[] data;
			if (DfuRequest(request, out data) && data.Length >= 6)
			{
				desc.bmAttributes = BitConverter.ToUInt16(data, 0);
				desc.wDetachTimeout = BitConverter.ToUInt16(data, 2);
				desc.wTransferSize = BitConverter.ToUInt16(data, 4);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Resets the device back into normal state
		/// </summary>
		/// <remarks>
		/// If the device is in DFU mode, the normal state is the APP state.
		/// If the device is in APP mode, the normal state is the internal firmware.
		/// </remarks>
		private bool DfuReset()
		{
			byte[] request = DFU.VendorRequest(DFU.Request.DFU_RESET, 0, 0);
			return DfuRequestNoResponse(request);
		}
		
		/// <summary>
		/// Receive and handshake loop. It runs until closeEvent is set, polling the UART roughly
		/// every 50 ms, and resets all sequence and ack counters so each Open starts a fresh link.
		/// </summary>
		private void ThreadRun(object device)
		{
			byte[] packetBuffer = new byte[BCSP_MAX_PACKET_LEN];
			
			// start link
			linkState = LinkState.shy;
			
			lastTx = 0;
			txack = 0;
			rxack = 0;
			txseq = 0;

			choked = true;
			
			// CSR PR#BC01_6015 -- be reliable
			// This workaround allows night-rider and early dev kit
			// versions to correctly poll for received events.
			sendAck = false;
			
			start = 0;
			while(!closeEvent.WaitOne(50)) // ~20Hz poll
			{
				// poll for data
				int length = UartRead(packetBuffer, RETRY_LIMIT);
				
				// Do we have a packet to process
				if (length > 0)
				{
					HandleBCSPPacket(packetBuffer, length);
				}

				// Do we need to send link open timeout?
				if (linkState == LinkState.shy && Environment.TickCount - lastTx > TSHY_TIMEOUT)
				{
					lastTx = Environment.TickCount;
					BcspSendDatagram(0x01, sync);
				}
				// Do we need to send configuration timeout?
				else if (linkState == LinkState.curious && Environment.TickCount - lastTx > TCONF_TIMEOUT)
				{
					lastTx = Environment.TickCount;
					BcspSendDatagram(0x01, conf);
				}
				

				// Acks are deferred to this thread so a burst of received packets is acknowledged
				// with one packet carrying the latest txack.
				if (sendAck)
				{
					BcspSendAck();
					sendAck = false;
				}
			}
		}
		
		private bool BcspWaitForResponse(byte channel, out byte[] response, Int32 timeout = 5000)
		{
			// block for event
			if (	(channels[channel] != null)
					&& channels[channel].packetReady.WaitOne(timeout))
			{
				// The event is manual-reset, so it is cleared here before the next request;
				// otherwise a later wait would return the same packet again.
				channels[channel].packetReady.Reset();
				
				// fill caller's buffer
				BcspPacket packet = channels[channel].received;
				response = new byte[packet.Payload.Length];
				packet.Payload.CopyTo(response, 0);
				
				return true;
			}
			else
			{
				response = new byte[0];
				return false;
			}
		}

		private byte[] sync			= new byte[] { 0xDA, 0xDC, 0xED, 0xED };
		private byte[] sync_resp	= new byte[] { 0xAC, 0xAF, 0xEF, 0xEE };
		private byte[] conf			= new byte[] { 0xAD, 0xEF, 0xAC, 0xED };
		private byte[] conf_resp	= new byte[] { 0xDE, 0xAD, 0xD0, 0xD0 };

		private void HandleBCSPPacket(byte[] bcspPacket, int length)
		{
			BcspPacket packet = new BcspPacket();
			
			if (packet.Parse(bcspPacket, length))
			{
				if (packet.Channel == 0x00)
				{
					rxack = packet.Ack;
				}
				else if (packet.Channel == 0x01)
				{
					HandleLinkEstablishment(packet);
				}
				else
				{
					if (packet.ProtocolTypeReliable)
					{
						rxack = packet.Ack;
						
						// Add packet to BCSP channel
						if (packet.Seq == txack)
						{
							txack = (txack+1) & 0x07;
							if (channels[packet.Channel]!= null)
							{
								channels[packet.Channel].received = packet;
								channels[packet.Channel].packetReady.Set();
							}
						}
						
						sendAck = true;
					}
					else
					{
						Console.Out.WriteLine("Unknown datagram packet received");
					}
				}
			}
		}
		
		/// <summary>
		/// Link handshake state machine. In shy, a sync from the peer is answered and a sync_resp
		/// moves the link to curious. In curious, a conf_resp completes the link and releases Open.
		/// In garrulous, sync and conf are still answered so a peer that restarts its handshake
		/// gets replies.
		/// </summary>
		private void HandleLinkEstablishment(BcspPacket packet)
		{
			switch (linkState)
			{
				case LinkState.shy:
					if (ArrayCompare(packet.Payload, sync))
					{
						BcspSendDatagram(0x01, sync_resp);
					}
					else if (ArrayCompare(packet.Payload, sync_resp))
					{
						linkState = LinkState.curious;
					}
					break;
				case LinkState.curious:
					
					if (ArrayCompare(packet.Payload, conf))
					{
						BcspSendDatagram(0x01, conf_resp);
					}
					else if (ArrayCompare(packet.Payload, sync))
					{
						BcspSendDatagram(0x01, sync_resp);
					}
					else if (ArrayCompare(packet.Payload, conf_resp))
					{
						// readyEvent must be set only after choked is cleared, because Open starts
						// sending reliable commands as soon as it is released.
						linkState = LinkState.garrulous;
						choked = false;
						readyEvent.Set();
					}
					break;
				case LinkState.garrulous:
					if (ArrayCompare(packet.Payload, sync))
					{
						BcspSendDatagram(0x01, sync_resp);
					}
					else if (ArrayCompare(packet.Payload, conf))
					{
						BcspSendDatagram(0x01, conf_resp);
					}
					break;
			}
		}

		[ DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl ) ]
		static extern int memcmp(byte[] b1, byte[] b2, long count);
		
		private static bool ArrayCompare( byte[] b1, byte[] b2 )
		{
			// Validate buffers are the same length.
			// This also ensures that the count does not exceed the length of either buffer.  
			return b1.Length == b2.Length && memcmp(b1, b2, b1.Length) == 0;
		}
		
		private bool Send(BcspPacket packet)
		{
			byte[] bytes = packet.ToByteArray();
            return UartWrite(bytes, bytes.Length) == bytes.Length;
		}
		
		private string DumpPacket(byte[] packet, int length)
		{
			StringBuilder hex = new StringBuilder();
			
			for(int n = 0; n < length; n++)
			{
				hex.AppendFormat("[{0:X2}]", packet[n]);
			}
			
			return hex.ToString();
		}
		
		private void BcspSendAck()
		{
			BcspPacket packet = new BcspPacket();
			
			packet.Ack = (byte)txack;
			packet.Seq = 0x00;
			packet.Channel = 0x00;
			packet.ProtocolTypeReliable = false;
			packet.CrcPresent = true;
			packet.Payload = new byte[0];
			
			Send(packet);
		}
		
		private void BcspSendDatagram(byte channel, byte[] payload)
		{
			BcspPacket packet = new BcspPacket();
			
			packet.ProtocolTypeReliable = false;
			packet.Channel = channel;
			packet.CrcPresent = true;
			packet.Payload = new byte[payload.Length];
			payload.CopyTo(packet.Payload, 0);
			
			Send(packet);
		}
		
		private bool BcspSendReliable(byte channel, byte[] payload)
		{
			// don't send when the channel is choked
			if (choked)
			{
				return false;
			}
			
			BcspPacket packet = new BcspPacket();
			
			packet.ProtocolTypeReliable = true;
			packet.Ack = (byte)txack;
			packet.Seq = (byte)txseq;
			packet.Channel = channel;
			packet.CrcPresent = true;
			packet.Payload = new byte[payload.Length];
			payload.CopyTo(packet.Payload, 0);

			// Sequence numbers wrap modulo 8, e.g. 7 becomes 0. The packet is sent once with no
			// retransmission here, so a lost packet surfaces only as a response timeout in the
			// caller.
			txseq = (txseq+1) & 0x07;
			
			Send(packet);
			
			return true;
		}
		
		// BCCMD variable requests expect a reply
		private bool BccmdPsGetSize(ushort key, out ushort length)
		{
			byte[] request = new byte[8];
			
			BCCMD.PackU16(key, request, 0);
			
			byte[] response;
			if (BccmdGetRequest(0x3006, request, out response))
			{
				length = BCCMD.UnpackU16(response, 2);
				return true;
			}
			length = 0;
			return false;
		}

		private bool BccmdGetRequest(ushort varid, byte[] request, out byte[] response)
		{
			BCCMD cmd = new BCCMD(BCCMD.GET_REQ, varid, request);
			
			BcspSendReliable(2, cmd.ToByteArray());
			
			byte[] payload;
			
			if (BcspWaitForResponse(2, out payload, 5000))
			{
				BCCMD rsp = BCCMD.Parse(payload);
				
				// Known error statuses give a null response. Timeouts, parse failures and unknown
				// statuses give an empty array, so callers must check the return value before
				// using the response.
				if(	(rsp != null) &&
					(rsp.Type == BCCMD.GET_RESP))
				{
					switch(rsp.Status)
					{
						case BCCMD.STATUS_SUCCESS:
							response = rsp.Payload;
							return true;
						case BCCMD.STATUS_NO_SUCH_VARID:
						case BCCMD.STATUS_TOO_BIG:
						case BCCMD.STATUS_NO_VALUE:
						case BCCMD.STATUS_BAD_REQ:
						case BCCMD.STATUS_NO_ACCESS:
						case BCCMD.STATUS_READ_ONLY:
						case BCCMD.STATUS_WRITE_ONLY:
						case BCCMD.STATUS_ERROR:
						case BCCMD.STATUS_PERMISSION_DENIED:
							response = null;
							return false;
						default:
							break;
					}
				}
			}
			
			response = new byte[0];
			return false;
		}
		
		// BCCMD variable requests don't expect a reply
		private bool BccmdSetRequestNoResponse(ushort varid, byte[] request)
		{
			BCCMD cmd = new BCCMD(BCCMD.SET_REQ, varid, request);
			return BcspSendReliable(2, cmd.ToByteArray());
		}

		private bool BccmdSetRequest(ushort varid, byte[] request)
		{
			BCCMD cmd = new BCCMD(BCCMD.SET_REQ, varid, request);
			
			BcspSendReliable(2, cmd.ToByteArray());

			byte[] payload;
			
			if (BcspWaitForResponse(2, out payload, 5000))
			{
				BCCMD rsp = BCCMD.Parse(payload);
				
				// The reply is matched on GET_RESP even for a set request. Unknown statuses and
				// timeouts return false without logging.
				if(	(rsp != null) &&
					(rsp.Type == BCCMD.GET_RESP))
				{
					switch(rsp.Status)
					{
						case BCCMD.STATUS_SUCCESS:
							return true;
						case BCCMD.STATUS_NO_SUCH_VARID:
							Console.Error.WriteLine(string.Format("BCCMD error: NO_SUCH_VARID (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_TOO_BIG:
							Console.Error.WriteLine(string.Format("BCCMD error: TOO_BIG (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_NO_VALUE:
							Console.Error.WriteLine(string.Format("BCCMD error: NO_VALUE (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_BAD_REQ:
							Console.Error.WriteLine(string.Format("BCCMD error: BAD_REQ (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_NO_ACCESS:
							Console.Error.WriteLine(string.Format("BCCMD error: NO_ACCESS (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_READ_ONLY:
							Console.Error.WriteLine(string.Format("BCCMD error: READ_ONLY (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_WRITE_ONLY:
							Console.Error.WriteLine(string.Format("BCCMD error: WRITE_ONLY (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_ERROR:
							Console.Error.WriteLine(string.Format("BCCMD error: ERROR (0x{0:X4})", rsp.Varid));
							break;
						case BCCMD.STATUS_PERMISSION_DENIED:
							Console.Error.WriteLine(string.Format("BCCMD error: PERMISSION_DENIED (0x{0:X4})", rsp.Varid));
							break;
						default:
							break;
					}
				}
			}
			
			return false;
		}
		
		private bool DfuRequestNoResponse(byte[] request)
		{
			return BcspSendReliable(12, request);
		}

		/// <summary>
		/// Sends a request on channel 12 and waits up to 5 s. The reply starts with a 2-byte type
		/// and 2-byte length; type 0 is success, 1 and 2 are logged failures, and any other type
		/// falls through to false. A success with length 0, or one shorter than length + 4, yields
		/// an empty response rather than null.
		/// </summary>
		private bool DfuRequest(byte[] request, out byte[] response)
		{
			response = null;
			BcspSendReliable(12, request);
			
			byte[] payload;
			if (BcspWaitForResponse(12, out payload, 5000)
				&& payload.Length >= 4)// at least type and length
			{
				// this could be simplified because the type and length are always 2 bytes, 
				// but let's just be flexible in case the standard DFU spec changes in future.
				ushort type = BitConverter.ToUInt16(payload, 0);
				ushort length = BitConverter.ToUInt16(payload, 2);

				switch (type)
				{
					case 0: // ACK
					if (length > 0
						&& payload.Length >= (length + 4))
					{
						response = new byte[length];
						Array.Copy(payload, 4, response, 0, length);
					}
					else
					{
						response = new byte[0];
					}
					return true;
					
					// failures
					case 1:
					Console.Error.WriteLine("DFU error: returned NAK");
					break;
					case 2:
					Console.Error.WriteLine("DFU error: returned STALL");
					break;
				}
			}
			
            return false;
		}
	}
}

#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;

#endregion

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Derives from Component so it can sit in a designer container and be disposed with it. It
    /// forwards each call to m_cDevice and adds retries, 0xFF padding, progress reporting and
    /// status-code mapping around those calls.
    /// </summary>
    public class ISerialDevice : Component
    {
        #region Delegates

        public delegate void DataRecievedEventHandler(object Sender, Byte[] Data);

        #endregion

        #region Constants

        // Maximum number of attempts to resubmit a command.
        private const int LOCKOUT_MAX_RETRIES = 5;

        // A string for identifying this class.
        private const string ClassName = "ISerialDevice";

        #endregion

        #region Private Variable Declaration

        /// <summary>
        /// Designer container created by InitializeComponent and released in Dispose; nothing else
        /// in this class adds to it.
        /// </summary>
        private IContainer components;

        // Handle to the window that registers to receive notifications for device-specific interface events.
        private IntPtr RegisteredHandle;

        // Did the device get unlocked?
        private bool m_blUnlocked;

        /// <summary>
        /// Progress callback of the running operation. Each long method sets it, and PacketHandler,
        /// DataHandler and BcspHandler read it when the device raises transfer or erase events. It
        /// is not cleared when the method returns, so events arriving later still report through
        /// it.
        /// </summary>
        private ProgressDG staticProgress;
        /// <summary>
        /// Progress position in the current operation's unit (sectors, packets, chunks or bytes),
        /// reported against dataTotal. In UpdateDatabase and WriteFlash it is also the index of the
        /// next packet to send, which the retry loops move back to a page or sector boundary before
        /// resending.
        /// </summary>
        private int dataCount;
        private int dataTotal;
        /// <summary>
        /// Packet-based progress pair advanced by PacketHandler; UpdateDatabase, WriteFlash and
        /// ReadXFlash set packetTotal before they start.
        /// </summary>
        private int packetCount;
        private int packetTotal;

        // Number of attempts to resubmit a command.
        private int m_nAttempts;

        /// <summary>
        /// The device object that every property and operation delegates to. RegisterDevice and
        /// InitializeVariables assign a new instance, after which Connected, DeviceVersions,
        /// XFlashInfo and the other pass-through members read from that new object.
        /// </summary>
        private SerialDevice m_cDevice;
        #endregion

        #region Protected Methods

        /// <summary>
        /// Managed components are disposed only when called through Dispose() rather than from a
        /// finalizer, and the base Component gets the call in both cases.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the container that Dispose later releases; both constructors call it after
        /// InitializeVariables.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

        /// <summary>
        /// Array containing list of device names which may be connected.
        /// Developer should initialize prior to registering handle.
        /// </summary>
        public Hashtable AllowableNames { get; set; }

        #region Events

        // Device Arrived
        private EventHandler m_evDeviceArrived = null;
        /// <summary>
        /// Lock-free add. The loop reads the current delegate, builds the combined one, and
        /// publishes it only if the field still holds what was read. If another thread changed the
        /// field in the meantime, CompareExchange returns the newer value and the loop tries again
        /// with it, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler OnDeviceArrived {
            add { EventHandler h = this.m_evDeviceArrived; EventHandler tempEventHandler;
                  do { tempEventHandler = h; EventHandler temp = (EventHandler)System.Delegate.Combine( tempEventHandler, value );
                       h = System.Threading.Interlocked.CompareExchange( ref this.m_evDeviceArrived, temp, tempEventHandler );
                  } while (h != tempEventHandler); }
            // Removal uses the same compare-and-swap loop; Delegate.Remove yields null once the
            // last handler is gone, and ParseMessages treats that as having no subscriber.
            remove { EventHandler h = this.m_evDeviceArrived; EventHandler tempEventHandler;
                     do { tempEventHandler = h; EventHandler temp = (EventHandler)System.Delegate.Remove( tempEventHandler, value );
                          h = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.m_evDeviceArrived, temp, tempEventHandler );
                     } while (h != tempEventHandler); }
        }

        // Device Removed
        private EventHandler m_evDeviceRemoved = null;
        /// <summary>
        /// Removal notifications use the same lock-free add and remove loops as OnDeviceArrived,
        /// over m_evDeviceRemoved.
        /// </summary>
        public event EventHandler OnDeviceRemoved {
            add { EventHandler h = this.m_evDeviceRemoved; EventHandler tempEventHandler;
                  do { tempEventHandler = h; EventHandler temp = (EventHandler)System.Delegate.Combine( tempEventHandler, value );
                       h = System.Threading.Interlocked.CompareExchange( ref this.m_evDeviceRemoved, temp, tempEventHandler );
                  } while (h != tempEventHandler); }
            remove { EventHandler h = this.m_evDeviceRemoved; EventHandler tempEventHandler;
                     do { tempEventHandler = h; EventHandler temp = (EventHandler)System.Delegate.Remove( tempEventHandler, value );
                          h = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.m_evDeviceRemoved, temp, tempEventHandler );
                     }while (h != tempEventHandler); }
        }

        #endregion

        /// <summary>
        /// Starts with the generic device object from SerialDevice.RegisterInitType and an empty
        /// AllowableNames table, so no attached device name can match until the caller adds
        /// entries.
        /// </summary>
        public ISerialDevice()
        {
            //  This call is required by the Windows.Forms Designer.
            InitializeVariables();
            InitializeComponent();
            AllowableNames = new Hashtable();
        }

        /// <summary>
        /// Adding itself to the container makes the container dispose this component together with
        /// the form's other components.
        /// </summary>
        public ISerialDevice( IContainer container )
        {
            InitializeVariables();
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add( this );
            //
            // Required by the Windows.Forms Designer
            //
            InitializeComponent();
            AllowableNames = new Hashtable();
        }

        /// <summary>
        /// Clears the unlock flag and all progress counters, and assigns the generic device object
        /// to m_cDevice. The method is public, so calling it later swaps m_cDevice for a new
        /// generic instance, and the properties then read from that object.
        /// </summary>
        public void InitializeVariables()
        {
            m_blUnlocked = false;
            m_cDevice = SerialDevice.RegisterInitType();
            //  reset progress:
            staticProgress = null;
            dataCount = 0;
            dataTotal = 0;
            packetCount = 0;
            packetTotal = 0;
        }

        /// <summary>
        /// Reads the flag of whichever device instance is current; after RegisterDevice swaps the
        /// instance, the value comes from the new object.
        /// </summary>
        public bool Connected
        {
            get { return m_cDevice.Connected; }
        }

        public bool Unlocked
        {
            get { return m_blUnlocked; }
        }

        /// <summary>
        /// The keys of this table decide which processors are tracked. ReadFirmwareVersions and
        /// FindProcessorVersion only update processors already present, and ParseMessages replaces
        /// the table with an empty one when the device disappears.
        /// </summary>
        public Hashtable DeviceVersions
        {
            get { return m_cDevice.DeviceVersions; }
        }

        public bool HasBluetooth
        {
            get { return m_cDevice.HasBluetooth; }
        }

        public bool HasDatabase
        {
            get { return m_cDevice.HasDatabase; }
        }

        public bool HasSettings
        {
            get { return m_cDevice.HasSettings; }
        }

        public string PortName
        {
            get { return m_cDevice.ComPort; }
        }

        /// <summary>
        /// Maps a numeric status to the name of the matching COMMAND_CODE member, or to null when
        /// no member has that value.
        /// </summary>
        public string ErrorCode( int nError )
        {
            return Enum.GetName( typeof(SerialResources.COMMAND_CODE), nError );
        }

        public int DeviceId
        {
            get { return m_cDevice.DeviceId; }
        }

        public string DeviceName
        {
            get { return m_cDevice.DeviceName(); }
        }

        public string DeviceWSName
        {
            get { return m_cDevice.DeviceWSName(); }
        }

        public string DeviceRamCodeName
        {
            get { return m_cDevice.RamCodeName(); }
        }

        public string DevicePublicName
        {
            get { return m_cDevice.DevicePublicName(); }
        }

        /// <summary>
        /// Returns a list of modules for which ramcode is available.
        /// </summary>
        public List<int> AvailableModules
        {
            get { return m_cDevice.AvailableModules; }
        }

        public SerialResources.XFlash_Information XFlashInfo
        {
            get { return m_cDevice.XFlashInfo; }
        }

        /// <summary>
        /// Returns an empty string when the device holds no error; otherwise it returns only the
        /// exception's message text.
        /// </summary>
        public string GetLastError
        {
            get {
                if (m_cDevice.LastError != null)
                {
                    return m_cDevice.LastError.Message;
                }
                return "";
            }
        }

        /// <summary>
        /// The order matters. ConnectedDeviceName may call RegisterDevice and swap m_cDevice for
        /// the class matching the attached product, so the connection is opened on that instance.
        /// The DeviceGUID registered for notifications is also taken from it.
        /// </summary>
        public void RegisterHandle( IntPtr Handle )
        {
            //  Request notifications for serial port device events.

            if (!string.IsNullOrEmpty( ConnectedDeviceName() ))
            {
                m_cDevice.InitializeConnection( AllowableNameArray );
            }
            // Handle is passed by ref, so RegisteredHandle stores whatever value the call leaves
            // in the local parameter.
            DeviceManagement.RegisterForDeviceNotifications( Handle, m_cDevice.DeviceGUID, ref Handle );
            RegisteredHandle = Handle;
        }

        /// <summary>
        /// Unregisters the handle passed in and returns the result unchanged; RegisteredHandle is
        /// not consulted.
        /// </summary>
        public bool UnregisterHandle( IntPtr Handle )
        {
            return DeviceManagement.UnregisterForDeviceNotifications( Handle );
        }

        /// <summary>
        /// On the WM_DEVICECHANGE message, parse the message for a change in the device state.
        /// </summary>
        public void ParseMessages( ref Message m )
        {
            // Every other message is ignored, so a window procedure can forward all of its
            // messages here.
            if (m.Msg == 0x0219)   // WM_DEVICECHANGE
            {
                // Removal is detected by comparing state, not by reading the message parameters.
                // The device counts as removed when this object still reports Connected but
                // FindDevicePath no longer finds any allowed name.
                if (m_cDevice.Connected && string.IsNullOrEmpty( m_cDevice.FindDevicePath( AllowableNameArray ) ))
                {
                    //  device had been connected, but it is now missing from pnp reg.
                    if (m_evDeviceRemoved != null)
                    {
                        // The connection is closed and the versions are cleared only when
                        // OnDeviceRemoved has a subscriber; without one, nothing is closed or
                        // reset.
                        m_cDevice.CloseConnection();
                        m_cDevice.DeviceVersions = new Hashtable();
                        m_evDeviceRemoved( this, new SerialEventArgs( "Serial" ) );
                    }
                }
                else if (!m_cDevice.Connected && !string.IsNullOrEmpty( m_cDevice.FindDevicePath( AllowableNameArray ) ) && m_evDeviceArrived != null && !string.IsNullOrEmpty( ConnectedDeviceName() ))
                {
                    //  a device had been inserted since last call, which is in our registry reg:
                    m_cDevice.InitializeConnection( AllowableNameArray );
                    // Because && short-circuits, ConnectedDeviceName, which can swap m_cDevice
                    // through RegisterDevice, runs only after a device path is found and an
                    // arrival handler exists. The event is raised whatever InitializeConnection
                    // returned, so handlers learn from Connected whether the link actually opened.
                    m_evDeviceArrived( this, new SerialEventArgs( "Serial" ) );
                }
            }
        }

        /// <summary>
        /// Looks up the friendly name of an attached device among the allowed names. As a side
        /// effect it registers the matching product id, so the name returned comes from the newly
        /// selected device class. The result is an empty string when nothing is found or the name
        /// is not a key of AllowableNames.
        /// </summary>
        public string ConnectedDeviceName()
        {
            string strDeviceName = m_cDevice.FindFriendlyName( AllowableNameArray );
            if (!string.IsNullOrEmpty( strDeviceName ) && AllowableNames.ContainsKey( strDeviceName ))
            {
                // The table value is unboxed with an int cast, so AllowableNames values must be
                // boxed ints; any other value type throws InvalidCastException.
                RegisterDevice( (int)AllowableNames[strDeviceName] );
                return m_cDevice.DeviceName();
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the link only if it is not already open, so a second Connect does not reinitialize
        /// it. The serial number is requested whenever the link is up; GetSerialNumber and
        /// UnlockDevice later read m_cDevice.SerialNumber.
        /// </summary>
        public bool Connect()
        {
            bool blElectrical;
            try
            {
                blElectrical = m_cDevice.Connected;
                if (!blElectrical)
                {
                    blElectrical = m_cDevice.InitializeConnection( AllowableNameArray );
                }
                if (blElectrical)
                {
                    m_cDevice.Device_GetSerialNumber();
                }

                return blElectrical;
            }
            catch (Exception e)
            {
                // The rethrown DeviceException text holds the class name, the method signature and
                // the original message; only that message text, not the exception object, is
                // passed to GenerateWithWinError.
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public bool Disconnect()
        {
            return m_cDevice.CloseConnection();
        }

        /// <summary>
        /// Builds the 16-byte unlock key from the cached serial number and sends it. The device's
        /// answer is kept in m_blUnlocked, which the Unlocked property reports.
        /// </summary>
        public bool UnlockDevice()
        {
            try
            {
                var baSerialNumber = new Byte[16];  // 16 bytes is the fixed length of unlock codes from mfg: no exceptions.
                // Need to unlock codes before reading firmware versions.
                if (m_cDevice.SerialNumber.Length == 8 && !m_cDevice.SerialNumber.StartsWith( "0" ))
                {
                    // mfg method with tenthousandths digit:
                    for (int nsn = 0; nsn < m_cDevice.SerialNumber.Length; nsn++)
                    {
                        // Each serial character becomes a zero byte followed by its character
                        // code, with characters swapped in pairs. For serial "12345678", nsn 0
                        // takes character 1 and nsn 1 takes character 0, giving 00 '2' 00 '1' 00
                        // '4' 00 '3' 00 '6' 00 '5' 00 '8' 00 '7'. Even positions read forward and
                        // odd positions read back, so the index stays inside the 8 characters.
                        baSerialNumber[nsn * 2] = 0x00;
                        if (nsn % 2 == 0) baSerialNumber[nsn * 2 + 1] = Convert.ToByte( m_cDevice.SerialNumber[nsn + 1] );
                        else baSerialNumber[nsn * 2 + 1] = Convert.ToByte( m_cDevice.SerialNumber[nsn - 1] );
                    }
                }
                else   // all 0xff to match pre-V440 units
                {
                    // Reached when the cached serial is not exactly 8 characters or begins with
                    // "0", which includes an empty serial.
                    for (int ni = 0; ni < 16; ni++) baSerialNumber[ni] = 0xFF;
                }
                m_blUnlocked = m_cDevice.Device_Unlock( baSerialNumber );
                if (m_blUnlocked)
                {
                    // On success the boot version string is parsed and stored under BOOT. The
                    // indexer adds the key if it was absent, so BOOT becomes a tracked processor
                    // from then on.
                    m_cDevice.DeviceVersions[SerialResources.PROCESSORS.BOOT] = SerialResources.ProcessVersionString( m_cDevice.BootVersion );
                }

                return m_blUnlocked;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public bool CloseDevice()
        {
            return m_cDevice.Device_Close();
        }

        public bool ResetConnection()
        {
            // Uses the current instance's port name, so the reset targets whichever device
            // RegisterDevice last selected.
            return m_cDevice.ResetConnection( PortName );
        }

        public void ToggleUIConnection( bool blConnect )
        {
            m_cDevice.ToggleConnection( blConnect );
        }
        /// <summary>
        /// Chooses the device class for a product id. Only ids present as values in AllowableNames
        /// get their specific type, and any other id falls back to the generic one. Either way a
        /// new instance replaces m_cDevice, so state cached in the old instance is no longer
        /// reachable through this object.
        /// </summary>
        public void RegisterDevice( int nProductId )
        {
            if (AllowableNames.ContainsValue( nProductId ))
            {
                m_cDevice = SerialDevice.RegisterType( nProductId );
            }
            else
            {
                m_cDevice = SerialDevice.RegisterInitType();
            }
        }

        /// <summary>
        /// Add Ramcode to device to be sent when engaged.
        /// </summary>
        public void SetModuleCommand( int nModule, byte[] ModuleCode )
        {
            // The module code is only stored here; SendModuleCommandToDevice is the variant that
            // also requests access to the module.
            m_cDevice.AddRamCode( nModule, ModuleCode );
            // For module 2 the device is also asked for XFlash information immediately; the XFlash
            // methods below size their buffers from m_cDevice.XFlashInfo.
            if (nModule == 2)   // XFlash module
            {
                m_cDevice.XFlash_Info();
            }
        }

        /// <summary>
        /// Checks if module is present in the SerialDevice.
        /// </summary>
        public bool CheckModuleCommand( int nModule )
        {
            // Enum.ToObject accepts any integer, even one with no named member, and the lookup
            // then simply returns false.
            SerialResources.MODULES eCode = (SerialResources.MODULES)Enum.ToObject( typeof(SerialResources.MODULES), nModule );
            return m_cDevice.RamCode.ContainsKey( eCode );
        }

        /// <summary>
        /// Stores the module code, then asks the device for access to that module, resetting the
        /// connection between failed attempts. It returns false when every attempt fails and true
        /// once access is granted.
        /// </summary>
        public bool SendModuleCommandToDevice( int nModule, byte[] ModuleCode )
        {
            m_cDevice.AddRamCode( nModule, ModuleCode );
            SerialResources.MODULES eCode = (SerialResources.MODULES)Enum.ToObject( typeof(SerialResources.MODULES), nModule );

            bool blElectrical = false;
            // The counter is tested before it is decremented, so 3 allows four GetModuleAccess
            // calls: the first one and three more after resets.
            int nRetry = 3;
            while (true)
            {
                blElectrical = m_cDevice.GetModuleAccess( eCode );
                if (blElectrical || nRetry <= 0) break;
                nRetry--;
                ResetConnection();
            }
            // XFlash information is refreshed only after access succeeds; a failed module returns
            // false without that call.
            if (!blElectrical) return false;
            if (nModule == 2)   // XFlash module
            {
                m_cDevice.XFlash_Info();
            }
            return true;
        }

        /// <summary>
        /// Queries the device only while the cached serial is empty; otherwise it returns the
        /// cached copy with no device traffic.
        /// </summary>
        public string GetSerialNumber()
        {
            try
            {
                string serialStr;

                // after getting the live SN one time, use the locally stored copy
                if (m_cDevice.SerialNumber.Equals( String.Empty ))
                {
                    serialStr = m_cDevice.Device_GetSerialNumber();
                }
                else
                {
                    serialStr = m_cDevice.SerialNumber;
                }

                return serialStr;
            }
            catch
            {
                // Unlike the other handlers, this catch passes on no text from the original
                // exception, only the class and method name.
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() );
            }
        }

        /// <summary>
        /// Programs Unlock Codes with Serial Number as lock.
        /// </summary>
        /// <returns>0 for success, 13 for retry failure</returns>
        public int LockSerialNumber()
        {
            try
            {
                int rv = 0;
                // With 3 retries, the lock command is sent up to four times, and module access is
                // reset after each failure.
                int retryCount = 3;
                while (true)
                {
                    rv = m_cDevice.Device_LockSN();
                    if (rv == 0 || retryCount <= 0) break;
                    retryCount--;
                    m_cDevice.ResetModuleAccess( PortName );
                }

                // Every nonzero device result is reported as 13, so the caller never sees the
                // device's own code.
                if (rv != 0)
                    return 13;
                else
                    return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }

        }

        /// <summary>
        /// Parses current version numbers of device.
        /// </summary>
        public void FindProcessorVersion( SerialResources.PROCESSORS eProcessor )
        {
            // Starts at 0.0, which also serves as the "not read" marker for the retry test below.
            SerialResources.VERSION_INFO VerInfo = new SerialResources.VERSION_INFO();
            VerInfo.Major = 0;
            VerInfo.Minor = 0;
            string strBootVersion = string.Empty;
            // Substituted when the cached boot version is empty, so that ProcessVersionString
            // always receives a non-empty string.
            string _sVersionNotFound = "0000";
            bool blRetry = false;
            try
            {
                while (true)
                {
                    switch (eProcessor)
                    {
                        case SerialResources.PROCESSORS.BOOT:
                            // The boot version comes from the cached string, not from a device
                            // query.
                            strBootVersion = m_cDevice.BootVersion;
                            if (String.IsNullOrEmpty( strBootVersion )) strBootVersion = _sVersionNotFound;
                            VerInfo = SerialResources.ProcessVersionString( strBootVersion );
                            break;
                        case SerialResources.PROCESSORS.MAIN:
                        case SerialResources.PROCESSORS.GPS:
                        case SerialResources.PROCESSORS.DISPLAY:
                        case SerialResources.PROCESSORS.ANTENNA:
                        case SerialResources.PROCESSORS.XFLASH:
                        case SerialResources.PROCESSORS.AUDIO:
                            m_cDevice.GetFirmwareVersion( eProcessor, ref VerInfo.Major, ref VerInfo.Minor );
                            break;
                        case SerialResources.PROCESSORS.BLUETOOTH:
                            // For Bluetooth, configuration mode is switched on before the version
                            // query and off after it, whatever the query returned.
                            m_cDevice.PSConfigure( true );
                            m_cDevice.GetFirmwareVersion( eProcessor, ref VerInfo.Major, ref VerInfo.Minor );
                            m_cDevice.PSConfigure( false );
                            break;
                        default:
                            // Processors outside the listed cases leave the method without
                            // touching DeviceVersions.
                            return;
                    }

                    // The loop runs at most twice. It ends after the first read when either
                    // version part is nonzero or when ResetConnection fails, and only a 0.0 result
                    // followed by a successful reset earns a second read. The reset is a side
                    // effect of evaluating this condition and happens only on a 0.0 first pass.
                    if (blRetry || (VerInfo.Major != 0 || VerInfo.Minor != 0 || !m_cDevice.ResetConnection( PortName ))) break;

                    blRetry = true;
                    continue;
                }
                // The version is stored only for processors already tracked in DeviceVersions, so
                // a read for an untracked processor is discarded.
                if (DeviceVersions.ContainsKey( eProcessor )) DeviceVersions[eProcessor] = VerInfo;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Pull the firmware versions of all the processors on the device.
        /// Only valid if user unlocked the device appropriately with respect to the tech
        /// date string.
        /// </summary>
        public bool ReadFirmwareVersions( ProgressDG dgProgress )
        {
            try
            {
                int _iVersionIndex = 0;
                // The total is the number of tracked processors, which matches how often the loop
                // below advances the index.
                int _MaxVersionCount = DeviceVersions.Count;

                // The first report, 0 of the total, goes out before any device traffic.
                if (dgProgress != null)
                {
                    dgProgress( _iVersionIndex, _MaxVersionCount );
                }
                // Walks every PROCESSORS member in declaration order and skips untracked ones, so
                // the order of reads follows the enum, not the table.
                foreach (SerialResources.PROCESSORS processor in Enum.GetValues( typeof(SerialResources.PROCESSORS) ))
                {
                    if (DeviceVersions.ContainsKey( processor ))
                    {
                        // Returns false as soon as the link drops; versions already read stay
                        // stored.
                        if (!m_cDevice.Connected)
                        {
                            return false;
                        }
                        FindProcessorVersion( processor );
                        if (dgProgress != null)
                        {
                            dgProgress( ++_iVersionIndex, _MaxVersionCount );
                        }
                    }
                    // Pauses 100 ms after every enum member, tracked or not, so the total delay
                    // grows with the size of the enum.
                    Thread.Sleep( 100 );
                }
                if (dgProgress != null)
                {
                    dgProgress( _MaxVersionCount, _MaxVersionCount );
                }
                // The final full-progress report and the one-second pause happen even when no
                // processor is tracked.
                Thread.Sleep( 1000 );
                return true;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + Environment.NewLine + "Exception:" + e.Message );
            }
        }

        /// <summary>
        /// Returns null when the processor is untracked or the major numbers differ, false when the
        /// stored minor is lower than the given one, and true when it is equal or higher. For a
        /// stored 2.10, a given 2.12 yields false, 2.05 yields true and 3.00 yields null.
        /// </summary>
        public bool? IsVersionCurrent( SerialResources.PROCESSORS eProcessor, SerialResources.VERSION_INFO CurrentInfo )
        {
            bool? blVersionCheck = null;
            try
            {
                if (!DeviceVersions.ContainsKey( eProcessor ))
                {
                    blVersionCheck = null;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Major != CurrentInfo.Major)
                {
                    blVersionCheck = null;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Minor < CurrentInfo.Minor)
                {
                    blVersionCheck = false;
                }
                else
                {
                    blVersionCheck = true;
                }
            }
            catch (Exception)
            {
                // A failed cast of the stored value, or any other exception, yields null instead
                // of propagating.
                blVersionCheck = null;
            }
            return blVersionCheck;
        }

        /// <summary>
        /// Parses "major.minor" and, unlike the other overload, tells a newer given major (false)
        /// from an older one (null). For a stored 2.10, "2.12" gives false, "3.0" gives false,
        /// "1.99" gives null and "2.10" gives true.
        /// </summary>
        public bool? IsVersionCurrent( SerialResources.PROCESSORS eProcessor, string CurrentInfo )
        {
            bool? blVersionCheck = null;
            try
            {
                string[] strVers = CurrentInfo.Split( '.' );
                SerialResources.VERSION_INFO ParsedVersion = new SerialResources.VERSION_INFO();
                if (strVers != null && strVers.Length > 1)
                {
                    // Only the first two dot-separated parts are used, so "2.10.5" counts as 2.10.
                    // A non-numeric or negative part makes UInt32.Parse throw, which the catch
                    // turns into null. With fewer than two parts, the parsed value keeps the
                    // values it was created with.
                    ParsedVersion.Major = (byte)UInt32.Parse( strVers[0] );
                    ParsedVersion.Minor = (UInt16)UInt32.Parse( strVers[1] );
                }
                if (!DeviceVersions.ContainsKey( eProcessor ))
                {
                    blVersionCheck = null;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Major > ParsedVersion.Major)
                {
                    blVersionCheck = null;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Major < ParsedVersion.Major)
                {
                    blVersionCheck = false;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Minor < ParsedVersion.Minor)
                {
                    blVersionCheck = false;
                }
                else
                {
                    blVersionCheck = true;
                }
            }
            catch (Exception)
            {
                blVersionCheck = null;
            }
            return blVersionCheck;
        }
        /// <summary>
        /// Returns null when the processor is untracked or the majors differ, true when the minors
        /// also match, and false otherwise. For a stored 2.10, "2.10" gives true, "2.9" gives false
        /// and "3.10" gives null. Input without a dot is compared as 0.0.
        /// </summary>
        public bool? IsVersionEqual( SerialResources.PROCESSORS eProcessor, string CurrentInfo )
        {
            bool? blVersionEquals = null;
            try
            {
                string[] strVers = CurrentInfo.Split( '.' );
                SerialResources.VERSION_INFO ParsedVersion = new SerialResources.VERSION_INFO();
                ParsedVersion.Major = 0;
                ParsedVersion.Minor = 0;
                if (strVers != null && strVers.Length > 1)
                {
                    ParsedVersion.Major = (byte)UInt32.Parse( strVers[0] );
                    ParsedVersion.Minor = (UInt16)UInt32.Parse( strVers[1] );
                }
                if (!DeviceVersions.ContainsKey( eProcessor ))
                {
                    blVersionEquals = null;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Major != ParsedVersion.Major)
                {
                    blVersionEquals = null;
                }
                else if (((SerialResources.VERSION_INFO)DeviceVersions[eProcessor]).Minor == ParsedVersion.Minor)
                {
                    blVersionEquals = true;
                }
                else
                {
                    blVersionEquals = false;
                }
            }
            catch (Exception)
            {
                blVersionEquals = null;
            }
            return blVersionEquals;
        }

        /// <summary>
        /// Downloads database data to both banks of the XFlash:
        /// 1. Programs the first bank.
        /// 2. Programs the second bank.
        /// </summary>
        /// <param name="DefenderData">Database Image</param>
        /// <returns>0 for success, 6 for write failure, 20 when not connected.</returns>
        public int UpdateDatabase( byte[] DefenderData, ProgressDG dgProgress )
        {
            // The method returns 20 before touching any state when the link is down.
            if (!m_cDevice.Connected)
            {
                return 20;
            }
            try
            {
                // Stored in the shared field so that PacketHandler, which the device calls for
                // each packet, can report progress.
                staticProgress = dgProgress;
                int Length = DefenderData.Length;
                // The image is padded with 0xFF first to whole pages and then to a multiple of 128
                // bytes. A 1000-byte image with a 256-byte page becomes 1024 bytes, which is
                // already a multiple of 128.
                while (Length % m_cDevice.XFlashInfo.PageSize != 0)
                {
                    Length++;
                }
                // Pad data with 128 multiples so its perfectly divisible by xfer.
                while (Length % 128 != 0)
                {
                    Length++;
                }
                byte[] baWriteBuf = new byte[Length];
                for (int n = 0; n < Length; n++)
                {
                    baWriteBuf[n] = 0xFF;
                }
                Array.Copy( DefenderData, baWriteBuf, DefenderData.Length );
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                dataCount = 0;
                packetCount = 0;
                // Progress counts 128-byte packets over both banks, hence the doubling. In the
                // 1024-byte example that is 8 per bank and 16 in total, and the second bank keeps
                // counting on the same packetCount.
                packetTotal = (Length / 128) * 2;
                if (staticProgress != null)
                {
                    staticProgress( packetCount, packetTotal );
                }

                while (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.XFlashInfo.PageSize != 0)
                {
                    dataCount--;
                    packetCount--;
                }
                do
                {
                    // dataCount is the number of packets acknowledged so far, advanced by
                    // PacketHandler. Before each attempt it moves back to the last packet that
                    // begins a page, so a retry resends whole pages. With 128-byte packets and
                    // 256-byte pages, a failure after packet 5 rolls back to packet 4, which is
                    // byte 512 and page 2.
                    if (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.XFlashInfo.PageSize != 0)
                    {
                        do
                        {
                            dataCount--;			// reset to a page unaligned packet to transfer
                            packetCount--;
                        } while (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.XFlashInfo.PageSize != 0);
                    }

                    //  Determine the data to send as the next block:
                    byte[] baXTransfer = new byte[Length - (dataCount * m_cDevice.XFlashInfo.PacketSize)];
                    // The transfer buffer holds everything from the resume point to the end, so
                    // each attempt sends the rest of the image, not a single page.
                    Array.Copy( baWriteBuf, dataCount * m_cDevice.XFlashInfo.PacketSize, baXTransfer, 0, baXTransfer.Length );
                    // start at Page_0; add program pages to write one data array to all banks:
                    int iStartByte = (dataCount * m_cDevice.XFlashInfo.PacketSize) / m_cDevice.XFlashInfo.PageSize;
                    // Bank one begins at page 0, and the start page is the byte offset divided by
                    // the page size. PacketHandler is passed so that each acknowledged packet
                    // advances the counters and refills the retry budget.
                    int p = m_cDevice.XFlash_Write( baXTransfer, iStartByte, new EventHandler( PacketHandler ) );

                    // if not an error or at the end -- return the success value.
                    if (p == 0 || (Length - (dataCount * m_cDevice.XFlashInfo.PacketSize)) == 0)
                    {
                        // Leaves the loop on success, and also when the resume point is already at
                        // the end of the image with nothing left to send.
                        break; // allow value check to fall through and proceed
                    }
                    else if (m_nAttempts > 0)
                    {
                        m_nAttempts--;
                        // Each failure costs one attempt and resets module access before resending
                        // from the page boundary. PacketHandler restores m_nAttempts to the
                        // maximum on every packet, so the limit counts consecutive failures
                        // without progress. Without a progress delegate PacketHandler does
                        // nothing, dataCount stays 0, and every retry restarts at the beginning of
                        // the bank.
                        m_cDevice.ResetModuleAccess( PortName );
                        continue; // didn't get too many errors yet.
                    }
                    else
                    {
                        return 6;  // GP failure
                    }
                } while (true);

                // next code block: 
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                // The second bank is written from the same buffer. dataCount restarts at 0, while
                // packetCount keeps the first bank's count, so progress continues toward
                // packetTotal.
                dataCount = 0;
                while (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.XFlashInfo.PageSize != 0)
                {
                    dataCount--;
                    packetCount--;
                }
                do
                {
                    if (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.XFlashInfo.PageSize != 0)
                    {
                        do
                        {
                            dataCount--;			// reset to a page unaligned packet to transfer
                            packetCount--;
                        } while (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.XFlashInfo.PageSize != 0);
                    }
                    //  Determine the data to send as the next block:
                    byte[] baXTransfer = new byte[Length - dataCount * m_cDevice.XFlashInfo.PacketSize];
                    Array.Copy( baWriteBuf, dataCount * m_cDevice.XFlashInfo.PacketSize, baXTransfer, 0, baXTransfer.Length );
                    // start at Page_total; offset page = start byte / page size
                    int iStartByte = (dataCount * m_cDevice.XFlashInfo.PacketSize) / m_cDevice.XFlashInfo.PageSize + m_cDevice.XFlashInfo.NumPages;
                    // The second bank starts NumPages pages later, so the two banks receive
                    // identical images at page offsets 0 and NumPages.
                    int p = m_cDevice.XFlash_Write( baXTransfer, iStartByte, new EventHandler( PacketHandler ) );

                    // if not an error or at the end -- return the success value.
                    if (p == 0 || (Length - dataCount * m_cDevice.XFlashInfo.PacketSize) == 0)
                    {
                        break;  // allow value check to fall through and proceed
                    }
                    else if (m_nAttempts > 0)
                    {
                        m_nAttempts--;
                        m_cDevice.ResetModuleAccess( PortName );
                        // Unlike the loop for the first bank, this one also waits 100 ms after
                        // resetting module access.
                        Thread.Sleep( 100 );
                        continue; // didn't get too many errors yet.
                    }
                    else
                    {
                        return 6;  // GP failure
                    }
                } while (true);

                if (staticProgress != null)
                {
                    // Forces progress to full before the one-second pause and the success code.
                    staticProgress( packetTotal, packetTotal );
                }
                Thread.Sleep( 1000 );

                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Checks both flash banks against a CRC computed locally, without reading the data back.
        /// It returns 0 when both banks match, 11 when either does not, and 20 when the link is
        /// down. Progress has three steps: CRC computed, bank one checked, bank two checked.
        /// </summary>
        public int VerifyDatabase( byte[] Data, ProgressDG dgProgress )
        {
            if (!m_cDevice.Connected)
            {
                return 20;
            }
            try
            {
                //  0) prepare the data array to match potential write block size:
                int Length = Data.Length;
                // Padding here goes only to whole pages, so the CRC covers the same page-rounded
                // length that the device is asked to check.
                while (Length % m_cDevice.XFlashInfo.PageSize != 0)
                {
                    Length++;
                }
                byte[] baWriteBuf = new byte[Length];
                for (int n = 0; n < Length; n++)
                {
                    baWriteBuf[n] = 0xFF;
                }
                Array.Copy( Data, baWriteBuf, Data.Length );
                //  1) Verify the data in active bank  
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                dataCount = 0;
                dataTotal = 3;
                if (dgProgress != null)
                {
                    staticProgress = null;
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }

                // The CRC is sent as four uppercase hex digits, so 0x1A2B becomes "1A2B".
                UInt16 usCRC = CRC16.CalculateCRC( baWriteBuf );
                string strCRC = usCRC.ToString( "X4" );
                if (dgProgress != null)
                {
                    dgProgress( ++dataCount, dataTotal );
                }

                int nResult;
                while (true)
                {
                    nResult = m_cDevice.XFlash_Verify( 0, baWriteBuf.Length, strCRC );
                    // Only positive results are retried. Zero ends the loop as a match, and a
                    // negative value ends it at once and is then reported as 11 like any other
                    // nonzero result. An m_nAttempts of 5 allows six calls.
                    if (nResult <= 0 || m_nAttempts <= 0) break;
                    m_nAttempts--;
                    m_cDevice.ResetModuleAccess( PortName );
                }

                if (nResult != 0)
                {
                    return 11;
                }
                else
                {
                    if (dgProgress != null)
                    {
                        dgProgress( ++dataCount, dataTotal );
                    }
                    Thread.Sleep( 1000 );
                }

                // 2) Verify data in inactive bank
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                while (true)
                {
                    // The second bank is checked from page NumPages with the same length and CRC,
                    // which is where UpdateDatabase writes its second copy.
                    nResult = m_cDevice.XFlash_Verify( m_cDevice.XFlashInfo.NumPages, baWriteBuf.Length, strCRC );
                    if (nResult <= 0 || m_nAttempts <= 0) break;
                    m_nAttempts--;
                    m_cDevice.ResetModuleAccess( PortName );
                }
                if (nResult != 0)
                {
                    return 11;
                }
                else if (dgProgress != null)
                {
                    dgProgress( ++dataCount, dataTotal );
                }
                Thread.Sleep( 1000 );
                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Erases data in the entire xflash.
        /// </summary>
        /// <returns>0 for success, 14 for erase failure.</returns>
        public int EraseXFlash( ProgressDG dgProgress )
        {
            try
            {
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                dataCount = 0;
                // Progress counts the sectors of one bank, while success below requires
                // XFlash_Erase to report every sector of all banks. With 64 sectors in 2 banks,
                // progress has 32 steps but success needs a count of 64.
                dataTotal = m_cDevice.XFlashInfo.NumSectors / m_cDevice.XFlashInfo.NumBanks;
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                // Subscribed before erasing and removed in the finally block, so the handler is
                // detached on every exit, including returns and exceptions. A new delegate can
                // remove the old one because delegates compare equal by target and method.
                m_cDevice.SectorErased += new EventHandler( DataHandler );

                while (true)
                {
                    int nErased = m_cDevice.XFlash_Erase();
                    // Only an exact count of all sectors is success. A negative count is retried
                    // after resetting module access while attempts remain, and any other count,
                    // including a partial erase, returns 14 at once.
                    if (nErased == m_cDevice.XFlashInfo.NumSectors)
                    {
                        return 0;
                    }
                    else if (nErased < 0 && m_nAttempts > 0)
                    {
                        m_nAttempts--;
                        m_cDevice.ResetModuleAccess( PortName );
                        continue; // didn't get too many errors yet.
                    }
                    else
                    {
                        return 14;  // erase fail
                    }
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
            finally
            {
                // Finally block always occurs even when leaving through the return of the try block
                m_cDevice.SectorErased -= new EventHandler( DataHandler );
            }

        }

        /// <summary>
        /// Writes data to XFlash starting at page 0.
        /// </summary>
        /// <returns>0 for success, -1 when not connected, 6 for write failure.</returns>
        public int WriteXFlash( byte[] Data, ProgressDG dgProgress )
        {
            if (!m_cDevice.Connected)
            {
                // Unlike the other XFlash methods, this one returns -1 rather than 20 when the
                // link is down.
                return -1;
            }
            try
            {
                // 1) Create a byte array in 128 mod
                int Length = Data.Length;
                while (Length % 128 != 0) Length++;
                byte[] baWriteBuf = new byte[Length];
                for (int n = 0; n < Length; n++)
                {
                    baWriteBuf[n] = 0xFF;
                }
                Array.Copy( Data, baWriteBuf, Data.Length );
                dataCount = 0;
                // The image is padded only to a multiple of 128 bytes, not to a page, and progress
                // counts 128-byte blocks through DataHandler.
                dataTotal = Length / 128;
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                // Written once from page 0 with no retry; only a positive result counts as a write
                // failure and returns 6.
                if (m_cDevice.XFlash_Write( baWriteBuf, 0, new EventHandler( DataHandler ) ) > 0)
                {
                    return 6;
                }
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                Thread.Sleep( 100 );

                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }

        }

        /// <summary>
        /// Reads a selected firmware image from the active bank of the XFlash.
        /// </summary>
        /// <param name="dgProgress"></param>
        /// <param name="Backup">Boolean on whether to get the active bank data or backup where size is as per file or file size flattened to page size</param>
        /// <param name="Data">byte array containing firmware image</param>
        /// <returns>0 for success, 9 or 10 for read failure.</returns>
        public int ReadXFlash( ProgressDG dgProgress, bool Backup, ref Byte[] Data )
        {
            try
            {
                List<byte> lstData = new List<byte>();
                packetCount = 0;
                // Reads a whole bank. The request starts at NumPackets times the packet size, and
                // PacketHandler advances packetCount as packets arrive.
                packetTotal = m_cDevice.XFlashInfo.NumPackets;
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( packetCount, packetTotal );
                }
                m_nAttempts = LOCKOUT_MAX_RETRIES;

                // Bytes still to read, derived from the packets not yet counted.
                int iReadSize = (packetTotal - packetCount) * m_cDevice.XFlashInfo.PacketSize;
                while (true)
                {
                    // This loop runs only when the data kept so far does not end on a page
                    // boundary. Each
                    // step grows the request by one byte and drops one byte already read, so the
                    // read can restart at a clean boundary.
                    while (lstData.Count % m_cDevice.XFlashInfo.PageSize != 0)
                    {
                        // With a 256-byte page and 300 bytes kept, 44 bytes are dropped and the
                        // request grows by 44, so the next read starts at page 1 and fetches those
                        // bytes again.
                        iReadSize++;
                        if (lstData.Count > 0) lstData.RemoveAt( lstData.Count - 1 );
                    }
                    Byte[] baReadData = new byte[0];
                    // Start page of the next read: the whole pages already kept, plus NumPages
                    // when reading the backup bank.
                    int iOffsetPacket = lstData.Count / m_cDevice.XFlashInfo.PageSize;
                    if (Backup)
                    {
                        iOffsetPacket += m_cDevice.XFlashInfo.NumPages;
                    }
                    // Switch to target bank
                    if (m_cDevice.XFlash_Read( iOffsetPacket, iReadSize, new EventHandler( PacketHandler ), ref baReadData ) == 0)
                    {
                        // A zero result means the device delivered the remainder, so the data is
                        // appended and reading ends.
                        lstData.AddRange( baReadData );
                        iReadSize = (packetTotal - packetCount) * m_cDevice.XFlashInfo.PacketSize;
                        break;
                    }
                    else if (baReadData.Length > 0 && baReadData.Length == iReadSize)
                    {
                        // A nonzero result that still delivered exactly the requested size is
                        // accepted as complete.
                        lstData.AddRange( baReadData );
                        iReadSize = (packetTotal - packetCount) * m_cDevice.XFlashInfo.PacketSize;
                        break;
                    }
                    else if (baReadData.Length > 0 && baReadData.Length < iReadSize)
                    {
                        // A short read keeps what arrived and asks only for the rest after
                        // resetting module access; this path does not decrement m_nAttempts.
                        lstData.AddRange( baReadData );
                        iReadSize = iReadSize - baReadData.Length;
                        m_cDevice.ResetModuleAccess( PortName ); // Get previously sent packets to the host
                        continue;
                    }
                    else if (m_nAttempts > 0)
                    {
                        // An empty read, or one longer than requested, spends an attempt and then
                        // resets the connection, and each failed reset spends another. Running out
                        // during the resets returns 9; running out before the read returns 10.
                        // PacketHandler refills the budget whenever packets arrive.
                        m_nAttempts--;
                        while (!m_cDevice.ResetConnection( PortName ))
                        {
                            if (m_nAttempts > 0)
                            {
                                m_nAttempts--;
                            }
                            else
                            {
                                return 9;
                            }
                        }
                    }
                    else
                    {
                        return 10;
                    }
                }  // while true
                if (staticProgress != null)
                {
                    staticProgress( packetTotal, packetTotal );
                }
                // Data is replaced only on success; every failure code leaves the caller's array
                // as it was.
                Data = lstData.ToArray();
                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Same CRC check as the first half of VerifyDatabase, for bank one only and with two
        /// progress steps. It returns 0, 11 on a mismatch, or 20 when the link is down.
        /// </summary>
        public int VerifyXFlash( byte[] Data, ProgressDG dgProgress )
        {
            if (!m_cDevice.Connected)
            {
                return 20;
            }
            try
            {
                //  0) prepare the data array to match potential write block size:
                int Length = Data.Length;
                while (Length % m_cDevice.XFlashInfo.PageSize != 0)
                {
                    Length++;
                }
                byte[] baWriteBuf = new byte[Length];
                for (int n = 0; n < Length; n++)
                {
                    baWriteBuf[n] = 0xFF;
                }
                Array.Copy( Data, baWriteBuf, Data.Length );

                //  1) Call on device    
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                dataCount = 0;
                dataTotal = 2;
                if (dgProgress != null)
                {
                    staticProgress = null;
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }

                UInt16 usCRC = CRC16.CalculateCRC( baWriteBuf );
                string strCRC = usCRC.ToString( "X4" );
                if (dgProgress != null)
                {
                    dgProgress( ++dataCount, dataTotal );
                }

                int nResult;
                while (true)
                {
                    nResult = m_cDevice.XFlash_Verify( 0, baWriteBuf.Length, strCRC );
                    if (nResult <= 0 || m_nAttempts <= 0) break;
                    m_nAttempts--;
                    m_cDevice.ResetModuleAccess( PortName );
                }

                if (nResult != 0)
                {
                    return 11;
                }
                else
                {
                    if (dgProgress != null)
                    {
                        dgProgress( ++dataCount, dataTotal );
                    }
                    Thread.Sleep( 1000 );
                }

                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Reads Bluetooth Address of the device from the bluetooth module.
        /// </summary>
        /// <param name="uUap">UAP of the device read from the bluetooth module.</param>
        /// <param name="uNap">NAP of the device read from the bluetooth module.</param>
        /// <param name="uLap">LAP of the device read from the bluetooth module.</param>
        /// <returns>0 for success, 4 for failure</returns>
        public int ReadBluetoothAddress( ref UInt16 uNap, ref UInt16 uUap, ref UInt32 uLap )
        {
            Byte[] baKeyValues = new Byte[0];
            // Three retries allow up to four reads, with a full ResetConnection after each
            // failure.
            m_nAttempts = 3;
            int returnValue;
            while (true)
            {
                returnValue = m_cDevice.Bluetooth_ReadKeys( 0x0001, ref baKeyValues );
                if (returnValue == 0 || m_nAttempts <= 0) break;
                else
                {
                    m_nAttempts--;
                    ResetConnection();
                    continue;
                }
            }
            // Anything other than exactly 8 key bytes, or a failed read, returns 4 and leaves the
            // three outputs unchanged.
            if (baKeyValues.Length != 8 || returnValue != 0) return 4;
            // Since LAP is a 24 bit number only we need the three LSB's
            byte[] arr = new byte[] { 
                                    baKeyValues[2], 
                                    baKeyValues[3], 
                                    baKeyValues[0], 
                                    baKeyValues[1]
                                    };
            // BitConverter follows the host byte order. On a little-endian host the bytes b2, b3,
            // b0, b1 give b2 + b3*256 + b0*65536 + b1*16777216, so the 16-bit word at offset 2
            // becomes the low half and the word at offset 0 the high half.
            uLap = BitConverter.ToUInt32( arr, 0 );
            // UAP and NAP are read directly from bytes 4-5 and 6-7 in host byte order.
            uUap = BitConverter.ToUInt16( baKeyValues, 4 );
            uNap = BitConverter.ToUInt16( baKeyValues, 6 );
            return returnValue;
        }

        /// <summary>
        /// Read Bluetooth Name of the Device from the Bluetooth Module.
        /// </summary>
        /// <param name="strName">String containing the Bluetooth Name of the device from the bluetooth module.</param>
        /// <returns>0 for success and 4 for execution fail</returns>
        public int ReadBluetoothName( ref String strName )
        {
            Byte[] baKeyValues = new Byte[0];
            m_nAttempts = 3;
            int returnValue;
            while (true)
            {
                // Same four-try pattern as ReadBluetoothAddress, for key 0x0108.
                returnValue = m_cDevice.Bluetooth_ReadKeys( 0x0108, ref baKeyValues );
                if (returnValue == 0 || m_nAttempts <= 0) break;
                else
                {
                    m_nAttempts--;
                    ResetConnection();
                    continue;
                }
            }
            // strName is assigned only on success; on failure the caller's string is left
            // unchanged.
            if (returnValue != 0) return 4;
            else
            {
                strName = String.Empty;
                for (int nIndex = 0; nIndex < baKeyValues.Length; nIndex++)
                {
                    // Each byte is taken as one character code. Zero bytes are skipped wherever
                    // they occur rather than ending the name, so the bytes 'A', 0, 'B' yield "AB".
                    Char chVar = Convert.ToChar( baKeyValues[nIndex] );
                    if (Convert.ToChar( baKeyValues[nIndex] ) != '\0')
                    {
                        strName += chVar.ToString();
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Read Bluetooth Serial Number of the Device from the Bluetooth Module.
        /// </summary>
        /// <param name="strSN">String containing the Bluetooth Serial Number of the device from the bluetooth module.</param>
        /// <returns>0 for success and 4 for execution fail</returns>
        public int ReadBluetoothSN( ref String strSN )
        {
            Byte[] baKeyValues = new Byte[0];
            m_nAttempts = 3;
            int returnValue;
            while (true)
            {
                returnValue = m_cDevice.Bluetooth_ReadKeys( 0x028C, ref baKeyValues );
                if (returnValue == 0 || m_nAttempts <= 0) break;
                else
                {
                    m_nAttempts--;
                    ResetConnection();
                    continue;
                }
            }
            if (returnValue != 0) return 4;
            else
            {
                strSN = String.Empty;
                for (int nIndex = 0; nIndex < baKeyValues.Length; nIndex++)
                {
                    // Stops once 8 characters are collected, counting only the non-zero bytes, so
                    // longer keys are cut to their first 8 non-zero characters.
                    if (strSN.Length == 8) break;
                    Char chVar = Convert.ToChar( baKeyValues[nIndex] );
                    if (Convert.ToChar( baKeyValues[nIndex] ) != '\0')
                    {
                        strSN += chVar.ToString();
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads Bluetooth Parameters Raw data based on PS_Key.
        /// </summary>
        /// <param name="baKeyValues">Byte Array Containig PS_Key row.</param>
        /// <returns>0 for success and 4 for execution fail.</returns>
        public int ReadBluetoothPSKeyRaw( UInt16 uAddress, ref Byte[] baKeyValues )
        {
            // The output is replaced with an empty array before reading, so the caller's original
            // array is replaced in every case.
            baKeyValues = new Byte[0];
            m_nAttempts = 3;
            int returnValue;
            while (true)
            {
                returnValue = m_cDevice.Bluetooth_ReadKeys( uAddress, ref baKeyValues );
                if (returnValue == 0 || m_nAttempts <= 0) break;
                else
                {
                    m_nAttempts--;
                    ResetConnection();
                    continue;
                }
            }
            if (returnValue != 0) return 4;
            return returnValue;
        }

        /// <summary>
        /// Writes Bluetooth Bonding Information with 0 for Number of valid bonds.
        /// </summary>
        /// <param name="dgProgress"></param>
        /// <returns>0 for success</returns>
        public int ClearBluetoothDevices( ProgressDG dgProgress )
        {
            // Tries up to four times and returns the device's own result without mapping it to a
            // status code; dgProgress is passed straight to the device.
            m_nAttempts = 3;
            int returnValue;
            while (true)
            {
                returnValue = m_cDevice.Bluetooth_ClearKeys( dgProgress );
                if (returnValue == 0 || m_nAttempts <= 0) break;
                else
                {
                    m_nAttempts--;
                    ResetConnection();
                    continue;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Downloads the Data to the bluetooth module hence triggering update.
        /// </summary>
        /// <param name="Data">Bluetooth Firmware.</param>
        /// <returns> 0 for success, 26 for failed to connect to ps, 4 for fail</returns>
        public int DownloadToBluetooth( byte[] Data, ProgressDG dgProgress )
        {
            int returnValue;
            try
            {
                m_nAttempts = 3;
                staticProgress = dgProgress;
                while (true)
                {
                    // Configuration mode is entered at the start of every attempt. If that fails
                    // the method returns 26, and the finally block still tries to leave
                    // configuration mode.
                    if (!BluetoothConnect( true ))
                    {
                        return 26;
                    }
                    // BcspHandler reports the download library's own progress value through the
                    // stored delegate.
                    returnValue = m_cDevice.Bluetooth_Download( Data, new EventHandler( BcspHandler ) );
                    if (returnValue == 0 || m_nAttempts <= 0) break;
                    else
                    {
                        m_nAttempts--;
                        // A failed download leaves configuration mode, so the next attempt enters
                        // it again from the start.
                        BluetoothConnect( false );
                        continue;
                    }
                }
                if (returnValue != 0) return 4;
                else return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
            finally
            {
                // Runs on every exit, so configuration mode is left after success, failure, a 26
                // and exceptions. BluetoothConnect catches its own errors, so this call cannot
                // replace the method's result.
                BluetoothConnect( false );
            }
        }

        /// <summary>
        /// Connect and Disconnect for bluetooth PS configurations.
        /// </summary>
        public bool BluetoothConnect( bool blConnect )
        {
            // PSConfigure is called only when the device's flag differs from the requested state;
            // otherwise the call reports success at once. Exceptions are written to the console
            // and reported as false.
            bool blSuccess = false;
            try
            {
                if (blConnect)
                {
                    if (m_cDevice.BluetoohConnection)
                    {
                        blSuccess = true;
                    }
                    else
                    {
                        blSuccess = m_cDevice.PSConfigure( blConnect );
                    }
                }
                else // if not connected, don't send disconnect
                {
                    if (!m_cDevice.BluetoohConnection)
                    {
                        blSuccess = true;
                    }
                    else
                    {
                        blSuccess = m_cDevice.PSConfigure( blConnect );
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write( e.Message );
            }
            return blSuccess;
        }

        /// <summary>
        /// Erases the main flash sector by sector from StartAddress. It returns 0 on success, 14 on
        /// the first sector that fails four tries, and 20 when the link is down.
        /// </summary>
        public int EraseFlash( ProgressDG dgProgress )
        {
            int Result = 0;
            try
            {
                if (!m_cDevice.Connected)
                {
                    return 20;
                }
                dataCount = 0;
                dataTotal = m_cDevice.MainInfo.NumSectors;
                if (dgProgress != null)
                {
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }
                for (int index = 0; index < m_cDevice.MainInfo.NumSectors; index++)
                {
                    m_nAttempts = 3;
                    while (true)
                    {
                        // Sector addresses step by SectorSize from StartAddress; with StartAddress
                        // 0 and SectorSize 1024, sector 3 is at 3072.
                        Result = m_cDevice.Flash_Erase( m_cDevice.MainInfo.StartAddress + (index * m_cDevice.MainInfo.SectorSize) );
                        if (Result == 0 || m_nAttempts <= 0) break;
                        else
                        {
                            m_nAttempts--;
                            m_cDevice.ResetModuleAccess( PortName );
                            continue;
                        }
                    }
                    if (Result != 0)
                    {
                        Result = 14;
                        break;
                    }
                    // Progress reports the index just erased, so it runs from 0 to NumSectors-1,
                    // and the call after the loop brings it to the total.
                    dataCount = index;
                    if (staticProgress != null)
                    {
                        staticProgress( dataCount, dataTotal );
                    }
                }
                if (staticProgress != null)
                {
                    // The full-progress report and the pause also follow a failed sector, before
                    // 14 is returned.
                    staticProgress( dataTotal, dataTotal );
                }
                Thread.Sleep( 1000 );

                return Result;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Reads from StartAddress in chunks whose size the device decides. It returns 0 on
        /// success, 4 when a chunk fails four tries, and 20 when the link is down. Data receives
        /// what was collected even after a failure.
        /// </summary>
        public int DumpFlash( int Size, int StartAddress, ref Byte[] Data, ProgressDG dgProgress )
        {
            Byte[] baReadData = new Byte[0];
            int Result = 0;
            try
            {
                if (!m_cDevice.Connected)
                {
                    return 20;
                }
                // Pad the data on a mod 8
                int Length = Size;
                // The requested length is rounded up to a multiple of 8 and is at least 8: Size 13
                // gives 16, and Size 0 gives 8.
                while (Length < 1 || Length % 8 != 0)
                {
                    Length++;
                }
                dataCount = 0;
                dataTotal = Length;
                if (dgProgress != null)
                {
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }
                List<byte> lstData = new List<byte>();
                for (int index = 0; index < Length; )
                {
                    m_nAttempts = 3;
                    while (true)
                    {
                        baReadData = new byte[0];
                        // The next address is StartAddress plus the number of bytes collected so
                        // far, so chunks need not have a fixed size.
                        Result = m_cDevice.Flash_Dump( (StartAddress + index), ref baReadData );
                        if (Result == 0 || m_nAttempts <= 0) break;
                        else
                        {
                            m_nAttempts--;
                            m_cDevice.ResetModuleAccess( PortName );
                            continue;
                        }
                    }
                    if (Result != 0)
                    {
                        Result = 4;
                        break;
                    }
                    lstData.AddRange( baReadData );
                    // The loop ends once the collected bytes reach or pass the rounded length, so
                    // Data can hold more than Length when the last chunk overshoots.
                    index = lstData.Count;
                    dataCount = index;
                    if (staticProgress != null)
                    {
                        staticProgress( dataCount, dataTotal );
                    }
                }
                if (staticProgress != null)
                {
                    staticProgress( dataTotal, dataTotal );
                }
                Data = lstData.ToArray();
                Thread.Sleep( 1000 );
                return Result;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Writes an image to main flash. With Combined, the input is first parsed by S19Parser
        /// within the flash size and start address, and a parse failure returns 22.
        /// </summary>
        public int WriteFlash( Byte[] Data, Boolean Combined, ProgressDG dgProgress )
        {
            int Result = 0;
            try
            {
                StringBuilder builder = new StringBuilder();
                foreach (Byte bt in Data)
                {
                    builder.Append( bt.ToString( "X2" ) );
                }

                if (Combined)
                {
                    //process header data, trim bad data.
                    // S19 Conversion
                    S19Parser s19 = new S19Parser( Data, m_cDevice.MainInfo.NumSectors * m_cDevice.MainInfo.SectorSize, m_cDevice.MainInfo.StartAddress );
                    if (!s19.ParseFile())
                    {
                        return 22;
                    }
                    Data = s19.ParsedData;
                }
                builder = new StringBuilder();
                foreach (Byte bt in Data)
                {
                    builder.Append( bt.ToString( "X2" ) );
                }

                // Pad the data on a mod 128
                int Length = Data.Length;
                while (Length % 128 != 0)
                {
                    Length++;
                }
                Byte[] newData = new Byte[Length];
                for (int _index = 0; _index < Length; _index++)
                {
                    newData[_index] = 0xFF;
                }
                Array.Copy( Data, newData, Data.Length );
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                dataCount = 0;
                packetCount = 0;
                // The image is padded to a multiple of 128 bytes with 0xFF, and progress counts
                // 128-byte packets through PacketHandler.
                packetTotal = Length / 128;
                if (dgProgress != null)
                {
                    staticProgress = dgProgress;
                    staticProgress( packetCount, packetTotal );
                }
                while (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.MainInfo.SectorSize != 0)
                {
                    dataCount--;
                    packetCount--;
                }
                do
                {
                    // As in UpdateDatabase, a retry resumes from the last packet that begins a
                    // main-flash sector instead of from the start.
                    if (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.MainInfo.SectorSize != 0)
                    {
                        do
                        {
                            dataCount--;			// reset to a page unaligned packet to transfer
                            packetCount--;
                        } while (dataCount * m_cDevice.XFlashInfo.PacketSize % m_cDevice.MainInfo.SectorSize != 0);
                    }
                    //  Determine the data to send as the next block:
                    Byte[] Xfer = new Byte[Length - (dataCount * m_cDevice.MainInfo.PacketSize)];
                    Array.Copy( newData, dataCount * m_cDevice.MainInfo.PacketSize, Xfer, 0, Xfer.Length );
                    // The start value is the byte offset plus StartAddress.
                    int iStartByte = (dataCount * m_cDevice.MainInfo.PacketSize) + m_cDevice.MainInfo.StartAddress;
                    // Unlike the XFlash writes, the address passed here is a byte address:
                    // StartAddress plus the resume offset in bytes.
                    Result = m_cDevice.Flash_XTransfer( Xfer, iStartByte, new EventHandler( PacketHandler ) );
                    if (Result == 0 || (Length - (dataCount * m_cDevice.MainInfo.PacketSize)) == 0)
                    {
                        break; // allow value check to fall through and proceed
                    }
                    else if (m_nAttempts > 0)
                    {
                        m_nAttempts--;
                        m_cDevice.ResetModuleAccess( PortName );
                        continue; // didn't get too many errors yet.
                    }
                    else
                    {
                        // Returns 6 once the retries run out without progress; PacketHandler
                        // refills the budget on each packet.
                        return 6;  // GP failure
                    }
                } while (true);
                if (staticProgress != null)
                {
                    staticProgress( packetTotal, packetTotal );
                }
                Thread.Sleep( 1000 );

                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Updates the main code in two stages, erase and then transfer, and repeats both together
        /// on failure. It returns 0, 14 when a sector erase fails, 12 when the transfer fails, and
        /// 20 when the link is down.
        /// </summary>
        public int UpdateMain( byte[] Data, bool Combined, ProgressDG dgProgress )
        {
            // The erased region is 0x72 = 114 sectors of 0x400 bytes starting at byte 0x3800,
            // which covers 0x3800 up to 0x1FFFF.
            const int MainFlashStart = 0x72;   //Sectors
            const int MainCodeStart = 0x3800;   //Bytes
            const int SectorSize = 0x400;    //Bytes

            int Result = 0;
            try
            {
                if (!m_cDevice.Connected)
                {
                    return 20;
                }
                if (Combined)
                {
                    // eliminate the bootloader bytes within the flash data.
                    byte[] tempData = new byte[(Data.Length - (MainCodeStart))];
                    // A combined image carries the bytes below 0x3800, which are dropped, so its
                    // byte 0x3800 becomes offset 0. An image shorter than 0x3800 bytes gives a
                    // negative array size, which throws OverflowException and is rethrown as a
                    // DeviceException.
                    Array.Copy( Data, MainCodeStart, tempData, 0, tempData.Length );
                    Data = tempData;
                }

                // Pad the data on a mod 128
                int Length = Data.Length;
                while (Length % 128 != 0)
                {
                    Length++;
                }
                Byte[] newData = new Byte[Length];
                for (int _index = 0; _index < Length; _index++)
                {
                    newData[_index] = 0xFF;
                }
                Array.Copy( Data, newData, Data.Length );
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                while (true)
                {
                    dataCount = 0;

                    // Progress spans the 114 erase steps plus one step per 128-byte block, which
                    // DataHandler reports during the transfer.
                    dataTotal = MainFlashStart + (newData.Length / 128); // XFER calls are 128 bytes each
                    if (dgProgress != null)
                    {
                        staticProgress = dgProgress;
                        staticProgress( dataCount, dataTotal );
                    }
                    for (int _index = 0; _index < MainFlashStart; _index++)
                    {
                        int Erased = 3;
                        while (true)
                        {
                            // Each sector gets up to four erase tries, with module access reset
                            // between them. The first sector that still fails ends the erase pass
                            // with 14.
                            Result = m_cDevice.Flash_Erase( (int)(MainCodeStart + (_index * SectorSize)) );
                            if (Result == 0 || Erased <= 0) break;
                            else
                            {
                                Erased--;
                                m_cDevice.ResetModuleAccess( PortName );
                                continue;
                            }
                        }
                        if (Result != 0)
                        {
                            Result = 14;
                            break;
                        }
                        // above call to Flash_Erase() is synchronous; otherwise, it interferes with other async returns:
                        dataCount = _index;
                        if (staticProgress != null)
                        {
                            staticProgress( dataCount, dataTotal );
                        }
                    }
                    if (Result == 0)
                    {
                        Thread.Sleep( 1000 ); // this is required by the device, not the host...
                        // The whole padded image goes in one transfer starting at byte 0x3800, and
                        // any nonzero result becomes 12.
                        Result = m_cDevice.Flash_XTransfer( newData, MainCodeStart, new EventHandler( DataHandler ) );
                        if (Result != 0)
                        {
                            Result = 12;
                        }
                    }
                    // Attempts count full erase-and-write passes. With LOCKOUT_MAX_RETRIES of 5,
                    // up to six passes run, each erasing again from the first sector. DataHandler
                    // does not refill m_nAttempts, so this limit applies to the whole update.
                    if (Result == 0 || m_nAttempts <= 0) break;
                    m_nAttempts--;
                    m_cDevice.ResetModuleAccess( PortName );
                }

                if (Result != 0) return Result;

                if (staticProgress != null)
                {
                    staticProgress( dataTotal, dataTotal );
                }
                Thread.Sleep( 1000 );

                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Returns 0 on success, 14 for any nonzero erase result, and 20 when the link is down.
        /// </summary>
        public int EraseGPS()
        {
            try
            {
                int Result;
                if (!m_cDevice.Connected)
                {
                    return 20;
                }
                Result = m_cDevice.GPS_Erase();
                if (Result != 0)
                {
                    return 14;
                }
                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public int WriteGPS( Byte[] Data, ProgressDG dgProgress )
        {
            int Length, Result;
            Byte[] newData;
            try
            {
                // The buffer always spans the whole GPS area, NumPages times PageSize, filled with
                // 0xFF. Data longer than that makes Array.Copy throw, which is rethrown as a
                // DeviceException.
                Length = m_cDevice.GPSInfo.NumPages * m_cDevice.GPSInfo.PageSize;
                newData = new Byte[Length];
                for (int _index = 0; _index < newData.Length; _index++)
                {
                    newData[_index] = 0xFF;
                }
                Array.Copy( Data, newData, Data.Length );
                dataCount = 0;
                dataTotal = m_cDevice.GPSInfo.NumPages;
                if (dgProgress != null)
                {
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }
                // GPS_Transfer's result is returned as is; this method has no connection check and
                // no retry.
                Result = m_cDevice.GPS_Transfer( newData, new EventHandler( DataHandler ) );
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
            return Result;
        }

        /// <summary>
        /// Erases and then writes. A failed erase, including a 20 for a missing link, becomes 14,
        /// and a nonzero write result becomes 6.
        /// </summary>
        public int UpdateGPS( byte[] Data, ProgressDG dgProgress )
        {
            int Result = 0;
            try
            {
                Result = EraseGPS();
                if (Result == 0)
                {
                    Result = WriteGPS( Data, dgProgress );
                    if (Result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 6;
                    }
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public int EraseAntenna( ProgressDG dgProgress )
        {
            int Result;
            try
            {
                if (!m_cDevice.Connected)
                {
                    return 20;
                }
                dataCount = 0;
                // The progress total is fixed at 115 steps, which DataHandler advances on each
                // SectorErased event.
                dataTotal = 115;
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                m_cDevice.SectorErased += DataHandler;
                // A positive result from Peripheral_Erase counts as success; zero or negative
                // gives 14.
                Result = m_cDevice.Peripheral_Erase( SerialResources.MODULES.ANTENNA );
                if (Result > 0)
                {
                    return 0;
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public int WriteAntenna( Byte[] Data, ProgressDG dgProgress )
        {
            int nRet = 0;
            try
            {
                Byte[][] baSetupArrays = new Byte[0][];
                // Peripheral_SetTransfer splits the image into setup arrays. Their count is the
                // progress total, which DataHandler advances as each array is written.
                m_cDevice.Peripheral_SetTransfer( Data, ref baSetupArrays );
                dataCount = 0;
                dataTotal = baSetupArrays.Length;
                if (dgProgress != null)
                {
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }

                // The device result is returned unchanged.
                nRet = m_cDevice.Peripheral_Write( baSetupArrays, SerialResources.MODULES.ANTENNA, new EventHandler( DataHandler ) );
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
            return nRet;
        }

        /// <summary>
        /// Erases and then writes the antenna. Any erase failure, including 20, is reported as 14,
        /// and a nonzero write result as 6.
        /// </summary>
        public int UpdateAntenna( byte[] Data, ProgressDG dgProgress )
        {
            int Result = 0;
            try
            {
                Result = EraseAntenna( dgProgress );
                if (Result == 0)
                {
                    Result = WriteAntenna( Data, dgProgress );
                    if (Result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 6;
                    }
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Same flow as EraseAntenna, for the display module.
        /// </summary>
        public int EraseDisplay( ProgressDG dgProgress )
        {
            int Result;
            try
            {
                if (!m_cDevice.Connected)
                {
                    return 20;
                }
                dataCount = 0;
                dataTotal = 115;
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                m_cDevice.SectorErased += DataHandler;
                Result = m_cDevice.Peripheral_Erase( SerialResources.MODULES.DISPLAY );
                if (Result > 0)
                {
                    return 0;
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Same flow as WriteAntenna, for the display module; the device result is returned
        /// unchanged.
        /// </summary>
        public int WriteDisplay( Byte[] Data, ProgressDG dgProgress )
        {
            int nRet;
            try
            {
                Byte[][] baSetupArrays = new Byte[0][];
                m_cDevice.Peripheral_SetTransfer( Data, ref baSetupArrays );
                dataCount = 0;
                dataTotal = baSetupArrays.Length;
                if (dgProgress != null)
                {
                    staticProgress = dgProgress;
                    staticProgress( dataCount, dataTotal );
                }

                nRet = m_cDevice.Peripheral_Write( baSetupArrays, SerialResources.MODULES.DISPLAY, new EventHandler( DataHandler ) );
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
            return nRet;
        }

        /// <summary>
        /// Any display erase failure, including 20, becomes 14, and a nonzero write result becomes
        /// 6.
        /// </summary>
        public int UpdateDisplay( byte[] Data, ProgressDG dgProgress )
        {
            int Result = 0;
            try
            {
                Result = EraseDisplay( dgProgress );
                if (Result == 0)
                {
                    Result = WriteDisplay( Data, dgProgress );
                    if (Result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 6;
                    }
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public int EraseAudio( ProgressDG dgProgress )
        {
            try
            {
                int Result;
                dataCount = 0;
                // The integer division happens before the doubling: with 7 sectors and 2 banks the
                // total is 3 * 2 = 6.
                dataTotal = m_cDevice.XFlashInfo.NumSectors / m_cDevice.XFlashInfo.NumBanks * 2;
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                m_cDevice.SectorErased += DataHandler;
                // A positive sector count from Audio_Erase is success. The handler is detached in
                // the finally block on every exit.
                Result = m_cDevice.Audio_Erase();
                if (Result > 0)
                {
                    return 0;
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
            finally
            {
                // Finally block always occurs even when leaving through the return of the try block
                m_cDevice.SectorErased -= DataHandler;
            }

        }

        /// <summary>
        /// Returns -1 when the link is down and 6 when Audio_Write reports a positive result;
        /// otherwise it returns 0 after a 100 ms pause. The image is padded to a multiple of 128
        /// bytes with 0xFF.
        /// </summary>
        public int WriteAudio( Byte[] Data, ProgressDG dgProgress )
        {
            int Length;
            Byte[] newData;
            try
            {
                if (!m_cDevice.Connected)
                {
                    return -1;
                }
                Length = Data.Length;
                while (Length % 128 != 0)
                {
                    Length++;
                }
                newData = new Byte[Length];
                for (int _index = 0; _index < Length; _index++)
                {
                    newData[_index] = 0xFF;
                }
                Array.Copy( Data, newData, Data.Length );
                dataCount = 0;
                dataTotal = (Length / 128);
                staticProgress = dgProgress;
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                if (m_cDevice.Audio_Write( newData, new EventHandler( DataHandler ) ) > 0)
                {
                    return 6;
                }
                if (staticProgress != null)
                {
                    staticProgress( dataCount, dataTotal );
                }
                Thread.Sleep( 100 );

                return 0;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }

        }

        /// <summary>
        /// Any audio erase failure becomes 14 and a nonzero write result becomes 6.
        /// </summary>
        public int UpdateAudio( byte[] Data, ProgressDG dgProgress )
        {
            int Result = 0;
            try
            {
                Result = EraseAudio( dgProgress );
                if (Result == 0)
                {
                    Result = WriteAudio( Data, dgProgress );
                    if (Result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 6;
                    }
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        /// <summary>
        /// Reads the unit settings into Settings with up to four tries. It returns 0 on success, 17
        /// after the last failure, and 20 when the link is down.
        /// </summary>
        public int GetSettings( ref Byte[] Settings )
        {
            int Result=0;
            try
            {
                if (m_cDevice.Connected)
                {
                    m_nAttempts = 3;
                    while (true)
                    {
                        Result = m_cDevice.GetUnitSettings( ref Settings );
                        if (Result == 0)
                        {
                            break;  //  break out of the retry loop
                        }
                        else if (m_nAttempts > 0)
                        {
                            m_nAttempts--;
                            m_cDevice.ResetModuleAccess( PortName );
                            continue;
                        }
                        else
                        {
                            return 17;
                        }
                    }

                    return 0;
                }
                return 20;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }

        public int SetSettings( Byte[] Settings )
        {
            int Result=0;
            try
            {
                // Only a 16-byte settings block is sent, and any other length returns 20, the same
                // code as a missing link. A null array throws only when the link is up, because
                // the length test runs second.
                if (m_cDevice.Connected && Settings.Length == 16)
                {
                    m_nAttempts = 3;
                    while (true)
                    {
                        Result = m_cDevice.SetUnitSettings( Settings );
                        if (Result == 0)
                        {
                            break;
                        }
                        else if (m_nAttempts > 0)
                        {
                            m_nAttempts--;
                            m_cDevice.ResetModuleAccess( PortName );
                            continue;
                        }
                        else
                        {
                            return 17;
                        }
                    }

                    return 0;
                }
                return 20;
            }
            catch (Exception e)
            {
                throw DeviceException.GenerateWithWinError( "ISerialDevice:" + System.Reflection.MethodBase.GetCurrentMethod() + "\nException:" + e.Message );
            }
        }


        #region Private Properties

        /// <summary>
        /// Returns string[] from exported application hashtable.
        /// </summary>
        private string[] AllowableNameArray
        {
            get
            {
                // Returns the keys of AllowableNames as a string array, rebuilt on every read. A
                // non-string key makes ToArray throw InvalidCastException.
                ArrayList _arYes = new ArrayList( AllowableNames.Keys );
                return ((String[])_arYes.ToArray( typeof(String) ));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Pads the minor number to two digits: 2.5 becomes "2.05", 2.12 stays "2.12", and 2.123
        /// gives "2.123".
        /// </summary>
        public string GetStringVersion( SerialResources.VERSION_INFO Info )
        {
            StringBuilder builder = new StringBuilder();
            builder.Append( Info.Major.ToString() );
            builder.Append( "." );
            if (Info.Minor.ToString().Length < 2)
            {
                builder.Append( "0" );
            }
            builder.Append( Info.Minor.ToString() );
            return builder.ToString();
        }

        /// <summary>
        /// The device calls this for each packet sent or received. Without a progress delegate it
        /// does nothing. Otherwise it advances dataCount, the resume index of the write loops, and
        /// packetCount, and refills the retry budget so that only consecutive failures can exhaust
        /// it.
        /// </summary>
        private void PacketHandler( object sender, EventArgs e )
        {
            if (staticProgress != null)
            {
                dataCount++;
                m_nAttempts = LOCKOUT_MAX_RETRIES;
                staticProgress( ++packetCount, packetTotal );
            }
        }

        /// <summary>
        /// Advances dataCount by one step per device event and reports it against dataTotal.
        /// </summary>
        private void DataHandler( object sender, EventArgs e )
        {
            if (staticProgress != null)
            {
                staticProgress( ++dataCount, dataTotal );
            }
        }

        /// <summary>
        /// The sender must be a BcspLibrary, or the cast throws. Its CheckProgress value is
        /// reported against a fixed total of 100 without touching the shared counters.
        /// </summary>
        private void BcspHandler( object sender, EventArgs e )
        {
            // Receive sender object type = BcspLibrary
            if (staticProgress != null)
            {
                int nProgress = ((BcspLibrary)sender).CheckProgress();
                staticProgress( nProgress, 100 );
            }
        }
        #endregion
    }
}

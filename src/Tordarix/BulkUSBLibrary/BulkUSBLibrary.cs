/*
 * Declares the managed side of the native libbulkusb.dll: P/Invoke entry points plus the
 * sequential structs and callback delegates they exchange, grouped by area (device discovery and
 * open, boot and internal flash, EEPROM, GPS flash, pflash, test mode, UART, xflash, SPI). A
 * caller either registers attach/detach callbacks or polls, then opens a device to get an IntPtr,
 * and passes that IntPtr as the first argument of nearly every other call until bulk_device_close.
 * Nothing here keeps state; each method marshals its arguments, calls into the DLL and hands back
 * its result. The struct layouts are what the native side sees, so field order, types and sizes
 * must match its definitions byte for byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Tordarix.BulkUSBLibrary
{
	/// <summary>
	/// Static holder with no access modifier, so it is internal; the nested structs marked public
	/// are still reachable only from inside this assembly.
	/// </summary>
	class API
	{
		internal const int MAX_PACKET_DATA	= 1024;
		internal const uint FLASH_DATA_HEADER = 0xcafedede;

		/// <summary>
		/// The underlying type is int and members take 0 to 7 in declaration order, which is the
		/// number the native side passes as op to UpdateCallback. Inserting, removing or reordering
		/// members shifts what each number means.
		/// </summary>
		internal enum UpdateOperation
		{
			Connecting,
			Initializing,
			Erasing,
			Reading,
			Verifying,
			Writing,
			Downloading,
			Uploading
		};

		/// <summary>
		/// No import sets MarshalAs on bool, so every bool result and argument in this class uses
		/// the default 4-byte Win32 BOOL: any nonzero value reads as true, and true is sent as 1.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_init();
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_deinit();

		/// <summary>
		/// A delegate passed to native code becomes a function pointer that stays valid only while
		/// the delegate is alive. A caller must keep its own reference for as long as the DLL may
		/// call back, or the garbage collector can collect it and the next callback lands in freed
		/// memory.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		internal delegate void Callback(ref BulkDeviceInfo info);

		/// <summary>
		/// onAttach and onDetach are both marshaled to function pointers, so the keep-alive rule
		/// above applies to each. The IntPtr returned is opaque to managed code and is the kind of
		/// value that the notify parameters of deregister and poll take.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern IntPtr bulk_device_register_callbacks(UInt16 vendorId, Callback onAttach, Callback onDetach);
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_deregister_callbacks(IntPtr notify);
		/// <summary>
		/// info is passed by reference, so the native side receives a pointer and writes into the
		/// caller's struct in place; index is passed through unchanged.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_poll(IntPtr notify, UInt16 vendorId, ref BulkDeviceInfo info, int index);

		/// <summary>
		/// The IntPtr returned is the dev value every later device call takes; managed code never
		/// dereferences it, and bulk_device_close takes the same value.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern IntPtr bulk_device_open(ref BulkDeviceInfo info);
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_close(IntPtr dev);

		/// <summary>
		/// progress and total arrive as plain ints and op as an int mapped onto UpdateOperation;
		/// any percentage has to be worked out by the caller, for example 256 of 1024 giving 25.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		internal delegate void UpdateCallback(IntPtr dev, UpdateOperation op, int progress, int total);

		/// <summary>
		/// The native side keeps this function pointer beyond the call, so the UpdateCallback
		/// delegate must stay referenced for as long as progress can be reported on this dev.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern void bulk_device_set_progress_callback(IntPtr dev, UpdateCallback cbk);
		/// <summary>
		/// A byte[] is pinned for the length of the call and its start address is passed; length is
		/// a separate int and is not checked against data.Length here, so callers must keep it
		/// within the array.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_write(IntPtr dev, byte[] data, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_read(IntPtr dev, byte[] buffer, int length, int timeout);
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_is_testmode(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool bulk_device_is_unlocked(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern UInt16 bulk_device_get_product_id(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern UInt16 bulk_device_get_vendor_id(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern UInt16 bulk_device_get_version(IntPtr dev);
		/// <summary>
		/// A string return marshaled as LPStr is copied into a managed string, after which the
		/// marshaler frees the native buffer with CoTaskMemFree; a null native pointer comes back
		/// as null.
		/// </summary>
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		[return : MarshalAs(UnmanagedType.LPStr)]
		internal static extern string bulk_device_get_manufacturer_name(IntPtr dev);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		[return : MarshalAs(UnmanagedType.LPStr)]
		internal static extern string bulk_device_get_product_name(IntPtr dev);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		[return : MarshalAs(UnmanagedType.LPStr)]
		internal static extern string bulk_device_get_serial_number(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool boot_load_ramcode(IntPtr dev, byte[] ramcode, int length);
		/// <summary>
		/// No CharSet is given, and C# imports default to ANSI marshaling, so fileName is sent as
		/// an ANSI string just as with the imports that name CharSet.Ansi.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool boot_load_ramcode_file(IntPtr dev, string fileName);
		[DllImport("libbulkusb.dll")]
		internal static extern bool boot_exit_ramcode(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool boot_read(IntPtr dev, uint address, byte[] buffer, int length);

		/// <summary>
		/// Marshaled size is 1056 bytes: six uints (24), flash1_sector_count (4), 128 uints (512),
		/// flash2_sector_count (4) and another 128 uints (512). The two arrays are laid inline
		/// rather than as pointers, so the struct is copied in and back out around flash_get_info.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct flash_info
		{
			public uint flash1_start_address;
			public uint flash1_end_address;
			public uint flash1_page_size;
			public uint flash2_start_address;
			public uint flash2_end_address;
			public uint flash2_page_size;
			public uint flash1_sector_count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public uint[] flash1_sector_sizes;
			public uint flash2_sector_count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public uint[] flash2_sector_sizes;
		}

		/// <summary>
		/// Five uints, 20 bytes, with no padding; every field is blittable, so passing it by ref
		/// pins it and hands the native side its address directly.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct flash_data_header
		{
			public uint header;
			public uint flash1_start_address;
			public uint flash1_length;
			public uint flash2_start_address;
			public uint flash2_length;
		}

		[DllImport("libbulkusb.dll")]
		internal static extern bool flash_get_info(IntPtr dev, ref flash_info info);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool flash_backup(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll")]
		internal static extern bool flash_erase(IntPtr dev);
		/// <summary>
		/// hdr goes by pointer and data is pinned, so both are visible to the native side only for
		/// the duration of this call.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool flash_load(IntPtr dev, ref flash_data_header hdr, byte[] data, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool flash_write(IntPtr dev, uint address, byte[] data, int length, bool update_progress);
		[DllImport("libbulkusb.dll")]
		internal static extern bool flash_read(IntPtr dev, uint address, byte[] buffer, int length, bool update_progress);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool flash_set_serial_number(IntPtr dev, string str);

		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool eeprom_backup(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_enable(IntPtr dev, bool enable);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_erase(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_read(IntPtr dev, uint offset, byte[] buffer, int count);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_read_dword(IntPtr dev, uint offset, ref uint data);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_write(IntPtr dev, uint offset, byte[] data, int count);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_write_dword(IntPtr dev, uint offset, uint data);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_init_preferences(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool eeprom_set_master_version(IntPtr dev, uint major, uint minor);

		/// <summary>
		/// Eight bytes; gps_flash_desc embeds sixteen of these inline.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct sector_group
		{
			internal uint no_sectors;
			internal uint sector_size;
		};
	
		/// <summary>
		/// Marshaled size is 664 bytes: two 256-byte strings (512), four UInt16 codes (520),
		/// capacity (524), sector_group_count (528), sixteen 8-byte sector_groups (656), fclass
		/// (660), extra_data (662), then 2 bytes of padding to keep 4-byte alignment.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct gps_flash_desc
		{
			/// <summary>
			/// ByValTStr with the struct's default ANSI charset reserves 256 bytes inline, so at
			/// most 255 characters survive plus a terminator; longer managed strings are cut off
			/// when sent.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			internal string device_name;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			internal string manufacturer_name;
			internal UInt16 device_code;
			internal UInt16 device_code_ext1;
			internal UInt16 device_code_ext2;
			internal UInt16 manufacturer_code;
			internal uint capacity;
			internal int sector_group_count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			internal sector_group[] sector_groups;
			internal uint fclass;
			internal UInt16 extra_data;
		};
	
		/// <summary>
		/// desc is passed by reference, so the native side can write its fields and the 664-byte
		/// copy comes back into the caller's struct.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_open(IntPtr dev, uint baudrate, ref gps_flash_desc desc);
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_close(IntPtr dev);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool gps_backup(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_erase_all(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_erase(IntPtr dev, ref gps_flash_desc desc, uint offset, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_load(IntPtr dev, ref gps_flash_desc desc, uint offset, byte[] data, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_write(IntPtr dev, uint offset, byte[] data, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool gps_read(IntPtr dev, uint offset, byte[] buffer, int length);

		/// <summary>
		/// Nine UInt16 fields take 18 bytes, then 2 bytes of padding put sector_size at offset 20,
		/// for a marshaled size of 24.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct pflash_info
		{
			// all offsets are in terms of sectors
			internal UInt16 user_start;
			internal UInt16 user_count;
			internal UInt16 user_backup_start;
			internal UInt16 user_backup_count;
			/// <summary>
			/// Because offsets count sectors, a byte address is start times sector_size:
			/// database_start 8 with sector_size 4096 gives byte offset 32768.
			/// </summary>
			internal UInt16 database_start;
			internal UInt16 database_count;
			internal UInt16 log_start;
			internal UInt16 log_count;
			internal UInt16 num_sectors;
			internal uint sector_size;
		};

		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_get_info(IntPtr dev, ref pflash_info info);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_backup(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_backup_user(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_backup_user_backup(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_backup_database(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_backup_log(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_erase_all(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_erase_user(IntPtr dev, bool erase_backup);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_erase_database(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_erase_log(IntPtr dev);
		/// <summary>
		/// count is passed by pointer and read back after the call, so the caller's variable holds
		/// whatever the native side stored, even when the call returns false.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_count_user(IntPtr dev, ref int count);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_count_database(IntPtr dev, ref int count);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_load_user(IntPtr dev, string filename, bool write_backup);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool pflash_load_database(IntPtr dev, string filename, bool needs_erase);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_verify_database(IntPtr dev, byte[] data, int length);
		/// <summary>
		/// update_cbk goes over as a 4-byte BOOL, like update_progress on the flash and xflash read
		/// and write calls.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_write(IntPtr dev, uint offset, byte[] data, int length, bool update_cbk);
		[DllImport("libbulkusb.dll")]
		internal static extern bool pflash_read(IntPtr dev, uint offset, byte[] buffer, int length, bool update_cbk);

		/// <summary>
		/// testmode_deviceinfo is declared further down; C# resolves nested type names regardless
		/// of order, so its position in the class has no effect.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_device_info(IntPtr dev, ref testmode_deviceinfo info);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_smartcord_mute_status(IntPtr dev, ref byte status);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_light_sensor_voltage(IntPtr dev, ref float voltage);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_temperature_voltage(IntPtr dev, ref float voltage);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_set_smartcord_led(IntPtr dev, bool value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_set_main_testmode(IntPtr dev, bool value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_enter_bootloader(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_set_preference(IntPtr dev, byte preference, uint value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_preference(IntPtr dev, byte preference, ref uint value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_bluetooth_enable(IntPtr dev, ref byte status);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_bluetooth_disable(IntPtr dev, ref byte status);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_bluetooth_version(IntPtr dev, ref testmode_deviceinfo info);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_bluetooth_set_power(IntPtr dev, byte enable);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_bluetooth_toggle_power(IntPtr dev, uint delayMS);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_write_eeprom(IntPtr dev, uint offset, uint value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_read_eeprom(IntPtr dev, uint offset, ref uint value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_set_first_time_setup(IntPtr dev, uint value);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_reset(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_set_location(IntPtr dev, double latitude, double longitude, UInt16 heading, UInt16 speed);
		/// <summary>
		/// All four outputs are passed by pointer and overwrite the caller's variables in place.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_location(IntPtr dev, ref double latitude, ref double longitude, ref UInt16 heading, ref UInt16 speed);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_clear_location_override(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_location_override(IntPtr dev, ref byte status);

		[StructLayout(LayoutKind.Sequential)]
		internal struct testmode_deviceinfo
		{
			internal UInt16 major;
			internal UInt16 minor;
		};

		/// <summary>
		/// locations and count come back by reference as a native pointer and an element count.
		/// testmode_free_marker_cache takes that same pointer, so any elements read with
		/// Marshal.PtrToStructure must be read before it is passed there.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_marker_cache(IntPtr dev, ref IntPtr locations, ref int count);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_free_marker_cache(IntPtr dev, IntPtr locations);
		/// <summary>
		/// Same get-then-free shape as the marker cache, paired with
		/// testmode_free_signal_tracking_regions.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_get_signal_tracking_regions(IntPtr dev, ref IntPtr regions, ref int count);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_free_signal_tracking_regions(IntPtr dev, IntPtr regions);

		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_display_fill_rect(IntPtr dev, UInt16 x, UInt16 y, UInt16 width, UInt16 height, UInt16 color);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_display_set_brightness(IntPtr dev, byte brightness);

		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_play_tone(IntPtr dev, UInt16 tone);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_play_double_tone(IntPtr dev, UInt16 tone, uint delay);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_play_continuous_tone(IntPtr dev, UInt16 tone, uint delay);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_play_voice(IntPtr dev, UInt16 voice);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_play_continuous_alert(IntPtr dev, UInt16 alert, uint delay);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_set_volume(IntPtr dev, byte volume);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_audio_quiet(IntPtr dev);

		/// <summary>
		/// Returns int rather than bool, so its result cannot be treated as a success flag the way
		/// the bool imports can.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern int testmode_trace_read(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_trace_inject(IntPtr dev, UInt16 id, byte[] data, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_trace_enable(IntPtr dev, UInt16 id);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_trace_disable(IntPtr dev, UInt16 id);
		[DllImport("libbulkusb.dll")]
		internal static extern bool testmode_trace_flush(IntPtr dev);

		/// <summary>
		/// The whole array is pinned and its start address is passed; offset and length are just
		/// two more ints for the native side to apply, and nothing here checks them against
		/// data.Length.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern bool uart_write(IntPtr dev, byte[] data, int offset, int length);
		/// <summary>
		/// Returns int, like uart_write's counterpart in shape but not in result type; timeout is
		/// passed through as a plain int.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern int uart_read(IntPtr dev, byte[] buffer, int offset, int length, int timeout);
		[DllImport("libbulkusb.dll")]
		internal static extern bool uart_set_baudrate(IntPtr dev, uint baudrate);
		[DllImport("libbulkusb.dll")]
		internal static extern bool uart_set_mode(IntPtr dev, byte mode);

		/// <summary>
		/// Marshaled size is 48 bytes: eight bytes of coordinates, four then ten single bytes end
		/// at offset 22, 2 bytes of padding put distance at 24, and the remaining fields fill
		/// exactly to 48. Code stepping through a native array of these must use that stride.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct testmode_location
		{
			internal uint latitude;
			internal uint longitude;
			internal byte type;
			internal byte speed;
			internal byte heading;
			internal byte secondary_heading;

			internal byte b0_1;
			internal byte b2_3;
			internal byte b4_5;
			internal byte b6_7;
			internal byte b8_9;
			internal byte b10_11;
			internal byte b12_13;
			internal byte b14_15;
			internal byte b16_17;
			internal byte b18_19;

			/// <summary>
			/// Starts at offset 24, not 22, because a uint field is aligned to 4 bytes under
			/// sequential layout.
			/// </summary>
			internal uint distance;
			internal UInt16 segment_id;
			internal UInt16 segment_index;
			internal uint closest_distance;
			internal byte reached;
			internal byte approaching;
			internal byte reported;
			internal byte source;
			internal byte flash_section;
			internal byte flash_group;
			internal UInt16 flash_record;
			internal UInt16 age;
			internal byte sent_to_live;
			internal byte entered_status;
		};

		/// <summary>
		/// Four uints plus four bytes, 20 bytes with no padding; the three reserved bytes keep the
		/// struct's size a multiple of four.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct xflash_info
		{
			internal uint sector_size;
			internal uint block_size;
			internal uint page_size;
			internal uint number_of_pages;
			internal byte manu_id;
			internal byte reserved0;
			internal byte reserved1;
			internal byte reserved2;
		};

		[DllImport("libbulkusb.dll")]
		internal static extern bool xflash_get_info(IntPtr dev, ref xflash_info info);
		[DllImport("libbulkusb.dll", CharSet = CharSet.Ansi)]
		internal static extern bool xflash_backup(IntPtr dev, string filename);
		[DllImport("libbulkusb.dll")]
		internal static extern bool xflash_erase_all(IntPtr dev);
		[DllImport("libbulkusb.dll")]
		internal static extern bool xflash_erase(IntPtr dev, uint offset, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool xflash_load(IntPtr dev, uint offset, byte[] data, int length);
		[DllImport("libbulkusb.dll")]
		internal static extern bool xflash_write(IntPtr dev, uint offset, byte[] data, int length, bool update_progress);
		[DllImport("libbulkusb.dll")]
		internal static extern bool xflash_read(IntPtr dev, uint offset, byte[] buffer, int length, bool update_progress);

		/// <summary>
		/// Every spi_ import returns int and takes a pinned buffer with an explicit len; none of
		/// them reports success as a bool.
		/// </summary>
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_write_adf4159_reg(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_write_lmx2430_1_reg(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_write_lmx2430_2_reg(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_write_dac084s085_reg(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_adc_read(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_data_loopback(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_data_write(IntPtr dev, byte[] buffer, int len);
		[DllImport("libbulkusb.dll")]
		internal static extern int spi_start_scheduler_sweep(IntPtr dev, byte[] buffer, int len);

		/// <summary>
		/// Marshaled size is 28 bytes: coordinates (8), two bytes and a UInt16 (12), three uints
		/// (24), two bytes (26), then 2 bytes of padding for 4-byte alignment.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct signal_tracking_region
		{
			internal uint latitude;
			internal uint longitude;
			internal byte lockout_flash_section;
			internal byte lockout_flash_group;
			internal UInt16 lockout_flash_record;
			internal uint inc_spectrum;
			internal uint new_spectrum;
			internal uint dec_spectrum;
			internal byte lockout_type;
			internal byte reserved;
		}
	};
}

using System;
using System.Linq;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Members carry no explicit values, so each takes its position in declaration order, starting
    /// with success at zero. Inserting, removing or reordering a member shifts the number of every
    /// member after it, so any value stored or exchanged as a number would then map to a different
    /// code. Because success is zero, a field of this type that is never assigned, or
    /// default(ResultCode), reads as success rather than as a failure. Members named fail_dfu_,
    /// fail_usb_, fail_hci_, fail_mode_, fail_com_, fail_bccmd_ and fail_btw_ are kept together in
    /// contiguous runs. Code that tests membership by comparing against the first and last member
    /// of a run depends on that grouping staying intact.
    /// </summary>
    internal enum ResultCode
    {
        /// <summary>
        /// The function succeeded.
        /// </summary>
        success,

        /// <summary>
        /// The process was aborted by the user.
        /// </summary>
        aborted,

        /// <summary>
        /// An unknown failure occurred.
        /// </summary>
        fail_unknown,

        /// <summary>
        /// The function has not been implemented yet.
        /// </summary>
        fail_unimplemented,

        /// <summary>
        /// An operating system function failed.
        /// </summary>
        fail_os,

        /// <summary>
        /// An unhandled exception was caught during processing.
        /// </summary>
        fail_exception,

        /// <summary>
        /// Could not find a transport class to send Upgrade commands over.
        /// </summary>
        fail_no_transport,

        /// <summary>
        /// Could not generate Upgrade commands for the Upload file.
        /// </summary>
        fail_no_upload,

        /// <summary>
        /// Could not generate Upgrade commands for the Download file.
        /// </summary>
        fail_no_download,

        /// <summary>
        /// Failed to create a file.
        /// </summary>
        fail_file_create,

        /// <summary>
        /// Failed to open a file.
        /// </summary>
        fail_file_open,

        /// <summary>
        /// Unexpected end of image file.
        /// </summary>
        fail_file_short,

        /// <summary>
        /// Incompatible image file suffix.
        /// </summary>
        fail_file_suffix,

        /// <summary>
        /// Error reading from image file.
        /// </summary>
        fail_file_read,

        /// <summary>
        /// Bad crc found in image file.
        /// </summary>
        fail_file_crc,

        /// <summary>
        /// Binary Vendor ID does not match target device.
        /// </summary>
        fail_file_vendor,

        /// <summary>
        /// Binary Product ID does not match target device.
        /// </summary>
        fail_file_product,

        /// <summary>
        /// Unexpected end of reply.
        /// </summary>
        fail_reply_short,

        /// <summary>
        /// Unexpected extension of reply.
        /// </summary>
        fail_reply_long,

        /// <summary>
        /// Failed to start upgrade via specific DFU device by transports.
        /// </summary>
        fail_dfu_target,

        /// <summary>
        /// Upgrade file is not of the type that closely matches the specific DFU transport.
        /// </summary>
        fail_dfu_file,

        /// <summary>
        /// Failed during writing (uploading) process.
        /// </summary>
        fail_dfu_write,

        /// <summary>
        /// Failed during erasing process.
        /// </summary>
        fail_dfu_erase,

        /// <summary>
        /// Failed during checking the memory are erased process.
        /// </summary>
        fail_dfu_check_erased,

        /// <summary>
        /// Failed during writing (downloading) process.
        /// </summary>
        fail_dfu_prog,

        /// <summary>
        /// Failed during after writing verification process.
        /// </summary>
        fail_dfu_verify,

        /// <summary>
        /// Address contained in the file is not matched with the specific DFU device.
        /// </summary>
        fail_dfu_address,

        /// <summary>
        /// Function calling is not completed.
        /// </summary>
        fail_dfu_not_done,

        /// <summary>
        /// The file is rejected due to firmware problem.
        /// </summary>
        fail_dfu_firmware,

        /// <summary>
        /// The file is rejected due to vendor ID mismatch.
        /// </summary>
        fail_dfu_vendor_num,

        /// <summary>
        /// The file is rejected due to vendor string mismatch.
        /// </summary>
        fail_dfu_vendor_str,

        /// <summary>
        /// During the upgrade operatoin, unable to reboot via USBR mode.
        /// </summary>
        fail_dfu_usbr,

        /// <summary>
        /// During the upgrade operatoin, unable to reboot via POR mode.
        /// </summary>
        fail_dfu_por,

        /// <summary>
        /// Unknown error.
        /// </summary>
        fail_dfu_unknown,

        /// <summary>
        /// Communication error during the upgrade operation.
        /// </summary>
        fail_dfu_stalledpkt,

        /// <summary>
        /// Failed to open USB-COM port.
        /// </summary>
        fail_usb_open,

        /// <summary>
        /// Failed to connect to the designed CSR device during device enumeration.
        /// </summary>
        fail_usb_id,

        /// <summary>
        /// Descriptor is too short.
        /// </summary>
        fail_usb_desc_short,

        /// <summary>
        /// Descriptor is too long.
        /// </summary>
        fail_usb_desc_long,

        /// <summary>
        /// Descriptor is corrupt.
        /// </summary>
        fail_usb_desc_bad,

        /// <summary>
        /// Cannot find any DFU device.
        /// </summary>
        fail_usb_no_dfu,

        /// <summary>
        /// Cannot find any CSR USB device.
        /// </summary>
        fail_usb_none,

        /// <summary>
        /// Failed to read from persistence store.
        /// </summary>
        fail_usb_ps_read,

        /// <summary>
        /// Buffer error.
        /// </summary>
        fail_usb_buffer,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_unknown_cmd,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_no_connection,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_hardware_fail,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_page_timeout,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_auth_fail,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_err_key_missing,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_memory_full,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_connect_timeout,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_max_connect,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_max_sco,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_acl_exists,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_cmd_disallowed,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_host_rej_resource,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_host_rej_security,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_host_rej_personal,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_host_timeout,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_unsupported,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_invalid_params,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_term_user,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_term_resource,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_term_off,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_term_local,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_repeated,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_no_pairing,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_lmp_unknown,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_unsupported_rem,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_sco_offset,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_sco_interval,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_sco_air_mode,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_lmp_invalid,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_unspecified,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_lmp_unsupported,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_role_change,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_lmp_timeout,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_lmp_error,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_lmp_not_allowed,

        /// <summary>
        /// Generic HCI Error
        /// </summary>
        fail_hci_unknown,

        /// <summary>
        /// Target device does not respond in dfuIDLE mode.
        /// </summary>
        fail_mode_no_dfu,

        /// <summary>
        /// Target device does not respond in dfuBUSY mode.
        /// </summary>
        fail_mode_not_idle,

        /// <summary>
        /// Target device does not respond in dfuDNLOAD_BUSY mode.
        /// </summary>
        fail_mode_not_dnload_busy,

        /// <summary>
        /// Target device does not respond in dfuDNLOAD_IDLE mode.
        /// </summary>
        fail_mode_not_dnload_idle,

        /// <summary>
        /// Target device does not respond in dfuMANIFEST mode.
        /// </summary>
        fail_mode_not_manifest,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_open,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_start,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_connect,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_none,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_fail,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_timeout,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_timeout_tx,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_timeout_rx,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_short,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_long,

        /// <summary>
        /// Target device does not respond in any modes.
        /// </summary>
        fail_com_buffer,

        /// <summary>
        /// The transmitted command does not receive correct reply.
        /// </summary>
        fail_com_mismatched,

        /// <summary>
        /// The command require variable id not supported by device.
        /// </summary>
        fail_bccmd_no_such_varid,

        /// <summary>
        /// Length of payload in the command is too big to be store in device.
        /// </summary>
        fail_bccmd_too_big,

        /// <summary>
        /// There is no data store in called variable id.
        /// </summary>
        fail_bccmd_no_value,

        /// <summary>
        /// The command format or the command content is not correct.
        /// </summary>
        fail_bccmd_bad_req,

        /// <summary>
        /// The called variable id does not support this type of access.
        /// </summary>
        fail_bccmd_no_access,

        /// <summary>
        /// The called variable id does support write access.
        /// </summary>
        fail_bccmd_read_only,

        /// <summary>
        /// The called variable id does support read access.
        /// </summary>
        fail_bccmd_write_only,

        /// <summary>
        /// Internal error, the device is not able to process this command.
        /// </summary>
        fail_bccmd_error,

        /// <summary>
        /// Permission deny due to password protection.
        /// </summary>
        fail_bccmd_permission_denied,

        /// <summary>
        /// Generic Bccmd error reply.
        /// </summary>
        fail_bccmd_unknown,

        /// <summary>
        /// Generic Btw error
        /// </summary>
        fail_btw_error,

        /// <summary>
        /// Btw command is not support by the device
        /// </summary>
        fail_btw_not_suppored,

        /// <summary>
        /// Device is busy
        /// </summary>
        fail_btw_busy,

        /// <summary>
        /// Fail on download PS ot application
        /// </summary>
        fail_btw_file,

        /// <summary>
        /// Failed to start the download process
        /// </summary>
        fail_btw_download,

        /// <summary>
        /// Detect system error
        /// </summary>
        fail_btw_system,

        /// <summary>
        /// BlueTgtWare VSDK error
        /// </summary>
        fail_btw_vendor,

        /// <summary>
        /// This member and the two after it are the last in the enumeration and have no summary
        /// text. New codes added after them leave every earlier number unchanged. Codes added
        /// anywhere else renumber everything that follows the insertion point.
        /// </summary>
        fail_btw_start_dfu,

        /// <summary>
        /// This member and the one after it form a short and long pair, like fail_reply_short and
        /// fail_reply_long and like fail_com_short and fail_com_long. Keep such pairs adjacent so
        /// the grouping stays readable.
        /// </summary>
        fail_btw_status_short,

        /// <summary>
        /// The trailing comma after the final member is legal in C#. It lets a new member be
        /// appended without editing this line.
        /// </summary>
        fail_btw_status_long,

    }
}

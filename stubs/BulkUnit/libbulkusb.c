/* Stand-in for the vendor's libbulkusb.dll, which is not in the tree. Of its API the program
 * calls only the four uart_* functions (Tordarix/BulkUSBLibrary/BluetoothLE.cs,
 * UARTPassthroughLE), which pass bytes to and from a unit's UART. Here they hand them to the
 * stand-in bulk unit (stubs/BulkUnit, Chips.cs), which registers itself with bulkunit_attach;
 * with no unit attached they fail. The device handle is not used.
 * Built as libbulkusb.so (the name Mono tries for DllImport("libbulkusb.dll")) by the start and
 * test scripts: gcc -shared -fPIC -o stubs/BulkUnit/bin/libbulkusb.so stubs/BulkUnit/libbulkusb.c */
typedef int (*write_fn)(const unsigned char *data, int length);
typedef int (*read_fn)(unsigned char *buffer, int length, int timeout);
typedef int (*set_fn)(unsigned int value);

static write_fn unit_write;
static read_fn unit_read;
static set_fn unit_baudrate, unit_mode;

void bulkunit_attach(write_fn write, read_fn read, set_fn baudrate, set_fn mode)
{
    unit_write = write; unit_read = read; unit_baudrate = baudrate; unit_mode = mode;
}

int uart_write(void *dev, const unsigned char *data, int offset, int length)
{
    return unit_write && unit_write(data + offset, length) == length;
}

int uart_read(void *dev, unsigned char *buffer, int offset, int length, int timeout)
{
    return unit_read ? unit_read(buffer + offset, length, timeout) : 0;
}

int uart_set_baudrate(void *dev, unsigned int baudrate)
{
    return unit_baudrate && unit_baudrate(baudrate);
}

int uart_set_mode(void *dev, unsigned char mode)
{
    return unit_mode && unit_mode(mode);
}

// Stand-in part: the serial cable of the stand-in unit. The unit sits on the master side of a
// pseudo-terminal; the program opens the slave side through a /dev/ttyUSB* symlink, because
// Mono's SerialPort.GetPortNames lists only /dev/ttyS*, ttyUSB* and ttyACM* names.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace SerialUnit
{
    /// <summary>Thrown when the program closes the port: the unit's session ends.</summary>
    class HangupException : Exception { }

    class Pty
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, F_SETFL = 4;
        const short POLLIN = 1, POLLOUT = 4, POLLHUP = 0x10;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int fcntl(int fd, int cmd, int arg);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int unlink(string path);
        [DllImport("libc")] static extern IntPtr readlink(string path, byte[] buf, IntPtr size);

        readonly int m_fd;
        readonly string m_link;
        bool m_hostOpen;
        int m_pushback = -1;

        public string SlavePath { get; private set; }

        public Pty(string link)
        {
            m_fd = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_fd < 0 || grantpt(m_fd) != 0 || unlockpt(m_fd) != 0) throw new IOException("no pseudo-terminal");
            SlavePath = Marshal.PtrToStringAnsi(ptsname(m_fd));
            // Raw line settings from the start, so nothing is echoed before the program sets its own.
            int slave = open(SlavePath, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            close(slave);
            fcntl(m_fd, F_SETFL, O_NONBLOCK);

            m_link = link;
            if (File.Exists(link) && readlink(link, new byte[256], (IntPtr)256).ToInt64() < 0)
                throw new IOException(link + " exists and is not a link; choose another --link");
            unlink(link);
            if (symlink(SlavePath, link) != 0) throw new IOException("cannot create " + link + " (root is needed to write in /dev)");
        }

        public void RemoveLink()
        {
            if (readlink(m_link, new byte[256], (IntPtr)256).ToInt64() >= 0) unlink(m_link);
        }

        /// <summary>Next byte from the program, or -1 after timeout ms (Timeout.Infinite waits).</summary>
        public int Read(int timeout)
        {
            if (m_pushback >= 0) { int b = m_pushback; m_pushback = -1; return b; }
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            byte[] buf = new byte[1];
            while (timeout == Timeout.Infinite || DateTime.Now < end)
            {
                PollFd[] fds = { new PollFd { fd = m_fd, events = POLLIN } };
                poll(fds, 1, 50);
                if ((fds[0].revents & POLLIN) != 0 && read(m_fd, buf, (IntPtr)1).ToInt64() == 1)
                {
                    m_hostOpen = true;
                    return buf[0];
                }
                if ((fds[0].revents & POLLHUP) != 0)
                {
                    // No process has the slave open: the program closed the port.
                    if (m_hostOpen) { m_hostOpen = false; throw new HangupException(); }
                    Thread.Sleep(20);
                }
            }
            return -1;
        }

        /// <summary>Hands a byte back, to be read again by the next Read.</summary>
        public void Unread(int b) { m_pushback = b; }

        public void Write(byte[] data)
        {
            for (int done = 0; done < data.Length; )
            {
                byte[] part = new byte[data.Length - done];
                Array.Copy(data, done, part, 0, part.Length);
                long n = write(m_fd, part, (IntPtr)part.Length).ToInt64();
                if (n > 0) { done += (int)n; continue; }
                PollFd[] fds = { new PollFd { fd = m_fd, events = POLLOUT } };
                if (poll(fds, 1, 2000) <= 0 || (fds[0].revents & POLLHUP) != 0) throw new HangupException();
            }
        }

        public void Write(string text) { Write(Encoding.ASCII.GetBytes(text)); }

        public void Write(byte b) { Write(new[] { b }); }
    }
}

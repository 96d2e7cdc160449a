// Stand-in for the missing core of the control library: the Win32 constants, structures and calls it makes.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>The common-control window classes InitCommonControlsEx registers.</summary>
	[Flags]
	public enum CommonControlClasses
	{
		ListViewClasses = 0x1, TreeViewClasses = 0x2, BarClasses = 0x4, TabClasses = 0x8, UpDownClass = 0x10, ProgressClass = 0x20,
		HotKeyClass = 0x40, AnimateClass = 0x80, WinClasses = 0xFF
	}

	public static class NativeWindowMethods
	{
		public const int WM_CREATE = 0x0001, WM_DESTROY = 0x0002, WM_ERASEBKGND = 0x0014, WM_NOTIFY = 0x004E, WM_NCHITTEST = 0x0084,
			WM_COMMAND = 0x0111, WM_LBUTTONDOWN = 0x0201, WM_RBUTTONDOWN = 0x0204, WM_MBUTTONDOWN = 0x0207, WM_XBUTTONDOWN = 0x020B,
			WM_PARENTNOTIFY = 0x0210, WM_USER = 0x0400, WM_REFLECT = WM_USER + 0x1C00;
		public const int HTCLIENT = 1;
		public const int GWL_STYLE = -16, GWL_EXSTYLE = -20;
		public const int WS_BORDER = 0x00800000, WS_EX_CLIENTEDGE = 0x00000200;
		public const int ACS_CENTER = 0x1, ACS_AUTOCENTER = ACS_CENTER, ACS_TRANSPARENT = 0x2, ACS_AUTOPLAY = 0x4, ACS_TIMER = 0x8;
		public const int ACM_OPEN = WM_USER + 100, ACM_PLAY = WM_USER + 101, ACM_STOP = WM_USER + 102;
		public const int ACN_START = 1, ACN_STOP = 2;
		public const int LOAD_LIBRARY_AS_DATAFILE = 0x2;

		[StructLayout( LayoutKind.Sequential )]
		public struct RECT
		{
			public int left, top, right, bottom;

			public Rectangle ToRectangle()
			{
				return Rectangle.FromLTRB( this.left, this.top, this.right, this.bottom );
			}
		}

		[StructLayout( LayoutKind.Sequential )]
		public struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		[StructLayout( LayoutKind.Sequential )]
		public class INITCommonControls
		{
			public int dwSize = Marshal.SizeOf( typeof( INITCommonControls ) );
			public int dwICC;

			public INITCommonControls( CommonControlClasses classes )
			{
				this.dwICC = (int)classes;
			}
		}

		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		public class LOGFONT
		{
			public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
			public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string lfFaceName;

			public LOGFONT( bool init )
			{
			}
		}

		public static int LoWord( int value )
		{
			return value & 0xFFFF;
		}

		public static int HiWord( int value )
		{
			return ( value >> 16 ) & 0xFFFF;
		}

		public static int MakeLong( int low, int high )
		{
			return ( high << 16 ) | ( low & 0xFFFF );
		}

		[DllImport( "comctl32.dll", EntryPoint = "InitCommonControlsEx" )]
		public static extern bool InitCommonControls( INITCommonControls icc );

		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		public static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );

		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		public static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, string lParam );

		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		public static extern int GetWindowLong( IntPtr hWnd, int index );

		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		public static extern int SetWindowLong( IntPtr hWnd, int index, int value );

		[DllImport( "user32.dll" )]
		public static extern bool GetClientRect( HandleRef hWnd, ref RECT rect );

		[DllImport( "kernel32.dll", CharSet = CharSet.Auto )]
		public static extern IntPtr LoadLibraryEx( string fileName, IntPtr file, int flags );

		[DllImport( "kernel32.dll" )]
		public static extern bool FreeLibrary( IntPtr module );
	}
}

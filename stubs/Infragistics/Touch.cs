// Stand-in for the missing core of the control library: the Windows gesture data (GESTUREINFO) the touch pieces decode, and the platform gesture manager, which Mono never feeds.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.Touch
{
	/// <summary>The Windows gesture message data and the helpers that split its packed arguments.</summary>
	internal static class TouchSupport
	{
		internal const int GF_BEGIN = 0x1;
		internal const int GF_INERTIA = 0x2;
		internal const int GF_END = 0x4;

		[StructLayout( LayoutKind.Sequential )]
		internal struct POINTS
		{
			public short x;
			public short y;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct GESTUREINFO
		{
			public uint cbSize;
			public uint dwFlags;
			public uint dwID;
			public IntPtr hwndTarget;
			public POINTS ptsLocation;
			public uint dwInstanceID;
			public uint dwSequenceID;
			public ulong ullArguments;
			public uint cbExtraArgs;
		}

		/// <summary>The low and high 32 bits of the value.</summary>
		internal static void SplitInt64( ulong value, out int low, out int high )
		{
			low = unchecked( (int)( value & 0xFFFFFFFF ) );
			high = unchecked( (int)( value >> 32 ) );
		}

		/// <summary>The low and high 16 bits of the value.</summary>
		internal static void SplitInt32( int value, out short low, out short high )
		{
			low = unchecked( (short)( value & 0xFFFF ) );
			high = unchecked( (short)( value >> 16 ) );
		}
	}

	/// <summary>The gesture manager that handles the Windows gesture messages. Mono delivers none, so no such manager is made and the plain one is used.</summary>
	internal static class GestureManagerUnsafe
	{
		internal static GestureManager Create( Control control )
		{
			return null;
		}
	}
}

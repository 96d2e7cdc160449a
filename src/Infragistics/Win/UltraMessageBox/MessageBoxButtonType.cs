using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Specifies the button type for the MessageBox
	/// </summary>
	[ComVisible(true)]
	public enum MessageBoxButtonType
	{
		/// <summary>
		/// OK Button
		/// </summary>
		OK			= 0x320,
		/// <summary>
		/// Cancel Button
		/// </summary>
		CANCEL		= 0x321,
		/// <summary>
		/// Abort Button
		/// </summary>
		ABORT		= 0x322,
		/// <summary>
		/// Retry Button
		/// </summary>
		RETRY		= 0x323,
		/// <summary>
		/// Ignore Button
		/// </summary>
		IGNORE		= 0x324,
		/// <summary>
		/// Yes Button
		/// </summary>
		YES			= 0x325,
		/// <summary>
		/// No Button
		/// </summary>
		NO			= 0x326,
		/// <summary>
		/// Help Button
		/// </summary>
		HELP		= 0x328
	}
}

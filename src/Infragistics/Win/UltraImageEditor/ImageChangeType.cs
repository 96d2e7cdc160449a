using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Specifies how the painting operation is to change the UltraImageEditor control.
	/// </summary>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public enum ImageChangeType
	{
		/// <summary>
		/// Undo is zero, the default value; NewChange marks an edit that is neither undo nor redo.
		/// </summary>
		Undo,
		Redo,
		NewChange,
	}
}

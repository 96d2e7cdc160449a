using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Represents the method that will handle the ColorClicked event of UltraImageEditor.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification. This will be the <see cref="UltraImageEditor"/> control which
	/// specifies <see cref="UltraImageEditor.ImageEditMode"/> equals to <see cref="ImageEditMode.ColorSelect"/>.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It is an empty event data class used 
	/// for exposing the <see cref="UltraImageEditor.ColorClicked"/> event of the <see cref="UltraImageEditor"/> control.
	/// for actual fire event when do editing action.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void ColorClickedEventHandler(object sender, EventArgs e);
}

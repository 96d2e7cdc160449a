using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Represents the method that will handle the ColorSelected event of UltraImageEditor.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraImageEditor"/> control which
	/// specifies <see cref="UltraImageEditor.ImageEditMode"/> equals to <see cref="ImageEditMode.ColorSelect"/>.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It provides a constructor and a property <see cref="ColorSelectedEventArgs.Color"/> 
	/// for inner using.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);
}

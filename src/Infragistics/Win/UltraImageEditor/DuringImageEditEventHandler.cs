using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Represents the method that will handle the DuringImageEdited event of UltraImageEditor. 
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraImageEditor"/> control that has image, 
	/// the <see cref="DuringImageEditEventHandler"/> class is an event-data class for the event <see cref="ImageEditEventIds.DuringImageEdited"/> 
	/// of the UltraImageEditor class. 
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It contains an extra property <see cref="DuringImageEditEventArgs.ImageChangeType"/> 
	/// which specifies which process phase the image editing is in.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void DuringImageEditEventHandler(object sender, DuringImageEditEventArgs e);
}

using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Represents the method that will handle the BeforeImageEdited event of UltraImageEditor. 
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraImageEditor"/> control that has
	/// an image, the <see cref="BeforeImageEditedEventArgs"/> class is an event-data class for the event <see cref="ImageEditEventIds.BeforeImageEdited"/> 
	/// of the <see cref="UltraImageEditor"/> class. 
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It contains an extra property 
	/// <see cref="BeforeImageEditedEventArgs.ImageChangeType"/> which represents the change type of the <see cref="UltraImageEditor"/> control.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void BeforeImageEditedEventHandler(object sender, BeforeImageEditedEventArgs e);
}

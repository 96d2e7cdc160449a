using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// The method that handles the <see cref="ImageEditEventIds.AfterImageEdited"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraImageEditor"/> control that has 
	/// an image, the <see cref="AfterImageEditedEventArgs"/> class is an event-data class for the event <see cref="ImageEditEventIds.AfterImageEdited"/> 
	/// of the <see cref="UltraImageEditor"/> class. 
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It provides a constructor and a property 
	/// <see cref="AfterImageEditedEventArgs.ImageChangeType"/> to get the value that specifies the image change type of the <see cref="UltraImageEditor"/> control.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void AfterImageEditedEventHandler(object sender, AfterImageEditedEventArgs e);
}

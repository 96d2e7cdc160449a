using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Represents the method that will handle the MouseVirtualPositionChanged event of UltraImageEditor.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraImageEditor"/> control that has
	/// an image and the event <see cref="ImageEditEventIds.MouseVirtualPositionChanged"/> of the control occurs.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It contains two points which record virtual 
	/// positions of the mouse during image painting.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void MouseVirtualPositionChangedEventHandler(object sender, MouseVirtualPositionChangedEventArgs e);
}

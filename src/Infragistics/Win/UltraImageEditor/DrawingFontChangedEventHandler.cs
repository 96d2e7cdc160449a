using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{	
	/// <summary>
	/// Represents the method that will handle the DrawingFontChanged event of UltraImageEditor.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraImageEditor"/> control which has image, 
	/// the <see cref="DrawingFontChangedEventArgs"/> class is an event-data class for the event <see cref="ImageEditEventIds.DrawingFontChanged"/> 
	/// of the <see cref="UltraImageEditor"/> class.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraImageEditor"/> control. It contains an extra method <see cref="DrawingFontChangedEventArgs.SetFont"/> 
	/// which can be used to set a new font for a text being drawed.
	/// </param>
	/// <seealso cref="UltraImageEditor.PerformAction"/>
	[ComVisible(true)]
	public delegate void DrawingFontChangedEventHandler(object sender, DrawingFontChangedEventArgs e);  
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win.UIElementDrawing;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Implemented by a container of UIElements that will use the touch gestures gesture management framework.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// Gestures are exposed through an intermediary object, rather than raw Windows messages due
    /// to strange behaviors occurring if an application receives Windows touch messages.
    /// It is also consistent with other .NET 4 enabled applications such as Outlook 2010, where 
    /// interaction with the a traditional window application will engage gesture support.
    /// For example it is not possible to engage the Mozilla Firefox default HTML panning
    /// gesture (ctrl+mousewheel).
    /// </para>
    /// </remarks>
    /// <seealso cref="SupportTouchGestures"/>
	/// <seealso cref="UltraTouchProvider"/>
    [ComVisible(true)]
    public interface IGestureConsumer
    {
        /// <summary>
        /// Indicates if gesture support is currently enabled for this control.
        /// </summary>
        bool GesturesEnabled { get; }

        /// <summary>
        /// Indicates if the element at the specified client position supports gesture modifiers during a press and hold operation (TFS75515)
        /// </summary>
        /// <param name="clientPos">The position of the mouse in client coodinates.</param>
        /// <returns></returns>
        /// <remarks>The proper way to obtain a client (container) relative position  in  {UIElement containerElement}  would be by method call <c>{containerElement}.ClientToContainerClientAnchor(new UIElementAnchor(point))</c>.</remarks>
        /// <seealso cref="UIElement.ClientToContainerClientAnchor"/>
        /// <seealso cref="UIElementAnchor"/>
        /// <seealso cref="GestureEventArgs.Cancel"/>
        bool SupportsPressAndHold(Point clientPos);
        
        /// <summary>
        /// Returns the metrics that the hosting container would like to indicate to the endusers for the element under the current cursor.  
        /// </summary>
        /// <param name="clientPos">The position of the mouse in client coodinates.</param>
        /// <returns>Returns an instance of <see cref="GestureInfo"/> if metrics are available for the element at the specified client position.</returns>
        GestureInfo GetGestureInfo(Point clientPos);

        /// <summary>
        /// Implementation should be able to convert a similar type amount is scrollbar page/box size into relevant scrollable units used for indicating panning 
        /// within the provided element it's supported types of panning.
        /// </summary>
        /// <param name="containerElement">The element for which the logical panning amount is to be provided.<br />
        /// Note: the element reference is supplied because each element type can have a different logical scroll amounts, e.g. items per view/page, pixels per view/page.
        /// </param>
        /// <param name="orientation">Indicates the direction of which the translation is required.</param>
        /// <param name="pixels">Physical scroll units most likely provided by <see cref="TouchOMetrics.ScrollableBoundary"/> and <see cref="SystemInformation.VerticalScrollBarWidth"/>, and <see cref="SystemInformation.HorizontalScrollBarHeight"/>.</param>
        /// <remarks><see cref="GestureProxy.OnPan"/> calles this method to adjust conversion of <see cref="TouchOMetrics.ScrollableBoundary"/> and <see cref="SystemInformation.VerticalScrollBarWidth"/> resp. <see cref="SystemInformation.HorizontalScrollBarHeight"/></remarks>
       /// <returns><c>int</c> Value indicates logical amount of 1 scroll unit.  Returns -1 if logical information is unavaialble.</returns>
        int ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels);

        /// <summary>
        /// Implementation should be able to convert item amount (use is not scrollbar slots, with possible, exception vertical slot is row based) into relevant scrollable units used for indicating panning 
        /// within the provided element it's supported types of panning.
        /// </summary>
        /// <param name="containerElement">The element for which the logical panning amount is to be provided.<br />
        /// Note: the element reference is supplied because each element type can have a different logical scroll amounts, e.g. items per view/page, pixels per view/page.
        /// </param>
        /// <param name="orientation">Indicates the direction of which the translation is required.</param>
        /// <param name="items">Item base units most likely provided by <see cref="TouchOMetrics.CursorRectangle"/>, and <see cref="GestureProxy.View"/></param>
        /// <remarks><see cref="GestureProxy.OnPan"/> calles this method to adjust conversion of <see cref="TouchOMetrics.CursorRectangle"/> value into logical scroll amount.</remarks>
       /// <returns><c>int</c> Value indicates logical amount of 1 scroll unit.  Returns -1 if logical information is unavaialble.</returns>
        int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items);

        /// <summary>
        /// Indicates an implementation supports drag-selection during 'press and tap' gesture operation.
        /// </summary>
        /// <param name="containerElement">The element that initiated the drag selection operation for which it's supported types of panning is provided.</param>
        /// <param name="modifierKeys">Currently set modifier keys that may affect selection behavior (<see cref="System.Windows.Forms.Keys.Control"/> and/or <see cref="System.Windows.Forms.Keys.Shift"/>).</param>
        /// <param name="initialSelection">Items currently selected within the <paramref name="containerElement"/> or maybe null<br />.</param>
        /// <param name="selectableItemType">Indication of the selectable item expected to be returned from subsequent panning notifications <see cref="PanGestureEventArgs.RelativeSelectionRect"/>.</param>
        /// <remarks>
        /// <para class="body">Starting drag-panning within an container is the first step of the series of selection beahvior.  Any non-empty <see cref="System.Collections.Generic.IEnumerable"/>
        /// returned in <paramref name="initialSelection"/> out parameter signals <see cref="GestureStarting"/> handler to disenguage selection behavior making them the event's <see cref="GestureEventArgs.Cancel"/> property true, and continue on panning opertion.
        /// </para>
        /// <para class="body">
        /// It is assumed that the enumeration returned by the consumer reference one of type <see cref="Infragistics.Shared.ISelectableItem"/> however, it may be any object.<br />
        /// Subsequent handling of <see cref="PanGestureEventArgs.RelativeSelectionRect"/> should always return <see cref="PanGestureEventArgs.SelectableItems"/> of <see cref="Infragistics.Shared.ISelectableItem"/>.
        /// </para>
        /// </remarks>
        /// <returns><c>bool</c> indication support; false if not</returns>
        bool StartDragSelection(UIElement containerElement, Keys modifierKeys,
            out IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType);

        /// <summary>
        /// Called to obtain which panning actions are supported by the provided element.
        /// </summary>
        /// <param name="containerElement">The element whose pan actions are to be queried for.</param>
        /// <param name="clientPos">The client position at which the queried container resides.<br />
        /// Note: The element reference is supplied because each element type can have a different logical scroll amounts, e.g. items per view/page, pixels per view/page.
        /// </param> 
        /// <returns>Returns a value indicating which pan actions are supported.</returns>
        /// <remarks>
        /// <para class="body">
        /// Touch Gesture Proxy wraps the container element within a virtual primary element, within which gesture actions are carried out.  Wrapping within a panel is required, because panning operations 
        /// tend to vary between containers.  For example horizontal/vertical slots may provide logical scrollable amounts, that require them to be 
        /// a separate element, so the leading edge of a continuous bar be pushed aside, or maybe not the leading edge and etc.
        /// </para>
        /// <para class="body">
        /// The value returned by this event should denote the specified element's pan capabilities with respect to the parent element of which that element is a child.<br />
        /// For instance, having the <c>ScrollableDataArea</c> element return 'DragSelection' value whose parent element, being the grid's ScrollbarUIElement, return 'HorizontalScrolling' and 'VerticalScrolling'.<br />
        /// When user then attempts to pan within the <c>ScrollableDataArea</c>.  The return value of the queried element prompts the framework to attempt 2 calls to the parent UIElement's parent, firstly the actions for the parent element: 
        /// <c>HorizontalScrolling | VerticalScrolling</c> OR <c>DragSelection</c>.  If the parent element's supported actions are not enough, it will request another call to the supported actions of 
        /// the ScrollbarsUIElement (grankd-parent container element) or continue to call GetSupportedActions until the framework has assembled the maximum supported actions for the provided element.<br />
        /// If neither the queried element, nor any of the ancestral elements assemble to provide an implementation for the panning gesture action <c>SupportedPanningActions.None</c> is returned.
        /// </para>
        /// </remarks>
        SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos);

        /// <summary>
        /// Performs the default action for the gesture described by the specified event args.
        /// </summary>
        /// <param name="eventArgs">The event args of the gesture.</param>
		bool PerformDefaultAction(GestureEventArgs eventArgs);

        /// <summary>
        /// Attempts to start a gesture.
        /// </summary>
        /// <param name="gesture">The gesture to start</param>
        void StartGesture(Gesture gesture);

        /// <summary>
        /// *Internal use*. Instructs the control to raise the passed in event in the context of the container
        /// </summary>
        /// <param name="id">The gesture event id</param>
		/// <param name="e">The event args</param>
        void RaiseEvent(GestureEventIds id, EventArgs e ); 
    }
}

using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// This UIElement represents the UltraPrintPreviewControl.
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class UltraPrintPreviewControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Created lazily by VerticalScrollBar and reused across layouts; it stays bound to the
		/// scroll info it was first built with.
		/// </summary>
		private ScrollBarUIElement vertScrollBarElement;
		private ScrollBarUIElement horzScrollBarElement;
		private PreviewPageAreaUIElement pageAreaElement;
		private ScrollbarIntersectionUIElement scrollBarIntersectionElement;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control"></param>
		public UltraPrintPreviewControlUIElement(UltraPrintPreviewControlBase control) : base(control, control)
		{
		}

		/// <summary>
		/// Built on first use from the control's vertical scroll info, so later reads return the
		/// same element instance.
		/// </summary>
		internal ScrollBarUIElement VerticalScrollBar
		{
			get
			{
				if (this.vertScrollBarElement == null)
					this.vertScrollBarElement = new ScrollBarUIElement(this, this.PreviewControl.Metrics.VerticalScrollInfo);

				return this.vertScrollBarElement;
			}
		}

		/// <summary>
		/// Built on first use from the control's horizontal scroll info, so later reads return the
		/// same element instance.
		/// </summary>
		internal ScrollBarUIElement HorizontalScrollBar
		{
			get
			{
				if (this.horzScrollBarElement == null)
					this.horzScrollBarElement = new ScrollBarUIElement(this, this.PreviewControl.Metrics.HorizontalScrollInfo);

				return this.horzScrollBarElement;
			}
		}
		
		/// <summary>
		/// Null when the element is hosted by a control that does not derive from
		/// UltraPrintPreviewControlBase; every member that reads it assumes it does.
		/// </summary>
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}

		/// <summary>
		/// The page area element is created once and given a new rectangle on each layout.
		/// </summary>
		private PreviewPageAreaUIElement PageAreaElement
		{
			get
			{
				if (this.pageAreaElement == null)
					this.pageAreaElement = new PreviewPageAreaUIElement(this);

				return this.pageAreaElement;
			}
		}

		
		#region Scrollbar Intersection Element

		/// <summary>
		/// Only added to the children when both scroll bars are showing, to fill the corner square
		/// neither bar covers.
		/// </summary>
		private ScrollbarIntersectionUIElement ScrollbarIntersectionElement
		{
			get
			{
				if (this.scrollBarIntersectionElement == null)
					this.scrollBarIntersectionElement = new ScrollbarIntersectionUIElement(this);

				return this.scrollBarIntersectionElement;
			}
		}

		#endregion //ScrollbarIntersectionElement






		/// <summary>
		/// Gets or sets a value that indicates the required border style. When getting this property, the border style depends on the HandleForcedBorderAppearanceProperty method, which is used to handle special situations that might disable the control's Appearance objects.
		/// </summary>
		/// <returns>A Infragistics.Win.UIElementBorderStyle enumeration value, indicating the current border style.</returns>
		/// <remarks>
		/// <para class="body">The border style can be one of the following <see cref="Infragistics.Win.UIElementBorderStyle"/> enumeration values:</para>
		/// <ul class="elements">
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Solid"/> - Specifies a solid, flat border.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.None"/> - Specifies that the element will not be drawn at all.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Dashed"/> - Specifies that the border will be dashed.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Dotted"/> - Specifies that the border will not have dotted corners.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Double"/> - Specifies that the border will be a double solid line.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Inset"/> - Specifies that the border will be a solid flat border with shadows along two edges.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.InsetSoft"/> - Same as inset, except that the solid part of the border won't be drawn.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Outset"/> - Specifies that the border will be a solid flat border with highlights along two edges.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.OutsetSoft"/> - Same as outset, except that the solid part of the border won't be drawn.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Etched"/> - Specifies that the border will look like a gouge on the drawing surface.  Recommended only for large borders.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Raised"/> - Specifies that the border will appear to be raised above the drawing surface.  Recommended only for large borders.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.RaisedSoft"/> - Same as raised, except that the border will be partially obscured.  Recommended only for large borders.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded3"/> - Specifies a solid border that has rounded corners.  It is smallest of the rounded corner elements.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded3Inset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded3 except that it looks like it is sunken into the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded3Outset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded3 except that it looks like it is raised from the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded4"/> - Specifies a solid border that has slightly more rounded corners than Infragistics.Win.UIElementBorderStyle.Rounded3.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded4Inset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded4 except that it looks like it is sunken into the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded4Outset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded4 except that it looks like it is raised from the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded6"/> - Specifies a solid border that more rounded corners that Infragistics.Win.UIElementBorderStyle.Rounded4.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded6Inset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded6 except that it looks like it is sunken into the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded6Outset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded6 except that it looks like it is raised from the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded8"/> - Specifies a solid border that more rounded corners that Infragistics.Win.UIElementBorderStyle.Rounded6.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded8Inset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded8 except that it looks like it is sunken into the drawing surface.</li>
		/// <li><see cref="Infragistics.Win.UIElementBorderStyle.Rounded8Outset"/> - Same as Infragistics.Win.UIElementBorderStyle.Rounded8 except that it looks like it is raised from the drawing surface.</li>
		/// </ul>
		/// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            // Reads the control's resolved style, while the setter writes the raw setting, so a
            // value set here need not be the value read back.
            get { return this.PreviewControl.BorderStyleResolved; }

            set { this.PreviewControl.Settings.BorderStyle = value; }
        }


		#region PositionChildElements

		/// <summary>
		/// Positions the child UIElements contained by this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are laid out inside the borders; this rectangle shrinks as each scroll bar
			// takes its strip, and what remains goes to the page area.
			Rectangle rect = this.RectInsideBorders;

			UltraPrintPreviewControlBase control = this.PreviewControl;

			// Clear the child collection
			//
			this.ChildElements.Clear();

			bool vertScrollBarVisible	= control.IsVerticalScrollBarVisible;
			bool horzScrollBarVisible	= control.IsHorizontalScrollBarVisible;

			// When both bars show, each gives up the shared corner so they don't overlap.
			bool bothVisible			= vertScrollBarVisible && horzScrollBarVisible;

			int vertScrollBarWidth		= control.VerticalScrollBarWidth;
			int horzScrollBarHeight		= control.HorizontalScrollBarHeight;

			if (vertScrollBarVisible)
			{
				// Leaves the bottom strip for the horizontal bar and the corner element, e.g. a
				// 300 high area with a 17 high bar gives a 283 high vertical bar.
				int height = (!bothVisible) ? rect.Height : rect.Height - horzScrollBarHeight;

				Rectangle scrollBarRect = new Rectangle(rect.Right - vertScrollBarWidth, rect.Y, vertScrollBarWidth, height);

				this.VerticalScrollBar.Rect = scrollBarRect;

				this.ChildElements.Add( this.VerticalScrollBar );

				// If both scrollbars are visible, show the intersection element
				//
				if (bothVisible)
				{
					// The corner square sits below the vertical bar and right of the horizontal
					// bar, sized width of one by height of the other.
					Rectangle intersectRect = new Rectangle(rect.Right - vertScrollBarWidth, rect.Bottom - horzScrollBarHeight, vertScrollBarWidth, horzScrollBarHeight);

					this.ScrollbarIntersectionElement.Rect = intersectRect;

					this.ChildElements.Add( this.ScrollbarIntersectionElement );
				}

				// The width is reduced before the horizontal bar is placed, so that bar stops
				// short of the vertical bar; swapping these two blocks would make them overlap.
				rect.Width -= vertScrollBarWidth;
			}
			
			if (horzScrollBarVisible)
			{
				// Uses the already narrowed width, e.g. 400 wide with a 17 wide vertical bar gives
				// a 383 wide horizontal bar.
				Rectangle scrollBarRect = new Rectangle(rect.X, rect.Bottom - horzScrollBarHeight, rect.Width, horzScrollBarHeight);

				this.HorizontalScrollBar.Rect = scrollBarRect;

				this.ChildElements.Add( this.HorizontalScrollBar );

				rect.Height -= horzScrollBarHeight;
			}

			// When the bars use up the whole area, no page area is added at all, so it never gets
			// an empty or negative rectangle.
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			this.PageAreaElement.Rect = rect;

			this.ChildElements.Add( this.PageAreaElement );
		}

		#endregion //PositionChildElements	
    
		/// <summary>
		/// Called before a mouse down event.
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns></returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// Takes focus on mouse down only outside design mode, when the control can take focus,
			// doesn't already have it, and its settings allow it.
			if (!this.PreviewControl.IsDesignMode && 
				this.PreviewControl.CanFocus && this.PreviewControl.CanSelect && !this.PreviewControl.Focused 
				// This is used to determine if this control should be allowed to take the focus when receiving
				// a mouseevent programmatically.
				//
				&& this.PreviewControl.Settings.AcceptsFocus)
			{
				// Focus the Control only under trusted conditions
				try
				{
				// Controls with the same public key as this library are focused through the
				// utility helper; other types use the plain Focus call.
				if (Infragistics.Shared.DisposableObject.HasSamePublicKey(this.PreviewControl.GetType()))
						Misc.Utilities.FocusControl(this.PreviewControl);
					else
						this.PreviewControl.Focus();
				}
				catch (System.Security.SecurityException){}
			}
			// Always returns false, so focusing here never stops the mouse down from being
			// processed further.
			return false;
		}
		
		
		/// <summary>
		/// Initializes the appearance that will be used for the element.
		/// </summary>
		/// <param name="appearance">Appearance that will have its properties merged by the element.</param>
		/// <param name="requestedProps">Specifies the flags indicating the specific appearance properties that need to be resolved.</param>
        /// <remarks>
        ///     <br />
        ///     <p class="body">Note: This is an Infragistics enhancement.</p>
        /// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Let the control resolve the appearance from the control's Appearance objects.
			//
            this.PreviewControl.ResolveMainElemAppearance(ref appearance, ref requestedProps);
			// The base call runs after the control's resolution, so it only fills properties the
			// control left unresolved.
			base.InitAppearance (ref appearance, ref requestedProps);

            // When the 3D border base color is still wanted and the back color is ControlDark, the
            // border base is set to Control.
            if ( Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase )
                && appearance.BackColor == SystemColors.ControlDark )
            {
                appearance.BorderColor3DBase = SystemColors.Control;
				// Clears the BackColor request flag along with setting the border base.
				requestedProps &= ~AppearancePropFlags.BackColor;
            }            
  		}


		#region Interface Implementation Overrides
		//
		// ControlUIElementBase Overrides...
		//

			#region CurrentState

		///<summary>
		/// Returns the element's current state flags.
		/// </summary>
		protected override long CurrentState
		{
			// Casts the state flags to int before widening to long, so only the low 32 bits of the
			// state are returned.
			get
			{
				// In the forms interface, gather up the preview control's current state.
				//
				if ( this.Control is UltraPrintPreviewControl ) 
					return (int)((UltraPrintPreviewControl)this.Control).CurrentState;

                if (this.Control is UltraPrintPreviewThumbnail)
                    return (int)((UltraPrintPreviewThumbnail)this.Control).CurrentState;


				// Otherwise, return the base's state flags.
				//
				return base.CurrentState;
			}
		}

		#endregion //CurrentState


			#region KeyActionMappings

		/// <summary>
		/// Returns the key action mappings for this element.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				// In the forms interface, gather up the preview control's key action mappings.
				//
				if ( this.Control is UltraPrintPreviewControl ) 
					return ((UltraPrintPreviewControl)this.Control).KeyActionMappings;

                if (this.Control is UltraPrintPreviewThumbnail)
                    return ((UltraPrintPreviewThumbnail)this.Control).KeyActionMappings;
				
				
				
				// Otherwise, return the base's key action mappings.
				//
				return base.KeyActionMappings;
			}
		}

		#endregion //KeyActionMappings


			#region PerformKeyAction

		/// <summary>
		/// Performs the specified key action.
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shiftKeyDown"></param>
		/// <param name="ctlKeyDown"></param>
		/// <returns></returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// In the forms interface, delegate the performing of the key action to the 
			// preview control.
			//
			if ( this.Control is UltraPrintPreviewControl ) 
				return ((UltraPrintPreviewControl)this.Control).PerformAction( (UltraPrintPreviewControlAction)actionCode );

            // The action code must be an UltraPrintPreviewThumbnailAction here; the cast throws
            // for any other enum type.
            if (this.Control is UltraPrintPreviewThumbnail)
                return ((UltraPrintPreviewThumbnail)this.Control).PerformAction((UltraPrintPreviewThumbnailAction)actionCode);

			
			
			// Otherwise, delegate to the base.
			//
			return base.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );
		}

			#endregion //PerformKeyAction


			#region UIRole

		/// <summary>
		/// Returns the AppStyling.UIRole object used to resolve the appearance 
		/// of this UI Element.
		/// </summary>
		public override UIRole UIRole
		{
			// The app styling role comes from the preview control, so this element is styled like
			// the control's main area.
			get { return Misc.StyleUtils.GetMainRole(this.PreviewControl); }
		}


			#endregion //UIRole

		#endregion //Interface Implementation Overrides
	}
    

}

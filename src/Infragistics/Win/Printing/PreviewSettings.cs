using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.Printing
{

	/// <summary>
	/// Represents a sub-object that encapsulates the visual properties of the print preview control.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2229:ImplementSerializationConstructors"), ComVisible(true), TypeConverter(typeof(ExpandableObjectConverter))]
	public class PreviewSettings : Infragistics.Shared.SubObjectBase
	{
		private const int ColumnCountDefault = 0;
		private const int RowCountDefault = 0;
		private const MousePanning MousePanningDefault = MousePanning.Default;
		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder pageAppearanceHolder = null;
		private AppearanceHolder pageNumberAppearanceHolder = null;
		private AppearanceHolder currentPageAppearanceHolder = null;
		private AppearanceHolder currentPageNumberAppearanceHolder = null;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private int columns = PreviewSettings.ColumnCountDefault;
		private int rows = PreviewSettings.RowCountDefault;
		private MousePanning mousePanning = PreviewSettings.MousePanningDefault;
		private PageNumberDisplayStyle pageNumberDisplayStyle = PageNumberDisplayStyle.Default;
		private ScrollBarDisplayStyle showVerticalScrollBar = ScrollBarDisplayStyle.Automatic;
		private ScrollBarDisplayStyle showHorizontalScrollBar = ScrollBarDisplayStyle.Automatic;
		private ScrollBarLook scrollBarLook = null;
		private ScrollMode scrollMode = ScrollMode.Default;
		private ScrollTipStyle scrollTipStyle = ScrollTipStyle.Default;
		private ZoomMode zoomMode;
		private double zoom;
		private bool acceptsFocus;
		private UltraPrintPreviewControlBase control;

		internal PreviewSettings( UltraPrintPreviewControlBase previewControl )
		{
			this.control = previewControl;
			// Zoom, ZoomMode, AcceptsFocus and PageNumberDisplayStyle take their starting values
			// from the control, so their defaults can differ between control types; that is why
			// they use ShouldSerialize/Reset pairs instead of DefaultValue attributes.
			this.zoom = previewControl.DefaultZoom;
			this.zoomMode = previewControl.DefaultZoomMode;
			this.acceptsFocus = previewControl.DefaultAcceptsFocus;
			this.pageNumberDisplayStyle = previewControl.DefaultPageNumberDisplayStyle;
		}

		/// <summary>
		/// Returns or sets a value that indicates how the print preview control calculates the zoom when the zoom changes or when 
		/// the print document is changed.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_PreviewSettings_P_ZoomMode")]
		public ZoomMode ZoomMode
		{
			get 
			{ 
				return this.zoomMode; 
			}
			set 
			{
				if ( this.zoomMode == value )
					return;

				// Validation runs only after the equality check, so assigning the current value
				// never throws, even if that value is out of range.
				Utilities.VerifyIsValidEnum( typeof(ZoomMode), (int) value );

				this.zoomMode = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ZoomMode );
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ZoomMode"/> property should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the property value should be serialized.</returns>
		/// <seealso cref="ResetZoomMode"/>
		protected virtual bool ShouldSerializeZoomMode()
		{
			return this.zoomMode != this.control.DefaultZoomMode;
		}

		/// <summary>
		/// Resets the <see cref="ZoomMode"/> property to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializeZoomMode"/>
		public virtual void ResetZoomMode() 
		{
			// This writes the field directly, so no ZoomMode change notification is raised on
			// reset.
			this.zoomMode = this.control.DefaultZoomMode;
		}

		/// <summary>
		/// Returns or sets a value that represents the current zoom.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_Zoom")]
		public double Zoom
		{
			get 
			{ 
				// The stored zoom is passed through the control's range check on every read, so a
				// value stored before the range changed is still reported within range.
				return this.control.EnsureZoomIsInRange( this.zoom ); 
			}
			set 
			{ 
				// The comparison uses the raw value before clamping, so setting an out-of-range
				// value twice still reaches the clamp and raises a notification each time.
				if ( this.zoom == value )
					return;

				this.zoom = value;

				// The getter calls the control without this null check, so the check only guards
				// the setter.
				if ( this.control != null )
					this.zoom = this.control.EnsureZoomIsInRange( this.zoom );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Zoom );
			}
		}

		/// <summary>
		/// Returns whether the <see cref="Zoom"/> property should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the property value should be serialized.</returns>
		/// <seealso cref="ResetZoom"/>
		protected virtual bool ShouldSerializeZoom()
		{
			// This compares the clamped Zoom rather than the raw field, so a stored value that
			// clamps to the default is not serialized.
			return this.Zoom != this.control.DefaultZoom;
		}

		/// <summary>
		/// Resets the <see cref="Zoom"/> property to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializeZoom"/>
		public virtual void ResetZoom() 
		{
			// Going through the property setter means the reset is clamped and raises a Zoom
			// change notification, unlike ResetZoomMode, which writes the field directly and
			// raises none.
			this.Zoom = this.control.DefaultZoom;
		}

		/// <summary>
		/// Returns or sets a value that represents the number of pages to display across the print preview control.
		/// </summary>
		[LocalizedCategory("LC_Layout"), LocalizedDescription("LD_PreviewSettings_P_Columns"),
		DefaultValue(PreviewSettings.ColumnCountDefault)]
		public int Columns
		{
			get 
			{ 
				return this.columns; 
			}
			set 
			{ 
				if ( this.columns == value )
					return;

				// Zero is allowed and is the default; negative counts are rejected before the
				// field changes, so a failed set leaves the old value in place.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be at least '{1}'.", "Columns", 0 ) );
				
				this.columns = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Columns );
			}
		}

		/// <summary>
		/// Returns or sets a value that represents the number of pages to display down the print preview control.
		/// </summary>
		[LocalizedCategory("LC_Layout"), LocalizedDescription("LD_PreviewSettings_P_Rows"),
		DefaultValue(PreviewSettings.RowCountDefault)]
		public int Rows
		{
			get 
			{ 
				return this.rows; 
			}
			set 
			{ 
				if ( this.rows == value )
					return;

				// Zero is allowed and is the default; negative counts are rejected before the
				// field changes, so a failed set leaves the old value in place.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be at least '{1}'.", "Rows", 0 ) );

				this.rows = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Rows );
			}
		}

		/// <summary>
		/// Determines whether the document length is printed in the page number area of a print preview control and how the document length is printed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_PageNumberDisplayStyle")]
		public PageNumberDisplayStyle PageNumberDisplayStyle
		{
			get { return pageNumberDisplayStyle; }
			set
			{
				if (pageNumberDisplayStyle != value)
				{
					Utilities.VerifyIsValidEnum(typeof(PageNumberDisplayStyle), (int)value);
					pageNumberDisplayStyle = value;
					this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="PageNumberDisplayStyle"/> property should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the property value should be serialized.</returns>
		/// <seealso cref="ResetPageNumberDisplayStyle"/>
		protected virtual bool ShouldSerializePageNumberDisplayStyle()
		{
			return this.PageNumberDisplayStyle != this.control.DefaultPageNumberDisplayStyle;
		}

		/// <summary>
		/// Resets the <see cref="PageNumberDisplayStyle"/> property to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializePageNumberDisplayStyle"/>
		public virtual void ResetPageNumberDisplayStyle()
		{
			// Going through the property raises a change notification, and it runs enum validation
			// only when the value actually changes.
			this.PageNumberDisplayStyle = this.control.DefaultPageNumberDisplayStyle;
		}
		/// <summary>
		/// Returns or sets the border style of the print preview control.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_BorderStyle"),
		DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return this.borderStyle; 
			}
			set 
			{ 
				if ( value == this.borderStyle )
					return;

				Utilities.VerifyIsValidEnum( typeof(UIElementBorderStyle), (int)value );

				this.borderStyle = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns the settings used to customize the appearance of the scroll bars.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ScrollBarLook"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				// The look is recreated when it is missing or has been disposed, so callers always
				// get a usable object; the new instance is hooked so that its changes reach
				// OnSubObjectPropChanged.
				if ( this.scrollBarLook == null || this.scrollBarLook.Disposed )
				{
					this.scrollBarLook = new PreviewScrollBarLook();
					this.scrollBarLook.SubObjectPropChanged += new PropChangeEventHandler(SubObjectPropChangeHandler);
				}

				return this.scrollBarLook;
			}
		}

		/// <summary>
		/// Determines whether there is any information to serialize to code.
		/// </summary>
		/// <returns>True if the ScrollBarLook property has non-default values to be serialized to code.</returns>
		protected bool ShouldSerializeScrollBarLook()
		{
			// If the look was never created it cannot hold non-default values, so nothing is
			// serialized and reading the property is not needed here.
			if ( this.scrollBarLook != null )
				return this.scrollBarLook.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the ScrollBarLook property to default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollBarLook()
		{
			// If the look was never created there is nothing to reset; calling the getter here
			// would create one needlessly.
			if ( this.scrollBarLook != null )
				this.scrollBarLook.Reset();
		}

		/// <summary>
		/// Returns or sets a value that determines when a horizontal scroll bar is displayed on the result area of a Print Preview.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_ShowHorizontalScrollBar"),
		DefaultValue(ScrollBarDisplayStyle.Automatic)]
		public ScrollBarDisplayStyle ShowHorizontalScrollBar
		{
			get 
			{ 
				return this.showHorizontalScrollBar; 
			}
			set 
			{ 
				if ( this.showHorizontalScrollBar == value )
					return;

				Utilities.VerifyIsValidEnum( typeof(ScrollBarDisplayStyle), (int)value );

				this.showHorizontalScrollBar = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ShowHorizontalScrollBar );
			}
		}

		/// <summary>
		/// Returns or sets a value that determines when a vertical scroll bar is displayed on the result area of a print preview control.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_ShowVerticalScrollBar"),
		DefaultValue(ScrollBarDisplayStyle.Automatic)]
		public ScrollBarDisplayStyle ShowVerticalScrollBar
		{
			get 
			{ 
				return this.showVerticalScrollBar; 
			}
			set 
			{ 
				if ( this.showVerticalScrollBar == value )
					return;

				Utilities.VerifyIsValidEnum( typeof(ScrollBarDisplayStyle), (int)value );

				this.showVerticalScrollBar = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ShowVerticalScrollBar );
			}
		}

		/// <summary>
		/// Returns a reference to an <see cref="Infragistics.Win.AppearanceBase"/> that encapsulates the appearance for a control. Changes to the instance of the
		/// <see cref="Infragistics.Win.AppearanceBase"/> returned by this property affect the appearance of all objects using the current
		/// theme as well as the appearance of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_Appearance")]
		public AppearanceBase Appearance
		{
			get 
			{
				// The appearance holder is created on first read, so merely reading the property
				// allocates a holder with its change hook attached.
				if ( this.appearanceHolder == null )
					this.CreateAppearanceHolder( ref this.appearanceHolder );

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The back color is synced only for the main Appearance, because only that
				// appearance feeds the control's back color.
				this.SetAppearanceHolder( ref this.appearanceHolder, value );

				if ( this.control != null )
					this.control.SyncBackColor();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns whether there are any non-default property settings for the Appearance property. [Read Only]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get 
			{ 
				// Reading this property never creates the holder, so it can be checked without
				// side effects.
				if ( this.appearanceHolder != null )
					return this.appearanceHolder.HasAppearance;
				else
					return false; 
			}
		}
		
		/// <summary>
		/// Returns a value indicating if the <see cref="Appearance"/> property needs to be serialized.
		/// </summary>
		/// <returns>true if the property needs to be serialized; otherwise false.</returns>
		/// <seealso cref="Appearance"/>
		protected bool ShouldSerializeAppearance()
		{
			if ( this.appearanceHolder != null )
				return this.appearanceHolder.ShouldSerialize();
			else
				return false;
		}
		
		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		/// <seealso cref="Appearance"/>
		public void ResetAppearance()
		{
			// Reset runs only when an appearance is actually set. The elements are invalidated
			// before the holder is reset, and the notification is raised last, after the state has
			// changed.
			if ( this.HasAppearance )
			{
				this.control.InvalidateElements();
				this.appearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance of the page area of the print preview control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_PageAppearance")]
		public AppearanceBase PageAppearance
		{
			get
			{
				if ( this.pageAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.pageAppearanceHolder );

				return this.pageAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.pageAppearanceHolder, value );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageAppearance );
			}
		}

		/// <summary>
		/// Returns whether there are any non-default property settings for the PageAppearance property. [Read Only]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPageAppearance
		{
			get 
			{ 
				if ( this.pageAppearanceHolder != null )
					return this.pageAppearanceHolder.HasAppearance;
				else
					return false; 
			}
		}
	
		/// <summary>
		/// Returns a value indicating if the <see cref="PageAppearance"/> property needs to be serialized.
		/// </summary>
		/// <returns>true if the property needs to be serialized; otherwise false.</returns>
		/// <seealso cref="PageAppearance"/>
		protected bool ShouldSerializePageAppearance()
		{
			if ( this.pageAppearanceHolder != null )
				return this.pageAppearanceHolder.ShouldSerialize();
			else
				return false;
		}
	
		/// <summary>
		/// Resets the PageAppearance property to its default value.
		/// </summary>
		/// <seealso cref="PageAppearance"/>
		public void ResetPageAppearance()
		{
			// Reset runs only when an appearance is set; it follows the same invalidate, reset,
			// notify order as ResetAppearance.
			if ( this.HasPageAppearance )
			{
				this.control.InvalidateElements();
				this.pageAppearanceHolder.Reset();

				this.NotifyPropChange(  UltraPrintPreviewControlPropertyIds.PageAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance of the region that contains the page number label of the print preview control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_PageNumberAppearance")]
		public AppearanceBase PageNumberAppearance
		{
			get
			{
				if ( this.pageNumberAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.pageNumberAppearanceHolder );

				return this.pageNumberAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.pageNumberAppearanceHolder, value );
				
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberAppearance );
			}
		}

		/// <summary>
		/// Returns whether there are any non-default property settings for the PageNumberAppearance property. [Read Only]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPageNumberAppearance
		{
			get 
			{ 
				if ( this.pageNumberAppearanceHolder != null )
					return this.pageNumberAppearanceHolder.HasAppearance;
				else
					return false; 
			}
		}
	
		/// <summary>
		/// Returns a value indicating if the <see cref="PageNumberAppearance"/> property needs to be serialized.
		/// </summary>
		/// <returns>true if the property needs to be serialized; otherwise false.</returns>
		/// <seealso cref="PageNumberAppearance"/>
		protected bool ShouldSerializePageNumberAppearance()
		{
			if ( this.pageNumberAppearanceHolder != null )
				return this.pageNumberAppearanceHolder.ShouldSerialize();
			else
				return false;
		}
	
		/// <summary>
		/// Resets the PageNumberAppearance property to its default value.
		/// </summary>
		/// <seealso cref="PageNumberAppearance"/>
		public void ResetPageNumberAppearance()
		{
			// Reset runs only when an appearance is set; it follows the same invalidate, reset,
			// notify order as ResetAppearance.
			if ( this.HasPageNumberAppearance )
			{
				this.control.InvalidateElements();
				this.pageNumberAppearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance of the current page and the region behind page that displays the current page.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_CurrentPageAppearance")]
		public AppearanceBase CurrentPageAppearance
		{
			get
			{
				if ( this.currentPageAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.currentPageAppearanceHolder );

				return this.currentPageAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.currentPageAppearanceHolder, value );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageAppearance );
			}
		}

		/// <summary>
		/// Returns whether there are any non-default property settings for the CurrentPageAppearance property. [Read Only]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCurrentPageAppearance
		{
			get 
			{ 
				if ( this.currentPageAppearanceHolder != null )
					return this.currentPageAppearanceHolder.HasAppearance;
				else
					return false; 
			}
		}
	
		/// <summary>
		/// Returns a value indicating if the <see cref="CurrentPageAppearance"/> property needs to be serialized.
		/// </summary>
		/// <returns>true if the property needs to be serialized; otherwise false.</returns>
		/// <seealso cref="CurrentPageAppearance"/>
		protected bool ShouldSerializeCurrentPageAppearance()
		{
			if ( this.currentPageAppearanceHolder != null )
				return this.currentPageAppearanceHolder.ShouldSerialize();
			else
				return false;
		}
	
		/// <summary>
		/// Resets the CurrentPageAppearance property to its default value.
		/// </summary>
		/// <seealso cref="CurrentPageAppearance"/>
		public void ResetCurrentPageAppearance()
		{
			// Reset runs only when an appearance is set; it follows the same invalidate, reset,
			// notify order as ResetAppearance.
			if ( this.HasCurrentPageAppearance )
			{
				this.control.InvalidateElements();
				this.currentPageAppearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance of the area that contains the current page number.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PreviewSettings_P_CurrentPageNumberAppearance")]
		public AppearanceBase CurrentPageNumberAppearance
		{
			get
			{
				if ( this.currentPageNumberAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.currentPageNumberAppearanceHolder );

				return this.currentPageNumberAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.currentPageNumberAppearanceHolder, value );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance );
			}
		}

		/// <summary>
		/// Returns whether there are any non-default property settings for the CurrentPageNumberAppearance property. [Read Only]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCurrentPageNumberAppearance
		{
			get 
			{ 
				if ( this.currentPageNumberAppearanceHolder != null )
					return this.currentPageNumberAppearanceHolder.HasAppearance;
				else
					return false; 
			}
		}
	
		/// <summary>
		/// Returns a value indicating if the <see cref="CurrentPageNumberAppearance"/> property needs to be serialized.
		/// </summary>
		/// <returns>true if the property needs to be serialized; otherwise false.</returns>
		/// <seealso cref="CurrentPageNumberAppearance"/>
		protected bool ShouldSerializeCurrentPageNumberAppearance()
		{
			if ( this.currentPageNumberAppearanceHolder != null )
				return this.currentPageNumberAppearanceHolder.ShouldSerialize();
			else
				return false;
		}
	
		/// <summary>
		/// Resets the CurrentPageNumberAppearance property to its default value.
		/// </summary>
		/// <seealso cref="CurrentPageNumberAppearance"/>
		public void ResetCurrentPageNumberAppearance()
		{
			// Reset runs only when an appearance is set; it follows the same invalidate, reset,
			// notify order as ResetAppearance.
			if ( this.HasCurrentPageNumberAppearance )
			{
				this.control.InvalidateElements();
				this.currentPageNumberAppearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance );
			}
		}


		/// <summary>
		/// Returns or sets whether the control can be given focus via TAB key navigation.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_PreviewSettings_P_AcceptsFocus")]
		public bool AcceptsFocus
		{
			get 
			{ 
				return this.acceptsFocus; 
			}
			set 
			{ 
				if ( this.acceptsFocus == value )
					return;

				this.acceptsFocus = value; 
			
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.AcceptsFocus );
			}
		}

        /// <summary>
        /// Returns whether the <see cref="AcceptsFocus"/> property should be serialized.
        /// </summary>
        /// <returns>A boolean indicating whether the property value should be serialized.</returns>
        /// <seealso cref="ResetAcceptsFocus"/>
		protected virtual bool ShouldSerializeAcceptsFocus()
		{
			return this.AcceptsFocus != this.control.DefaultAcceptsFocus;
		}

        /// <summary>
        /// Resets the <see cref="AcceptsFocus"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeAcceptsFocus"/>
		public virtual void ResetAcceptsFocus() 
		{
			// Going through the property raises an AcceptsFocus notification only when the value
			// actually changes.
			this.AcceptsFocus = this.control.DefaultAcceptsFocus;
		}

		/// <summary>
		/// Returns or sets the way the print preview control scrolls when a scroll bar is used.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_PreviewSettings_P_ScrollMode"),
		DefaultValue(ScrollMode.Default)]
		public ScrollMode ScrollMode
		{
			get 
			{ 
				return this.scrollMode; 
			}
			set 
			{ 
				if ( this.scrollMode == value )
					return;

				Utilities.VerifyIsValidEnum( typeof(ScrollMode), (int)value );

				this.scrollMode = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ScrollMode );
			}
		}

		/// <summary>
		/// Returns or sets the style of the scroll tip shown while scrolling.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_PreviewSettings_P_ScrollTipStyle"),
		DefaultValue(ScrollTipStyle.Default)]
		public ScrollTipStyle ScrollTipStyle
		{
			get 
			{ 
				return this.scrollTipStyle; 
			}
			set 
			{ 
				if ( this.scrollTipStyle == value )
					return;

				Utilities.VerifyIsValidEnum( typeof(ScrollTipStyle), (int)value );

				this.scrollTipStyle = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ScrollTipStyle );
			}
		}

		/// <summary>
		/// Returns or sets the value that indicates whether the Pan Tool will be active every time the left MOUSE button clicks on the Print Preview control.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_PreviewSettings_P_MousePanning"),
		DefaultValue(MousePanningDefault)]
		public MousePanning MousePanning 
		{
			get 
			{ 
				return this.mousePanning; 
			}
			set 
			{ 
				if ( value == this.mousePanning )
					return;

				Utilities.VerifyIsValidEnum( typeof(MousePanning), (int)value );

				this.mousePanning = value; 

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.MousePanning );
			}
		}

		/// <summary>
		/// This gives the effective display style: when the property is Default, it falls back to
		/// the control's default. The result is cached on the control, so later reads skip the
		/// resolution step.
		/// </summary>
		internal PageNumberDisplayStyle PageNumberDisplayStyleResolved
		{
			get
			{
				object val;

				// A cached value is used as is, so the cache has to be cleared elsewhere for a
				// later change to this property to take effect.
				if (false == StyleUtils.GetCachedPropertyVal(this.control, StyleUtils.CachedProperty.PageNumberDisplayStyle, out val))
				{
					val = StyleUtils.CachePropertyValue(this.control, StyleUtils.CachedProperty.PageNumberDisplayStyle,
						this.PageNumberDisplayStyle,
						PageNumberDisplayStyle.Default,
						this.control.DefaultPageNumberDisplayStyle);
				}

				return (PageNumberDisplayStyle)val;
			}
		}
		#region Appearance Holder Handling

		/// <summary>
		/// The holder is passed by ref so one helper can fill whichever field is given; it does
		/// nothing if a holder already exists, so the change handler is never attached twice.
		/// </summary>
		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder )
		{
			if (appearanceHolder == null)
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
			}			
		}

		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			// The assignment is skipped only when the holder already has this same appearance. A
			// holder that is missing, or empty, is always assigned, even when the value is null.
			if (appearanceHolder == null ||
				!appearanceHolder.HasAppearance ||
				value != appearanceHolder.Appearance)
			{
				if (appearanceHolder == null)
					this.CreateAppearanceHolder( ref appearanceHolder );
			
				appearanceHolder.Appearance = value;
			}			
		}

		private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (appearanceHolder != null)
			{
				// The handler is detached before Reset, so the reset cannot send change
				// notifications back into this object while it is being disposed.
				appearanceHolder.SubObjectPropChanged -= new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				appearanceHolder.Reset();
				// Setting the field to null through ref means a later getter would create a new
				// holder instead of using the discarded one.
				appearanceHolder = null;
			}
		}

		#endregion	//Appearance Holder Handling

		#region OnDispose

		/// <summary>
		/// Called when this object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeAppearanceHolder(ref this.appearanceHolder);
			this.DisposeAppearanceHolder(ref this.pageAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.pageNumberAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.currentPageAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.currentPageNumberAppearanceHolder);

			// The look is disposed here because this object created it in the ScrollBarLook
			// getter.
			if ( this.scrollBarLook != null )
			{
				this.scrollBarLook.SubObjectPropChanged -= new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.scrollBarLook.Dispose();
				this.scrollBarLook = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Called when a subobject's property changes
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo for the change notification</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Each branch matches the change source against a holder's root appearance, and the
			// Has* check comes first so that a missing holder is never dereferenced. Only the main
			// Appearance also syncs the back color.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.SyncBackColor();
				this.control.InvalidateElements();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Appearance, propChangeInfo );
			}
			else if ( this.HasPageAppearance && this.pageAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements();
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageAppearance, propChangeInfo );
			}
			else if ( this.HasPageNumberAppearance && this.pageNumberAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
					this.control.InvalidateElements();
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberAppearance, propChangeInfo );

			}
			else if ( this.HasCurrentPageAppearance && this.currentPageAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements();
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageAppearance, propChangeInfo );
			}
			else if ( this.HasCurrentPageNumberAppearance && this.currentPageNumberAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements();
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance, propChangeInfo );
			}
			else if ( this.scrollBarLook == propChangeInfo.Source)
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ScrollBarLook, propChangeInfo );
			else
				base.OnSubObjectPropChanged (propChangeInfo);
		}

		#endregion // SubObjectPropChangeHandler

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			// Fields that have fixed defaults are compared against their constants directly.
			// Properties whose defaults come from the control, or from sub-objects, defer to their
			// own ShouldSerialize methods, so both checks have to be kept in step with Reset.
			if (UIElementBorderStyle.Default != this.borderStyle ||
				this.columns != PreviewSettings.ColumnCountDefault ||
				this.rows != PreviewSettings.RowCountDefault ||
				this.mousePanning != PreviewSettings.MousePanningDefault ||
				this.showVerticalScrollBar != ScrollBarDisplayStyle.Automatic ||
				this.showHorizontalScrollBar != ScrollBarDisplayStyle.Automatic ||
				this.scrollMode != ScrollMode.Default ||
				this.scrollTipStyle != ScrollTipStyle.Default ||
				this.ShouldSerializePageNumberDisplayStyle() ||
				this.ShouldSerializeZoomMode() ||
				this.ShouldSerializeAcceptsFocus() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeZoom() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializePageAppearance() ||
				this.ShouldSerializePageNumberAppearance() ||
				this.ShouldSerializeCurrentPageAppearance() ||
				this.ShouldSerializeCurrentPageNumberAppearance() ||
				this.ShouldSerializeScrollBarLook() )
			{
				return true;
			}

			return false;
		}

		#endregion //ShouldSerialize

		#region Reset

		internal void Reset() 
		{
			this.ResetAppearance();
			this.ResetPageAppearance();
			this.ResetPageNumberAppearance();
			this.ResetScrollBarLook();
			this.ResetTag();
			this.ResetZoom();
			this.ResetZoomMode();
			this.ResetAcceptsFocus();
			this.ResetPageNumberDisplayStyle();
			this.ResetCurrentPageAppearance();
			this.ResetCurrentPageNumberAppearance();
			// These fields are written directly, so unlike the Reset* calls above they raise no
			// change notifications.
			this.borderStyle =  UIElementBorderStyle.Default;
			this.columns = PreviewSettings.ColumnCountDefault;
			this.rows = PreviewSettings.RowCountDefault;
			this.mousePanning = PreviewSettings.MousePanningDefault;
			this.showVerticalScrollBar = ScrollBarDisplayStyle.Automatic;
			this.showHorizontalScrollBar = ScrollBarDisplayStyle.Automatic;
			this.scrollMode = ScrollMode.Default;
			this.scrollTipStyle = ScrollTipStyle.Default;
		}

		#endregion // Reset

		#region ToString

		/// <summary>
		/// Returns string representation of the preview settings object.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string ToString()
		{
			// An empty string keeps the property grid from showing a type name next to the
			// expandable settings.
			return String.Empty;
		}

		#endregion
		#region PreviewScrollBarLook Private Class

		/// <summary>
		/// Scroll bar look used by the preview settings.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [SuppressMessage("Microsoft.Usage", "CA2229:ImplementSerializationConstructors")]
		private class PreviewScrollBarLook : Infragistics.Win.UltraWinScrollBar.ScrollBarLook
		{
            /// <summary>
            /// Returns string representation of the ScrollBarLook.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
            public override string ToString()
            {
                // An empty string keeps the property grid from showing a type name next to the
                // expandable scroll bar look.
                return String.Empty;
            }
		}

		#endregion

	}
}

// Stand-in for the missing core of the control library: the print preview and thumbnail controls, their page metrics and rulers, as far as the Printing pieces use them. Nothing is previewed: a control has no pages.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	/// <summary>Base of the print preview controls: its settings, page metrics and resolved styles.</summary>
	public abstract class UltraPrintPreviewControlBase : UltraControlBase
	{
		internal const double MinimumZoom = 0.01;
		internal const double MaximumZoom = 10.0;
		private PreviewSettings settings;
		private PreviewMetrics metrics;

		public PreviewSettings Settings
		{
			get
			{
				if ( this.settings == null )
					this.settings = new PreviewSettings( this );
				return this.settings;
			}
		}

		internal PreviewMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new PreviewMetrics();
				return this.metrics;
			}
		}

		/// <summary>The number of previewed pages; the stand-in previews none.</summary>
		public int PageCount { get { return 0; } }

		internal virtual double DefaultZoom { get { return 1.0; } }
		internal virtual ZoomMode DefaultZoomMode { get { return ZoomMode.Standard; } }
		internal virtual bool DefaultAcceptsFocus { get { return true; } }
		internal virtual PageNumberDisplayStyle DefaultPageNumberDisplayStyle { get { return PageNumberDisplayStyle.Default; } }

		/// <summary>The zoom kept within the range the control can show (1% to 1000%).</summary>
		internal double EnsureZoomIsInRange( double zoom )
		{
			return Math.Max( MinimumZoom, Math.Min( MaximumZoom, zoom ) );
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.Settings.BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.Settings.BorderStyle; }
		}

		internal UIElementBorderStyle PageBorderStyleResolved { get { return UIElementBorderStyle.Solid; } }
		internal UIElementBorderStyle PageViewBoxBorderStyleResolved { get { return UIElementBorderStyle.Solid; } }
		internal bool IsDesignMode { get { return this.DesignMode; } }
		internal bool IsHorizontalScrollBarVisible { get { return this.Settings.ShowHorizontalScrollBar == ScrollBarDisplayStyle.Always; } }
		internal bool IsVerticalScrollBarVisible { get { return this.Settings.ShowVerticalScrollBar == ScrollBarDisplayStyle.Always; } }
		internal int HorizontalScrollBarHeight { get { return SystemInformation.HorizontalScrollBarHeight; } }
		internal int VerticalScrollBarWidth { get { return SystemInformation.VerticalScrollBarWidth; } }

		internal Cursor GetCursor( CursorType cursorType )
		{
			return cursorType == CursorType.HandOpen || cursorType == CursorType.HandClosed ? Cursors.Hand : Cursors.Default;
		}

		internal void InvalidateElements()
		{
			this.Invalidate();
		}

		/// <summary>Takes the back colour of the settings' appearance as the control's.</summary>
		internal void SyncBackColor()
		{
			if ( this.Settings.HasAppearance && !this.Settings.Appearance.BackColor.IsEmpty )
				this.BackColor = this.Settings.Appearance.BackColor;
		}

		internal void ResolveMainElemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Settings.HasAppearance )
				this.Settings.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		internal void ResolvePageAppearance( UltraPreviewPageInfo page, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Settings.HasPageAppearance )
				this.Settings.PageAppearance.MergeData( ref appearance, ref requestedProps );
		}

		internal void OnAppStyleChanged()
		{
			this.Invalidate();
		}
	}

	/// <summary>The print preview control.</summary>
	public class UltraPrintPreviewControl : UltraPrintPreviewControlBase
	{
		private PreviewControlKeyActionMappingsCollection keyActionMappings;

		public PreviewControlKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new PreviewControlKeyActionMappingsCollection();
				return this.keyActionMappings;
			}
		}

		/// <summary>The control's state: Pages while it previews pages.</summary>
		public UltraPrintPreviewControlStates CurrentState
		{
			get { return this.PageCount > 0 ? UltraPrintPreviewControlStates.Pages : UltraPrintPreviewControlStates.None; }
		}

		/// <summary>Performs the action; with no pages there is nothing to scroll or zoom.</summary>
		public bool PerformAction( UltraPrintPreviewControlAction action )
		{
			return false;
		}

		internal void ResolveRulerAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		internal void ResolveRulerAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool intersection )
		{
		}
	}

	/// <summary>The page thumbnails of a print preview control.</summary>
	public class UltraPrintPreviewThumbnail : UltraPrintPreviewControlBase
	{
		private PreviewThumbnailKeyActionMappingsCollection keyActionMappings;

		public UltraPrintPreviewControl PreviewControl { get; set; }

		public PreviewThumbnailKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new PreviewThumbnailKeyActionMappingsCollection();
				return this.keyActionMappings;
			}
		}

		public UltraPrintPreviewThumbnailStates CurrentState
		{
			get { return this.PageCount > 0 ? UltraPrintPreviewThumbnailStates.Pages : UltraPrintPreviewThumbnailStates.None; }
		}

		public ViewBoxDragMode ViewBoxDragMode { get; set; }

		public ViewBoxDragMode ViewBoxDragModeResolved
		{
			get { return this.ViewBoxDragMode == ViewBoxDragMode.Default ? ViewBoxDragMode.RestrictWithinPage : this.ViewBoxDragMode; }
		}

		public bool PerformAction( UltraPrintPreviewThumbnailAction action )
		{
			return false;
		}

		internal void EnsureCurrentPreviewPageIsInView()
		{
		}

		internal void ResolveViewBoxAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
	}

	/// <summary>Where the previewed pages are laid out and how far they are scrolled. The stand-in has no pages to lay out.</summary>
	internal class PreviewMetrics
	{
		private readonly ScrollBarInfo horizontalScrollInfo = new ScrollBarInfo();
		private readonly ScrollBarInfo verticalScrollInfo = new ScrollBarInfo();
		private readonly RulerInfo rulerInfo = new RulerInfo();

		public ScrollBarInfo HorizontalScrollInfo { get { return this.horizontalScrollInfo; } }
		public ScrollBarInfo VerticalScrollInfo { get { return this.verticalScrollInfo; } }
		public RulerInfo RulerInfo { get { return this.rulerInfo; } }
		public double VisibleZoom { get; set; } = 1.0;

		/// <summary>A rectangle in hundredths of an inch at the zoom, in screen pixels.</summary>
		public RectangleF ConvertToDisplaySize( RectangleF rect, float zoom )
		{
			float scale = zoom * 96f / 100f;
			return new RectangleF( rect.X * scale, rect.Y * scale, rect.Width * scale, rect.Height * scale );
		}

		public int GetMarginExtent( bool vertical, bool leading ) { return 0; }
		public int GetVisiblePageExtent( bool vertical ) { return 0; }
		public int GetRulerPageExtentInHundredthsOfAnInch( bool vertical ) { return 0; }
		public Rectangle GetCurrentPageRect( bool includeShadow ) { return Rectangle.Empty; }
		public Rectangle GetViewBoxRect( UltraPreviewPageInfo page, UIElement pageElement ) { return Rectangle.Empty; }
		public ScrollRange CalculatePageScrollRange( UltraPreviewPageInfo page ) { return ScrollRange.Empty; }
		public AccessibleObject GetPageAccessibleObject( int index ) { return null; }
		public void AddToViewHistory() { }

		public bool ProcessPageMouseDown( UIElement pageElement, MouseEventArgs e, ref UIElement captureMouseForElement )
		{
			return false;
		}

		public bool ScrollPreviewControl( UltraPreviewPageInfo page, int offsetX, int offsetY, int startScrollX, int startScrollY,
			bool restrictWithinPage, ScrollRange scrollRange )
		{
			return false;
		}
	}

	/// <summary>The tick marks and labels of the rulers.</summary>
	internal class RulerInfo
	{
		private RulerTextMarker[] textMarkersHorz = new RulerTextMarker[ 0 ];
		private RulerTextMarker[] textMarkersVert = new RulerTextMarker[ 0 ];
		private bool textSizeCalculated;

		public RulerTextMarker[] TextMarkersHorz { get { return this.textMarkersHorz; } }
		public RulerTextMarker[] TextMarkersVert { get { return this.textMarkersVert; } }
		public bool IsTextSizeCalculated { get { return this.textSizeCalculated; } }

		/// <summary>Measures each label in the font.</summary>
		public void CalculateTextSizes( Font font, Graphics g )
		{
			foreach ( RulerTextMarker marker in this.textMarkersHorz )
				marker.TextSize = g.MeasureString( marker.Text, font );
			foreach ( RulerTextMarker marker in this.textMarkersVert )
				marker.TextSize = g.MeasureString( marker.Text, font );
			this.textSizeCalculated = true;
		}

		public RulerLineMarker GetLineMarkerInfo( bool vertical )
		{
			return new RulerLineMarker( new bool[] { false, false, false, true }, 96f );
		}

		/// <summary>The number of whole inches along the page, plus the one at its start.</summary>
		public int GetMarkersCount( bool vertical, int extentInHundredthsOfAnInch )
		{
			return extentInHundredthsOfAnInch / 100 + 1;
		}
	}

	/// <summary>The ticks between two labels of a ruler: one entry per tick, true for a long one.</summary>
	internal class RulerLineMarker
	{
		private readonly bool[] lines;
		private readonly float singleMarkerExtent;

		public RulerLineMarker( bool[] lines, float singleMarkerExtent )
		{
			this.lines = lines;
			this.singleMarkerExtent = singleMarkerExtent;
		}

		public bool[] Lines { get { return this.lines; } }
		public float SingleMarkerExtent { get { return this.singleMarkerExtent; } }
	}

	/// <summary>One label of a ruler.</summary>
	internal class RulerTextMarker
	{
		public string Text { get; set; }
		public SizeF TextSize { get; set; }
	}

	/// <summary>The area holding the previewed pages.</summary>
	public class PreviewPageAreaUIElement : UIElement
	{
		public PreviewPageAreaUIElement( UltraPrintPreviewControlUIElement parent )
			: base( parent )
		{
		}
	}

	/// <summary>The frame around one previewed page and its shadow.</summary>
	public class PreviewPageFrameUIElement : UIElement
	{
		public PreviewPageFrameUIElement( UIElement parent )
			: base( parent )
		{
		}
	}

	public class HeaderFooterPrintedEventArgs : EventArgs { }
	public class HeaderFooterPrintingEventArgs : EventArgs { }
	public class PageBodyPrintedEventArgs : EventArgs { }
	public class PageBodyPrintingEventArgs : EventArgs { }
	public class PagePrintedEventArgs : EventArgs { }
	public class PagePrintingEventArgs : EventArgs { }
}

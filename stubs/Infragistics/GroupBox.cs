// Stand-in for the missing core of the control library: the group box's settings, its element tree (control element with a header) and its helpers.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxHeaderPosition
	{
		Default, Top, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom
	}

	public enum GroupBoxViewStyle { Default, Standard, Office2000, XP, WindowsXP, Office2003, VisualStudio2005, Office2007 }

	public enum GroupBoxCaptionAlignment { Default, Near, Center, Far }

	public enum GroupBoxExpansionIndicator { Default, None, Near, Far }

	public enum GroupBoxHeaderClickAction { Default, None, ToggleExpansion }

	public enum GroupBoxVerticalTextOrientation { Default, BottomToTop, TopToBottom, RightToLeft }

	public enum GroupBoxEventId { ExpandedStateChanging, ExpandedStateChanged }

	public enum GroupBoxPropertyIds
	{
		Appearance = 1, BorderStyle, ContentAreaAppearance, HeaderAppearance, HeaderPosition, ViewStyle, Expanded, ExpansionIndicator,
		ExpansionIndicatorCollapsed, ExpansionIndicatorExpanded, HeaderClickAction, HeaderCollapsedAppearance, HeaderExpandedAppearance,
		HeaderHotTrackingAppearance, HotTracking, ShowFocus, UseHotTracking
	}

	/// <summary>The group box's root element: it positions the header across the header side of the control.</summary>
	public class UltraGroupBoxUIElement : ControlUIElementBase
	{
		private readonly UltraGroupBox groupBox;
		private GroupBoxHeaderUIElement header;

		public UltraGroupBoxUIElement( UltraGroupBox groupBox )
			: base( groupBox, null )
		{
			this.groupBox = groupBox;
		}

		public UltraGroupBox GroupBox { get { return this.groupBox; } }

		public GroupBoxHeaderUIElement Header
		{
			get
			{
				if ( this.header == null )
					this.header = new GroupBoxHeaderUIElement( this );
				return this.header;
			}
		}

		/// <summary>Size of the header text in the header font.</summary>
		public Size CaptionSize
		{
			get { return TextRenderer.MeasureText( this.groupBox.Text ?? string.Empty, this.groupBox.HeaderFont ); }
		}

		protected override void PositionChildElements()
		{
			Rectangle r = this.Rect;
			int thickness = this.groupBox.HeaderHeight;
			Rectangle header;
			if ( this.groupBox.HeaderIsOnTop )
				header = new Rectangle( r.Left, r.Top, r.Width, thickness );
			else if ( this.groupBox.HeaderIsOnBottom )
				header = new Rectangle( r.Left, r.Bottom - thickness, r.Width, thickness );
			else if ( this.groupBox.HeaderIsOnLeft )
				header = new Rectangle( r.Left, r.Top, thickness, r.Height );
			else
				header = new Rectangle( r.Right - thickness, r.Top, thickness, r.Height );
			this.Header.Rect = header;
			this.ChildElements.Clear();
			this.ChildElements.Add( this.Header );
		}
	}

	/// <summary>The expand/collapse indicator in an expandable group box's header.</summary>
	public class GroupBoxExpansionIndicatorUIElement : UIElement
	{
		private ImageUIElement imageElem;

		public GroupBoxExpansionIndicatorUIElement( GroupBoxHeaderUIElement parent )
			: base( parent )
		{
		}

		public bool HotTracking { get; set; }

		/// <summary>A left press on the indicator, released on it, toggles the expansion as a header click does.</summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;
			captureMouseForElement = this;
			return true;
		}

		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			GroupBoxHeaderUIElement header = this.Parent as GroupBoxHeaderUIElement;
			if ( header != null && e.Button == MouseButtons.Left && this.Rect.Contains( e.Location ) )
				header.DoHeaderClickAction();
			return true;
		}

		public ImageUIElement ImageElem
		{
			get
			{
				if ( this.imageElem == null )
					this.imageElem = new ImageUIElement( this, null );
				return this.imageElem;
			}
		}
	}

	/// <summary>The panel of an expandable group box that holds its child controls.</summary>
	public class UltraExpandableGroupBoxPanel : Panel
	{
	}

	/// <summary>The child controls of an expandable group box.</summary>
	public class ExpandableGroupBoxControlCollection : Control.ControlCollection
	{
		public ExpandableGroupBoxControlCollection( UltraExpandableGroupBox owner )
			: base( owner )
		{
		}
	}

	internal static class GroupBoxUtil
	{
		internal static AppearanceHolder CreateAppearanceHolder( SubObjectPropChangeEventHandler handler )
		{
			AppearanceHolder holder = new AppearanceHolder();
			holder.SubObjectPropChanged += handler;
			return holder;
		}

		/// <summary>True when the value is another appearance than the one the holder has.</summary>
		internal static bool ShouldUseNewAppearance( AppearanceHolder holder, AppearanceBase value )
		{
			return holder == null || holder.RootAppearance != value;
		}

		internal static void ValidateEnumValue( Type enumType, object value )
		{
			Utilities.VerifyIsValidEnum( enumType, Convert.ToInt32( value ) );
		}

		internal static Pen GetOffice2003DarkPen( ref UIElementDrawParams drawParams )
		{
			return SystemPens.ControlDark;
		}

		internal static Pen GetOffice2003LightPen( ref UIElementDrawParams drawParams )
		{
			return SystemPens.ControlLightLight;
		}

		internal static Pen GetVisualStudio2005DarkPen( ref UIElementDrawParams drawParams )
		{
			return SystemPens.ControlDarkDark;
		}

		internal static Pen GetVisualStudio2005LightPen( ref UIElementDrawParams drawParams )
		{
			return SystemPens.ControlLight;
		}
	}
}

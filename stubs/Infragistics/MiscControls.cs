// Stand-in for the missing core of the control library: the drop-down button's elements, the splitter, panel, popup container and formatted link label.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum SplitButtonDisplayStyle { SplitButton, DropDownButtonOnly, Default = SplitButton }

	public enum DropDownButtonPropertyIds { Style = 1, PopupItem, PopupItemKey, PopupItemProvider, RightAlignPopup }

	public enum PanelPropertyIds { Enabled = 1, LargeChange, Maximum, Minimum, SmallChange, Value, Visible }

	/// <summary>The root element of a drop-down button.</summary>
	public class DropDownButtonControlUIElement : ControlUIElementBase
	{
		private bool disposed;

		public DropDownButtonControlUIElement( UltraDropDownButton button )
			: base( button, button )
		{
		}

		public bool Disposed { get { return this.disposed; } }

		public override void Dispose()
		{
			base.Dispose();
			this.disposed = true;
		}
	}

	/// <summary>The button part of a split button.</summary>
	public class SplitButtonUIElement : UIElement
	{
		public SplitButtonUIElement( UIElement parent )
			: base( parent )
		{
		}

		public UIElementButtonState ButtonState { get; set; }
		public bool IsMouseDown { get { return this.ButtonState == UIElementButtonState.MouseDownAndOver; } }

		public void Reset()
		{
			this.ButtonState = UIElementButtonState.StateButtonUp;
		}

		public class SplitButtonUIElementAccessibleObject : UIElementAccessibleObject
		{
			public SplitButtonUIElementAccessibleObject( SplitButtonUIElement element )
				: base( element )
			{
			}
		}
	}

	/// <summary>The drop-down arrow part of a split button.</summary>
	public class SplitButtonDropDownUIElement : UIElement
	{
		public SplitButtonDropDownUIElement( UIElement parent )
			: base( parent )
		{
		}

		public class SplitButtonDropDownUIElementAccessibleObject : UIElementAccessibleObject
		{
			public SplitButtonDropDownUIElementAccessibleObject( SplitButtonDropDownUIElement element )
				: base( element )
			{
			}
		}
	}

	/// <summary>A bar that resizes the control docked beside it.</summary>
	public class UltraSplitter : UltraControlBase
	{
	}

	/// <summary>The drawing area of a splitter.</summary>
	public class UltraSplitterUIElement : UIElement
	{
		public UltraSplitterUIElement( UltraSplitterControlUIElement parent, UltraSplitter splitter )
			: base( parent )
		{
		}
	}

	/// <summary>A scrolling container.</summary>
	public class UltraPanel : Panel
	{
	}

	/// <summary>Shows a control in a popup.</summary>
	public class UltraPopupControlContainer : Component
	{
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>A label showing formatted text with links.</summary>
	public class UltraFormattedLinkLabel : UltraControlBase
	{
		internal void OnAppStyleChanged()
		{
			this.Invalidate();
		}
	}

	/// <summary>The editor that edits formatted text.</summary>
	public class FormattedLinkEditor
	{
	}

	/// <summary>An element showing formatted text.</summary>
	public class FormattedTextUIElement : UIElement
	{
		public FormattedTextUIElement( UIElement parent )
			: base( parent )
		{
		}
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>The Misc controls' own helpers; they hand on to Infragistics.Win.Utilities.</summary>
	internal static class Utilities
	{
		public static Control GetParent( Control control ) { return Infragistics.Win.Utilities.GetParent( control ); }
		public static void VerifyIsValidEnum( Type enumType, int value ) { Infragistics.Win.Utilities.VerifyIsValidEnum( enumType, value ); }
		public static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop ) { return Infragistics.Win.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, prop ); }
		public static double Round( double value, bool toEven ) { return Infragistics.Win.Utilities.Round( value, toEven ); }
		public static void FocusControl( Control control ) { Infragistics.Win.Utilities.FocusControl( control ); }
		public static Infragistics.Shared.UltraLicense ValidateLicense( Type type, object instance ) { return Infragistics.Win.Utilities.ValidateLicense( type, instance ); }
	}
}

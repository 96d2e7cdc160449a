// Stand-in for the missing core of the control library: shared enums, helpers, interfaces and component bases of Infragistics.Win.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public enum GradientStyle
	{
		Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular,
		VerticalBump, HorizontalBump, VerticalWithGlassTop50, VerticalRaised, HorizontalRaised, RadialIn, RadialOut, LeftToRight, TopToBottom,
		GlassTop20, GlassTop37, GlassTop50, GlassBottom20, GlassBottom37, GlassBottom50, GlassLeft20, GlassLeft37, GlassLeft50,
		GlassRight20, GlassRight37, GlassRight50, GlassTop20Bright, GlassTop37Bright, GlassTop50Bright, GlassBottom20Bright,
		GlassBottom37Bright, GlassBottom50Bright, GlassLeft20Bright, GlassLeft37Bright, GlassLeft50Bright, GlassRight20Bright,
		GlassRight37Bright, GlassRight50Bright, GlassLeftToRightMirrorRelative, GlassTopToBottomMirrorRelative,
		GlassRightToLeftMirrorRelative, GlassBottomToTopMirrorRelative
	}

	public enum GradientAlignment { Default, Element, Client, Container, Control, Form }

	public enum BackHatchStyle { Default, None, Horizontal, Vertical, Cross, ForwardDiagonal, BackwardDiagonal, DiagonalCross }

	public enum ImageBackgroundOrigin { Default, Relative, Client, Container, Form }

	public enum ImageBackgroundStyle { Default, Tiled, Centered, Stretched }

	public enum TextPlacement { Default, LeftOfImage, RightOfImage, AboveImage, BelowImage }

	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath, CharacterWithLineLimit, EllipsisCharacterWithLineLimit }

	public enum ColorRenderMode { Color, GrayScale, Monochrome }

	public enum AlphaBlendMode { Optimized, Standard, Disabled }

	public enum TextRenderingMode { Default, GDI, GDIPlus }

	public enum SystemColor { Highlight, HighlightText, ControlText, Control }

	public enum MsTheme { Unknown, Classic, Blue, Olive, Silver, Royale, Aero }

	[Flags]
	public enum ButtonUIState { Normal = 0, HotTracked = 1, Pressed = 2, Disabled = 4 }

	[Flags]
	public enum ControlUIState { Normal = 0, HotTracked = 1, EditMode = 2, Disabled = 4 }

	[Flags]
	public enum FormattedTextUIState { Normal = 0, HotTracked = 1, Pressed = 2 }

	public enum FormattedTextLinkStatus { NoLink, HasLink, IsLink }

	public enum UIElementButtonState { StateButtonUp, StateButtonDown, MouseOver, MouseDownAndOver, MouseDownNotOver }

	public enum UltraComponentPropIds { Visible = 1, Enabled, Cursor }

	public enum UltraControlPropIds
	{
		AlphaBlendEnabled = 1, AlphaBlendMode, CreationFilter, CursorFilter, DrawFilter, FlatMode, SupportThemes, TextRenderingMode,
		UseFlatMode, UseOsThemes
	}

	/// <summary>Which way a value goes through an editor's data filter.</summary>
	public enum ConversionDirection { EditorToDisplay, DisplayToEditor, EditorToOwner, OwnerToEditor }

	/// <summary>Marks the COM category of a component.</summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class ComCategoryAttribute : Attribute
	{
		public ComCategoryAttribute()
		{
		}
	}

	/// <summary>A component that is told when the user's system settings change.</summary>
	public interface IHandleUserPreferenceChanged
	{
		void OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e );
	}

	public interface IUIElementDrawFilter { }
	public interface IUIElementCreationFilter { }
	public interface IUIElementCursorFilter { }
	public interface ISelectionManager { }

	/// <summary>What a control offers its elements.</summary>
	public interface IUltraControl
	{
		IUIElementDrawFilter DrawFilter { get; }
		IUIElementCreationFilter CreationFilter { get; }
		IUIElementCursorFilter CursorFilter { get; }
		ISelectionManager SelectionManager { get; }
		bool IsFlatMode { get; }
		bool SupportThemes { get; }
		Cursor DefaultCursor { get; }
		void FireMouseEnterElement( UIElementEventArgs e );
		void FireMouseLeaveElement( UIElementEventArgs e );
		ComponentRole ComponentRole { get; }
	}

	/// <summary>Something that can be shown in a popup and closed again.</summary>
	public interface IPopupItem
	{
		void Show( PopupInfo popupInfo );
		void Close();
		bool IsDisplayed { get; }
		event EventHandler Closed;
	}

	public interface IPopupItemProvider
	{
		IPopupItem GetPopupItem( string key );
	}

	/// <summary>Where and for whom a popup is shown.</summary>
	public class PopupInfo
	{
		private readonly object owner;

		public PopupInfo( object owner )
		{
			this.owner = owner;
		}

		public object Owner { get { return this.owner; } }
		public bool AlignRight { get; set; }
		public Point PreferredLocation { get; set; }
		public Rectangle ExclusionRect { get; set; }
		public Control SourceControl { get; set; }
	}

	/// <summary>Base of the editors that edit a value inside an owner such as a grid cell.</summary>
	public abstract partial class EmbeddableEditorBase
	{
	}

	/// <summary>Base of the owners of embeddable editors.</summary>
	public abstract partial class EmbeddableEditorOwnerBase
	{
		public virtual object GetExternalContext( object ownerContext )
		{
			return ownerContext;
		}
	}

	/// <summary>Brushes and colours kept while drawing.</summary>
	public interface IDrawCache
	{
		Brush GetBackBrush( Color color );
		HatchBrush GetHatchBrush( HatchStyle hatchStyle, Color foreColor, Color backColor );
		Color GetNearestBackColor( Color color );
	}

	public class DrawCache : IDrawCache
	{
		public static Color MonochromeForeColor { get { return Color.Black; } }

		public bool IsPrint { get; set; }

		public Brush GetBackBrush( Color color )
		{
			return new SolidBrush( color );
		}

		public HatchBrush GetHatchBrush( HatchStyle hatchStyle, Color foreColor, Color backColor )
		{
			return new HatchBrush( hatchStyle, foreColor, backColor );
		}

		public Color GetNearestBackColor( Color color )
		{
			return color;
		}
	}

	/// <summary>Operating-system theme information. The stand-in draws no themed parts.</summary>
	public static class XPThemes
	{
		public static bool IsThemeActive { get { return false; } }

		public static ThemedPart Button { get { return new ThemedPart(); } }

		/// <summary>The themed trackbar parts; with no theme active nothing is drawn themed.</summary>
		public static class TrackBar
		{
			public static bool DrawTrack( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect )
			{
				return false;
			}
		}

		public class ThemedPart
		{
			public Color GetThemeSystemColor( SystemColor color )
			{
				return color == SystemColor.Highlight ? SystemColors.Highlight : color == SystemColor.HighlightText ? SystemColors.HighlightText :
					color == SystemColor.ControlText ? SystemColors.ControlText : SystemColors.Control;
			}
		}
	}

	/// <summary>Helpers of Infragistics.Win.</summary>
	public static class Utilities
	{
		private static bool? isHighContrast;

		public static bool NeedRefreshHighContrast
		{
			set { if ( value ) isHighContrast = null; }
		}

		public static bool IsHighContrast
		{
			get
			{
				if ( isHighContrast == null )
					isHighContrast = SystemInformation.HighContrast;
				return isHighContrast.Value;
			}
		}

		/// <summary>The colour with its system-colour identity removed, keeping its value.</summary>
		public static Color GetNonSystemColor( Color color )
		{
			return color.IsSystemColor ? Color.FromArgb( color.ToArgb() ) : color;
		}

		public static object GetWeakReferenceTarget( WeakReference reference )
		{
			return reference == null ? null : reference.Target;
		}

		public static Control GetParent( Control control )
		{
			return control == null ? null : control.Parent;
		}

		public static void VerifyEnumIsValid( Enum value, string propertyName )
		{
			if ( !Enum.IsDefined( value.GetType(), value ) )
				throw new InvalidEnumArgumentException( propertyName, Convert.ToInt32( value ), value.GetType() );
		}

		public static void VerifyIsValidEnum( Type enumType, int value )
		{
			if ( !Enum.IsDefined( enumType, value ) )
				throw new InvalidEnumArgumentException( "value", value, enumType );
		}

		/// <summary>True when the property is requested and not yet set.</summary>
		public static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop )
		{
			return ( requestedProps & prop ) != 0 && !appearance.HasPropertyBeenSet( prop );
		}

		/// <summary>The value rounded to a whole number: halves away from zero, or to even when asked.</summary>
		public static double Round( double value, bool toEven )
		{
			return Math.Round( value, toEven ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero );
		}

		public static SolidBrush CreateSolidBrush( Color color )
		{
			return new SolidBrush( color );
		}

		public static void FocusControl( Control control )
		{
			control.Focus();
		}

		/// <summary>True when the control's form is the active form.</summary>
		public static bool IsControlOnActiveForm( Control control )
		{
			Form form = control == null ? null : control.FindForm();
			return form != null && form == Form.ActiveForm;
		}

		/// <summary>Validates the licence of a licensed component through its LicenseProvider.</summary>
		public static UltraLicense ValidateLicense( Type type, object instance )
		{
			return (UltraLicense)LicenseManager.Validate( type, instance );
		}
	}

	/// <summary>A component that application styling can style.</summary>
	public abstract class UltraStylableComponent : Component
	{
		private ComponentRole componentRole;

		public event PropertyChangedEventHandler PropertyChanged;

		public ComponentRole ComponentRole
		{
			get
			{
				if ( this.componentRole == null )
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected virtual ComponentRole CreateComponentRole()
		{
			return null;
		}

		protected void NotifyPropChange( object propId )
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ( handler != null )
				handler( this, new PropertyChangedEventArgs( new PropChangeInfo( this, propId, null ) ) );
		}
	}
}

namespace Infragistics.Win.Accessibility { }
namespace Infragistics.Win.Design { }
namespace Infragistics.Win.UIElementDrawFilters { }
namespace Infragistics.Win.UltraWinTree { }

/// <summary>Names the component a class is built as, in the assembly identity strings of AssemblyRef.</summary>
[System.AttributeUsage( System.AttributeTargets.Class )]
internal sealed class AssemblyRefAttribute : System.Attribute
{
	private readonly string componentName;

	public AssemblyRefAttribute( string componentName )
	{
		this.componentName = componentName;
	}

	public string ComponentName { get { return this.componentName; } }
}

namespace Infragistics.Win
{
	/// <summary>How the mouse pans a control's contents.</summary>
	public enum MousePanning { Default }

	/// <summary>An integer setting that may be left at its default.</summary>
	public struct DefaultableInteger
	{
		private readonly int value;
		private readonly bool isSet;

		public static readonly DefaultableInteger Default = new DefaultableInteger();

		public DefaultableInteger( int value )
		{
			this.value = value;
			this.isSet = true;
		}

		public bool IsDefault { get { return !this.isSet; } }
		public int Value { get { return this.value; } }

		public static implicit operator DefaultableInteger( int value ) { return new DefaultableInteger( value ); }
		public static explicit operator int( DefaultableInteger value ) { return value.value; }
		public static bool operator ==( DefaultableInteger a, DefaultableInteger b ) { return a.isSet == b.isSet && a.value == b.value; }
		public static bool operator !=( DefaultableInteger a, DefaultableInteger b ) { return !( a == b ); }
		public override bool Equals( object obj ) { return obj is DefaultableInteger && this == (DefaultableInteger)obj; }
		public override int GetHashCode() { return this.isSet ? this.value : int.MinValue; }
		public override string ToString() { return this.isSet ? this.value.ToString() : "Default"; }
	}

	/// <summary>A component that offers an image list.</summary>
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}
}

namespace Infragistics.Win.UltraImageEditor
{
	public class AfterImageEditedEventArgs : EventArgs { }
	public class BeforeImageEditedEventArgs : EventArgs { }
	public class ColorSelectedEventArgs : EventArgs { }
	public class DrawingFontChangedEventArgs : EventArgs { }
	public class DuringImageEditEventArgs : EventArgs { }
	public class MouseVirtualPositionChangedEventArgs : EventArgs { }
}

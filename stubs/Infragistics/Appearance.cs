// Stand-in for the missing core of the control library: appearances (colours, font, alignment) and the enums they use.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum Alpha { Default, UseAlphaLevel, Opaque, Transparent }

	public enum HAlign { Default, Left, Center, Right }

	public enum VAlign { Default, Top, Middle, Bottom }

	public enum UIElementBorderStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded4 }

	/// <summary>The properties of an appearance, as flags.</summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		BackColor = 1L << 0, BackColor2 = 1L << 1, BackGradientStyle = 1L << 2, BackGradientAlignment = 1L << 3,
		BackHatchStyle = 1L << 4, BackColorAlpha = 1L << 5, BorderColor = 1L << 6, BorderColor2 = 1L << 7,
		BorderAlpha = 1L << 8, ForeColor = 1L << 9, ForeColorDisabled = 1L << 10, Cursor = 1L << 11,
		FontBold = 1L << 12, FontItalic = 1L << 13, FontName = 1L << 14, FontSize = 1L << 15,
		FontStrikeout = 1L << 16, FontUnderline = 1L << 17, Image = 1L << 18, ImageAlpha = 1L << 19,
		ImageBackground = 1L << 20, ImageHAlign = 1L << 21, ImageVAlign = 1L << 22, TextHAlign = 1L << 23,
		TextVAlign = 1L << 24, TextTrimming = 1L << 25, AlphaLevel = 1L << 26, ThemedElementAlpha = 1L << 27,
		ImageBackgroundStyle = 1L << 28, ImageBackgroundOrigin = 1L << 29, ImageBackgroundAlpha = 1L << 30,
		ImageBackgroundStretchMargins = 1L << 31,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		AllRender = ( 1L << 32 ) - 1
	}

	/// <summary>The font part of an appearance: each setting left at its default keeps the control's own font.</summary>
	public class FontData : SubObjectBase
	{
		private DefaultableBoolean bold, italic, underline, strikeout;
		private string name;
		private float sizeInPoints;
		private Font resolvedFrom, resolved;

		public DefaultableBoolean Bold { get { return this.bold; } set { this.Set( ref this.bold, value, AppearancePropFlags.FontBold ); } }
		public DefaultableBoolean Italic { get { return this.italic; } set { this.Set( ref this.italic, value, AppearancePropFlags.FontItalic ); } }
		public DefaultableBoolean Underline { get { return this.underline; } set { this.Set( ref this.underline, value, AppearancePropFlags.FontUnderline ); } }
		public DefaultableBoolean Strikeout { get { return this.strikeout; } set { this.Set( ref this.strikeout, value, AppearancePropFlags.FontStrikeout ); } }
		public string Name { get { return this.name; } set { this.Set( ref this.name, value, AppearancePropFlags.FontName ); } }
		public float SizeInPoints { get { return this.sizeInPoints; } set { this.Set( ref this.sizeInPoints, value, AppearancePropFlags.FontSize ); } }

		public string BoldAsString { get { return this.Bold.ToString(); } set { this.Bold = ParseBoolean( value ); } }
		public string ItalicAsString { get { return this.Italic.ToString(); } set { this.Italic = ParseBoolean( value ); } }
		public string UnderlineAsString { get { return this.Underline.ToString(); } set { this.Underline = ParseBoolean( value ); } }
		public string StrikeoutAsString { get { return this.Strikeout.ToString(); } set { this.Strikeout = ParseBoolean( value ); } }

		public bool ShouldSerialize()
		{
			return this.bold != DefaultableBoolean.Default || this.italic != DefaultableBoolean.Default ||
				this.underline != DefaultableBoolean.Default || this.strikeout != DefaultableBoolean.Default ||
				!string.IsNullOrEmpty( this.name ) || this.sizeInPoints > 0;
		}

		public void Reset()
		{
			this.Bold = this.Italic = this.Underline = this.Strikeout = DefaultableBoolean.Default;
			this.Name = null;
			this.SizeInPoints = 0;
		}

		/// <summary>The control's font with the settings of this font data applied.</summary>
		internal Font Resolve( Font baseFont )
		{
			if ( !this.ShouldSerialize() || baseFont == null )
				return baseFont;
			if ( this.resolved != null && this.resolvedFrom == baseFont )
				return this.resolved;
			FontStyle style = Apply( Apply( Apply( Apply( baseFont.Style, this.bold, FontStyle.Bold ), this.italic, FontStyle.Italic ),
				this.underline, FontStyle.Underline ), this.strikeout, FontStyle.Strikeout );
			string family = string.IsNullOrEmpty( this.name ) ? baseFont.FontFamily.Name : this.name;
			float size = this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;
			this.resolvedFrom = baseFont;
			this.resolved = new Font( family, size, style, GraphicsUnit.Point );
			return this.resolved;
		}

		private static FontStyle Apply( FontStyle style, DefaultableBoolean setting, FontStyle flag )
		{
			if ( setting == DefaultableBoolean.True )
				return style | flag;
			if ( setting == DefaultableBoolean.False )
				return style & ~flag;
			return style;
		}

		internal static DefaultableBoolean ParseBoolean( string value )
		{
			return string.IsNullOrEmpty( value ) ? DefaultableBoolean.Default : (DefaultableBoolean)Enum.Parse( typeof( DefaultableBoolean ), value, true );
		}

		private void Set<T>( ref T field, T value, AppearancePropFlags prop )
		{
			if ( object.Equals( field, value ) )
				return;
			field = value;
			this.resolved = null;
			this.NotifyPropChange( prop );
		}
	}

	/// <summary>The look of a control or item: colours, font, alignment and image. A value left unset keeps the control's own.</summary>
	public abstract class AppearanceBase : SubObjectBase
	{
		private readonly FontData fontData = new FontData();
		private Color backColor, backColor2, foreColor, foreColorDisabled, borderColor, borderColor2;
		private Alpha backColorAlpha, borderAlpha, imageAlpha;
		private HAlign textHAlign, imageHAlign;
		private VAlign textVAlign, imageVAlign;
		private object image;
		private Cursor cursor;

		protected AppearanceBase()
		{
			this.fontData.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		public FontData FontData { get { return this.fontData; } }
		public Color BackColor { get { return this.backColor; } set { this.Set( ref this.backColor, value, AppearancePropFlags.BackColor ); } }
		public Color BackColor2 { get { return this.backColor2; } set { this.Set( ref this.backColor2, value, AppearancePropFlags.BackColor2 ); } }
		public Color ForeColor { get { return this.foreColor; } set { this.Set( ref this.foreColor, value, AppearancePropFlags.ForeColor ); } }
		public Color ForeColorDisabled { get { return this.foreColorDisabled; } set { this.Set( ref this.foreColorDisabled, value, AppearancePropFlags.ForeColorDisabled ); } }
		public Color BorderColor { get { return this.borderColor; } set { this.Set( ref this.borderColor, value, AppearancePropFlags.BorderColor ); } }
		public Color BorderColor2 { get { return this.borderColor2; } set { this.Set( ref this.borderColor2, value, AppearancePropFlags.BorderColor2 ); } }
		public Alpha BackColorAlpha { get { return this.backColorAlpha; } set { this.Set( ref this.backColorAlpha, value, AppearancePropFlags.BackColorAlpha ); } }
		public Alpha BorderAlpha { get { return this.borderAlpha; } set { this.Set( ref this.borderAlpha, value, AppearancePropFlags.BorderAlpha ); } }
		public Alpha ImageAlpha { get { return this.imageAlpha; } set { this.Set( ref this.imageAlpha, value, AppearancePropFlags.ImageAlpha ); } }
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.Set( ref this.textHAlign, value, AppearancePropFlags.TextHAlign ); } }
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.Set( ref this.textVAlign, value, AppearancePropFlags.TextVAlign ); } }
		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.Set( ref this.imageHAlign, value, AppearancePropFlags.ImageHAlign ); } }
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.Set( ref this.imageVAlign, value, AppearancePropFlags.ImageVAlign ); } }
		public string TextHAlignAsString { get { return this.TextHAlign.ToString(); } set { this.TextHAlign = (HAlign)Enum.Parse( typeof( HAlign ), value, true ); } }
		public string TextVAlignAsString { get { return this.TextVAlign.ToString(); } set { this.TextVAlign = (VAlign)Enum.Parse( typeof( VAlign ), value, true ); } }
		public object Image { get { return this.image; } set { this.Set( ref this.image, value, AppearancePropFlags.Image ); } }
		public Cursor Cursor { get { return this.cursor; } set { this.Set( ref this.cursor, value, AppearancePropFlags.Cursor ); } }

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange.PropId, propChange );
		}

		private void Set<T>( ref T field, T value, AppearancePropFlags prop )
		{
			if ( object.Equals( field, value ) )
				return;
			field = value;
			this.NotifyPropChange( prop );
		}

		#region Handing an appearance on to a WinForms control

		/// <summary>Moves the change handler from the old appearance to the new one and returns the new one.</summary>
		internal static AppearanceBase Link( AppearanceBase old, AppearanceBase value, SubObjectPropChangeEventHandler handler )
		{
			if ( old != null )
				old.SubObjectPropChanged -= handler;
			if ( value != null )
				value.SubObjectPropChanged += handler;
			return value;
		}

		internal static Font ResolveFont( AppearanceBase appearance, Font font )
		{
			return appearance == null ? font : appearance.FontData.Resolve( font );
		}

		internal static Color ResolveForeColor( AppearanceBase appearance, Color color )
		{
			return appearance == null || appearance.ForeColor.IsEmpty ? color : appearance.ForeColor;
		}

		internal static Color ResolveBackColor( AppearanceBase appearance, Color color )
		{
			if ( appearance == null )
				return color;
			if ( appearance.BackColorAlpha == Alpha.Transparent )
				return Color.Transparent;
			return appearance.BackColor.IsEmpty ? color : appearance.BackColor;
		}

		internal static ContentAlignment ResolveTextAlign( AppearanceBase appearance, ContentAlignment align )
		{
			if ( appearance == null || ( appearance.TextHAlign == HAlign.Default && appearance.TextVAlign == VAlign.Default ) )
				return align;
			int column = appearance.TextHAlign == HAlign.Center ? 1 : appearance.TextHAlign == HAlign.Right ? 2 : 0;
			int row = appearance.TextVAlign == VAlign.Top ? 0 : appearance.TextVAlign == VAlign.Bottom ? 2 : 1;
			// ContentAlignment runs TopLeft = 1, TopCenter = 2, TopRight = 4, MiddleLeft = 16, ... BottomRight = 1024.
			return (ContentAlignment)( 1 << ( row * 4 + column ) );
		}

		/// <summary>Draws a border of the given style, in the given colour where the style has one.</summary>
		internal static void DrawBorder( Graphics g, Rectangle rect, UIElementBorderStyle style, Color color )
		{
			if ( color.IsEmpty )
				color = SystemColors.ControlDark;
			switch ( style )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
					ControlPaint.DrawBorder( g, rect, color, ButtonBorderStyle.Solid ); break;
				case UIElementBorderStyle.Dashed: ControlPaint.DrawBorder( g, rect, color, ButtonBorderStyle.Dashed ); break;
				case UIElementBorderStyle.Dotted: ControlPaint.DrawBorder( g, rect, color, ButtonBorderStyle.Dotted ); break;
				case UIElementBorderStyle.Inset: ControlPaint.DrawBorder3D( g, rect, Border3DStyle.Sunken ); break;
				case UIElementBorderStyle.InsetSoft: ControlPaint.DrawBorder3D( g, rect, Border3DStyle.SunkenOuter ); break;
				case UIElementBorderStyle.Raised: ControlPaint.DrawBorder3D( g, rect, Border3DStyle.Raised ); break;
				case UIElementBorderStyle.RaisedSoft: ControlPaint.DrawBorder3D( g, rect, Border3DStyle.RaisedInner ); break;
				case UIElementBorderStyle.Etched: ControlPaint.DrawBorder3D( g, rect, Border3DStyle.Etched ); break;
			}
		}

		#endregion
	}

	/// <summary>An appearance that a control or item owns or shares.</summary>
	public class Appearance : AppearanceBase
	{
		private string key;

		public Appearance()
		{
		}

		public Appearance( string key )
		{
			this.key = key;
		}

		public string Key { get { return this.key; } set { this.key = value; } }
	}

	/// <summary>How a check box or radio button glyph is drawn.</summary>
	public class GlyphInfoBase
	{
		private readonly string name;

		internal GlyphInfoBase( string name )
		{
			this.name = name;
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	/// <summary>The parameters an element draws with.</summary>
	public partial struct UIElementDrawParams
	{
		private static readonly GlyphInfoBase office2007CheckBox = new GlyphInfoBase( "Office2007CheckBox" );
		private static readonly GlyphInfoBase standardCheckBox = new GlyphInfoBase( "StandardCheckBox" );
		private static readonly GlyphInfoBase office2007RadioButton = new GlyphInfoBase( "Office2007RadioButton" );
		private static readonly GlyphInfoBase standardRadioButton = new GlyphInfoBase( "StandardRadioButton" );

		public static GlyphInfoBase Office2007CheckBoxGlyphInfo { get { return office2007CheckBox; } }
		public static GlyphInfoBase StandardCheckBoxGlyphInfo { get { return standardCheckBox; } }
		public static GlyphInfoBase Office2007RadioButtonGlyphInfo { get { return office2007RadioButton; } }
		public static GlyphInfoBase StandardRadioButtonGlyphInfo { get { return standardRadioButton; } }
	}
}

// Stand-in for the missing core of the control library: appearances (colours, font, alignment) and the enums they use.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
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
		ImageBackgroundStretchMargins = 1L << 31, BackColorDisabled = 1L << 32, BorderColor3DBase = 1L << 33,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		AllRender = ( 1L << 34 ) - 1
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
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private BackHatchStyle backHatchStyle;
		private TextTrimming textTrimming;
		private Image imageBackground;
		private ImageBackgroundStyle imageBackgroundStyle;
		private ImageBackgroundOrigin imageBackgroundOrigin;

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
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.Set( ref this.backGradientStyle, value, AppearancePropFlags.BackGradientStyle ); } }
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.Set( ref this.backGradientAlignment, value, AppearancePropFlags.BackGradientAlignment ); } }
		public BackHatchStyle BackHatchStyle { get { return this.backHatchStyle; } set { this.Set( ref this.backHatchStyle, value, AppearancePropFlags.BackHatchStyle ); } }
		public TextTrimming TextTrimming { get { return this.textTrimming; } set { this.Set( ref this.textTrimming, value, AppearancePropFlags.TextTrimming ); } }
		public Image ImageBackground { get { return this.imageBackground; } set { this.Set( ref this.imageBackground, value, AppearancePropFlags.ImageBackground ); } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.imageBackgroundStyle; } set { this.Set( ref this.imageBackgroundStyle, value, AppearancePropFlags.ImageBackgroundStyle ); } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.imageBackgroundOrigin; } set { this.Set( ref this.imageBackgroundOrigin, value, AppearancePropFlags.ImageBackgroundOrigin ); } }

		/// <summary>Copies into the data each requested property this appearance sets, and takes it off the request.</summary>
		public void MergeData( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags r = requestedProps;
			if ( this.Take( ref r, AppearancePropFlags.BackColor, !this.backColor.IsEmpty ) ) data.BackColor = this.backColor;
			if ( this.Take( ref r, AppearancePropFlags.BackColor2, !this.backColor2.IsEmpty ) ) data.BackColor2 = this.backColor2;
			if ( this.Take( ref r, AppearancePropFlags.BackColorAlpha, this.backColorAlpha != Alpha.Default ) ) data.BackColorAlpha = this.backColorAlpha;
			if ( this.Take( ref r, AppearancePropFlags.BackGradientStyle, this.backGradientStyle != GradientStyle.Default ) ) data.BackGradientStyle = this.backGradientStyle;
			if ( this.Take( ref r, AppearancePropFlags.BackGradientAlignment, this.backGradientAlignment != GradientAlignment.Default ) ) data.BackGradientAlignment = this.backGradientAlignment;
			if ( this.Take( ref r, AppearancePropFlags.BackHatchStyle, this.backHatchStyle != BackHatchStyle.Default ) ) data.BackHatchStyle = this.backHatchStyle;
			if ( this.Take( ref r, AppearancePropFlags.BorderColor, !this.borderColor.IsEmpty ) ) data.BorderColor = this.borderColor;
			if ( this.Take( ref r, AppearancePropFlags.BorderColor2, !this.borderColor2.IsEmpty ) ) data.BorderColor2 = this.borderColor2;
			if ( this.Take( ref r, AppearancePropFlags.BorderAlpha, this.borderAlpha != Alpha.Default ) ) data.BorderAlpha = this.borderAlpha;
			if ( this.Take( ref r, AppearancePropFlags.ForeColor, !this.foreColor.IsEmpty ) ) data.ForeColor = this.foreColor;
			if ( this.Take( ref r, AppearancePropFlags.ForeColorDisabled, !this.foreColorDisabled.IsEmpty ) ) data.ForeColorDisabled = this.foreColorDisabled;
			if ( this.Take( ref r, AppearancePropFlags.Cursor, this.cursor != null ) ) data.Cursor = this.cursor;
			if ( this.Take( ref r, AppearancePropFlags.Image, this.image != null ) ) data.Image = this.image;
			if ( this.Take( ref r, AppearancePropFlags.ImageAlpha, this.imageAlpha != Alpha.Default ) ) data.ImageAlpha = this.imageAlpha;
			if ( this.Take( ref r, AppearancePropFlags.ImageHAlign, this.imageHAlign != HAlign.Default ) ) data.ImageHAlign = this.imageHAlign;
			if ( this.Take( ref r, AppearancePropFlags.ImageVAlign, this.imageVAlign != VAlign.Default ) ) data.ImageVAlign = this.imageVAlign;
			if ( this.Take( ref r, AppearancePropFlags.ImageBackground, this.imageBackground != null ) ) data.ImageBackground = this.imageBackground;
			if ( this.Take( ref r, AppearancePropFlags.ImageBackgroundStyle, this.imageBackgroundStyle != ImageBackgroundStyle.Default ) ) data.ImageBackgroundStyle = this.imageBackgroundStyle;
			if ( this.Take( ref r, AppearancePropFlags.ImageBackgroundOrigin, this.imageBackgroundOrigin != ImageBackgroundOrigin.Default ) ) data.ImageBackgroundOrigin = this.imageBackgroundOrigin;
			if ( this.Take( ref r, AppearancePropFlags.TextHAlign, this.textHAlign != HAlign.Default ) ) data.TextHAlign = this.textHAlign;
			if ( this.Take( ref r, AppearancePropFlags.TextVAlign, this.textVAlign != VAlign.Default ) ) data.TextVAlign = this.textVAlign;
			if ( this.Take( ref r, AppearancePropFlags.TextTrimming, this.textTrimming != TextTrimming.Default ) ) data.TextTrimming = this.textTrimming;
			if ( this.Take( ref r, AppearancePropFlags.FontBold, this.fontData.Bold != DefaultableBoolean.Default ) ) data.FontData.Bold = this.fontData.Bold;
			if ( this.Take( ref r, AppearancePropFlags.FontItalic, this.fontData.Italic != DefaultableBoolean.Default ) ) data.FontData.Italic = this.fontData.Italic;
			if ( this.Take( ref r, AppearancePropFlags.FontUnderline, this.fontData.Underline != DefaultableBoolean.Default ) ) data.FontData.Underline = this.fontData.Underline;
			if ( this.Take( ref r, AppearancePropFlags.FontStrikeout, this.fontData.Strikeout != DefaultableBoolean.Default ) ) data.FontData.Strikeout = this.fontData.Strikeout;
			if ( this.Take( ref r, AppearancePropFlags.FontName, !string.IsNullOrEmpty( this.fontData.Name ) ) ) data.FontData.Name = this.fontData.Name;
			if ( this.Take( ref r, AppearancePropFlags.FontSize, this.fontData.SizeInPoints > 0 ) ) data.FontData.SizeInPoints = this.fontData.SizeInPoints;
			requestedProps = r;
		}

		private bool Take( ref AppearancePropFlags requested, AppearancePropFlags prop, bool isSet )
		{
			if ( !isSet || ( requested & prop ) == 0 )
				return false;
			requested &= ~prop;
			return true;
		}

		/// <summary>Sets every property back to its default.</summary>
		public virtual void Reset()
		{
			this.BackColor = this.BackColor2 = this.ForeColor = this.ForeColorDisabled = this.BorderColor = this.BorderColor2 = Color.Empty;
			this.BackColorAlpha = this.BorderAlpha = this.ImageAlpha = Alpha.Default;
			this.TextHAlign = this.ImageHAlign = HAlign.Default;
			this.TextVAlign = this.ImageVAlign = VAlign.Default;
			this.Image = null;
			this.Cursor = null;
			this.BackGradientStyle = GradientStyle.Default;
			this.BackGradientAlignment = GradientAlignment.Default;
			this.BackHatchStyle = BackHatchStyle.Default;
			this.TextTrimming = TextTrimming.Default;
			this.ImageBackground = null;
			this.ImageBackgroundStyle = ImageBackgroundStyle.Default;
			this.ImageBackgroundOrigin = ImageBackgroundOrigin.Default;
			this.fontData.Reset();
		}

		/// <summary>A new appearance with this one's settings.</summary>
		public AppearanceBase Clone()
		{
			Appearance clone = new Appearance();
			clone.BackColor = this.backColor; clone.BackColor2 = this.backColor2; clone.ForeColor = this.foreColor;
			clone.ForeColorDisabled = this.foreColorDisabled; clone.BorderColor = this.borderColor; clone.BorderColor2 = this.borderColor2;
			clone.BackColorAlpha = this.backColorAlpha; clone.BorderAlpha = this.borderAlpha; clone.ImageAlpha = this.imageAlpha;
			clone.TextHAlign = this.textHAlign; clone.ImageHAlign = this.imageHAlign; clone.TextVAlign = this.textVAlign; clone.ImageVAlign = this.imageVAlign;
			clone.Image = this.image; clone.Cursor = this.cursor; clone.BackGradientStyle = this.backGradientStyle;
			clone.BackGradientAlignment = this.backGradientAlignment; clone.BackHatchStyle = this.backHatchStyle; clone.TextTrimming = this.textTrimming;
			clone.ImageBackground = this.imageBackground; clone.ImageBackgroundStyle = this.imageBackgroundStyle; clone.ImageBackgroundOrigin = this.imageBackgroundOrigin;
			clone.FontData.Bold = this.fontData.Bold; clone.FontData.Italic = this.fontData.Italic; clone.FontData.Underline = this.fontData.Underline;
			clone.FontData.Strikeout = this.fontData.Strikeout; clone.FontData.Name = this.fontData.Name; clone.FontData.SizeInPoints = this.fontData.SizeInPoints;
			return clone;
		}

		/// <summary>True when any property is set.</summary>
		public bool ShouldSerialize()
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.MergeData( ref data, ref flags );
			return flags != AppearancePropFlags.AllRender;
		}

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

	/// <summary>Margins of a stretched background image that are not stretched.</summary>
	public class ImageBackgroundStretchMargins
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public bool IsEmpty { get { return this.Left == 0 && this.Top == 0 && this.Right == 0 && this.Bottom == 0; } }
	}

	/// <summary>The resolved look of an element: each property, and which of them have been set.</summary>
	public struct AppearanceData
	{
		private AppearancePropFlags setProps;
		private FontData fontData;
		private Color backColor, backColor2, borderColor, borderColor2, foreColor, foreColorDisabled, backColorDisabled, borderColor3DBase;
		private Alpha backColorAlpha, borderAlpha, imageAlpha, imageBackgroundAlpha, themedElementAlpha;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private BackHatchStyle backHatchStyle;
		private Cursor cursor;
		private object image;
		private HAlign imageHAlign, textHAlign;
		private VAlign imageVAlign, textVAlign;
		private Image imageBackground;
		private ImageBackgroundOrigin imageBackgroundOrigin;
		private ImageBackgroundStyle imageBackgroundStyle;
		private ImageBackgroundStretchMargins imageBackgroundStretchMargins;
		private TextTrimming textTrimming;
		private short alphaLevel;

		public FontData FontData
		{
			get
			{
				if ( this.fontData == null )
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		public bool HasFontData { get { return this.fontData != null; } }

		public Color BackColor { get { return this.backColor; } set { this.backColor = value; this.setProps |= AppearancePropFlags.BackColor; } }
		public Color BackColor2 { get { return this.backColor2; } set { this.backColor2 = value; this.setProps |= AppearancePropFlags.BackColor2; } }
		public Color BorderColor { get { return this.borderColor; } set { this.borderColor = value; this.setProps |= AppearancePropFlags.BorderColor; } }
		public Color BorderColor2 { get { return this.borderColor2; } set { this.borderColor2 = value; this.setProps |= AppearancePropFlags.BorderColor2; } }
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; this.setProps |= AppearancePropFlags.ForeColor; } }
		public Color ForeColorDisabled { get { return this.foreColorDisabled; } set { this.foreColorDisabled = value; this.setProps |= AppearancePropFlags.ForeColorDisabled; } }
		public Color BackColorDisabled { get { return this.backColorDisabled; } set { this.backColorDisabled = value; this.setProps |= AppearancePropFlags.BackColorDisabled; } }
		public Color BorderColor3DBase { get { return this.borderColor3DBase; } set { this.borderColor3DBase = value; this.setProps |= AppearancePropFlags.BorderColor3DBase; } }
		public Alpha BackColorAlpha { get { return this.backColorAlpha; } set { this.backColorAlpha = value; this.setProps |= AppearancePropFlags.BackColorAlpha; } }
		public Alpha BorderAlpha { get { return this.borderAlpha; } set { this.borderAlpha = value; this.setProps |= AppearancePropFlags.BorderAlpha; } }
		public Alpha ImageAlpha { get { return this.imageAlpha; } set { this.imageAlpha = value; this.setProps |= AppearancePropFlags.ImageAlpha; } }
		public Alpha ImageBackgroundAlpha { get { return this.imageBackgroundAlpha; } set { this.imageBackgroundAlpha = value; this.setProps |= AppearancePropFlags.ImageBackgroundAlpha; } }
		public Alpha ThemedElementAlpha { get { return this.themedElementAlpha; } set { this.themedElementAlpha = value; this.setProps |= AppearancePropFlags.ThemedElementAlpha; } }
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.backGradientStyle = value; this.setProps |= AppearancePropFlags.BackGradientStyle; } }
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.backGradientAlignment = value; this.setProps |= AppearancePropFlags.BackGradientAlignment; } }
		public BackHatchStyle BackHatchStyle { get { return this.backHatchStyle; } set { this.backHatchStyle = value; this.setProps |= AppearancePropFlags.BackHatchStyle; } }
		public Cursor Cursor { get { return this.cursor; } set { this.cursor = value; this.setProps |= AppearancePropFlags.Cursor; } }
		public object Image { get { return this.image; } set { this.image = value; this.setProps |= AppearancePropFlags.Image; } }
		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.imageHAlign = value; this.setProps |= AppearancePropFlags.ImageHAlign; } }
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.imageVAlign = value; this.setProps |= AppearancePropFlags.ImageVAlign; } }
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; this.setProps |= AppearancePropFlags.TextHAlign; } }
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; this.setProps |= AppearancePropFlags.TextVAlign; } }
		public Image ImageBackground { get { return this.imageBackground; } set { this.imageBackground = value; this.setProps |= AppearancePropFlags.ImageBackground; } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.imageBackgroundOrigin; } set { this.imageBackgroundOrigin = value; this.setProps |= AppearancePropFlags.ImageBackgroundOrigin; } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.imageBackgroundStyle; } set { this.imageBackgroundStyle = value; this.setProps |= AppearancePropFlags.ImageBackgroundStyle; } }
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get { return this.imageBackgroundStretchMargins; } set { this.imageBackgroundStretchMargins = value; this.setProps |= AppearancePropFlags.ImageBackgroundStretchMargins; } }
		public TextTrimming TextTrimming { get { return this.textTrimming; } set { this.textTrimming = value; this.setProps |= AppearancePropFlags.TextTrimming; } }
		public short AlphaLevel { get { return this.alphaLevel; } set { this.alphaLevel = value; this.setProps |= AppearancePropFlags.AlphaLevel; } }

		public Color GetBackColor( bool enabled )
		{
			return this.backColor;
		}

		public Color GetBackColor2( bool enabled )
		{
			return this.backColor2;
		}

		public Image GetImageBackground( bool enabled )
		{
			return this.imageBackground;
		}

		/// <summary>True when each of the given properties has been set.</summary>
		public bool HasPropertyBeenSet( AppearancePropFlags props )
		{
			return ( this.SetProps & props ) == props;
		}

		private AppearancePropFlags SetProps
		{
			get
			{
				AppearancePropFlags set = this.setProps;
				if ( this.fontData != null )
				{
					if ( this.fontData.Bold != DefaultableBoolean.Default ) set |= AppearancePropFlags.FontBold;
					if ( this.fontData.Italic != DefaultableBoolean.Default ) set |= AppearancePropFlags.FontItalic;
					if ( this.fontData.Underline != DefaultableBoolean.Default ) set |= AppearancePropFlags.FontUnderline;
					if ( this.fontData.Strikeout != DefaultableBoolean.Default ) set |= AppearancePropFlags.FontStrikeout;
					if ( !string.IsNullOrEmpty( this.fontData.Name ) ) set |= AppearancePropFlags.FontName;
					if ( this.fontData.SizeInPoints > 0 ) set |= AppearancePropFlags.FontSize;
				}
				return set;
			}
		}

		/// <summary>Copies into the target each requested property the source has set, and takes it off the request.</summary>
		public static void Merge( ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags take = requestedProps & source.SetProps;
			if ( take == 0 )
				return;
			if ( ( take & AppearancePropFlags.BackColor ) != 0 ) target.BackColor = source.backColor;
			if ( ( take & AppearancePropFlags.BackColor2 ) != 0 ) target.BackColor2 = source.backColor2;
			if ( ( take & AppearancePropFlags.BorderColor ) != 0 ) target.BorderColor = source.borderColor;
			if ( ( take & AppearancePropFlags.BorderColor2 ) != 0 ) target.BorderColor2 = source.borderColor2;
			if ( ( take & AppearancePropFlags.ForeColor ) != 0 ) target.ForeColor = source.foreColor;
			if ( ( take & AppearancePropFlags.ForeColorDisabled ) != 0 ) target.ForeColorDisabled = source.foreColorDisabled;
			if ( ( take & AppearancePropFlags.BackColorDisabled ) != 0 ) target.BackColorDisabled = source.backColorDisabled;
			if ( ( take & AppearancePropFlags.BorderColor3DBase ) != 0 ) target.BorderColor3DBase = source.borderColor3DBase;
			if ( ( take & AppearancePropFlags.BackColorAlpha ) != 0 ) target.BackColorAlpha = source.backColorAlpha;
			if ( ( take & AppearancePropFlags.BorderAlpha ) != 0 ) target.BorderAlpha = source.borderAlpha;
			if ( ( take & AppearancePropFlags.ImageAlpha ) != 0 ) target.ImageAlpha = source.imageAlpha;
			if ( ( take & AppearancePropFlags.ImageBackgroundAlpha ) != 0 ) target.ImageBackgroundAlpha = source.imageBackgroundAlpha;
			if ( ( take & AppearancePropFlags.ThemedElementAlpha ) != 0 ) target.ThemedElementAlpha = source.themedElementAlpha;
			if ( ( take & AppearancePropFlags.BackGradientStyle ) != 0 ) target.BackGradientStyle = source.backGradientStyle;
			if ( ( take & AppearancePropFlags.BackGradientAlignment ) != 0 ) target.BackGradientAlignment = source.backGradientAlignment;
			if ( ( take & AppearancePropFlags.BackHatchStyle ) != 0 ) target.BackHatchStyle = source.backHatchStyle;
			if ( ( take & AppearancePropFlags.Cursor ) != 0 ) target.Cursor = source.cursor;
			if ( ( take & AppearancePropFlags.Image ) != 0 ) target.Image = source.image;
			if ( ( take & AppearancePropFlags.ImageHAlign ) != 0 ) target.ImageHAlign = source.imageHAlign;
			if ( ( take & AppearancePropFlags.ImageVAlign ) != 0 ) target.ImageVAlign = source.imageVAlign;
			if ( ( take & AppearancePropFlags.TextHAlign ) != 0 ) target.TextHAlign = source.textHAlign;
			if ( ( take & AppearancePropFlags.TextVAlign ) != 0 ) target.TextVAlign = source.textVAlign;
			if ( ( take & AppearancePropFlags.ImageBackground ) != 0 ) target.ImageBackground = source.imageBackground;
			if ( ( take & AppearancePropFlags.ImageBackgroundOrigin ) != 0 ) target.ImageBackgroundOrigin = source.imageBackgroundOrigin;
			if ( ( take & AppearancePropFlags.ImageBackgroundStyle ) != 0 ) target.ImageBackgroundStyle = source.imageBackgroundStyle;
			if ( ( take & AppearancePropFlags.ImageBackgroundStretchMargins ) != 0 ) target.ImageBackgroundStretchMargins = source.imageBackgroundStretchMargins;
			if ( ( take & AppearancePropFlags.TextTrimming ) != 0 ) target.TextTrimming = source.textTrimming;
			if ( ( take & AppearancePropFlags.AlphaLevel ) != 0 ) target.AlphaLevel = source.alphaLevel;
			if ( ( take & AppearancePropFlags.FontBold ) != 0 ) target.FontData.Bold = source.fontData.Bold;
			if ( ( take & AppearancePropFlags.FontItalic ) != 0 ) target.FontData.Italic = source.fontData.Italic;
			if ( ( take & AppearancePropFlags.FontUnderline ) != 0 ) target.FontData.Underline = source.fontData.Underline;
			if ( ( take & AppearancePropFlags.FontStrikeout ) != 0 ) target.FontData.Strikeout = source.fontData.Strikeout;
			if ( ( take & AppearancePropFlags.FontName ) != 0 ) target.FontData.Name = source.fontData.Name;
			if ( ( take & AppearancePropFlags.FontSize ) != 0 ) target.FontData.SizeInPoints = source.fontData.SizeInPoints;
			requestedProps &= ~take;
		}

		public static HatchStyle ConvertToHatchStyle( BackHatchStyle style )
		{
			switch ( style )
			{
				case BackHatchStyle.Vertical: return HatchStyle.Vertical;
				case BackHatchStyle.Cross: return HatchStyle.Cross;
				case BackHatchStyle.ForwardDiagonal: return HatchStyle.ForwardDiagonal;
				case BackHatchStyle.BackwardDiagonal: return HatchStyle.BackwardDiagonal;
				case BackHatchStyle.DiagonalCross: return HatchStyle.DiagonalCross;
				default: return HatchStyle.Horizontal;
			}
		}
	}

	/// <summary>A property change handler as some pieces name it; it converts to the SubObjectPropChanged event's handler type.</summary>
	public sealed class PropChangeEventHandler : Infragistics.Shared.PropChangeEventHandler
	{
		public PropChangeEventHandler( SubObjectPropChangeEventHandler handler )
			: base( handler )
		{
		}
	}

	/// <summary>Holds an appearance for its owner, made on first use, and passes its changes on with the appearance as their source.</summary>
	public class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if ( this.appearance == value )
					return;
				this.appearance = AppearanceBase.Link( this.appearance, value, this.SubObjectPropChangeHandler );
				this.NotifyPropChange( AppearancePropFlags.AllRender );
			}
		}

		public bool HasAppearance { get { return this.appearance != null; } }

		public AppearanceBase RootAppearance { get { return this.appearance; } }

		/// <summary>The shared appearances the held appearance may come from.</summary>
		public AppearancesCollection Collection { get; set; }

		public bool ShouldSerialize()
		{
			return this.appearance != null && this.appearance.ShouldSerialize();
		}

		public void Reset()
		{
			if ( this.appearance != null )
				this.appearance.Reset();
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.RelayPropChange( propChange );
		}
	}

	/// <summary>Shared appearances, by key.</summary>
	public class AppearancesCollection : ArrayList
	{
	}

	/// <summary>The appearances of an object, one slot per property id; a change of one is reported under its id.</summary>
	public class AppearancesManager : SubObjectBase
	{
		private readonly Enum[] propIds;
		private readonly AppearanceHolder[] holders;

		public AppearancesManager( Enum[] propIds )
		{
			this.propIds = propIds;
			this.holders = new AppearanceHolder[ propIds.Length ];
		}

		public AppearancesCollection Appearances { get; set; }

		public AppearanceBase GetAppearance( int index )
		{
			return this.Holder( index ).Appearance;
		}

		public void SetAppearance( int index, AppearanceBase appearance )
		{
			this.Holder( index ).Appearance = appearance;
		}

		public bool HasAppearance( int index )
		{
			return this.holders[ index ] != null && this.holders[ index ].HasAppearance;
		}

		public bool ShouldSerializeAppearance( int index )
		{
			return this.holders[ index ] != null && this.holders[ index ].ShouldSerialize();
		}

		public void ResetAppearance( int index )
		{
			if ( this.holders[ index ] != null )
				this.holders[ index ].Reset();
		}

		public bool ShouldSerialize()
		{
			for ( int i = 0; i < this.holders.Length; i++ )
				if ( this.ShouldSerializeAppearance( i ) )
					return true;
			return false;
		}

		public void Reset()
		{
			for ( int i = 0; i < this.holders.Length; i++ )
				this.ResetAppearance( i );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			int index = Array.FindIndex( this.holders, h => h != null && ( h == propChange.Source || h.RootAppearance == propChange.Source ) );
			if ( index >= 0 )
				this.NotifyPropChange( this.propIds[ index ], propChange );
		}

		private AppearanceHolder Holder( int index )
		{
			if ( this.holders[ index ] == null )
			{
				this.holders[ index ] = new AppearanceHolder();
				this.holders[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			return this.holders[ index ];
		}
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

// Stand-in for the missing core of the control library: the colour tables' missing halves and DrawUtility's missing half.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The colour schemes of the Office colour tables.</summary>
	public enum Office2007ColorScheme { Default, Blue, Black, Silver }

	/// <summary>The handlers of a static event.</summary>
	internal sealed class StaticEventHandlers
	{
		private EventHandler handlers;

		public void AddHandler( EventHandler handler )
		{
			this.handlers += handler;
		}

		public void RemoveHandler( EventHandler handler )
		{
			this.handlers -= handler;
		}

		public void Raise( object sender )
		{
			EventHandler h = this.handlers;
			if ( h != null )
				h( sender, EventArgs.Empty );
		}
	}

	/// <summary>Base of the Office colour tables: the colours the controls draw with.</summary>
	public abstract class MicrosoftColorTable
	{
		public virtual Color HighlightNotPressedGradientLight { get { return Color.FromArgb( 255, 244, 204 ); } }
		public virtual Color HighlightNotPressedGradientDark { get { return Color.FromArgb( 255, 214, 154 ); } }
		public virtual Color HighlightPressedGradientLight { get { return Color.FromArgb( 252, 151, 61 ); } }
		public virtual Color HighlightPressedGradientDark { get { return Color.FromArgb( 255, 184, 94 ); } }
		public virtual Color OutlookDesktopAlertGripAreaGradientLight { get { return Color.FromArgb( 227, 239, 255 ); } }
		public virtual Color OutlookDesktopAlertGripAreaGradientDark { get { return Color.FromArgb( 173, 209, 255 ); } }
		public virtual Color OutlookDesktopAlertWindowBorder { get { return Color.FromArgb( 101, 147, 207 ); } }
		public virtual Color OutlookDesktopAlertWindowGradientLight { get { return Color.FromArgb( 227, 239, 255 ); } }
		public virtual Color OutlookDesktopAlertWindowGradientDark { get { return Color.FromArgb( 200, 224, 255 ); } }
		public virtual Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get { return Color.FromArgb( 255, 214, 154 ); } }
	}

	public sealed partial class Office2007ColorTable
	{
		private static readonly StaticEventHandlers colorSchemeChanged = new StaticEventHandlers();
		private static Office2007ColorTable colors;
		private static bool lastIsHighContrast;
		private static bool isNonThemeRefreshNeeded;
		private static Office2007ColorScheme colorSchemeResolved = Office2007ColorScheme.Blue;
		private static Color customBlendColorResolved = Color.Empty;

		public static Office2007ColorTable Colors { get { return colors ?? ( colors = new Office2007ColorTable() ); } }

		/// <summary>Takes the system's new colours; tells the listeners when anything was refreshed.</summary>
		private static void UpdateResolvedValues( bool isVisualStyleChanged, bool force )
		{
			if ( !force && !isNonThemeRefreshNeeded )
				return;
			isNonThemeRefreshNeeded = false;
			colorSchemeChanged.Raise( null );
		}
	}

	public sealed partial class Office2010ColorTable
	{
		private static readonly StaticEventHandlers colorSchemeChanged = new StaticEventHandlers();
		private static bool lastIsHighContrast;
		private static bool isNonThemeRefreshNeeded;
		private static Office2007ColorScheme colorSchemeResolved = Office2007ColorScheme.Blue;
		private static Color customBlendColorResolved = Color.Empty;

		private static void UpdateResolvedValues( bool isVisualStyleChanged, bool force )
		{
			if ( !force && !isNonThemeRefreshNeeded )
				return;
			isNonThemeRefreshNeeded = false;
			colorSchemeChanged.Raise( null );
		}
	}

	/// <summary>Base of the Visual Studio colour tables: one colour set per operating-system theme.</summary>
	public abstract class VisualStudioBaseColorTable
	{
		internal virtual int GetThemeIndex( MsTheme theme )
		{
			return 0;
		}
	}

	/// <summary>How DrawUtility.DrawString draws text; the stand-in draws it with GDI+ always.</summary>
	[Flags]
	public enum GdiDrawStringFlags { None = 0 }

	public partial class DrawUtility
	{
		private const double squareRootOfTwo = 1.4142135623730951;

		/// <summary>How an element's text is drawn.</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( UIElement element )
		{
			return GdiDrawStringFlags.None;
		}

		/// <summary>Draws the text at the point with the brush.</summary>
		public static void DrawString( Graphics g, string text, Font font, Brush brush, float x, float y, GdiDrawStringFlags flags )
		{
			g.DrawString( text, font, brush, x, y );
		}

		public static ISynchronizeInvoke SynchronizingObject { get { return null; } }

		/// <summary>The alpha level to draw with: opaque unless the alpha setting asks for transparency or the given level.</summary>
		internal static short GetAlphaLevel( AlphaBlendMode mode, Alpha alpha, short alphaLevel )
		{
			if ( alpha == Alpha.Transparent )
				return 0;
			if ( mode == AlphaBlendMode.Disabled || alpha != Alpha.UseAlphaLevel )
				return 255;
			return alphaLevel;
		}

		internal static Rectangle GetImageBackgroundRect( Control control, Rectangle rect, ImageBackgroundOrigin origin )
		{
			if ( control == null || origin == ImageBackgroundOrigin.Relative || origin == ImageBackgroundOrigin.Default )
				return rect;
			Control reference = origin == ImageBackgroundOrigin.Form ? control.FindForm() : origin == ImageBackgroundOrigin.Container ? control.Parent : control;
			if ( reference == null )
				return rect;
			Rectangle area = reference.RectangleToScreen( reference.ClientRectangle );
			return control.RectangleToClient( area );
		}

		public static void AdjustHAlign( HAlign align, ref Rectangle rect, Rectangle bounds )
		{
			if ( align == HAlign.Center )
				rect.X = bounds.Left + ( bounds.Width - rect.Width ) / 2;
			else if ( align == HAlign.Right )
				rect.X = bounds.Right - rect.Width;
			else
				rect.X = bounds.Left;
		}

		public static void AdjustVAlign( VAlign align, ref Rectangle rect, Rectangle bounds )
		{
			if ( align == VAlign.Middle )
				rect.Y = bounds.Top + ( bounds.Height - rect.Height ) / 2;
			else if ( align == VAlign.Bottom )
				rect.Y = bounds.Bottom - rect.Height;
			else
				rect.Y = bounds.Top;
		}

		internal static Color ConvertToGrayScale( Color color )
		{
			int gray = (int)( color.R * 0.299 + color.G * 0.587 + color.B * 0.114 );
			return Color.FromArgb( color.A, gray, gray, gray );
		}

		/// <summary>Draws a shadow along the right and bottom of the rectangle, fading from the start to the end alpha.</summary>
		public static void DrawBorderShadow( Graphics g, Rectangle invalidRect, Rectangle rect, Color color, byte startAlpha, byte endAlpha, byte depth )
		{
			for ( int i = 0; i < depth; i++ )
			{
				int alpha = startAlpha + ( endAlpha - startAlpha ) * i / Math.Max( 1, depth - 1 );
				using ( Pen pen = new Pen( Color.FromArgb( alpha, color ) ) )
				{
					g.DrawLine( pen, rect.Right + i, rect.Top + i, rect.Right + i, rect.Bottom + i );
					g.DrawLine( pen, rect.Left + i, rect.Bottom + i, rect.Right + i, rect.Bottom + i );
				}
			}
		}

		internal static void DrawImage( Graphics g, Image image, Rectangle srcRect, Rectangle destRect, short alphaLevel, ImageAttributes imgAttributes,
			bool tile, ColorRenderMode colorRenderMode, ImageBackgroundStretchMargins stretchMargins )
		{
			DrawImage( g, image, alphaLevel, destRect, srcRect, destRect, imgAttributes, tile, colorRenderMode );
		}

		public static void DrawImage( Graphics g, Image image, short alphaLevel, Rectangle destRect, Rectangle srcRect, Rectangle invalidRect,
			ImageAttributes imgAttributes, bool tile, ColorRenderMode colorRenderMode )
		{
			if ( image == null || destRect.Width <= 0 || destRect.Height <= 0 )
				return;
			g.DrawImage( image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, imgAttributes );
		}
	}
}

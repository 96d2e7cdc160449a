namespace Infragistics.Win
{

	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	using Infragistics.Shared;

	public partial class DrawUtility
	{
		internal static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearanceData,
			Rectangle rect, Rectangle invalidRect, bool enabled, IDrawCache drawCache, AlphaBlendMode alphaBlendMode, 
			Blend blend)
		{
			if (graphics == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_9"));

			Color topColor = appearanceData.GetBackColor(enabled);
			Color bottomColor = appearanceData.GetBackColor2(enabled);

			// Calculate the alpha level to use
			short alphaLevel = GetAlphaLevel(alphaBlendMode, appearanceData.BackColorAlpha, appearanceData.AlphaLevel);

			// Get blended colors
			topColor = GetAlphaBlendColor(topColor, (byte)alphaLevel);
			bottomColor = GetAlphaBlendColor(bottomColor, (byte)alphaLevel);

			GradientStyle gradientStyle = appearanceData.BackGradientStyle;

			// The mirrored relative gradients are drawn even when both colors are the same.
			bool requiresDistinctColors;
			switch (gradientStyle)
			{
				case GradientStyle.GlassLeftToRightMirrorRelative:
				case GradientStyle.GlassTopToBottomMirrorRelative:
				case GradientStyle.GlassRightToLeftMirrorRelative:
				case GradientStyle.GlassBottomToTopMirrorRelative:
					requiresDistinctColors = false;
					break;

				default:
					requiresDistinctColors = true;
					break;
			}

			bool drawGradient;
			switch (gradientStyle)
			{
				case GradientStyle.Default:
				case GradientStyle.None:
					drawGradient = false;
					break;

				default:
					// A gradient needs a non-empty second color. Most styles also need the two
					// colors to differ, otherwise they fall through to a solid fill. The mirrored
					// glass styles are drawn even when the colors match.
					drawGradient = (!requiresDistinctColors || topColor != bottomColor) && !bottomColor.IsEmpty;
					break;
			}

			if (!drawGradient)
			{
				// If there are hatches involved, we don't need to do a GetNearestColor or a GetNonSystemColor for Printing
				if (appearanceData.BackHatchStyle == BackHatchStyle.Default || appearanceData.BackHatchStyle == BackHatchStyle.None || 
					topColor == bottomColor || bottomColor == Color.Empty)
				{
					Brush brush = null;

					if (drawCache != null)
					{
						brush = drawCache.GetBackBrush(topColor);
					}
					else
					{
						if (topColor == Color.Transparent)
							brush = new SolidBrush(Color.Transparent);
						else
							brush = new SolidBrush( graphics.GetNearestColor( Utilities.GetNonSystemColor(topColor) ) );
					}

					if (brush != null)
					{
						Rectangle intersection = Rectangle.Intersect(rect, invalidRect);

						DrawCache cache = drawCache as DrawCache;
						if (cache != null && cache.IsPrint)
						{
							// When printing, the fill is shifted by half a pixel up and left, so
							// the device rounding does not push it one pixel off.
							RectangleF rectangleF = new RectangleF(intersection.X - .5F, intersection.Y - .5F, intersection.Width, intersection.Height);
							graphics.FillRectangle(brush, rectangleF);
						}
						else
						{
							graphics.FillRectangle(brush, intersection);
						}

						// Brushes from the draw cache are disposed by the cache.
						if (drawCache == null)
						{
							brush.Dispose();
							brush = null;
						}
					}

					return;
				}

				HatchBrush hatchBrush = null;

				HatchStyle hatchStyle = AppearanceData.ConvertToHatchStyle(appearanceData.BackHatchStyle);
				Color hatchForeColor;
				if (topColor == Color.Transparent)
					hatchForeColor = Color.Transparent;
				else if (drawCache != null)
					hatchForeColor = drawCache.GetNearestBackColor(topColor);
				else
					hatchForeColor = graphics.GetNearestColor(Utilities.GetNonSystemColor(topColor));

				Color hatchBackColor;
				if (bottomColor == Color.Transparent)
					hatchBackColor = Color.Transparent;
				else if (drawCache != null)
					hatchBackColor = drawCache.GetNearestBackColor(bottomColor);
				else
					hatchBackColor = graphics.GetNearestColor(Utilities.GetNonSystemColor(bottomColor));

				if (drawCache != null)
					hatchBrush = drawCache.GetHatchBrush(hatchStyle, hatchForeColor, hatchBackColor);
				else
					hatchBrush = new HatchBrush(hatchStyle, hatchForeColor, hatchBackColor);

				if (hatchBrush != null)
				{
					// Save off the graphics.RenderingOrigin value so it can be restored after the hatch
					// is filled.
					Point renderingOrigin = graphics.RenderingOrigin;

					// The hatch is rendered relative to the rendering origin of the graphics, so
					// align it with the element, control or container.
					//
					Point origin = renderingOrigin;

					if (control != null)
					{
						// In the hatch path, Default and Client alignment both anchor at the
						// client area.
						ImageBackgroundOrigin imageBackgroundOrigin = ImageBackgroundOrigin.Client;

						switch (appearanceData.BackGradientAlignment)
						{
							case GradientAlignment.Element:
								imageBackgroundOrigin = ImageBackgroundOrigin.Relative;
								break;

							case GradientAlignment.Control:
								imageBackgroundOrigin = ImageBackgroundOrigin.Form;
								break;

							case GradientAlignment.Container:
								imageBackgroundOrigin = ImageBackgroundOrigin.Container;
								break;
						}

						Rectangle offsetRect = GetImageBackgroundRect(control, rect, imageBackgroundOrigin);

						// The offset is added to the current origin, so an existing origin on the
						// graphics is kept.
						origin = offsetRect.Location;
						origin.Offset(renderingOrigin);
					}

					// Set the rendering origin here
					//
					graphics.RenderingOrigin = origin;

					// Restore the RenderingOrigin of the graphics object even if FillRectangle
					// throws an exception.
					//
					try
					{
						graphics.FillRectangle(hatchBrush, Rectangle.Intersect(rect, invalidRect));
					}
					finally
					{
						// Restore the rendering origin
						//
						graphics.RenderingOrigin = renderingOrigin;
					}

					// Brushes from the draw cache are disposed by the cache.
					if (drawCache == null)
						hatchBrush.Dispose();
				}

				return;
			}

			Rectangle elementRect = rect;

			// Check to see if appearance should translate offsets relative to parent
			if (control != null)
			{
				// For gradients, Default maps to the element's own rectangle. This differs from
				// the hatch path above, which starts from Client and ignores Client.
				ImageBackgroundOrigin imageBackgroundOrigin = ImageBackgroundOrigin.Relative;

				switch (appearanceData.BackGradientAlignment)
				{
					case GradientAlignment.Default:
					case GradientAlignment.Element:
						imageBackgroundOrigin = ImageBackgroundOrigin.Relative;
						break;

					case GradientAlignment.Control:
						imageBackgroundOrigin = ImageBackgroundOrigin.Form;
						break;

					case GradientAlignment.Container:
						imageBackgroundOrigin = ImageBackgroundOrigin.Container;
						break;

					case GradientAlignment.Client:
						imageBackgroundOrigin = ImageBackgroundOrigin.Client;
						break;
				}

				// rect is moved to the origin the alignment picks, so the gradient spans that
				// area. Only the invalid part of the element is filled later.
				rect = GetImageBackgroundRect(control, rect, imageBackgroundOrigin);
			}

			// Translate the gradient colors, if we're printing
			if (drawCache != null)
			{
				// The draw cache maps the colors when present, e.g. for printing. Otherwise system
				// colors are resolved and mapped to the nearest device color, while Transparent is
				// left as is.
				topColor    = drawCache.GetNearestBackColor( topColor );
				bottomColor = drawCache.GetNearestBackColor( bottomColor );
			}
			else
			{
				topColor	= topColor == Color.Transparent ?
					topColor : 
					graphics.GetNearestColor( Utilities.GetNonSystemColor( topColor ) );

				bottomColor = bottomColor == Color.Transparent ? 
					bottomColor : 
					graphics.GetNearestColor( Utilities.GetNonSystemColor( bottomColor ) );
			}

			Brush brushBrs = null;
			Brush glassHighlightBrs = null;
			Rectangle invalidRectInsideBorders = rect;
			Rectangle glassHighlightRect = Rectangle.Empty;
			GraphicsPath path = null;
			bool drawBottomGlassGradient = false;

			while (true)
			{
				try
				{
					// Determine the drawing tool type and the type of shading
					// to use
					switch (gradientStyle)
					{
						case GradientStyle.BackwardDiagonal: 

							// Linear gradient brushes are built one pixel larger on each side and
							// the rect is restored right after. This keeps the end colors fully
							// inside the filled area.
							rect.Inflate( 1, 1 );

							brushBrs = new LinearGradientBrush(	
								rect,
								topColor, 
								bottomColor, 
								LinearGradientMode.BackwardDiagonal );

							rect.Inflate( -1, -1 );
							break;

						case GradientStyle.ForwardDiagonal: 

							rect.Inflate( 1, 1 );

							brushBrs = new LinearGradientBrush(	
								rect,
								topColor, 
								bottomColor, 
								LinearGradientMode.ForwardDiagonal );

							rect.Inflate( -1, -1 );
							break;
                    
						case GradientStyle.VerticalRaised:

							rect.Inflate( 1, 1 );

							// The raised styles build the brush on invalidRectInsideBorders, a
							// copy of rect taken before the inflate. The triangular blend peaks at
							// the middle, 0.5.
							brushBrs = new LinearGradientBrush(	
								invalidRectInsideBorders,
								topColor, 
								bottomColor, 
								0, true );

							((LinearGradientBrush)brushBrs).SetBlendTriangularShape( .5f, 1.0f );

							rect.Inflate( -1, -1 );
							break;

						case GradientStyle.HorizontalRaised:

							rect.Inflate( 1, 1 );

							brushBrs = new LinearGradientBrush(	
								invalidRectInsideBorders,
								topColor, 
								bottomColor, 
								90, true );

							((LinearGradientBrush)brushBrs).SetBlendTriangularShape( .5f, 1.0f );

							rect.Inflate( -1, -1 );
							break;

						case GradientStyle.RadialOut: 
						case GradientStyle.RadialIn: 
						case GradientStyle.Rectangular: 

							// Create a path containing a circle which is larger 
							// than the clip rectangle, the next step is to set 
							// up the range of colors which is the number of control 
							// points or maximum size of the gradient area.
							path = new GraphicsPath();

							switch (gradientStyle)
							{
								case GradientStyle.RadialOut:
								{
									// The ellipse diameter is the rectangle's diagonal plus 2, so
									// the circle covers the corners. For example, 30x40 gives a
									// diagonal of 50 and a dim of 52, and the rect is inflated by
									// 11 and 6.
									double d = Math.Sqrt((double)rect.Width * rect.Width + (double)rect.Height * rect.Height);
									int dim = (int)d + 2;

									Rectangle ellipseRect = rect;
									ellipseRect.Inflate((dim - rect.Width) / 2, (dim - rect.Height) / 2);
									path.AddEllipse(ellipseRect);
								}
									break;

								case GradientStyle.RadialIn:
								{
									path.AddRectangle(rect);
								}
									break;

								case GradientStyle.Rectangular:
								{
									Rectangle ellipseRect = rect;
									// Scaling each side by the square root of two gives an ellipse
									// that passes outside the corners of the rectangle. The extra
									// 2 covers the truncation.
									int dim = (int)( rect.Height * squareRootOfTwo ) + 2;
									int width = (int)( rect.Width * squareRootOfTwo ) + 2;
									ellipseRect.Inflate( (width - rect.Width) / 2, (dim - rect.Height) / 2);
									path.AddEllipse(ellipseRect);
								}
									break;
							}

							PathGradientBrush pgBrush = new PathGradientBrush(path);
							brushBrs = pgBrush;
							// The center color is the shading used at the center of the path.
							pgBrush.CenterColor = topColor;
							// shading to use when drawing surround color
							pgBrush.SurroundColors = new Color[] { bottomColor };
							pgBrush.CenterPoint	= new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
							break;

						case GradientStyle.GlassTop20:
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassTop50:
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassLeft50:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight50:
						case GradientStyle.GlassTop20Bright:
						case GradientStyle.GlassTop37Bright:
						case GradientStyle.GlassTop50Bright:
						case GradientStyle.GlassBottom20Bright:
						case GradientStyle.GlassBottom37Bright:
						case GradientStyle.GlassBottom50Bright:
						case GradientStyle.GlassLeft20Bright:
						case GradientStyle.GlassLeft37Bright:
						case GradientStyle.GlassLeft50Bright:
						case GradientStyle.GlassRight20Bright:
						case GradientStyle.GlassRight37Bright:
						case GradientStyle.GlassRight50Bright:

							// brushBrs is the bottom half
							glassHighlightRect = rect;	// Save the rect because the bottom half will overwrite it.
							rect.Inflate(1, 1);

							LinearGradientMode mode = LinearGradientMode.Vertical;
							float point = 0.375f;

							// Figure out the direction and the size of the highlight.
							switch (gradientStyle)
							{
								case GradientStyle.GlassTop20:
								case GradientStyle.GlassBottom20:
								case GradientStyle.GlassTop20Bright:
								case GradientStyle.GlassBottom20Bright:
									point = 0.2f;
									break;

								case GradientStyle.GlassTop50:
								case GradientStyle.GlassBottom50:
								case GradientStyle.GlassTop50Bright:
								case GradientStyle.GlassBottom50Bright:
									point = 0.5f;
									break;

								case GradientStyle.GlassLeft20:
								case GradientStyle.GlassRight20:
								case GradientStyle.GlassLeft20Bright:
								case GradientStyle.GlassRight20Bright:
									mode = LinearGradientMode.Horizontal;
									point = 0.2f;
									break;

								case GradientStyle.GlassLeft37:
								case GradientStyle.GlassRight37:
								case GradientStyle.GlassLeft37Bright:
								case GradientStyle.GlassRight37Bright:
									mode = LinearGradientMode.Horizontal;
									break;

								case GradientStyle.GlassLeft50:
								case GradientStyle.GlassRight50:
								case GradientStyle.GlassLeft50Bright:
								case GradientStyle.GlassRight50Bright:
									mode = LinearGradientMode.Horizontal;
									point = 0.5f;
									break;
							}
						  
							// Create the off-white shaded gradients used to the tint the color.
							Blend blnd = new Blend(3);

							bool invertPoints = false;
							switch (gradientStyle)
							{
								case GradientStyle.GlassTop20:
								case GradientStyle.GlassTop37:
								case GradientStyle.GlassTop50:
								case GradientStyle.GlassLeft20:
								case GradientStyle.GlassLeft37:
								case GradientStyle.GlassLeft50:
								case GradientStyle.GlassTop20Bright:
								case GradientStyle.GlassTop37Bright:
								case GradientStyle.GlassTop50Bright:
								case GradientStyle.GlassLeft20Bright:
								case GradientStyle.GlassLeft37Bright:
								case GradientStyle.GlassLeft50Bright:
									invertPoints = true;	// Normal shading
									break;
							}

							if (invertPoints)
							{
								// Top and left styles hold the start color up to point, then ramp
								// to the end color. For example, point 0.375 gives positions 0,
								// 0.375, 1 with factors 0, 0, 1.
								blnd.Positions = new float[] { 0.0f, point, 1.0f };
								blnd.Factors = new float[] { 0.0f, 0.0f, 1.0f };
							}
							else
							{
								// Bottom and right styles mirror the blend. The color holds at the
								// start color up to 1 - point, then ramps, e.g. point 0.2 gives
								// positions 0, 0.8, 1 with factors 0, 1, 1.
								blnd.Positions = new float[] { 0.0f, 1.0f - point, 1.0f };
								blnd.Factors = new float[] { 0.0f, 1.0f, 1.0f };
							}

							LinearGradientBrush lgb = new LinearGradientBrush(rect, invertPoints ? topColor : bottomColor, invertPoints ? bottomColor : topColor, mode);
							lgb.Blend = blnd;
							brushBrs = lgb;

							// glassHighlightBrs is the highlight on the top (or bottom) half of the image.
							// shrink the rectangle to be that of the highlignt on the top (bottom).
							if (mode == LinearGradientMode.Vertical)
							{
								// The highlight covers the first point fraction of the height,
								// e.g. a height of 40 at 0.375 gives 15 pixels. For bottom styles
								// it sits at the far edge, shifted by one pixel to meet the
								// inflated brush.
								int height = (int)(glassHighlightRect.Height * point);
							
								if (!invertPoints)
								{
									glassHighlightRect.Y = glassHighlightRect.Bottom - height + 1;
								}

								glassHighlightRect.Height = height;
							}
							else
							{
								int width = (int)(glassHighlightRect.Width * point);

								if (!invertPoints)
								{
									glassHighlightRect.X = glassHighlightRect.Right - width + 1;
								}

								glassHighlightRect.Width = width;
							}

							// The bright styles use a stronger highlight.
							bool brightHighlight = true;
							switch (gradientStyle)
							{
								case GradientStyle.GlassTop20:
								case GradientStyle.GlassTop37:
								case GradientStyle.GlassTop50:
								case GradientStyle.GlassBottom20:
								case GradientStyle.GlassBottom37:
								case GradientStyle.GlassBottom50:
								case GradientStyle.GlassLeft20:
								case GradientStyle.GlassLeft37:
								case GradientStyle.GlassLeft50:
								case GradientStyle.GlassRight20:
								case GradientStyle.GlassRight37:
								case GradientStyle.GlassRight50:
									brightHighlight = false;
									break;
							}

							// Bright styles use a highlight from alpha 240 to 50, normal styles
							// from 140 to 20. The higher alpha always sits at the highlight's
							// outer edge.
							int topAlpha = brightHighlight ? 240 : 140;
							int bottomAlpha = brightHighlight ? 50 : 20;
							Color topGlassColor = Color.FromArgb(invertPoints ? topAlpha : bottomAlpha, Color.White);
							Color bottomGlassColor = Color.FromArgb(invertPoints ? bottomAlpha : topAlpha, Color.White);

							// A highlight fraction that truncates to zero pixels creates no
							// highlight brush. The fill then only paints the base gradient.
							if (glassHighlightRect.Width > 0 && glassHighlightRect.Height > 0)
							{
								// Create the off-white shaded glass highlight brush.
								if (!invertPoints)
								{
									// For bottom and right styles the highlight brush is built on
									// a rectangle one pixel larger. The rectangle is shrunk back
									// afterwards, so only the brush extent changes, not the filled
									// area.
									glassHighlightRect.Inflate(1, 1);
								}

								glassHighlightBrs = new LinearGradientBrush(
									glassHighlightRect, 
									topGlassColor,
									bottomGlassColor,
									mode );

								if (!invertPoints)
									glassHighlightRect.Inflate(-1, -1);
							}

							rect.Inflate(-1, -1);
							break;

						case GradientStyle.LeftToRight:
						case GradientStyle.GlassLeftToRightMirrorRelative:
						case GradientStyle.GlassRightToLeftMirrorRelative:

							drawBottomGlassGradient = gradientStyle != GradientStyle.LeftToRight;

							rect.Inflate( 1, 1 );

							brushBrs = new LinearGradientBrush(	
								rect,
								topColor, 
								bottomColor, 
								LinearGradientMode.Horizontal );

							rect.Inflate( -1, -1 );
							break;

						case GradientStyle.TopToBottom:
						case GradientStyle.GlassTopToBottomMirrorRelative:
						case GradientStyle.GlassBottomToTopMirrorRelative:

							drawBottomGlassGradient = gradientStyle != GradientStyle.TopToBottom;

							rect.Inflate( 1, 1 );

							brushBrs = new LinearGradientBrush(	
								rect,
								topColor, 
								bottomColor, 
								LinearGradientMode.Vertical );

							rect.Inflate( -1, -1 );
							break;

						default:
							return;
					}

					// Check for whether the blend should be set.
					LinearGradientBrush linearBrush = brushBrs as LinearGradientBrush;
					// A caller-supplied Blend replaces any blend set above, including the glass
					// blend. It only applies to linear brushes; path brushes ignore it.
					if (null != linearBrush && blend != null)
					{
						linearBrush.Blend = blend;
					}

					// Fill in the invalid part of the rectangle with the gradient
					invalidRectInsideBorders.Intersect(invalidRect);
					invalidRectInsideBorders.Intersect(elementRect);

					if (!invalidRectInsideBorders.IsEmpty)
						graphics.FillRectangle( brushBrs, invalidRectInsideBorders );

					// Fill in the glass mid-top highlight with the tint color gradient.
					if (null != glassHighlightBrs)
					{
						glassHighlightRect.Intersect(invalidRect);
						glassHighlightRect.Intersect(elementRect);

						if (!glassHighlightRect.IsEmpty)
							graphics.FillRectangle(glassHighlightBrs, glassHighlightRect);
					}
				}
				finally
				{
					// Brushes and the path built in this loop are always created here, not taken
					// from the draw cache, so they are disposed on every pass. This happens even
					// if a fill throws.
					if (brushBrs != null)
						brushBrs.Dispose();

					if (glassHighlightBrs != null)
						glassHighlightBrs.Dispose();

					if (path != null)
						path.Dispose();
				}

				// The loop runs a second pass only when a mirrored relative style set
				// drawBottomGlassGradient. The flag is cleared before the second pass, so the loop
				// always ends after at most two passes.
				if (!drawBottomGlassGradient)
					break;

				// Draw the glass highlight over the mirrored gradients
				drawBottomGlassGradient = false;
				// The second pass fades from Transparent to white at alpha 102 (about 40%
				// opacity). So only the highlight is added over the gradient painted by the first
				// pass.
				topColor = Color.Transparent;
				bottomColor = Color.FromArgb(102, Color.White);

				switch (gradientStyle)
				{
					case GradientStyle.GlassLeftToRightMirrorRelative:  gradientStyle = GradientStyle.GlassTop50; break;
					case GradientStyle.GlassTopToBottomMirrorRelative:  gradientStyle = GradientStyle.GlassRight50; break;
					case GradientStyle.GlassRightToLeftMirrorRelative:  gradientStyle = GradientStyle.GlassBottom50; break;
					// Each mirrored style is redrawn once more as a 50% glass style whose white
					// highlight lies on the side opposite its own name, e.g. LeftToRight becomes
					// GlassTop50 and TopToBottom becomes GlassRight50. Any other style stops the
					// loop here.
					case GradientStyle.GlassBottomToTopMirrorRelative:  gradientStyle = GradientStyle.GlassLeft50; break;

					default: return;
				}
			}
		}

        /// <summary>
        /// Inverts a vertical axis alignment for elements being laid out vertically.
        /// </summary>
        /// <param name="halign">The HAlign.Left will be HAlign.Right and vice versa.</param>
        /// <param name="valign">The VAlign.Top will be VAlign.Bottom and vice versa.</param>
        public static void VerticalTranslateAlignment(ref HAlign halign, ref VAlign valign)
        {
            VerticalTranslateAlignment(ref halign, ref valign, false);
        }

        /// <summary>
        /// Inverts a vertical axis alignment for elements being laid out vertically.
        /// </summary>
        /// <param name="halign">The HAlign.Left will be HAlign.Right and vice versa.</param>
        /// <param name="valign">The VAlign.Top will be VAlign.Bottom and vice versa.</param>
        /// <param name="rotated">True if this is a rotated layout.</param>
        public static void VerticalTranslateAlignment(ref HAlign halign, ref VAlign valign, bool rotated)
        {
            // Swap the horizontal and vertical align
            //
            HAlign origHAlign = halign;
            // Both originals are copied first because each switch writes to the other parameter.
            VAlign origVAlign = valign;

            // The two axes are swapped: the vertical alignment decides the new horizontal one and
            // the horizontal decides the new vertical one. Without rotation, Top becomes Right and
            // Left becomes Top. Rotation flips each pairing.
            switch (origVAlign)
            {
                case VAlign.Top:     if (rotated) halign = HAlign.Left; else halign = HAlign.Right; break;
                // Middle and any unknown vertical value map to Center.
                case VAlign.Middle: default: halign = HAlign.Center; break;
                case VAlign.Bottom:  if (rotated) halign = HAlign.Right; else halign = HAlign.Left; break;
            }

            switch (origHAlign)
            {
                // Left and any unknown horizontal value land on the start edge.
                case HAlign.Left: default: if (rotated) valign = VAlign.Bottom; else valign = VAlign.Top; break;
                case HAlign.Center: valign = VAlign.Middle; break;
                case HAlign.Right: if (rotated) valign = VAlign.Top; else valign = VAlign.Bottom; break;
            }
        }

        /// <summary>
        /// Inverts a vertical axis alignment for elements being laid out vertically.
        /// </summary>
        /// <param name="placement">The Above will be Below and vice versa.</param>
        public static void VerticalTranslateTextPlacement(ref TextPlacement placement)
        {
            VerticalTranslateTextPlacement( ref placement, false);
        }

        /// <summary>
        /// Inverts a vertical axis alignment for elements being laid out vertically.
        /// </summary>
        /// <param name="placement">The Above will be Below and vice versa.</param>
        /// <param name="rotated">True if this is a rotated layout.</param>
        public static void VerticalTranslateTextPlacement(ref TextPlacement placement, bool rotated )
        {
            TextPlacement n = placement;

            // The placement turns one quarter around the image: RightOfImage becomes BelowImage,
            // then LeftOfImage, then AboveImage, then back. Rotation turns it the other way.
            // Default is treated as RightOfImage.
            switch ( n )
            {
                case TextPlacement.Default:
                case TextPlacement.RightOfImage: 
                    if (rotated)
                        placement = TextPlacement.AboveImage; 
                    else
                        placement = TextPlacement.BelowImage; 
                    break;
                case TextPlacement.AboveImage:
                    if (rotated)
                        placement = TextPlacement.LeftOfImage; 
                    else
                        placement = TextPlacement.RightOfImage; 
                    break;
                case TextPlacement.BelowImage:
                    if (rotated)
                        placement = TextPlacement.RightOfImage; 
                    else
                        placement = TextPlacement.LeftOfImage; 
                    break;
                case TextPlacement.LeftOfImage:
                    if (rotated)
                        placement = TextPlacement.BelowImage; 
                    else
                        placement = TextPlacement.AboveImage; 
                    break;
            }
        }

		/// <summary>
		/// Checks whether the font is readable.
		/// </summary>
		/// <param name="fontName">Font name.</param>
		internal static bool IsFontHumanReadable(string fontName)
		{
			Font f = null;

			using (FontFamily family = new FontFamily(fontName))
			{
				// The first available style among Regular, Bold and Italic is used. A family with
				// none of them counts as unreadable.
				if (family.IsStyleAvailable(FontStyle.Regular))
					f = new Font(fontName, 8.25f);
				else if (family.IsStyleAvailable(FontStyle.Bold))
					f = new Font(fontName, 8.25f, FontStyle.Bold);
				else if (family.IsStyleAvailable(FontStyle.Italic))
					f = new Font(fontName, 8.25f, FontStyle.Italic);

				if (f == null)
					return false;

				NativeWindowMethods.LOGFONT logFont =
					new NativeWindowMethods.LOGFONT(false);

				bool readable = true;

				try
				{
					f.ToLogFont(logFont);
					// Character set 2 marks the font as unreadable. If the LOGFONT conversion
					// throws, the font still counts as readable.
					if ((int)logFont.lfCharSet == 2)
						readable = false;
				}
				catch { }

				// The font is disposed before returning in both outcomes. The family is disposed
				// by the using block.
				f.Dispose();

				return readable;
			}
		}
		
		/// <summary>
        /// Returns a color with a given opacity levelfor an alphablended drawing effect.
        /// </summary>
        /// <param name="color">The original color whose alpha channel is to be modified.</param>
        /// <param name="alphaLevel">The new alpha/opacity level to be applied to the returned color. </param>
        /// <returns>The color with the alpha channel as indicated by the alphaLevel argument.</returns>
        public static Color GetAlphaBlendColor(Color color, short alphaLevel)
        {
            // If the color is empty then don't bother doing any alpha blending.
            // 
            if (color.IsEmpty)
                return color;

            // An alpha level of 0 makes the color fully transparent.
            //
            if ( 0 == alphaLevel)
                return Color.FromArgb((int)0, color);
            else if (255 == alphaLevel || 0 == color.A)
                return color;
            else if (255 == color.A)
                return Color.FromArgb((int)alphaLevel, color);
            // A partly transparent color is scaled proportionally, e.g. A=200 at level 128 gives
            // 200 * 128 / 255 = 100. An opaque color takes the level as its alpha directly, and a
            // fully transparent one is left as is.
            int newColorAlpha = Math.Min(255, Math.Max(0, (int)((double)color.A * ((double)alphaLevel / 255.0))));
            return Color.FromArgb(newColorAlpha, color);
        }

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="g">On which graphics the background image is to be drawn.</param>
		/// <param name="appearanceData">Appearance data which contains the properties like image background style, image etc.</param>
		/// <param name="invalidRect">Invalid rectangle area which needs to be drawn.</param>
		/// <param name="element">The element.</param>
		/// <param name="imgAttributes">Image attributes.</param>
		public static void DrawImageBackground(Graphics g, ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, Rectangle invalidRect, UIElement element, ImageAttributes imgAttributes)
		{
			// element supplies the control, the inner rectangle and the enabled state for the full
			// overload.
			if (null == element)
				throw new ArgumentNullException("element", SR.GetString("LE_ArgumentNullException_177"));

			DrawImageBackground(g, ref appearanceData, alphaMode, invalidRect,
				element.Control, element.RectInsideBorders, imgAttributes, element.Enabled);
		}

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="g">On which graphics the background image is to be drawn.</param>
		/// <param name="appearanceData">Appearance data which contains the properties like image background style, image etc.</param>
		/// <param name="invalidRect">Invalid rectangle area which needs to be drawn.</param>
		/// <param name="control">The control.</param>
		/// <param name="imgAttributes">Image attributes.</param>
		/// <param name="relativeRect">Rectangle which is realtive</param>
		public static void DrawImageBackground(Graphics g, ref AppearanceData appearanceData, 
            AlphaBlendMode alphaMode, Rectangle invalidRect, Control control, Rectangle relativeRect, ImageAttributes imgAttributes)
		{
			DrawImageBackground(g, ref appearanceData, alphaMode, invalidRect,
				control, relativeRect, imgAttributes, true);
		}

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="g">On which graphics the background image is to be drawn.</param>
		/// <param name="appearanceData">Appearance data which contains the properties like image background style, image etc.</param>
		/// <param name="invalidRect">Invalid rectangle area which needs to be drawn.</param>
		/// <param name="control">The control.</param>
		/// <param name="imgAttributes">Image attributes.</param>
		/// <param name="relativeRect">Rectangle which is realtive</param>
		/// <param name="isEnabled">True if the control is enabled otherwise false.</param>
		public static void DrawImageBackground(Graphics g, ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, Rectangle invalidRect, Control control, Rectangle relativeRect, ImageAttributes imgAttributes, bool isEnabled)
		{
			DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, 
				control, relativeRect, imgAttributes, ColorRenderMode.Color, isEnabled );
		}

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="g">On which graphics the background image is to be drawn.</param>
		/// <param name="appearanceData">Appearance data which contains the properties like image background style, image etc.</param>
		/// <param name="invalidRect">Invalid rectangle area which needs to be drawn.</param>
		/// <param name="control">The control.</param>
		/// <param name="imgAttributes">Image attributes.</param>
		/// <param name="relativeRect">Rectangle which is realtive</param>
		/// <param name="colorRenderMode">Defines how to render image when colors differ from black and white</param>
		public static void DrawImageBackground(Graphics g, ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, Rectangle invalidRect, Control control, Rectangle relativeRect, ImageAttributes imgAttributes, ColorRenderMode colorRenderMode)
		{
			DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect,
				control, relativeRect, imgAttributes, colorRenderMode, true );
		}

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="g">On which graphics the background image is to be drawn.</param>
		/// <param name="appearanceData">Appearance data which contains the properties like image background style, image etc.</param>
		/// <param name="invalidRect">Invalid rectangle area which needs to be drawn.</param>
		/// <param name="control">The control.</param>
		/// <param name="imgAttributes">Image attributes.</param>
		/// <param name="relativeRect">Rectangle which is realtive</param>
		/// <param name="colorRenderMode">Defines how to render image when colors differ from black and white</param>
		/// <param name="isEnabled">True if the control is enabled otherwise false.</param>
		public static void DrawImageBackground(Graphics g, ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, Rectangle invalidRect, Control control, Rectangle relativeRect, ImageAttributes imgAttributes, ColorRenderMode colorRenderMode, bool isEnabled)
		{
			if (g == null)
				throw new ArgumentNullException("g", SR.GetString("LE_ArgumentNullException_178"));

            Image image = appearanceData.GetImageBackground( isEnabled );

            if ( null == image )
				return;

            Size imageSize = image.Size;

            // Monochrome rendering never draws a background image.
            if ( colorRenderMode == ColorRenderMode.Monochrome )
                return;

            // check to see if the image falls within the rect we are painting
            if ( !relativeRect.IntersectsWith( invalidRect ) )
                return;

            // use our invalid area of rect paint the background, rather than
            // the whole element rect (row.RectInsideBorders or column.HeaderRect)
            // This will optimize our code so that we draw the background on demand
            Rectangle paintRect = relativeRect;
            paintRect.Intersect(invalidRect);

            // The image is laid out against the rectangle picked by ImageBackgroundOrigin. The
            // clip keeps the drawing inside the invalid part of relativeRect.
            Rectangle srcRect = GetImageBackgroundRect(control, relativeRect, appearanceData.ImageBackgroundOrigin);

            // The current clip is saved before it is narrowed and put back at the end. If
            // DrawImage throws, the clip is not restored.
            Region clipRegion = g.Clip;
            g.IntersectClip(paintRect);

            bool tile = false;

            // Tiled backgrounds are drawn in tile mode.
            if (appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Tiled)
            {
                tile = true;
            }
            else if (appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Centered)
            {
                // A centered image keeps its natural size and is centered inside the origin
                // rectangle.
                Rectangle r = new Rectangle(relativeRect.Left, relativeRect.Top, imageSize.Width, imageSize.Height);
                DrawUtility.AdjustHAlign(HAlign.Center, ref r, srcRect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref r, srcRect);
                srcRect = r;
            }

            // Get alpha level
            short alphaLevel = GetAlphaLevel(alphaMode, appearanceData.ImageBackgroundAlpha, appearanceData.AlphaLevel);

            // Draw the image
            Rectangle destRect = new Rectangle(Point.Empty, imageSize);

            // Stretch margins only apply to stretched or default backgrounds. Tiled and centered
            // backgrounds ignore them.
            if (!appearanceData.ImageBackgroundStretchMargins.IsEmpty &&
                (appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Stretched ||
                 appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Default))
            {
                DrawImage(g, image, srcRect, destRect, alphaLevel, imgAttributes, tile, colorRenderMode, appearanceData.ImageBackgroundStretchMargins);
            }
            else
            {
                DrawImage(g, image, srcRect, destRect, alphaLevel, imgAttributes, tile, colorRenderMode, null);
            }

            // Restore the graphics clip region
            if (clipRegion != null)
            {
                g.Clip = clipRegion;
                clipRegion.Dispose();
            }
		}

		/// <summary>
        /// Draws the image included in the specified appearance data.
		/// </summary>
		/// <param name="g">Graphics to draw on.</param>
        /// <param name="appearanceData">Appearance data containing all the required properties.</param>
        /// <param name="alphaMode">Alpha blending mode</param>
        /// <param name="scaled">Whether to scale the original image to fix the specified rectangle or not.</param>
		/// <param name="renderRect">Rectangle in which the image is to be painted.</param>
        /// <param name="invalidRect">Invalid rectangle region for partial painting.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        public static void DrawImage(Graphics g, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, bool scaled,
            Rectangle renderRect, Rectangle invalidRect, ImageAttributes imgAttributes)
        {
            DrawImage(g, appearanceData.Image as Image, ref appearanceData, alphaMode, scaled, 
                renderRect, invalidRect, imgAttributes);
        }

		/// <summary>
		/// Draws the image specified in the specified appearance data.
		/// </summary>
		/// <param name="g">Graphics to draw on.</param>
        /// <param name="image">Image to draw.</param>
		/// <param name="appearanceData">Appearance data containing all the required properties.</param>
        /// <param name="alphaMode">Alpha blending mode</param>
        /// <param name="scaled">Whether to scale the original image to fix the specified rectangle or not.</param>
		/// <param name="renderRect">Rectangle in which the image is to be painted.</param>
        /// <param name="invalidRect">Invalid rectangle region for partial painting.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        public static void DrawImage(Graphics g, Image image, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, bool scaled,
            Rectangle renderRect, Rectangle invalidRect, ImageAttributes imgAttributes)
        {
            DrawImage(g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes, false);
        }

        /// <summary>
        /// Draws the image specified in the specified appearance data.
        /// </summary>
        /// <param name="g">Graphics to draw on.</param>
        /// <param name="image">Image to draw.</param>
        /// <param name="appearanceData">Appearance data containing all the required properties.</param>
        /// <param name="alphaMode">Alpha blending mode</param>
        /// <param name="scaled">Whether to scale the original image to fix the specified rectangle or not.</param>
        /// <param name="renderRect">Rectangle in which the image is to be painted.</param>
        /// <param name="invalidRect">Invalid rectangle region for partial painting.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        /// <param name="maintainAspectRatio">Set this property to true to maintain the aspect ratio of the image when displaying the image scaled</param>
        public static void DrawImage(Graphics g, Image image, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, bool scaled,
            Rectangle renderRect, Rectangle invalidRect, ImageAttributes imgAttributes, bool maintainAspectRatio)
        {
            DrawImage(g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes, maintainAspectRatio, false);
        }

        /// <summary>
        /// Draws the image specified in the specified appearance data.
        /// </summary>
        /// <param name="g">Graphics to draw on.</param>
        /// <param name="image">Image to draw.</param>
        /// <param name="appearanceData">Appearance data containing all the required properties.</param>
        /// <param name="alphaMode">Alpha blending mode</param>
        /// <param name="scaled">Whether to scale the original image to fix the specified rectangle or not.</param>
        /// <param name="renderRect">Rectangle in which the image is to be painted.</param>
        /// <param name="invalidRect">Invalid rectangle region for partial painting.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        /// <param name="maintainAspectRatio">Set this property to true to maintain the aspect ratio of the image when displaying the image scaled</param>
        /// <param name="drawBorderShadow">Draws border shadow.</param>
        public static void DrawImage(Graphics g, Image image, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, bool scaled,
            Rectangle renderRect, Rectangle invalidRect, ImageAttributes imgAttributes, bool maintainAspectRatio, bool drawBorderShadow)
        {
            // The default shadow uses the themed highlight color, fades in alpha from 128 to 0 and
            // is 6 pixels deep.
            DrawImage(g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes, maintainAspectRatio, drawBorderShadow,
                XPThemes.Button.GetThemeSystemColor(SystemColor.Highlight), 128, 0, 6);
        }

        /// <summary>
        /// Draws the image specified in the specified appearance data.
        /// </summary>
        /// <param name="g">Graphics to draw on.</param>
        /// <param name="image">Image to draw.</param>
        /// <param name="appearanceData">Appearance data containing all the required properties.</param>
        /// <param name="alphaMode">Alpha blending mode</param>
        /// <param name="scaled">Whether to scale the original image to fix the specified rectangle or not.</param>
        /// <param name="renderRect">Rectangle in which the image is to be painted.</param>
        /// <param name="invalidRect">Invalid rectangle region for partial painting.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        /// <param name="maintainAspectRatio">Set this property to true to maintain the aspect ratio of the image when displaying the image scaled</param>
        /// <param name="drawBorderShadow">Draws border shadow.</param>
        /// <param name="shadowColor">The shadow color.</param>
        /// <param name="startAlpha">The alpha of the shadow's start in hover state.</param>
        /// <param name="endAlpha">The alpha of the shadow's end in hover state.</param>
        /// <param name="shadowDepth">The depth of the shadow pixels.</param>
        public static void DrawImage(Graphics g, Image image, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, bool scaled,
            Rectangle renderRect, Rectangle invalidRect, ImageAttributes imgAttributes, bool maintainAspectRatio, bool drawBorderShadow,
            Color shadowColor, byte startAlpha, byte endAlpha, byte shadowDepth)
        {
            DrawImage(g, image, ref appearanceData, alphaMode, scaled, 
                renderRect, invalidRect, imgAttributes, maintainAspectRatio, drawBorderShadow,
                shadowColor, startAlpha, endAlpha, shadowDepth, ColorRenderMode.Color);
        }

        /// <summary>
        /// Draws the image specified in the specified appearance data.
        /// </summary>
        /// <param name="g">Graphics to draw on.</param>
        /// <param name="image">Image to draw.</param>
        /// <param name="appearanceData">Appearance data containing all the required properties.</param>
        /// <param name="alphaMode">Alpha blending mode</param>
        /// <param name="scaled">Whether to scale the original image to fix the specified rectangle or not.</param>
        /// <param name="renderRect">Rectangle in which the image is to be painted.</param>
        /// <param name="invalidRect">Invalid rectangle region for partial painting.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        /// <param name="maintainAspectRatio">Set this property to true to maintain the aspect ratio of the image when displaying the image scaled</param>
        /// <param name="drawBorderShadow">Draws border shadow.</param>
        /// <param name="shadowColor">The shadow color.</param>
        /// <param name="startAlpha">The alpha of the shadow's start in hover state.</param>
        /// <param name="endAlpha">The alpha of the shadow's end in hover state.</param>
        /// <param name="shadowDepth">The depth of the shadow pixels.</param>
        /// <param name="colorRenderMode">Defines how to render image when colors differ from black and white</param>
        public static void DrawImage(Graphics g, Image image, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, bool scaled,
            Rectangle renderRect, Rectangle invalidRect, ImageAttributes imgAttributes, bool maintainAspectRatio, bool drawBorderShadow,
            Color shadowColor, byte startAlpha, byte endAlpha, byte shadowDepth, ColorRenderMode colorRenderMode )
        {
            // An empty shadow color falls back to the system highlight. It is then turned to gray
            // or to the monochrome color to match the render mode.
            if (shadowColor == Color.Empty)
                shadowColor = SystemColors.Highlight;
            // ConvertToGrayScale if shadowColor needs to be converted
            if (colorRenderMode == ColorRenderMode.GrayScale)
                shadowColor = ConvertToGrayScale(shadowColor);
            // use black and white only
            else if (colorRenderMode == ColorRenderMode.Monochrome)
                shadowColor = DrawCache.MonochromeForeColor;

            if (image == null)
            {
                // A null image falls back to the appearance image. If that is not an Image,
                // nothing is drawn.
                if (appearanceData.Image is Image)
                    image = appearanceData.Image as Image;
                else
                    return;
            }

            Rectangle rectFull = new Rectangle(Point.Empty, image.Size);
            Rectangle srcRect = Rectangle.Empty;

            if (scaled)
            {
                srcRect = renderRect;

                if (maintainAspectRatio)
                {
                    // Scale by the axis with the smaller ratio so the image fits
                    //
                    double ratio = Math.Min((double)srcRect.Height / (double)rectFull.Height,
                        (double)srcRect.Width / (double)rectFull.Width);

                    srcRect.Height = (int)(rectFull.Height * ratio);
                    srcRect.Width = (int)(rectFull.Width * ratio);

                    DrawUtility.AdjustHAlign(appearanceData.ImageHAlign, ref srcRect, renderRect);
                    DrawUtility.AdjustVAlign(appearanceData.ImageVAlign, ref srcRect, renderRect);
                }
            }
            else
            {
                // When not scaled, the image keeps its natural size and is only positioned by its
                // alignment. It may extend past renderRect.
                srcRect = rectFull;
                DrawUtility.AdjustHAlign(appearanceData.ImageHAlign, ref srcRect, renderRect);
                DrawUtility.AdjustVAlign(appearanceData.ImageVAlign, ref srcRect, renderRect);
            }

            // Get alpha level
            short alphaLevel = GetAlphaLevel(alphaMode, appearanceData.ImageAlpha, appearanceData.AlphaLevel);

            // Draw the hover shadow first.
            if (drawBorderShadow)
            {
                // The shadow is drawn before the image so the image is painted over it.
                DrawBorderShadow(g, invalidRect, srcRect, shadowColor, startAlpha, endAlpha, shadowDepth);
            }

            // Draw the image
            DrawImage(g, image, alphaLevel, srcRect, rectFull, invalidRect, imgAttributes, false, colorRenderMode);
        }

		/// <summary>
		/// Draws the image using the specified arguments.
		/// </summary>
		/// <param name="g">Graphics to draw on.</param>
		/// <param name="image">Image to be drawn.</param>
        /// <param name="alphaLevel">Alpha level to be used while drawing the image.</param>
        /// <param name="destRect">Destination rectangle in which this image is to be drawn.</param>
        /// <param name="srcRect">Source Rectangle to be drawn in the destRect of the target graphics.</param>
        /// <param name="invalidRect">Invalid rectangle portion of destRect which needs the drawing.</param>
        /// <param name="imgAttributes">Image attributes.</param>
        /// <param name="tile">To draw the image in tiled fashion to fill the dest rect.</param>
        public static void DrawImage(Graphics g, Image image, short alphaLevel, Rectangle destRect, 
            Rectangle srcRect, Rectangle invalidRect, ImageAttributes imgAttributes, bool tile)
        {
            DrawImage(g, image, alphaLevel, destRect, srcRect, invalidRect, imgAttributes, tile, ColorRenderMode.Color);
        }
	}
}

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Represents UIElement for the track portion of a TrackBarEmbeddableUIElement.
    /// </summary> 
	[ComVisible(true)]
	public class TrackUIElement : UIElement
	{
		#region Member Variables

		private int		tickmarkOffset;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the TrackUIElement class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public TrackUIElement( TrackAreaUIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

		#region Base Class Overrides

		#region ClipSelf

		// The element always clips itself so that dirty rects beneath it are drawn correctly.
		//
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}
		#endregion //ClipSelf

		#region DrawBackColor

		/// <summary>
		/// Draws the background color of the element,
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// if there's a background image, then don't bother filling the background of the control
			// with anything
			Image imageBackground = drawParams.AppearanceData.GetImageBackground( this.Enabled );

			// A background image replaces every fill below, so nothing else is drawn when one is
			// set.
			if ( imageBackground != null )
				return;
			// Standard and Office2007 draw their own groove; any other view style falls back to
			// the plain appearance fill.
			TrackBarViewStyle viewStyle = this.EmbeddableElement.TrackBarEditor.ViewStyleResolved;

			switch (viewStyle)
			{
				case TrackBarViewStyle.Standard:
					this.DrawUnthemedBackground(ref drawParams);
					break;
				case TrackBarViewStyle.Office2007:
					this.DrawOffice2007Background(ref drawParams);
					break;
				default:
					base.DrawBackColor(ref drawParams);
					break;
			}
		}

		#endregion //DrawBackColor
		
		#region DrawTheme

		/// <summary>
		/// Draws the element's theme.
		/// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // The track is drawn with the XP theme for the editor's orientation, clipped to the
            // invalid area.
            return XPThemes.TrackBar.DrawTrack(this.EmbeddableElement.TrackBarEditor.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect);
        }

		#endregion DrawTheme

		#region InitAppearance

		/// <summary>
		/// Overridden. Resolves the appearance to use when drawing the element.
		/// </summary>
		/// <param name="appearance">AppearanceData struct to be modified</param>
		/// <param name="requestedProps">Flags specifying which properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.EmbeddableElement.ResolveTrackAppearance( ref appearance, ref requestedProps, this.UIRole );
		}

		#endregion InitAppearance

		#region OnMouseDown
		/// <summary>
		/// Overridden. Called when the mouse button was depressed with the pointer over the element.
		/// </summary>
		/// <param name="e">An event args object providing information about the current mouse state</param>
		/// <param name="adjustableArea">True if an adjustable area, secondary scroll bar, volume bar, or spacer item is under the element at the point that the mouse went down.</param>
		/// <param name="captureMouseForElement">Set to an element to capture the mouse and route all MouseMove events to the element until the mouse button is released.</param>
		/// <returns>Returns true to stop processing the event.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// The parent handles left clicks on the groove itself, so a click here is forwarded
			// before normal handling.
			this.TrackAreaElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion //OnMouseDown

		#endregion Base Class Overrides

		#region Properties

		#region EmbeddableElement

		private TrackBarEmbeddableUIElement EmbeddableElement
		{
			get
			{
				return this.TrackAreaElement.EmbeddableElement;
			}
		}

		#endregion EmbeddableElement

		#region TickmarkOffset

		internal int TickmarkOffset
		{
			get
			{
				return this.tickmarkOffset;
			}
			set 
			{
				this.tickmarkOffset = value;
			}
		}

		#endregion //TickmarkOffset

		#region TrackAreaElement

		private TrackAreaUIElement TrackAreaElement
		{
			get
			{
				// Only a TrackAreaUIElement is accepted by the constructor, so this cast holds.
				return (TrackAreaUIElement)this.Parent;
			}
		}

		#endregion //TrackAreaElement

		#region UIRole

		/// <summary>
		/// Returns a <see cref="T:Infragistics.Win.AppStyling.UIRole"/> instance that represents the most specific role that can be associated with this <see cref="UIElement"/> instance.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                Infragistics.Win.AppStyling.ComponentRole role = this.GetComponentRole();
                // The styling role differs by orientation, so a restyled vertical track does not
                // use horizontal settings.
                string name = this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Vertical ? 
					"TrackBarTrackVertical" : 
					"TrackBarTrackHorizontal";

				// Without a component role no styling role applies.
				return null != role ? role.GetRole(name) : null;
			}
		}
		#endregion //UIRole

		#endregion Properties

		#region Methods

		#region Private

		/// <summary>
		/// Office2007 draws only two one-pixel lines along the leading edge: BackColor, then
		/// BackColor2 just inside it.
		/// </summary>
		private void DrawOffice2007Background(ref UIElementDrawParams drawParams)
		{
			using (SolidBrush brush = Utilities.CreateSolidBrush(drawParams.AppearanceData.BackColor))
			{
				Rectangle rect;
				if (this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal)
					rect = new Rectangle(this.Rect.X, this.Rect.Y, this.Rect.Width, 1);
				else
					rect = new Rectangle(this.Rect.X, this.Rect.Y, 1, this.Rect.Height);

				drawParams.Graphics.FillRectangle(brush, rect);
			}

			using (SolidBrush brush = Utilities.CreateSolidBrush(drawParams.AppearanceData.BackColor2))
			{
				Rectangle rect;
				if (this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal)
					rect = new Rectangle(this.Rect.X, this.Rect.Y + 1, this.Rect.Width, 1);
				else
					rect = new Rectangle(this.Rect.X + 1, this.Rect.Y, 1, this.Rect.Height);

				drawParams.Graphics.FillRectangle(brush, rect);
			}
		}

		/// <summary>
		/// Draws a sunken groove one pixel at a time inward: outer border, inner halves, then the
		/// far border last so it sits on top.
		/// </summary>
		private void DrawUnthemedBackground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = drawParams.Element.Rect;
			UltraControlBase uc;

			// Flat mode skips the bevel entirely and fills only the invalid area with the back
			// color.
			if ( (uc = this.Control as UltraControlBase) != null && uc.UseFlatModeResolved )
			{
				drawParams.DrawBackColor( drawParams.InvalidRect );
				return;
			}

			GraphicsPath topRight = null;
			GraphicsPath bottomLeft = null;
			GraphicsPath firstSplit = null;
			GraphicsPath secondSplit = null;			

			if ( this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal )
			{
				// Extent is the thickness across the track; each layer consumes pixels from it and
				// stops drawing once none are left.
				int extent = rect.Height;

				// A zero-thickness track has nothing to draw, and the border rectangles below
				// would get negative sizes.
				if ( extent == 0 )
					return;

				topRight = new GraphicsPath();
				topRight.AddRectangle( new Rectangle( rect.Left, rect.Top, rect.Width - 1, 1 ) );
				topRight.AddRectangle( new Rectangle( rect.Left, rect.Top + 1, 1, rect.Height - 1 ));

				// The top and left border lines take one pixel of thickness.
				extent--;

				if ( 0 < extent )
				{
					bottomLeft = new GraphicsPath();
					bottomLeft.AddRectangle( new Rectangle( rect.Left, rect.Bottom - 1, rect.Width, 1) );
					bottomLeft.AddRectangle( new Rectangle( rect.Right - 1, rect.Top, 1, rect.Height - 1 ) );

					// The bottom and right border lines take a second pixel, leaving the interior.
					extent--;

					if ( 0 < extent )
					{
						int split;

						// The interior is split in half for two fill colors. For a height of 7,
						// extent is 5 here, so split is 2 and the second band gets 3.
						if ( 1 < extent )
							split = (int) ( ( (float) extent ) / 2 );
						else
							split = extent;

						firstSplit = new GraphicsPath();
						firstSplit.AddRectangle( new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 3, split ) );

						extent -= split;

						if ( 0 < extent )
						{
							secondSplit = new GraphicsPath();
							secondSplit.AddRectangle( new Rectangle( rect.X + 1, rect.Y + split + 1, rect.Width - 3, extent ) );
							// Adds the inner right edge so the second color also closes the groove
							// on that side.
							secondSplit.AddRectangle( new Rectangle( rect.Right - 2, rect.Top + 1, 1, rect.Height - 2 ) );
						}
					}
				}
			}
			else
			{
				// Same layering as the horizontal case with width and height swapped.
				int extent = rect.Width;

				if ( extent == 0 )
					return;

				topRight = new GraphicsPath();
				topRight.AddRectangle( new Rectangle( rect.Left, rect.Top, 1, rect.Height - 1 ) );
				topRight.AddRectangle( new Rectangle( rect.Left + 1, rect.Top, rect.Width - 1, 1 ) );

				extent--;

				if ( 0 < extent )
				{
					bottomLeft = new GraphicsPath();
					bottomLeft.AddRectangle( new Rectangle( rect.Right - 1, rect.Top, 1, rect.Height ) );
					bottomLeft.AddRectangle( new Rectangle( rect.Left, rect.Bottom - 1, rect.Width - 1, 1 ) );
					extent--;

					if ( 0 < extent )
					{
						int split;

						if ( 1 < extent )
							split = (int) ( ( (float) extent ) / 2 );
						else
							split = extent;

						firstSplit = new GraphicsPath();
						firstSplit.AddRectangle( new Rectangle( rect.X + 1, rect.Y + 1, split, rect.Height - 3 ) );

						extent -= split;

						if ( 0 < extent )
						{
							secondSplit = new GraphicsPath();
							secondSplit.AddRectangle( new Rectangle( rect.X + split + 1, rect.Y + 1, extent, rect.Height - 3 ) );
							// Adds the inner bottom edge so the second color also closes the
							// groove on that side.
							secondSplit.AddRectangle( new Rectangle( rect.Left + 1, rect.Bottom - 2, rect.Width - 2, 1 ) );
						}
					}
				}
			}

			// Order matters: bands are painted before the far border so the border stays visible
			// where they overlap.
			if ( topRight != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BorderColor ) )
				{
					drawParams.Graphics.FillPath(brush, topRight );
					topRight.Dispose();
				}
			}

			if ( firstSplit != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor ) )
				{
					drawParams.Graphics.FillPath(brush, firstSplit );
					firstSplit.Dispose();
				}
			}

			if ( secondSplit != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor2 ) )
				{
					drawParams.Graphics.FillPath(brush, secondSplit );
					secondSplit.Dispose();
				}
			}

			if ( bottomLeft != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BorderColor2 ) )
				{
					drawParams.Graphics.FillPath(brush, bottomLeft	 );
					bottomLeft	.Dispose();
				}
			}
		}
		#endregion Private

		#endregion Methods
	}
}

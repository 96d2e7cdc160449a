using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Touch;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Ring-shaped indicator drawn at the press point during a press-and-hold gesture.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PressAndHoldIndicatorUIElement : UIElement
    {
        #region Constants

        internal static readonly Color FillColorLight = System.Drawing.SystemColors.ControlLight;
        internal static readonly Color FillColorDark  = System.Drawing.SystemColors.ControlDark;
        internal static readonly Color BorderColor    = System.Drawing.SystemColors.ControlDarkDark;
        private const int RingThickness = 12;
        private const int BorderThickness = 2;
        internal const short FillColorOpacity = 96;

        #endregion // Constants

        #region Member Variables

        private Size idealSize = System.Drawing.Size.Empty;

        #endregion // Member Variables

        #region Constructor

        public PressAndHoldIndicatorUIElement(UIElement parent )
            : base( parent )
        {
        }

        #endregion // Constructor

        #region Base Overrides

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance properties for the object.
        /// </summary>
        /// <param name="appearance">Structure to resolve, typically passed by the <see cref="GetAppearanceData"/> method.</param>
        /// <param name="requestedProps">Specifies which properties should be resolved.</param>
        /// <remarks>
        /// <para class="body">The InitAppearance method is typically called by <see cref="GetAppearanceData"/> and provides the actual resolution of values passed in the AppearanceData.</para>
        /// </remarks>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Style and defaults are resolved first, so the base call only fills properties still
            // unset.
            this.ResolveAppearance( ref appearance, ref requestedProps );
            base.InitAppearance( ref appearance, ref requestedProps );
        }
        #endregion // InitAppearance

        #region BorderStyle

        /// <summary>
        /// Returns the resolved <see cref="Infragistics.Win.UIElementBorderStyle"/> used to draw the borders of the UIElement. (Read Only)
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion // BorderStyle

        #region UIRole

        /// <summary>
        /// Returns the resolved <see cref="Infragistics.Win.AppStyling.UIRole"/> that this UIElement will use for resolving its <see cref="AppearanceData"/> (Read Only).
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Falls back to the base role when no gesture manager can be found for the
                // control.
                GestureManager manager = GestureManager.GetUltraControl( this.Control )?.GestureManager;

                if ( manager == null )
                    return base.UIRole;

                return manager.PressAndHoldIndicatorRole;
            }
        }
        #endregion // UIRole

        #region Private Methods

        private void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Without style info, only the hardcoded indicator defaults apply.
            GestureManager manager = GestureManager.GetUltraControl( this.Control )?.GestureManager;
            GestureElementStyleInfo styleInfo = manager?.StyleInfo;

            if ( styleInfo != null )
            {
                styleInfo.ResolveAppearance( this, ref appearance, ref requestedProps );
                return;
            }

            // Use the defaults
            //
            GestureElementStyleInfo.ResolveDefaultPressAndHoldIndicatorAppearance( ref appearance, ref requestedProps );
        }


        #endregion // Private Methods

        #region ClipSelf

        /// <summary>
        /// Returns true if the element should be clipped for the area of its children.
        /// </summary>
        /// <remarks>
        /// <p>>If this property returns true, then all painting done by this element, or its children, will be restricted to the bounds of this element.</p>
        /// </remarks>
        protected override bool ClipSelf
        {
            // Clipping to Region limits painting to the ring, not the whole bounding rectangle.
            get { return true; }
        }

        #endregion // ClipSelf
 
        #region Region

        /// <summary>
        /// Returns the ring shaped region within the element's Rect.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                Rectangle outer = this.Rect;

                // An empty rect gives no region, and that null is returned.
                if ( outer.IsEmpty )
                    return null;

                int ringThickness = PressAndHoldIndicatorUIElement.RingThickness;

                Region region = null;
                // GraphicsPath's default alternate fill mode makes the overlap of the two nested
                // ellipses a hole, leaving a ring RingThickness pixels wide.
                using ( System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath() )
                {
                    path.AddEllipse( outer );

                    outer.Inflate( ringThickness * -1, ringThickness * -1 );
                    path.AddEllipse( outer );

                    // A new Region is built on every get; the caller owns it and must dispose it.
                    region = new Region( path );
                }


                return region;
            }
        }

        #endregion // Region

        #region DrawBorders
 
        /// <summary>
        /// Overridden. Draws the border around the edges of the element.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        protected override void DrawBorders(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            Rectangle rect = this.Rect;
            // Inset by one pixel so the antialiased outer edge is not cut off by the clip.
            rect.Inflate( -1, -1 );

            // The caller's smoothing mode is saved and restored in finally, so later drawing on
            // the shared Graphics is not left antialiased.
            SmoothingMode smoothingMode = drawParams.Graphics.SmoothingMode;

            const int borderWidth = PressAndHoldIndicatorUIElement.BorderThickness * 5;

            try
            {
                drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                using ( Pen pen = new Pen( drawParams.AppearanceData.BorderColor ) )
                {
                    drawParams.Graphics.DrawEllipse( pen, rect );

                    // The inner ellipse is inset by borderWidth, which is 10 pixels per side.
                    rect.Inflate( borderWidth * -1, borderWidth * -1 );

                    drawParams.Graphics.DrawEllipse( pen, rect );
                }
            }
            finally
            {
                drawParams.Graphics.SmoothingMode = smoothingMode;
            }

            base.DrawBorders( ref drawParams );
        }
        #endregion // DrawBorders

        #endregion // Base Overrides

        #region Internal Methods

        /// <summary>
        /// Centers a rectangle of the given size on center. Odd sizes round the half down, so for
        /// width 5 at X 10 the left edge is 8.
        /// </summary>
        internal static Rectangle GetRect( Point center, Size size )
        {
            Size halfSize = new Size( size.Width / 2, size.Height / 2 );
            return new Rectangle( center.X - halfSize.Width, center.Y - halfSize.Height, size.Width, size.Height );
        }

        #endregion 
    }
}

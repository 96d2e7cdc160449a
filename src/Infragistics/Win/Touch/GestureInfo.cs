#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Touch.Design;
using Infragistics.Win.Touch;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Provides information about the gestures, modes and potential conflicts with the control.
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Browsable(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GestureInfo
	{
		#region Constants

        /// <summary>
        /// Upper bound on items moved by one scroll step during gesture scrolling.
        /// </summary>
        internal const int MAX_ITEMS_PER_SCROLL = 16;
		
		#endregion // Constants

		#region Constructor

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public GestureInfo(ScrollBarInfo horizontalScrollBar, ScrollBarInfo verticalScrollBar, GestureModes supportedModes, UIElement containerElement)
		{
			this.HorizontalScrollBar = horizontalScrollBar;
			this.VerticalScrollBar   = verticalScrollBar;
			this.SupportedModes      = supportedModes;
            this.ContainerElement    = containerElement;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the horizontal scroll bar that relates to the current control.
		/// </summary>
		internal ScrollBarInfo HorizontalScrollBar { get; private set; }

		/// <summary>
		/// Gets the vertical scroll bar that relates to the current control.
		/// </summary>
		internal ScrollBarInfo VerticalScrollBar { get; private set; }

		/// <summary>
		/// Gets the supported gesture modes that relate to the current control.
		/// </summary>
        internal GestureModes SupportedModes { get; private set; }

        internal UIElement ContainerElement { get; private set; }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Tapers a value without inversion, so small inputs give results near max and large inputs
		/// give results near min.
		/// </summary>
		internal static int GetTaper(int value, int min, int max)
		{
			return GestureInfo.GetTaper(value, min, max, false);
		}

		/// <summary>
		/// Maps value in [0, max] onto an exponential curve from max down to min. Example: value
		/// 50, min 1, max 100 gives normalized 0.5 and coeff ln(100) = 4.605, so the exponent is
		/// 2.30 and the result is 100 / e^2.30 = 10.
		/// </summary>
		internal static int GetTaper(int value, int min, int max, bool invert)
		{
			// No-op case.
			if (value == 0 || max == 0)
			{
				return 0;
			}

			// Normalize the value to [0 -> 1]
			double normalized = (double)value / (double)max;
			// Clamping to at least 0.01 keeps a tiny value from landing exactly on max.
			normalized = Math.Min(normalized, 1);
			normalized = Math.Max(normalized, .01f);

			// With invert set, small inputs move toward min and large inputs move toward max.
			if (invert)
			{
				// If the invert flag is set, then at normalized == 0 we'd like min, so 
				// invert the normalized value so that the logic below works.
				normalized = 1 - normalized;
			}

			// Make sure the min/max values are positive
			min = Math.Abs(min);
			max = Math.Abs(max);

			// Make sure we grab the top of the curve so that 
			// values are generated from [max -> min]
			double coeff = Math.Log((double)(max / min));

			// Make sure we're positive
			normalized = Math.Abs(normalized * coeff);

			int result = (int)(max / Math.Pow(Math.E, normalized));
			// Truncation and floating error can push the result past either bound, so it is
			// clamped back into [min, max].
			result = Math.Min(result, max);
			result = Math.Max(result, min);
            
			return result;
		}

        /// <summary>
        /// Returns true of a gesture can start using the specified element. 
        /// </summary>
        /// <param name="element">The element about to receive a gesture.</param>
        /// <returns>True if the element can handle the gesture; otherwise, false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static bool CanStartGesture(UIElement element)
        {
            if (element == null)
            {
                return false;
            }

            // Headers, buttons, scroll buttons, thumbs and splitters keep their own mouse
            // handling, so no gesture starts on them.
            if (element is HeaderUIElementBase ||
                element is ButtonUIElementBase ||
                element is ScrollButtonUIElement ||
                element is ScrollThumbUIElement ||
                element is SplitterUIElement)
            {
                return false;
            }

            return true;
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static int GetDragScrollTaper(int distance, int screenSize, int max)
        {
            // Zero distance means no drag scroll at all, not the minimum speed.
            if (0 == distance)
            {
                return 0;
            }
            else
            {
                // Distance is measured against about one sixth of the screen size and capped at 1.
                // Example: distance 100, screenSize 1000, max 16 gives 100 / 167 = 0.599, then
                // scaled 9, an inverted taper of 4, and a speed of 16 - 4 = 12. A zero screenSize
                // counts as the full distance.
                double value = (screenSize != 0) ? ((double)distance / ((double)((float)screenSize * 0.167f))) : 1;
                value = Math.Min(value, 1);
                int scaled = (int)((double)max * value);
                int taper = GestureInfo.GetTaper(scaled, 1, max, true);
                // The result is never below 1, so any nonzero drag keeps scrolling.
                taper = Math.Max(max - taper, 1);
                return taper;
            }
        }

		#endregion // Methods

        /// <summary>
        /// Width and height, in pixels, used as the drag size for gestures.
        /// </summary>
        internal static readonly Size DragSize = new Size(8, 16);

        /// <summary>
        /// Mutable holder, so one instance can be reused through Initialize instead of being
        /// created again for each delta.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public class PanDelta
        {
            internal PanDelta(int delta)
            {
                this.Initialize(delta);
            }

            internal void Initialize(int delta)
            {
                this.Delta = delta;
            }

            public int Delta { get; private set; }
        }

        #region CreateGestureManager

        /// <summary>
        /// Creates a gesture manager for the specified control.
        /// </summary>
        /// <param name="control">Control to attach the GestureManager to.</param>
        /// <returns>A disposable GestureManager object.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static IDisposable CreateGestureManager(System.Windows.Forms.Control control)
        {
            // May return a plain GestureManager that handles no gestures when the OS lacks touch
            // support or the platform manager fails.
            return GestureManager.Create(control);
        }
        #endregion // CreateGestureManager
    }
}

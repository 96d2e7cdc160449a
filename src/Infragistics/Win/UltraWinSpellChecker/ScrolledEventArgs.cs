using System;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Event args for the <see cref="IUltraSpellChecker.ScrolledHorizontal"/> and <see cref="IUltraSpellChecker.ScrolledVertical"/> events.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay( "ScrollOrientation: {scrollOrientation}, IsScrollEnd: {isScrollEnd}" )]
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ScrolledEventArgs : EventArgs
    {
        #region Private Members

        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private bool isScrollEnd;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private System.Windows.Forms.Orientation scrollOrientation;
        /// <summary>
        /// Holds -1 when the two-argument constructor was used.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int thumbPosition;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scrollOrientation">What direction was the scroll in?</param>
        /// <param name="isScrollEnd">True if the scroll is at the end code already defines.</param>
        public ScrolledEventArgs( System.Windows.Forms.Orientation scrollOrientation, bool isScrollEnd )
            : this( scrollOrientation, isScrollEnd, -1 )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scrollOrientation">What direction was the scroll in?</param>
        /// <param name="isScrollEnd">True if the scroll is at the end code already defines.</param>
        /// <param name="thumbPosition">The position that the thumb is on the scroll bar.</param>
        public ScrolledEventArgs( System.Windows.Forms.Orientation scrollOrientation, bool isScrollEnd, int thumbPosition )
        {
            this.scrollOrientation = scrollOrientation;
            this.isScrollEnd = isScrollEnd;
            this.thumbPosition = thumbPosition;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets if the scroll bar still has more to scroll.
        /// </summary>
        public bool IsScrollEnd
        {
            get
            {
                return this.isScrollEnd;
            }
        }

        /// <summary>
        /// Gets the direction of the scroll bar.
        /// </summary>
        public System.Windows.Forms.Orientation ScrollOrientation
        {
            get
            {
                return this.scrollOrientation;
            }
        }

        /// <summary>
        /// Gets the positon of the scroll thumb.
        /// </summary>
        public int ThumbPosition
        {
            // Returns -1 when no position was supplied.
            get
            {
                return this.thumbPosition;
            }
        }

        #endregion Properties
    }
}

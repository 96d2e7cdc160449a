using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraActivityIndicator
{
    #region MarqueeAnimationStyle

    /// <summary>
    /// Display styles for when the <see cref="ActivityIndicatorViewStyle"/> is set to Marquee.
    /// </summary>
    [ComVisible(true)]
    public enum MarqueeAnimationStyle
    {
        /// <summary>
        /// Display a marquee progress indicator in which the beginning of the progress 
        /// bar appears to start at the end of the progress bar.
        /// </summary>
        Continuous,

        /// <summary>
        /// Display a marquee progress indicator in which the progress block moves back 
        /// and forth (pingpong) across the progress bar.
        /// </summary>
        BounceBack
    }

    #endregion //MarqueeAnimationStyle
}

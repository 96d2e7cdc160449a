using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraActivityIndicator
{
    #region ActivityIndicatorPropertyIds

    /// <summary>
    /// Identifiers for properties on the <see cref="UltraActivityIndicator"/> control.
    /// </summary>
    /// <seealso cref="PropertyChangedEventArgs.PropId"/><seealso cref="PropertyChangedEventArgs"/>
    [ComVisible(true)]
    public enum ActivityIndicatorPropertyIds
    {
        /// <summary>
        /// Indicates the speed of animation.
        /// </summary>
        AnimationSpeed,

        /// <summary>
        /// Indicates the style of marquee animation.
        /// </summary>
        MarqueeAnimationStyle,

        /// <summary>
        /// Indicates the collection of appearances for the activity indicator.
        /// </summary>
        Appearances,

        /// <summary>
        /// Indicates the appearance for the activity indicator in the current state.
        /// </summary>
        Appearance,

        /// <summary>
        /// Indicates the appearance for the filled portion of the marquee.
        /// </summary>
        MarqueeFillAppearance,

        /// <summary>
        /// Indicates if the activity indicator's animation is enabled.
        /// </summary>
        AnimationEnabled,

        /// <summary>
        /// Indicates the border style of the activity indicator
        /// </summary>
        BorderStyle,

        /// <summary>
        /// Indicates whether the activity indicator is right-to-left.
        /// </summary>
        RightToLeft,

        /// <summary>
        /// Indicates the style of the activity indicator.
        /// </summary>
        ViewStyle,

        /// <summary>
        /// Indicates the width of the moving rectangle when using a MarqueeDisplayStyle of Continuous or PingPong.
        /// </summary>
        MarqueeMarkerWidth,

        /// <summary>
        /// Indicates the EnabledText for an UltraActivityIndicator.
        /// </summary>
        AnimationEnabledText,
    }

    #endregion //ActivityIndicatorPropertyIds
}

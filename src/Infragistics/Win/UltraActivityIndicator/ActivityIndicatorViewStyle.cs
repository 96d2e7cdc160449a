using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraActivityIndicator
{
    #region ActivityIndicatorViewStyle

    /// <summary>
    /// The various view styles for an <see cref="UltraActivityIndicator"/>.
    /// </summary>
    [ComVisible(true)]
    public enum ActivityIndicatorViewStyle
    {
        /// <summary>
        /// This will cause the ActivityIndicator to inherit the ViewStyle set in the Layout.Override
        /// or Layout.Appearance.ViewStyle.
        /// </summary>
        Default,

        /// <summary>
        /// Use Office2007 or XP animation depending on the platform.
        /// </summary>
        Standard,

        /// <summary>
        /// Use Vista style animation.
        /// </summary>
        Aero
    }

    #endregion //ActivityIndicatorViewStyle
}

using System.Runtime.InteropServices;
using Infragistics.Win.UIElementDrawing;

namespace Infragistics.Win.UltraActivityIndicator
{
    /// <summary>
    /// Interface to be implemented my all our UIElements must implement 
    /// </summary>
    [ComVisible(true)]
    public interface IActivityIndicatorInfo
    {
        /// <summary>
        /// Returns true if the control is enabled.
        /// </summary>
        bool EnabledResolved { get; }

        /// <summary>
        /// The duration of the animation in milliseconds.
        /// </summary>
        int AnimationSpeedResolved { get; }

        /// <summary>
        /// Executes one step of the animation.
        /// </summary>
        void Animate();
    }
}

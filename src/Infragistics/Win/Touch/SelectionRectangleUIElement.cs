#region Using directives

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Represents the drag selection rectangle shown during a gesture.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SelectionRectangleUIElement : UIElement
	{
        #region Constants

        /// <summary>
        /// Default fill, drawn at the alpha in SelectionRectFillColorOpacity, so content stays
        /// visible under the rectangle.
        /// </summary>
        internal static readonly Color SelectionRectFillColor   = Color.FromArgb(80, 128, 200);
        internal static readonly Color SelectionRectBorderColor = Color.FromArgb(51, 153, 255);
        internal const short SelectionRectFillColorOpacity = 96;

        #endregion // Constants

        #region Constructor

        /// <summary>
		/// Creates one instance of the SelectionRectangleUIElement class.
		/// </summary>
		/// <param name="parent">Parent UIElement (can be null).</param>
		public SelectionRectangleUIElement(UIElement parent ) : base( parent )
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
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Style and default values are resolved before the base call, so the base only fills
            // whatever they leave unset.
            this.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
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
                // Falls back to the base role when the control is not an UltraControlBase or has
                // no gesture manager.
                GestureManager manager = GestureManager.GetUltraControl( this.Control )?.GestureManager;

                if ( manager == null )
                    return base.UIRole;

                return manager.DragSelectionRectangleRole;
			}
		}
		#endregion // UIRole

        #region Private Methods

        private void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Without style info, meaning the control is not an IUltraControl or has no manager,
            // only the hardcoded defaults apply.
            GestureManager manager = GestureManager.GetUltraControl( this.Control )?.GestureManager;
            GestureElementStyleInfo styleInfo = manager?.StyleInfo;

            if (styleInfo != null)
            {
                // Style resolution also applies the defaults, so returning here does not leave
                // properties unresolved.
                styleInfo.ResolveAppearance(this, ref appearance, ref requestedProps);
                return;
            }

            // Use the defaults
            //
            GestureElementStyleInfo.ResolveDefaultSelectionRectangleAppearance(ref appearance, ref requestedProps);
        }
		#endregion // Private Methods

        #endregion // Base Overrides
	}
}

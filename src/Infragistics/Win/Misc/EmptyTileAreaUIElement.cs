using System.Windows.Forms;
using Infragistics.Win;
using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
    #region EmptyTileAreaUIElement Class

	/// <summary>
    /// UI element for an empty tile area of an <see cref="UltraTilePanel"/>.
    /// </summary>
	[ComVisible(true)]
    public class EmptyTileAreaUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="EmptyTileAreaUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        public EmptyTileAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region Overrides

		#region BorderStyle

		/// <summary>
		/// Gets an overridden border style to lookup in the 
		/// <see cref="UIElement.ResolveBorderStyle(ResolveBorderStyleEventArgs)"/> method.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns the resolved <see cref="UltraTilePanel.EmptyTileAreaBorderStyle"/>.</para>
		/// </remarks>
		/// <seealso cref="UltraTilePanel.BorderStyleEmptyTileArea"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The border style is taken from the owning panel's resolved setting for empty
				// tile areas.
				return this.TilePanel.EmptyTileAreaBorderStyleResolved;
			}
		}

		#endregion //BorderStyle

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The panel resolves the empty-area appearance before the base class fills in the
            // remaining requested properties.
            this.TilePanel.ResolveEmptyTileAreaAppearance(ref appearance, ref requestedProps, true, true);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

		#region UIRole

		/// <summary>
		/// Specifies the <see cref="StyleUtils.Role"/> for this UI element.  
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// UIRole indicates the role that this element plays and provides
		/// access to relevant information for the element and it's owning control, such as 
		/// the element's formatting, state and actions. The <see cref="Infragistics.Win.AppStyling"/> 
		/// categorizes appearance into roles that style contexts or roles (e.g. button, toolbar, text box) 
		/// and this property specifies the role for this particular element.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraTilePanel.MainRole"/>
		/// <seealso cref="UltraTilePanel.BorderStyleEmptyTileArea"/>
		public override UIRole UIRole
		{
			get
			{
				// The role is taken through the owning panel so that styling for the empty tile
				// area applies.
				return StyleUtils.GetRole((UltraControlBase)this.TilePanel, StyleUtils.Role.EmptyTileArea);
			}	
		}

		#endregion //UIRole

        #region Extension

        private UltraTilePanel TilePanel
        {
            // The element must be a child of an UltraTilePanel element for this context lookup to
            // succeed.
            get { return (UltraTilePanel)GetContext(typeof(UltraTilePanel)); }
        }

        #endregion Extension

		#endregion //Overrides
    }

    #endregion EmptyTileAreaUIElement Class
}

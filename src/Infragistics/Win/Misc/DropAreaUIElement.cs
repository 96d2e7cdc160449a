using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
    #region DropAreaUIElement Class

	/// <summary>
    /// UI element for the drop area of an <see cref="UltraTilePanel"/>.
    /// </summary>
	[ComVisible(true)]
    public class DropAreaUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="DropAreaUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        public DropAreaUIElement(UIElement parent) : base(parent)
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
		/// <para class="body">Returns the resolved <see cref="UltraTilePanel.DropAreaBorderStyle"/>.</para>
		/// </remarks>
		/// <seealso cref="UIElement.ResolveBorderStyle(ResolveBorderStyleEventArgs)"/>
		/// <seealso cref="UltraTilePanel.DropAreaBorderStyle"/>
		/// <seealso cref="UltraTilePanel.BorderStyleTileDropArea"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The border style comes from the owning tile panel, which is found through the
				// element's context chain.
				return this.TilePanel.DropAreaBorderStyleResolved;
			}
		}

		#endregion //BorderStyle

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The panel resolves the drop-area settings first; the base class then fills in only
            // the properties still requested.
            this.TilePanel.ResolveDropAreaAppearance(ref appearance, ref requestedProps);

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
		/// <seealso cref="UltraTilePanel.BorderStyleTileDropArea"/>
		public override UIRole UIRole
		{
			get
			{
				// The role is resolved through the owning panel so that application styling for
				// the tile drop area applies.
				return StyleUtils.GetRole((UltraControlBase)this.TilePanel, StyleUtils.Role.TileDropArea);
			}	
		}

		#endregion //UIRole
        #region Extension

        private UltraTilePanel TilePanel
        {
            // Walks up the element's context chain. The element must sit under an UltraTilePanel,
            // or the properties above fail.
            get { return (UltraTilePanel)GetContext(typeof(UltraTilePanel)); }
        }

        #endregion Extension
		#endregion //Overrides
    }

    #endregion DropAreaUIElement Class
}

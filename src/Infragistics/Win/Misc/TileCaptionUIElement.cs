/*
 * Caption element for a tile: a formatted-text element that applies the header appearance from the
 * owning tile's resolved settings before the base class resolves its own.
 */
using System.Windows.Forms;
using Infragistics.Win;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc
{
    #region TileCaptionUIElement Class

	/// <summary>
    /// UI element for the caption of an <see cref="UltraTile"/>.
    /// </summary>
	[ComVisible(true)]
    public class TileCaptionUIElement : Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileCaptionUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        public TileCaptionUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// The tile is asked before the base class, so the tile's header appearance is applied
        /// first.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTile tile = this.Tile;

            // With no tile in the element's context, only the base appearance applies.
            if (tile != null)
                tile.SettingsResolved.ResolveHeaderAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion Overrides

        #region Internal Members

        /// <summary>
        /// Found through the element's context and may be null.
        /// </summary>
        internal UltraTile Tile
        {
            get { return (UltraTile)GetContext(typeof(UltraTile)); }
        }

        #endregion Internal Members
    }

    #endregion TileCaptionUIElement Class
}

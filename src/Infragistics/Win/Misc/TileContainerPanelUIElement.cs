/*
 * Main UI element of a tile container panel. Background colour and container-origin images are
 * painted against the owner tile panel's display rectangle rather than this element's own bounds.
 * A translucent owner back colour makes the container itself transparent. After drawing, shadows
 * are painted for tiles that overlap this container. In the Normal container state, child elements
 * are rebuilt for each empty tile area and for the drop area, reusing earlier elements of the same
 * type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Runtime.InteropServices;
using Infragistics.Win.UIActionNotification;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    #region TileContainerPanelUIElement Class

	/// <summary>
    /// UI element for a <see cref="TileContainerPanel"/>.
    /// </summary>
	[ComVisible(true)]
    public class TileContainerPanelUIElement : ControlUIElementBase
    {
        #region Private Variables

        /// <summary>
        /// Container this element draws; its OwnerTilePanel supplies appearance, role, tiles and
        /// layout rectangles.
        /// </summary>
        private TileContainerPanel tileContainerPanel;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TileContainerPanelUIElement"/>.
        /// </summary>
        /// <param name="tileContainerPanel"></param>
        public TileContainerPanelUIElement(TileContainerPanel tileContainerPanel)
            : base(tileContainerPanel, tileContainerPanel.OwnerTilePanel)
        {
            this.tileContainerPanel = tileContainerPanel;
        }

        #endregion Constructor

        #region Overrides

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Only gradients aligned to the element use the default bounds.
            if (drawParams.AppearanceData.BackGradientAlignment == Infragistics.Win.GradientAlignment.Element)
            {
                base.DrawBackColor(ref drawParams);
                return;
            }

            Point loc = this.tileContainerPanel.Location;
            Rectangle rect = this.tileContainerPanel.OwnerTilePanel.DisplayRectangle;
            // Moves the owner's display rectangle into this container's coordinates. Example:
            // container at (10, 20) and display rectangle (0, 0, 500, 400) give (-10, -20, 500,
            // 400), so the gradient lines up with the owner panel.
            rect.Offset(-loc.X, -loc.Y);

            drawParams.DrawBackColor(ref drawParams.AppearanceData, rect, drawParams.InvalidRect, this.Enabled);
        }

        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            if (drawParams.AppearanceData.ImageBackgroundOrigin != ImageBackgroundOrigin.Container)
            {
                base.DrawImageBackground(ref drawParams);
                return;
            }

            // Unlike DrawBackColor, this passes the owner's display rectangle without offsetting
            // it by the container's location.
            drawParams.DrawImageBackground(ref drawParams.AppearanceData, this.tileContainerPanel.OwnerTilePanel.DisplayRectangle, drawParams.InvalidRect, this.Enabled);
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Color backColor = this.tileContainerPanel.OwnerTilePanel.BackColor;
            // Any alpha below 255 on the owner's back colour makes this element paint no back
            // colour or gradient of its own.
            if (backColor.A < 255)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                {
                    appearance.BackColor = Color.Transparent;

                    // Clearing the flag marks the property as resolved, so the owner's
                    // ResolveAppearance below does not replace it.
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ( ( requestedProps & AppearancePropFlags.BackGradientStyle )
					== AppearancePropFlags.BackGradientStyle )
                {
                    appearance.BackGradientStyle = GradientStyle.None;

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }

            // The owner's appearance fills the properties still requested before the base
            // defaults.
            this.tileContainerPanel.OwnerTilePanel.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
        {
            base.OnAfterDraw(ref defaultDrawParams);

            // Container and tile rectangles are compared in screen coordinates because a tile may
            // be parented to a different control.
            Rectangle containerRect = this.tileContainerPanel.RectangleToScreen(this.tileContainerPanel.ClientRectangle);

            TileCollection tiles = this.tileContainerPanel.OwnerTilePanel.Tiles;

            for (int i = 0; i < tiles.Count; i++)
            {
                UltraTile tile = tiles[i];

                if (tile.Visible && tile.SettingsResolved.ShowTileShadow)
                {
                    // Tiles in another state are skipped unless they are direct children of the
                    // owner panel.
                    if (tile.State != this.tileContainerPanel.ContainerState &&
                        this.tileContainerPanel.OwnerTilePanel.Controls.Contains(tile) == false)
                    {
                        continue;
                    }

                    Rectangle tileRect = tile.RectangleToScreen(tile.ClientRectangle);

                    // Tiles that do not overlap this container get no shadow here.
                    if (!tileRect.IntersectsWith(containerRect))
                        continue;

                    Rectangle bounds = tile.Bounds;
                    // A tile parented elsewhere has bounds relative to another control, so its
                    // screen rectangle is mapped into this container's client coordinates.
                    if (this.tileContainerPanel.Controls.Contains(tile) == false)
                        bounds = this.tileContainerPanel.RectangleToClient(tileRect);

                    DrawUtility.DrawBorderShadow(
                        defaultDrawParams.Graphics,
                        defaultDrawParams.InvalidRect,
                        bounds, Color.Black, 128, 0, 4);
                }
            }
        }

        protected override void PositionChildElements()
        {
            // Detaching the old collection lets ChildElements start empty; ExtractExistingElement
            // removes matching elements from it one at a time for reuse.
            UIElementsCollection oldElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // In any other state no children are added, so the element ends up with none.
            if (this.tileContainerPanel.ContainerState == TileState.Normal)
            {
                #region EmptyTileAreas

                List<Rectangle> emptyTileAreaBounds = this.tileContainerPanel.OwnerTilePanel.EmptyTileAreasBounds;

                for (int i = 0; i < emptyTileAreaBounds.Count; i++)
                {
                    // One element per rectangle; a new one is made only when no old one is left to
                    // reuse.
                    UIElement uiElement = UIElement.ExtractExistingElement(oldElements, typeof(EmptyTileAreaUIElement), true);
                    if (uiElement == null)
                        uiElement = new EmptyTileAreaUIElement(this);

                    uiElement.Rect = emptyTileAreaBounds[i];

                    this.ChildElements.Add(uiElement);
                }

                #endregion EmptyTileAreas

                #region DropArea

                Rectangle dropAreaBounds = this.tileContainerPanel.OwnerTilePanel.DropAreaBounds;

                // Empty DropAreaBounds means no drop area element is added.
                if (dropAreaBounds.IsEmpty == false)
                {
                    UIElement uiElement = UIElement.ExtractExistingElement(oldElements, typeof(DropAreaUIElement), true);
                    if (uiElement == null)
                        uiElement = new DropAreaUIElement(this);

                    uiElement.Rect = dropAreaBounds;

                    this.ChildElements.Add(uiElement);
                }

                #endregion DropArea
            }
        }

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
		public override UIRole UIRole
		{
			get
			{
                // The role comes from the owner panel, so every container shares its styling.
                return this.tileContainerPanel.OwnerTilePanel.MainRole;
			}	
		}

        #endregion Overrides
    }

    #endregion TileContainerPanelUIElement Class
}

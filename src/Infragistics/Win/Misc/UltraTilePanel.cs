using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using System.Runtime.Serialization;
using ComCategoryAttribute = Infragistics.Win.ComCategoryAttribute;
using Infragistics.Win.AppStyling.Runtime;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc.Design ;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc
{ 
    /// <summary>
    /// Custom UIElement that is associated with an <see cref="UltraTilePanel"/>
    /// </summary>
    [ComVisible(true)]
    public class UltraTilePanelControlUIElement : Infragistics.Win.Misc.CommonControls.AutoScrollControlUIElement
    {
        private UltraTilePanel tilePanel;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraTilePanelControlUIElement"/> class.
        /// </summary>
        /// <param name="tilePanel"></param>
        public UltraTilePanelControlUIElement(UltraTilePanel tilePanel)
            : base(tilePanel, tilePanel)
        {
            this.tilePanel = tilePanel;
        }

        /// <summary>
        /// Returns the effective border style of the TilePanel
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return tilePanel.BorderStyleResolved; }
        }

        /// <summary>
        /// Initializes the background color for the element.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);
        }

        /// <summary>
        /// Initializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">The AppearanceData object used to cache the appearance resolution results.</param>
        /// <param name="requestedProps">The AppearancePropFlags indicating which properties are being requested of the element to resolve its appearance.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            tilePanel.ResolveAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Called after an element has been 'drawn4'.
        /// </summary>
        /// <param name="defaultDrawParams">Specifies default drawing parameters. Because this is the last stage, the DrawPhase in this structure is set to <b>None</b>.<br /></param>
        /// <remarks>
        /// <p class="body">This method is called after a UIElement has been drawn. Elements override this method for any post-drawing actions they may require. Unlike the other DrawChild... methods, there is no IBorderStyle version of this method because there are no actions that are guaranteed to need to be performed after all elements that will be drawn into an IBorderStyle have finished drawing. In fact, one of the most common reasons for overriding this method is to do just that kind of after drawing after any RomElements are drawn.<br /></p>
        /// <p class="body">If overriding this method, make sure to call the base UIElement class's method first since the UIElement class may be performing some basic tasks there that are essential to the element's proper operation.<br /></p>
        /// </remarks>
        protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
        {
            base.OnAfterDraw(ref defaultDrawParams);

            // Shadows are painted here only while the panel is switching display mode; otherwise
            // the tiles draw their own appearance and this pass does nothing.
            if (!this.tilePanel.IsInModeChangeOperation)
                return;

            TileCollection tiles = this.tilePanel.Tiles;
            for (int i = 0; i < tiles.Count; ++i)
            {
                UltraTile tile = tiles[i];
                // Hidden tiles and tiles whose resolved settings turn off the shadow are skipped,
                // so no shadow is left behind a tile that is not drawn.
                if (!tile.Visible || !tile.SettingsResolved.ShowTileShadow)
                    continue;

                Rectangle invalidRect = tile.Bounds;
                // Tiles lying wholly outside the panel's client area are skipped, which avoids
                // painting shadows for tiles scrolled or animated out of view.
                if (!invalidRect.IntersectsWith(this.tilePanel.ClientRectangle))
                    continue;

                // The shadow is clipped to the invalid rectangle of this paint pass, drawn in
                // black with alpha 128 (about half opacity) around the tile bounds, with offset 0
                // and a depth of 4 pixels.
                DrawUtility.DrawBorderShadow(defaultDrawParams.Graphics, defaultDrawParams.InvalidRect, tile.Bounds, Color.Black, 128, 0, 4);
            }
        }

        /// <summary>
        /// Positions child elements.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is called when new elements are being generated and positioned. If the Dirty property of the element's ParentCollection is set to true, the PositionChildElements of the ParentCollection is first called. This is done to position all child elements of all siblings. Usually the only element that will have its ParentCollection directly dirtied is the ElementsElement, which is typically the parent element of the collection of elements at the top of the hierarchy.<br /></p>
        /// <p class="body">For example, in the UltraGrid, the RowsElement is the one that generates RowUIElements and adds them to its child collection. Add elements themselves may then have child element collections, each containing their own CellUIElements. In this case when the Dirty property is set to true in the RowsElement's Child Elements (by calling the DirtyChildElements method of the UIElement), the PositionChildElements method of RowsElement is called. When RowsElement creates and adds new RowUIElements to its child elements collection  it checks if the Dirty property of RowsElements' ChildElements is true, and if not, it calls the PositionChildElements of each add row's ChildElements collection. PositionChildElements is then called on each CellUIElement's child elements, and so on.</p>
        /// <p class="body">When overriding the PositionChildElements method make sure to first call the UIElements PositionChildElements method since it performs setup operations that are critical to the proper operation of the element. In your implementation of this method, you typically want to call InitChildElementsCollection method, which will dirty the collection and temporarily clear its contents, to be repopulated by 'new' child elements. If you don't call this method, you should at least clear the contents of this element's child elements collection. Usually, though, you will want to make use of InitChildElementsCollection to avoid any overhead associated with rebuilding child elements that are, most likely, already valid.<br /></p>
        /// <p class="body">Custom implementations of this method are responsible for populating an element's child elements. You usually do this by calling the Add method of the ChildElements collection (ChildElementsCollection:Add), which creates a new all-in-one UIElement that contains the information you need, passes it to the AddRange method of the ChildElements collection, which effectively generates the element and adds it, once it checks to make sure no exceptions are thrown. Another option is to use the LookupElement method of ChildElements collection, which first checks if an element that was created during a previous generation pass can be reused once its parameters are checked and if not, lets you create a new UIElement to make that determination. The CanReUseChildElement method is called by LookupElement to determine whether a given element in the previous pass can be reused for the given parameters. If attempting to reuse an element based on other parameters or element types is desired, you may also make use of the ExistingElement property of the particular UIElementSpecifier argument being passed to AddRange.</p>
        /// <p class="body"><i>Note</i>: You should not call this method directly. It is called internally.</p>
        /// </remarks>
        protected override void PositionChildElements()
        {
            // The current child elements are detached first so that the scrollbar positioning
            // below builds a fresh collection and can reuse elements from the old one.
            UIElementsCollection oldSelectorElements = this.childElementsCollection;
            this.childElementsCollection = null;

            try
            {
                // Normal and large containers are positioned in turn, and both read from the same
                // old collection.
                this.PositionContainerScrollbars(TileState.Normal, oldSelectorElements);
                this.PositionContainerScrollbars(TileState.Large, oldSelectorElements);
            }
            finally
            {
                // Old elements are disposed in the finally block so they are released even when
                // positioning throws. This loop also runs over elements that the new collection
                // took over from the old one.
                if (oldSelectorElements != null)
                    for (int i = 0; i < oldSelectorElements.Count; ++i)
                    {
                        UIElement element = oldSelectorElements[i];
                        if (element != null)
                            element.Dispose();
                    }
            }
        }

        /// <summary>
        /// Returns a UIRole value, which can be used to query properties specific to this UIElement instance. Cannot return null.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return this.tilePanel.MainRole; }
        }

        /// <summary>
        /// Lays out the scrollbars for the container of one tile state and moves that container
        /// into the space left over. It returns early for a container that is hidden or not full
        /// trust.
        /// </summary>
        private void PositionContainerScrollbars(TileState state, UIElementsCollection oldElements)
        {
            TileContainerPanel tileContainer = this.tilePanel.GetTileContainer(state);
            if (!tileContainer.IsFullTrust || !tileContainer.Visible)
                return;

            Rectangle rect = this.tilePanel.GetContainerRectangle(state);

            // When the panel does not show its own scrollbars, only the container's size is
            // updated and the container keeps its location.
            if (!this.tilePanel.ShouldDisplayCustomScrollbars)
            {
                // Update scrollbar to handle new display rect.
                tileContainer.InternalSetSize(rect.Size);
                return;
            }

            // The previous flag value is saved and restored in the finally block, so nested calls
            // keep the caller's setting even if positioning throws.
            bool prevFlag = this.tilePanel.PreventDirtyOfControlElement;
            try
            {
                // Positioning scrollbars and moving the container can request that the control
                // element be dirtied, which would set off another layout pass while this one is
                // running; the flag blocks those requests.
                this.tilePanel.PreventDirtyOfControlElement = true;

                bool verticalScrollBar, horizontalScrollBar;
                this.tilePanel.AreScrollBarsVisible(state, out verticalScrollBar, out horizontalScrollBar);

                // PositionScrollBars takes the rectangle by reference and may shrink it, so the
                // rectangle read afterwards is the area left for the container once the scrollbars
                // are placed.
                this.PositionScrollBars(tileContainer, ref rect, horizontalScrollBar, verticalScrollBar, oldElements);

                tileContainer.InternalSetLocation(rect.Location);
                tileContainer.InternalSetSize(rect.Size);
            }
            finally
            {
                this.tilePanel.PreventDirtyOfControlElement = prevFlag;
            }
        }
    }

    /// <summary>
    /// Adapts the tile container for one TileState to the layout engine. It reports the container's
    /// bounds and applies the rectangles the engine computes to tiles, empty areas and the drop
    /// area.
    /// </summary>
    internal class TileLayoutContainer : ILayoutContainer
    {
        private TileState state;
        private UltraTilePanel tilePanel;

        public TileLayoutContainer(UltraTilePanel tilePanel, TileState state)
        {
            this.tilePanel = tilePanel;
            this.state = state;
        }
        
        Rectangle ILayoutContainer.GetBounds(object containerContext)
        {
            Control container = this.tilePanel.GetTileContainer(this.state);
            Rectangle displayRect = container.DisplayRectangle;
            // The location comes from DisplayRectangle, which reflects the scroll offset, while
            // the size is the visible client size, so items are laid out in scrolled coordinates
            // over the visible extent.
            return new Rectangle(displayRect.Location, container.ClientSize);
        }

        void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
        {
            // Empty tile areas are only recorded, never positioned. A drop-area item replaces
            // DropAreaBounds, and every other empty area is appended to EmptyTileAreasBounds.
            if (item is EmptyTileAreaLayoutItem)
            {
                if (((EmptyTileAreaLayoutItem)item).IsDropArea)
                    this.tilePanel.DropAreaBounds = rect;
                else
                    this.tilePanel.EmptyTileAreasBounds.Add(rect);

                return;
            }

            TileLayoutItem tileItem = item as TileLayoutItem;
            if (tileItem == null)
                return;

            // The full cell size is recorded before the maximum-size clamp below, so
            // LogicalCellSize reflects the cell and not the tile. Every tile item overwrites it,
            // so the value left is the one from the last tile positioned.
            this.tilePanel.LogicalCellSize = rect.Size;

            Size maxTileSize = tileItem.Tile.SettingsResolved.MaximumSize;
            // A width of 0 or less means there is no limit. When the limit is smaller than the
            // cell, the tile is centred horizontally; for example, a cell 200 wide with a maximum
            // of 150 gives X += 25 and Width = 150.
            if (0 < maxTileSize.Width && maxTileSize.Width < rect.Width)
            {
                rect.X += (rect.Width - maxTileSize.Width) / 2;
                rect.Width = maxTileSize.Width;
            }

            // The height is handled the same way, centring the tile vertically within the cell.
            // Integer division drops an odd leftover pixel, so any extra space goes to the bottom.
            if (0 < maxTileSize.Height && maxTileSize.Height < rect.Height)
            {
                rect.Y += (rect.Height - maxTileSize.Height) / 2;
                rect.Height = maxTileSize.Height;
            }

            this.tilePanel.SetTileBounds(tileItem.Tile, rect);

        }
    }

    /// <summary>
    /// A serializable object which represents streaming for an <see cref="UltraTilePanel"/> appearance data.
    /// </summary>
	[Serializable, EditorBrowsable(EditorBrowsableState.Advanced)]
    [ComVisible(true)]
    public sealed class UltraTilePanelStreamer : System.Runtime.Serialization.ISerializable
	{
        /// <summary>
        /// This field is set only by the panel constructor. When an instance is created through
        /// deserialization, the field stays null and GetObjectData writes nothing.
        /// </summary>
        private UltraTilePanel tilePanel;

        internal AppearancesCollection appearances;

        internal AppearancesManager appearancesManager;

        internal UIElementBorderStyle borderStyle;

        internal UIElementBorderStyle dropAreaBorderStyle;

        internal UIElementBorderStyle emptyTileAreaBorderStyle;

        internal TileOrientation largeTileOrientation;

        internal LargeTilePosition largeTilePosition;

        internal int maximumColumns;

        internal int maximumRows;

        internal int maximumVisibleLargeTiles;

        internal int minimumColumns;

        internal int minimumRows;

        internal ScrollBarLook scrollBarLook;

        internal TileCollection tiles;

        internal UltraTileSettings tileSettings;

        /// <summary>
        /// These fields start at the panel defaults so that a stream lacking these entries still
        /// yields the defaults. Fields without an initializer fall back to their type defaults.
        /// </summary>
        internal bool animationsEnabled = true;

        internal Color backColorInternal = UltraTilePanel.DefaultBackColorInternal;

        internal Size minimumTileSize = UltraTilePanel.DefaultMinimumTileSize;
        
        internal UltraTilePanelStreamer(UltraTilePanel tilePanel)
        {
            this.tilePanel = tilePanel;
        }
		
		private UltraTilePanelStreamer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // Entries are matched by name, so their order in the stream does not matter. Unknown
            // names are ignored, and each value is passed through Utils.DeserializeProperty with
            // the current field value as the fallback.
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "AnimationsEnabled":
                        this.animationsEnabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.animationsEnabled);
                        break;
                    case "Appearances":
                        this.appearances = (AppearancesCollection)Utils.DeserializeProperty(entry, typeof(AppearancesCollection), this.appearances);
                        break;
                    case "AppearancesManager":
                        this.appearancesManager = (AppearancesManager)Utils.DeserializeProperty(entry, typeof(AppearancesManager), this.appearancesManager);
                        break;
                    case "BackColorInternal":
                        this.backColorInternal = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.backColorInternal);
                        break;
                    case "BorderStyle":
                        this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyle);
                        break;
                    case "DropAreaBorderStyle":
                        this.dropAreaBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.dropAreaBorderStyle);
                        break;
                    case "EmptyTileAreaBorderStyle":
                        this.emptyTileAreaBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.emptyTileAreaBorderStyle);
                        break;
                    case "LargeTileOrientation":
                        this.largeTileOrientation = (TileOrientation)Utils.DeserializeProperty(entry, typeof(TileOrientation), this.largeTileOrientation);
                        break;
                    case "LargeTilePosition":
                        this.largeTilePosition = (LargeTilePosition)Utils.DeserializeProperty(entry, typeof(LargeTilePosition), this.largeTilePosition);
                        break;
                    case "MaximumColumns":
                        this.maximumColumns = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumColumns);
                        break;
                    case "MaximumRows":
                        this.maximumRows = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumRows);
                        break;
                    case "MaximumVisibleLargeTiles":
                        this.maximumVisibleLargeTiles = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumVisibleLargeTiles);
                        break;
                    case "MinimumColumns":
                        this.minimumColumns = (int)Utils.DeserializeProperty(entry, typeof(int), this.minimumColumns);
                        break;
                    case "MinimumRows":
                        this.minimumRows = (int)Utils.DeserializeProperty(entry, typeof(int), this.minimumRows);
                        break;
                    case "MinimumTileSize":
                        this.minimumTileSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.minimumTileSize);
                        break;
                    case "ScrollBarLook":
                        this.scrollBarLook = (Win.UltraWinScrollBar.ScrollBarLook)Utils.DeserializeProperty(entry, typeof(Win.UltraWinScrollBar.ScrollBarLook), this.scrollBarLook);
                        break;
                    case "Tiles":
                        this.tiles = (TileCollection)Utils.DeserializeProperty(entry, typeof(TileCollection), this.tiles);
                        break;
                    case "TileSettings":
                        this.tileSettings = (UltraTileSettings)Utils.DeserializeProperty(entry, typeof(UltraTileSettings), this.tileSettings);
                        break;
                    default:
                        break;
                }
            }
		}

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // Writing is handed to the panel itself, so the entry names it writes have to match
            // the cases read by the deserialization constructor.
            if (this.tilePanel == null)
				return;

            this.tilePanel.GetObjectData(info, context);
		}
	}
}

using Infragistics.Win.UIActionNotification;
using Infragistics.Win.Misc.TilePanel;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
    /// <summary>
    /// Represents the possible events that can be raised by the TilePanel.
    /// </summary>
    internal enum TilePanelUINotification
    {
        /// <summary>
        /// Occurs after a TileHeaderButton has been clicked
        /// </summary>
        TileHeaderButtonClicked = 0,

        /// <summary>
        /// Occurs before a TileHeaderButton has been clicked
        /// </summary>
        TileHeaderButtonClicking = 1,        
    }

    /// <summary>
    /// Represents an event handler that will be invoked when a <see cref="Tile"/> <see cref="TileHeaderButton"/> has been clicked.
    /// </summary>
    [ComVisible(true)]
    public delegate void TileHeaderButtonClickingHandler(object sender, TileHeaderButtonClickingEventArgs args);
}

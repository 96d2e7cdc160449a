/*
 * Placeholder layout item for an empty tile area. It always reports itself visible with zero
 * minimum and preferred size, and carries only a flag telling whether the area is a drop area.
 */
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    #region EmptyTileAreaLayoutItem Class

    internal class EmptyTileAreaLayoutItem : ILayoutItem
    {
        #region Private Variables

        private bool isDropArea;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// The parameterless form makes an ordinary empty area, not a drop area.
        /// </summary>
        public EmptyTileAreaLayoutItem() : this(false)
        {
        }

        public EmptyTileAreaLayoutItem(bool isDropArea)
        {
            this.isDropArea = isDropArea;
        }

        #endregion Constructor

        #region ILayoutItem Implementation

        public bool IsVisible
        {
            get { return true; }
        }

        public Size MinimumSize
        {
            get { return Size.Empty; }
        }

        public Size PreferredSize
        {
            get { return Size.Empty; }
        }

        public bool IsDropArea
        {
            get { return this.isDropArea; }
        }

        #endregion ILayoutItem Implementation
    }

    #endregion EmptyTileAreaLayoutItem Class
}

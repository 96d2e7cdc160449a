/*
 * Grid position constraint for an empty tile area, built from a point whose X becomes the column
 * and whose Y becomes the row. Both values are read-only and fixed at construction.
 */
using Infragistics.Win.Layout;
using System.Drawing;

namespace Infragistics.Win.Misc
{
    #region EmptyTileAreaLayoutConstraint Class

    internal class EmptyTileAreaLayoutConstraint : IGridPositionLayoutConstraint
    {
        #region Private Variables

        private int column;
        private int row;

        #endregion Private Variables

        #region Constructor

        public EmptyTileAreaLayoutConstraint(Point position)
        {
            this.column = position.X;
            this.row = position.Y;
        }

        #endregion Constructor

        #region IGridPositionLayoutConstraint Implementation

        public int Column
        {
            get { return this.column; }
        }

        public int Row
        {
            get { return this.row; }
        }
        #endregion IGridPositionLayoutConstraint Implementation
    }

    #endregion EmptyTileAreaLayoutConstraint Class
}

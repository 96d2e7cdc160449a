using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.Misc
{
#region TileEventGroup Class

    /// <summary>
    /// Collects tile events raised during an animation and fires them in the order they were added
    /// once it ends.
    /// </summary>
    internal class TileEventGroup
    {
        #region Private Structures

        private struct TileEventInfo
        {
            public EventArgs eventArgs;
            public TilePanelEventID eventId;
            public UltraTile tile;
        }

        #endregion Private Structures

        #region Private Variables

        private List<TileEventInfo> tileEventInfo = new List<TileEventInfo>();

        #endregion Private Variables

        #region Constructor

        public TileEventGroup()
        {
        }

        #endregion Constructor

        #region Public Methods

        public void AddEvent(UltraTile tile, TilePanelEventID eventId, EventArgs eventArgs)
        {
            // Events with no tile are ignored, since firing needs a tile to raise them on.
            if (tile == null)
                return;

            TileEventInfo newEvent = new TileEventInfo();
            newEvent.eventArgs = eventArgs;
            newEvent.eventId = eventId;
            newEvent.tile = tile;

            this.tileEventInfo.Add(newEvent);
        }

        public void FireEvents()
        {
            // Count is read on every pass, so events a handler adds while firing also fire. The
            // list is never cleared, so calling this twice fires every event again.
            for (int i = 0; i < tileEventInfo.Count; i++)
            {
                TileEventInfo eventInfo = tileEventInfo[i];
                eventInfo.tile.FireEvent(eventInfo.eventId, eventInfo.eventArgs);
            }
        }

        #endregion Public Methods
    }

#endregion TileEventGroup Class

#region TileCancelEventArgs Class

	/// <summary>
	/// Base class for tile cancel events.
	/// </summary>
	/// <seealso cref="TileStateChangingEventArgs"/>
	/// <seealso cref="TileDraggingEventArgs"/>
	/// <seealso cref="TileClosingEventArgs"/>
	/// <seealso cref="TileMovingEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileStateChanging"/>
	/// <seealso cref="UltraTilePanel.TileDragging"/>
	/// <seealso cref="UltraTilePanel.TileClosing"/>
	/// <seealso cref="UltraTilePanel.TileMoving"/>
	[ComVisible(true)]
	public abstract class TileCancelEventArgs : System.ComponentModel.CancelEventArgs, IUIActionEventArgs
	{
		private UltraTile tile;
		private UIAction action;

		/// <summary>
		/// Initializes a new <see cref="TileCancelEventArgs"/>.
		/// </summary>
		/// <param name="tile"></param>
		/// <param name="action"></param>
		protected TileCancelEventArgs(UltraTile tile, UIAction action)
		{
			// The action records which UI action caused the event and is exposed only through
			// IUIActionEventArgs.
			this.tile = tile;
			this.action = action;
		}

		UIAction IUIActionEventArgs.Action
		{
			get { return this.action; }
		}

		/// <summary>
		/// Returns the <see cref="UltraTile"/> associated with this event.
		/// </summary>
		public UltraTile Tile
		{
			get { return this.tile; }
		}
	}

#endregion TileCancelEventArgs Class

#region TileEventArgs Class

	/// <summary>
	/// Base class for tile events.
	/// </summary>
	/// <seealso cref="TileStateChangedEventArgs"/>
	/// <seealso cref="TileDraggedEventArgs"/>
	/// <seealso cref="TileClosedEventArgs"/>
	/// <seealso cref="TileMovedEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileClosed"/>
	/// <seealso cref="UltraTilePanel.TileDragged"/>
	/// <seealso cref="UltraTilePanel.TileMoved"/>
	/// <seealso cref="UltraTilePanel.TileStateChanged"/>
	[ComVisible(true)]
	public abstract class TileEventArgs : EventArgs, IUIActionEventArgs
	{
		private UltraTile tile;
		private UIAction action;

		/// <summary>
		/// Initializes a new <see cref="TileEventArgs"/>.
		/// </summary>
		/// <param name="tile"></param>
		/// <param name="action"></param>
		protected TileEventArgs(UltraTile tile, UIAction action)
		{
			// As in the cancel variant, the action is reachable only through the explicit
			// interface member.
			this.tile = tile;
			this.action = action;
		}

		UIAction IUIActionEventArgs.Action
		{
			get { return this.action; }
		}

		/// <summary>
		/// Returns the <see cref="UltraTile"/> associated with this event.
		/// </summary>
		public UltraTile Tile
		{
			get { return this.tile; }
		}
	}

#endregion TileEventArgs Class

#region TileClosedEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileClosed"/> event.
	/// </summary>
	/// <seealso cref="TileEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileClosed"/>
	[ComVisible(true)]
	public class TileClosedEventArgs : TileEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="TileClosedEventArgs"/>
		/// </summary>
		/// <param name="tile"></param>
		public TileClosedEventArgs(UltraTile tile) : this(tile, UIAction.None)
		{
		}

		/// <summary>
		/// Internal constructors carry the action; the public ones pass UIAction.None.
		/// </summary>
		internal TileClosedEventArgs(UltraTile tile, UIAction action) : base(tile, action)
		{
		}
	}

#endregion TileClosedEventArgs Class

#region TileClosingEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileClosing"/> event.
	/// </summary>
	/// <seealso cref="TileCancelEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileClosing"/>
	[ComVisible(true)]
	public class TileClosingEventArgs : TileCancelEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="TileClosingEventArgs"/>
		/// </summary>
		/// <param name="tile"></param>
		public TileClosingEventArgs(UltraTile tile) : this(tile, UIAction.None)
		{
		}

		internal TileClosingEventArgs(UltraTile tile, UIAction action) : base(tile, action)
		{
		}
	}

#endregion TileClosingEventArgs Class

#region TileDraggedEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileDragged"/> event.
	/// </summary>
	/// <seealso cref="TileEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileDragged"/>
    [ComVisible(true)]
    public class TileDraggedEventArgs : TileEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="TileDraggedEventArgs"/>
        /// </summary>
        /// <param name="tile"></param>
        public TileDraggedEventArgs(UltraTile tile) : this(tile, UIAction.None)
        {
        }

		internal TileDraggedEventArgs(UltraTile tile, UIAction action) : base(tile, action)
		{
		}
    }

#endregion TileDraggedEventArgs Class

#region TileDraggingEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileDragging"/> event.
	/// </summary>
	/// <seealso cref="TileCancelEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileDragging"/>
    [ComVisible(true)]
    public class TileDraggingEventArgs : TileCancelEventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="TileDraggingEventArgs"/>
        /// </summary>
        /// <param name="tile"></param>
        public TileDraggingEventArgs(UltraTile tile) : this(tile, UIAction.None)
        {
        }

		internal TileDraggingEventArgs(UltraTile tile, UIAction action) : base(tile, action)
		{
		}
    }

#endregion TileDraggingEventArgs Class

#region TileDragOverPositionEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileDragOverPosition"/> event.
	/// </summary>
	/// <seealso cref="TileEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileDragOverPosition"/>
    [ComVisible(true)]
    public class TileDragOverPositionEventArgs : TileEventArgs
    {
        private bool allowDrop;
        private UltraTile targetTile;
        private Point position;

        /// <summary>
        /// Initializes a new <see cref="TileDragOverPositionEventArgs"/>
        /// </summary>
        /// <param name="tile"></param>
        /// <param name="position"></param>
        /// <param name="targetTile"></param>
        public TileDragOverPositionEventArgs(UltraTile tile, Point position, UltraTile targetTile) : 
			this(tile, position, targetTile, UIAction.None)
        {
        }

		/// <summary>
		/// Drops are allowed by default. A target tile limits this to its AllowMovingResolved
		/// value.
		/// </summary>
		internal TileDragOverPositionEventArgs(UltraTile tile, Point position, UltraTile targetTile, UIAction action) :
			base(tile, action)
		{
			this.allowDrop = true;
			this.position = position;
			this.targetTile = targetTile;

			if (this.targetTile != null)
				this.allowDrop = this.targetTile.AllowMovingResolved;
		}

		/// <summary>
        /// Specifices whether or not the currently over tile will allow the dropping of the currently 
		/// dragged tile (<see cref="TileEventArgs.Tile"/>) on it at the specified position. Setting it
		/// to true while <see cref="UltraTile.AllowMovingResolved"/> of the tile that is dragged over
		/// evaluates to false causes an invalid operation exception to be thrown.
        /// </summary>
		/// <seealso cref="TileDroppedEventArgs.ShouldAnimate"/>
        public bool AllowDrop
        {
            get { return this.allowDrop; }
            set 
			{ 
				if (this.allowDrop == value)
					return;

				// Setting this to false is always allowed. Setting it to true throws when the
				// target tile does not allow moving, so a handler cannot override that setting.
				if (value && 
					this.targetTile != null && 
					false == this.targetTile.AllowMovingResolved)
					throw new System.InvalidOperationException(SR.GetString("TileDragOverPositionEventArgs_InvalidOperationException_CannotSetAllowDrop"));

				this.allowDrop = value; 
			}
        }

		/// <summary>
		/// Returns the position over the tile that is dragged over.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point Position
		{
			get { return this.position; }
		}

		private UltraTile TargetTile
		{
			get { return this.targetTile; }
		}
    }

#endregion TileDragOverPositionEventArgs Class

#region TileDroppedEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileDropped"/> event.
	/// </summary>
	/// <seealso cref="TileEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileDropped"/>
    [ComVisible(true)]
    public class TileDroppedEventArgs : TileEventArgs
    {
        private Point oldPosition;
        private bool shouldAnimate;

        /// <summary>
        /// Initializes a new <see cref="TileDroppedEventArgs"/>
        /// </summary>
        /// <param name="tile"></param>
        /// <param name="oldPosition"></param>
        public TileDroppedEventArgs(UltraTile tile, Point oldPosition) : this(tile, oldPosition, UIAction.None)
        {
        }

		/// <summary>
		/// Drops animate by default, and handlers may turn this off.
		/// </summary>
		internal TileDroppedEventArgs(UltraTile tile, Point oldPosition, UIAction action) : base(tile, action)
		{
			this.oldPosition = oldPosition;
			this.shouldAnimate = true;
		}

		/// <summary>
        /// Returns the position of the tile before the drag operation was performed.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point OldPosition
        {
            get { return this.oldPosition; }
        }

		/// <summary>
		/// Specifies whether or not an animation should be applied when the tile is moved into position
		/// as a result of the drop operation. The default value is true.
		/// </summary>
		/// <seealso cref="TileDragOverPositionEventArgs.AllowDrop"/>
		public bool ShouldAnimate
		{
			get { return this.shouldAnimate; }
			set { this.shouldAnimate = value; }
		}
    }

#endregion TileDroppedEventArgs Class

#region TileMovedEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileMoved"/> event.
	/// </summary>
	/// <seealso cref="TileEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileMoved"/>
    [ComVisible(true)]
    public class TileMovedEventArgs : TileEventArgs
    {
        private Point oldPosition;

        /// <summary>
        /// Initializes a new <see cref="TileMovedEventArgs"/>
        /// </summary>
        /// <param name="tile"></param>
        /// <param name="oldPosition"></param>
        public TileMovedEventArgs(UltraTile tile, Point oldPosition) : 
			this(tile, oldPosition, UIAction.None)
        {
        }

		internal TileMovedEventArgs(UltraTile tile, Point oldPosition, UIAction action) : 
			base(tile, action)
		{
			this.oldPosition = oldPosition;
		}

		/// <summary>
        /// Returns the position of the tile before the operation was performed.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Point OldPosition
        {
            get { return this.oldPosition; }
        }
    }

#endregion TileMovedEventArgs Class

#region TileMovingEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileMoving"/> event.
	/// </summary>
	/// <seealso cref="TileCancelEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileMoving"/>
    [ComVisible(true)]
    public class TileMovingEventArgs : TileCancelEventArgs
    {
        private Point newPosition;
        private bool shouldAnimate;

        /// <summary>
        /// Initializes a new <see cref="TileMovingEventArgs"/>
        /// </summary>
        /// <param name="tile"></param>
        /// <param name="newPosition"></param>
        public TileMovingEventArgs(UltraTile tile, Point newPosition) : this(
			tile, newPosition, UIAction.None)
        {
        }

		/// <summary>
		/// Moves animate by default. The tile is not yet at the new position when this event is
		/// raised.
		/// </summary>
		internal TileMovingEventArgs(UltraTile tile, Point newPosition, UIAction action) : base(tile, action)
		{
			this.newPosition = newPosition;
			this.shouldAnimate = true;
		}

		/// <summary>
        /// Returns the position that the tile will be moved to.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point NewPosition
        {
            get { return this.newPosition; }
        }

		/// <summary>
		/// Specifies whether or not an animation should be applied when the tile is moved into position
		/// as a result of the move operation. The default value is true.
		/// </summary>
		/// <seealso cref="UltraTilePanel.TileMoving"/>
		public bool ShouldAnimate
		{
			get { return this.shouldAnimate; }
			set { this.shouldAnimate = value; }
		}
    }

#endregion TileMovingEventArgs Class

#region TileStateChangedEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileStateChanged"/> event.
	/// </summary>
	/// <seealso cref="TileEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileStateChanged"/>
	[ComVisible(true)]
	public class TileStateChangedEventArgs : TileEventArgs
	{
		private TileState oldState;

		/// <summary>
		/// Initializes a new <see cref="TileStateChangedEventArgs"/>
		/// </summary>
		/// <param name="tile"></param>
		/// <param name="oldState"></param>
		public TileStateChangedEventArgs(UltraTile tile, TileState oldState) : 
			this(tile, oldState, UIAction.None)
		{
			// This repeats the assignment already made by the chained constructor and has no
			// further effect.
			this.oldState = oldState;
		}

		internal TileStateChangedEventArgs(UltraTile tile, TileState oldState, UIAction action) : 
			base(tile, action)
		{
			this.oldState = oldState;
		}

		/// <summary>
		/// Returns the <see cref="TileState"/> from which the <see cref="UltraTile"/> state is changed.
		/// </summary>
		/// <seealso cref="UltraTile.State"/>
		public TileState OldState
		{
			get { return this.oldState; }
		}
	}

#endregion TileStateChangedEventArgs Class

#region TileStateChangingEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="UltraTilePanel.TileStateChanging"/> event.
	/// </summary>
	/// <seealso cref="TileCancelEventArgs"/>
	/// <seealso cref="UltraTilePanel.TileStateChanging"/>
	[ComVisible(true)]
	public class TileStateChangingEventArgs : TileCancelEventArgs
	{
		private TileState newState;
		private bool shouldAnimate;

		/// <summary>
		/// Initializes a new <see cref="TileStateChangingEventArgs"/>
		/// </summary>
		/// <param name="tile"></param>
		/// <param name="newState"></param>
		public TileStateChangingEventArgs(UltraTile tile, TileState newState) : 
			this(tile, newState, UIAction.None)
		{
		}

		/// <summary>
		/// State changes animate by default, and handlers may turn this off.
		/// </summary>
		internal TileStateChangingEventArgs(UltraTile tile, TileState newState, UIAction action) : 
			base(tile, action)
		{
			this.newState = newState;
			this.shouldAnimate = true;
		}

		/// <summary>
		/// Returns the <see cref="TileState"/> to which the <see cref="UltraTile"/> state is changing.
		/// </summary>
		/// <seealso cref="UltraTile.State"/>
		public TileState NewState
		{
			get { return this.newState; }
		}

		/// <summary>
		/// Specifies whether or not an animation should be applied as a result of the state change.
		/// The default value is true.
		/// </summary>
		/// <seealso cref="UltraTilePanel.TileStateChanging"/>
		public bool ShouldAnimate
		{
			get { return this.shouldAnimate; }
			set { this.shouldAnimate = value; }
		}
	}

#endregion TileStateChangingEventArgs Class

}

// Stand-in for the missing core of the control library: the tile panel, its tiles and containers. Plain: the panel holds tiles and settings but lays nothing out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	public enum TileState { Normal, Large, Minimized }

	public enum TileHeaderPosition { Default, Top, Bottom, Left, Right }

	public enum TileOrientation { Default, Horizontal, Vertical }

	public enum LargeTilePosition { Default, Top, Bottom, Left, Right }

	public enum AnimationType { AviFile, ShellResource, Bounds }

	public enum TilePanelEventID { TileClosing, TileClosed, TileDragging, TileDragged, TileDragOverPosition, TileDropped, TileMoving, TileMoved, TileStateChanging, TileStateChanged }

	public enum TilePanelPropertyIds
	{
		Appearance = 1, BorderStyle, CloseButtonAppearance, CloseButtonHotTrackAppearance, HeaderAppearance, HeaderExtent, HeaderPosition,
		MaximumSize, ShowCloseButton, ShowStateChangeButton, ShowTileShadow, StateChangeButtonLargeAppearance,
		StateChangeButtonLargeHotTrackAppearance, StateChangeButtonNormalAppearance, StateChangeButtonNormalHotTrackAppearance
	}

	/// <summary>A tile's settings with every default resolved.</summary>
	public class TileSettingsResolved
	{
		private readonly UltraTile tile;

		internal TileSettingsResolved( UltraTile tile )
		{
			this.tile = tile;
		}

		public bool ShowTileShadow { get { return this.tile.Settings.ShowTileShadow != DefaultableBoolean.False; } }
		public Size MaximumSize { get { return this.tile.Settings.MaximumSize; } }

		public void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.tile.Settings.HasHeaderAppearance )
				this.tile.Settings.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
		}
	}

	/// <summary>One tile of a tile panel: a control with its own settings and its events.</summary>
	public class UltraTile : UltraControlBase
	{
		private UltraTileSettings settings;
		private TileSettingsResolved settingsResolved;

		public UltraTileSettings Settings
		{
			get
			{
				if ( this.settings == null )
					this.settings = new UltraTileSettings( this );
				return this.settings;
			}
		}

		public TileSettingsResolved SettingsResolved
		{
			get
			{
				if ( this.settingsResolved == null )
					this.settingsResolved = new TileSettingsResolved( this );
				return this.settingsResolved;
			}
		}

		public UltraTilePanel Owner { get { return this.Parent == null ? null : this.Parent.Parent as UltraTilePanel; } }
		public TileState State { get; set; }
		public DefaultableBoolean AllowMoving { get; set; }
		public bool AllowMovingResolved { get { return this.AllowMoving != DefaultableBoolean.False; } }

		/// <summary>Raises the tile event of the given id; the stand-in panel has no tile events.</summary>
		internal void FireEvent( TilePanelEventID eventId, EventArgs args )
		{
		}
	}

	public class TileCollection : IEnumerable
	{
		private readonly List<UltraTile> tiles = new List<UltraTile>();

		public UltraTile this[ int index ] { get { return this.tiles[ index ]; } }
		public int Count { get { return this.tiles.Count; } }

		public void Add( UltraTile tile )
		{
			this.tiles.Add( tile );
		}

		public IEnumerator GetEnumerator()
		{
			return this.tiles.GetEnumerator();
		}
	}

	/// <summary>The panel that holds the tiles of one state.</summary>
	public class TileContainerPanel : Panel
	{
		private readonly UltraTilePanel owner;
		private readonly TileState state;

		public TileContainerPanel( UltraTilePanel owner, TileState state )
		{
			this.owner = owner;
			this.state = state;
		}

		public UltraTilePanel OwnerTilePanel { get { return this.owner; } }
		public TileState ContainerState { get { return this.state; } }
		public bool IsFullTrust { get { return true; } }

		internal void InternalSetLocation( Point location )
		{
			this.Location = location;
		}

		internal void InternalSetSize( Size size )
		{
			this.Size = size;
		}
	}

	/// <summary>The layout item of a tile.</summary>
	public class TileLayoutItem : Infragistics.Win.Layout.ILayoutItem
	{
		private readonly UltraTile tile;

		public TileLayoutItem( UltraTile tile )
		{
			this.tile = tile;
		}

		public UltraTile Tile { get { return this.tile; } }
		public bool IsVisible { get { return this.tile.Visible; } }
		public Size MinimumSize { get { return this.tile.MinimumSize; } }
		public Size PreferredSize { get { return this.tile.Size; } }
	}

	/// <summary>A panel of tiles, with a container for normal tiles and one for large tiles.</summary>
	public class UltraTilePanel : ControlBase
	{
		private readonly TileCollection tiles = new TileCollection();
		private readonly List<Rectangle> emptyTileAreasBounds = new List<Rectangle>();
		private readonly Timer timerForAnimations = new Timer();
		private TileContainerPanel normal, large;
		private AppearanceBase appearance;
		private UltraTileSettings tileSettings;
		private AppearancesCollection appearances;

		public static Color DefaultBackColorInternal { get { return SystemColors.Control; } }
		public static Size DefaultMinimumTileSize { get { return new Size( 50, 50 ); } }

		public UltraTilePanel()
		{
			this.normal = new TileContainerPanel( this, TileState.Normal );
			this.large = new TileContainerPanel( this, TileState.Large );
			this.Controls.Add( this.normal );
			this.Controls.Add( this.large );
		}

		public TileCollection Tiles { get { return this.tiles; } }
		public AppearancesCollection Appearances { get { return this.appearances ?? ( this.appearances = new AppearancesCollection() ); } }
		public AppearanceBase Appearance { get { return this.appearance ?? ( this.appearance = new Infragistics.Win.Appearance() ); } set { this.appearance = value; } }
		public UltraTileSettings TileSettings { get { return this.tileSettings ?? ( this.tileSettings = new UltraTileSettings( this ) ); } }
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementBorderStyle BorderStyleResolved { get { return this.BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.BorderStyle; } }
		public UIElementBorderStyle DropAreaBorderStyleResolved { get { return UIElementBorderStyle.Dashed; } }
		public UIElementBorderStyle EmptyTileAreaBorderStyleResolved { get { return UIElementBorderStyle.Dotted; } }
		public Rectangle DropAreaBounds { get; set; }
		public List<Rectangle> EmptyTileAreasBounds { get { return this.emptyTileAreasBounds; } }
		public Size LogicalCellSize { get; set; }
		public bool IsInLargeMode { get; set; }
		public bool IsInModeChangeOperation { get; set; }
		public bool PreventDirtyOfControlElement { get; set; }
		public bool ShouldDisplayCustomScrollbars { get { return false; } }
		public UIRole MainRole { get { return null; } }
		public TileContainerPanel TileContainerNormal { get { return this.normal; } }
		public TileContainerPanel TileContainerLarge { get { return this.large; } }
		public Timer TimerForAnimations { get { return this.timerForAnimations; } }

		public TileContainerPanel GetTileContainer( TileState state )
		{
			return state == TileState.Large ? this.large : this.normal;
		}

		public Rectangle GetContainerRectangle( TileState state )
		{
			return this.GetTileContainer( state ).Bounds;
		}

		public void AreScrollBarsVisible( TileState state, out bool vertical, out bool horizontal )
		{
			vertical = horizontal = false;
		}

		public void SetTileBounds( UltraTile tile, Rectangle bounds )
		{
			tile.Bounds = bounds;
		}

		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.appearance != null )
				this.appearance.MergeData( ref appearance, ref requestedProps );
		}

		public void ResolveDropAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		public void ResolveEmptyTileAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isDropArea, bool hotTracked )
		{
		}

		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
	}

	/// <summary>Event data of a click on a tile header button.</summary>
	public class TileHeaderButtonClickingEventArgs : EventArgs
	{
	}
}

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>The root element of a control that scrolls its content with scroll bars of its own.</summary>
	public abstract class AutoScrollControlUIElement : ControlUIElementBase
	{
		protected AutoScrollControlUIElement( Control control, IUltraControl ultraControl )
			: base( control, ultraControl )
		{
		}

		/// <summary>Takes the scroll bars' room off the rectangle.</summary>
		protected void PositionScrollBars( Control scrolledControl, ref Rectangle rect, bool horizontal, bool vertical, UIElementsCollection oldElements )
		{
			if ( horizontal )
				rect.Height -= SystemInformation.HorizontalScrollBarHeight;
			if ( vertical )
				rect.Width -= SystemInformation.VerticalScrollBarWidth;
		}
	}
}

namespace Infragistics.Win.Serialization
{
	using System.Runtime.Serialization;

	/// <summary>Binds serialized type names to types on deserialisation.</summary>
	public class Binder : SerializationBinder
	{
		public override Type BindToType( string assemblyName, string typeName )
		{
			return Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );
		}
	}
}

// Stand-in for the missing core of the control library: the navigation bar, its locations, button-appearance bases, colour scheme and event data.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	public enum NavigationBarPropertyIds
	{
		Undefined, Appearance, HotTrackAppearance, PressedAppearance, ActiveAppearance, SelectedAppearance, LocationsDropDownListAppearance,
		DropDownButtonAppearance, DropDownButtonHotTrackAppearance, DropDownButtonPressedAppearance, DropDownButtonToolTipText,
		DropDownButtonVisible, DropDownListAppearance, MaximumDropDownItems, MaximumItems, MaximumTextButtonWidth, TextButtonDisplayStyle
	}

	public enum DropDownButtonVisible { Default, Always, Never }

	public enum TextButtonDisplayStyle { Default, Text, Image, ImageAndText }

	/// <summary>Appearances of a button (normal, hot-tracked, pressed) and of whatever a derived class adds, by slot; a change of one is reported with the appearance as its source.</summary>
	public abstract class ButtonAppearancesBase : SubObjectBase
	{
		protected const int BUTTON_APPEARANCE_INDEX = 0;
		protected const int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;
		protected const int BUTTON_PRESSED_APPEARANCE_INDEX = 2;
		private readonly ISubObjectOwner owner;
		protected AppearanceHolder[] appearanceHolder;

		internal ButtonAppearancesBase( ISubObjectOwner owner )
		{
			this.owner = owner;
		}

		protected ButtonAppearancesBase( SerializationInfo info, StreamingContext context )
		{
		}

		internal ISubObjectOwner Owner { get { return this.owner; } }

		internal UltraNavigationBar Control { get { return this.owner == null ? null : this.owner.Control; } }

		protected internal virtual int AppearancePropertyCount { get { return 3; } }

		internal abstract NavigationBarPropertyIds AppearancePropId { get; }
		internal abstract NavigationBarPropertyIds HotTrackAppearancePropId { get; }
		internal abstract NavigationBarPropertyIds PressedAppearancePropId { get; }

		protected void CreateAppearanceHolderArray( int count )
		{
			if ( this.appearanceHolder == null )
				this.appearanceHolder = new AppearanceHolder[ count ];
		}

		protected AppearanceBase GetAppearance( int index )
		{
			this.CreateAppearanceHolderArray( this.AppearancePropertyCount );
			if ( this.appearanceHolder[ index ] == null )
				this.SetAppearance( index, new Appearance() );
			return this.appearanceHolder[ index ].Appearance;
		}

		/// <summary>Puts the appearance in the slot; false when it is the one already there.</summary>
		protected bool SetAppearance( int index, AppearanceBase appearance )
		{
			this.CreateAppearanceHolderArray( this.AppearancePropertyCount );
			AppearanceHolder holder = this.appearanceHolder[ index ];
			if ( holder != null && holder.RootAppearance == appearance )
				return false;
			if ( holder == null )
				holder = this.appearanceHolder[ index ] = new AppearanceHolder();
			AppearanceBase.Link( holder.RootAppearance, appearance, this.SubObjectPropChangeHandler );
			holder.Appearance = appearance;
			return true;
		}

		protected bool GetHasAppearance( int index )
		{
			return this.appearanceHolder != null && this.appearanceHolder[ index ] != null && this.appearanceHolder[ index ].HasAppearance;
		}

		protected bool GetShouldSerializeAppearance( int index )
		{
			return this.GetHasAppearance( index ) && this.appearanceHolder[ index ].ShouldSerialize();
		}

		protected void ResetAppearance( int index )
		{
			if ( this.GetHasAppearance( index ) )
				this.appearanceHolder[ index ].Reset();
		}

		protected void ResetHelper()
		{
			for ( int i = 0; this.appearanceHolder != null && i < this.appearanceHolder.Length; i++ )
				this.ResetAppearance( i );
		}

		protected bool ShouldSerializeHelper()
		{
			for ( int i = 0; this.appearanceHolder != null && i < this.appearanceHolder.Length; i++ )
				if ( this.GetShouldSerializeAppearance( i ) )
					return true;
			return false;
		}

		protected void ResetTag()
		{
			this.Tag = null;
		}

		protected void GetObjectDataHelper( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );
		}
	}

	/// <summary>The normal, hot-tracked and pressed appearances of a navigation-bar button.</summary>
	public class UltraNavigationBarButtonAppearances : ButtonAppearancesBase
	{
		internal UltraNavigationBarButtonAppearances( ISubObjectOwner owner )
			: base( owner )
		{
		}

		protected UltraNavigationBarButtonAppearances( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		internal override NavigationBarPropertyIds AppearancePropId { get { return NavigationBarPropertyIds.Appearance; } }
		internal override NavigationBarPropertyIds HotTrackAppearancePropId { get { return NavigationBarPropertyIds.HotTrackAppearance; } }
		internal override NavigationBarPropertyIds PressedAppearancePropId { get { return NavigationBarPropertyIds.PressedAppearance; } }

		public AppearanceBase Appearance { get { return this.GetAppearance( BUTTON_APPEARANCE_INDEX ); } set { if ( this.SetAppearance( BUTTON_APPEARANCE_INDEX, value ) ) this.NotifyPropChange( this.AppearancePropId ); } }
		public AppearanceBase HotTrackAppearance { get { return this.GetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX ); } set { if ( this.SetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX, value ) ) this.NotifyPropChange( this.HotTrackAppearancePropId ); } }
		public AppearanceBase PressedAppearance { get { return this.GetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX ); } set { if ( this.SetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX, value ) ) this.NotifyPropChange( this.PressedAppearancePropId ); } }
		public bool HasAppearance { get { return this.GetHasAppearance( BUTTON_APPEARANCE_INDEX ); } }
		public bool HasHotTrackAppearance { get { return this.GetHasAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX ); } }
		public bool HasPressedAppearance { get { return this.GetHasAppearance( BUTTON_PRESSED_APPEARANCE_INDEX ); } }
	}

	/// <summary>One location of a navigation bar's path.</summary>
	public class UltraNavigationBarLocation : ISubObjectOwner
	{
		private UltraNavigationBarLocationSettings settings;
		private string key;
		private bool visible = true;

		public virtual string Key { get { return this.key; } set { this.key = value; } }
		public virtual bool Visible { get { return this.visible; } set { this.visible = value; } }
		public virtual bool IsSelected { get { return false; } }
		internal virtual bool IsRootLocation { get { return false; } }
		internal virtual bool CanStartWithNetworkPrefix { get { return false; } }

		public bool HasSettings { get { return this.settings != null; } }

		public UltraNavigationBarLocationSettings Settings
		{
			get
			{
				if ( this.settings == null )
					this.settings = new UltraNavigationBarLocationSettings( this );
				return this.settings;
			}
		}

		internal virtual UltraNavigationBar GetNavigationBar()
		{
			return null;
		}

		UltraNavigationBar ISubObjectOwner.Control { get { return this.GetNavigationBar(); } }

		void ISubObjectOwner.DirtyLocationTextButtonMetrics()
		{
		}
	}

	/// <summary>The locations a navigation bar went through.</summary>
	public class NavigationBarPreviousLocationsCollection : CollectionBase
	{
		private readonly UltraNavigationBar owner;

		internal NavigationBarPreviousLocationsCollection( UltraNavigationBar owner )
		{
			this.owner = owner;
		}

		/// <summary>Drops the oldest locations beyond the bar's maximum number of previous locations.</summary>
		internal void VerifyCollectionSize()
		{
			int maximum = this.owner.HasPreviousLocationsSettings ? this.owner.PreviousLocationsSettings.MaximumItems : UltraNavigationBarPreviousLocationsSettings.defaultMaximumItems;
			while ( this.Count > maximum )
				this.RemoveAt( 0 );
		}
	}

	/// <summary>A button at the end of the navigation bar.</summary>
	public class UltraNavigationBarActionButton : ISubObjectOwner
	{
		private readonly UltraNavigationBar owner;
		private UltraNavigationBarButtonAppearances settings;

		internal UltraNavigationBarActionButton( UltraNavigationBar owner )
		{
			this.owner = owner;
		}

		public bool HasSettings { get { return this.settings != null; } }
		public UltraNavigationBarButtonAppearances Settings { get { return this.settings ?? ( this.settings = new UltraNavigationBarButtonAppearances( this ) ); } }

		UltraNavigationBar ISubObjectOwner.Control { get { return this.owner; } }

		void ISubObjectOwner.DirtyLocationTextButtonMetrics()
		{
		}
	}

	/// <summary>A bar showing a path of locations, like an address bar. The stand-in holds the appearances and settings the appearance manager resolves.</summary>
	public class UltraNavigationBar : ControlBase, ISubObjectOwner
	{
		private readonly VistaColorScheme defaultColors = new VistaColorScheme();
		private readonly NavigationBarImageManager imageManager = new NavigationBarImageManager();
		private readonly NavigationBarMetrics metrics = new NavigationBarMetrics();
		private AppearanceBase appearance, hotTrackAppearance, editModeAppearance;
		private UltraNavigationBarLocationSettings locationSettings;
		private UltraNavigationBarPreviousLocationsSettings previousLocationsSettings;
		private UltraNavigationBarButtonAppearances actionButtonSettings;
		private NavigationBarPreviousLocationsCollection previousLocations;
		private UltraNavigationBarRootLocation rootLocation;

		public AppearanceBase Appearance { get { return this.appearance ?? ( this.appearance = new Infragistics.Win.Appearance() ); } set { this.appearance = value; } }
		public AppearanceBase HotTrackAppearance { get { return this.hotTrackAppearance ?? ( this.hotTrackAppearance = new Infragistics.Win.Appearance() ); } set { this.hotTrackAppearance = value; } }
		public AppearanceBase EditModeAppearance { get { return this.editModeAppearance ?? ( this.editModeAppearance = new Infragistics.Win.Appearance() ); } set { this.editModeAppearance = value; } }
		public bool HasAppearance { get { return this.appearance != null; } }
		public bool HasHotTrackAppearance { get { return this.hotTrackAppearance != null; } }
		public bool HasEditModeAppearance { get { return this.editModeAppearance != null; } }

		public UltraNavigationBarLocationSettings LocationSettings { get { return this.locationSettings ?? ( this.locationSettings = new UltraNavigationBarLocationSettings( this ) ); } }
		public UltraNavigationBarPreviousLocationsSettings PreviousLocationsSettings { get { return this.previousLocationsSettings ?? ( this.previousLocationsSettings = new UltraNavigationBarPreviousLocationsSettings( this ) ); } }
		public UltraNavigationBarButtonAppearances ActionButtonSettings { get { return this.actionButtonSettings ?? ( this.actionButtonSettings = new UltraNavigationBarButtonAppearances( this ) ); } }
		public bool HasLocationSettings { get { return this.locationSettings != null; } }
		public bool HasPreviousLocationsSettings { get { return this.previousLocationsSettings != null; } }
		public bool HasActionButtonSettings { get { return this.actionButtonSettings != null; } }

		public NavigationBarPreviousLocationsCollection PreviousLocations { get { return this.previousLocations ?? ( this.previousLocations = new NavigationBarPreviousLocationsCollection( this ) ); } }
		public UltraNavigationBarLocation RootLocation { get { return this.rootLocation ?? ( this.rootLocation = new UltraNavigationBarRootLocation( this ) ); } }

		/// <summary>Whether the mouse is over the bar or it is being edited.</summary>
		public ControlUIState State { get; set; }

		public VistaColorScheme DefaultColors { get { return this.defaultColors; } }
		internal NavigationBarImageManager ImageManager { get { return this.imageManager; } }
		internal NavigationBarMetrics Metrics { get { return this.metrics; } }
		public UIElement UIElement { get { return null; } }

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraNavigationBarRole( this );
		}

		UltraNavigationBar ISubObjectOwner.Control { get { return this; } }

		void ISubObjectOwner.DirtyLocationTextButtonMetrics()
		{
		}
	}

	/// <summary>The images a navigation bar draws with; the stand-in has none.</summary>
	internal class NavigationBarImageManager
	{
		public Bitmap GetBitmap( ImageName imageName )
		{
			return null;
		}
	}

	/// <summary>Measurements of a navigation bar's laid-out path.</summary>
	internal class NavigationBarMetrics
	{
		public bool NavigationPathFullyVisible { get { return true; } }
	}
}

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	[Flags]
	public enum LocationUIState
	{
		Normal = 0, TextButtonHotTracked = 0x1, DropDownButtonHotTracked = 0x2, Selected = 0x4, ListItemHotTracked = 0x8, ButtonActive = 0x10,
		ListItemActive = 0x20, Expanded = 0x40, Pressed = 0x80
	}

	public enum LocationElementKind { TextButton, DropDownButton, ListItem }

	[Flags]
	public enum NavigationBarButtonUIState { Normal = 0, HotTracked = 1, Pressed = 2 }

	/// <summary>The navigation bar's built-in colours, after the look of Windows Vista's address bar.</summary>
	public class VistaColorScheme
	{
		private readonly _Control control = new _Control();
		private readonly _LocationButton locationButton = new _LocationButton();
		private readonly _LocationListItem locationListItem = new _LocationListItem();
		private readonly _PreviousLocations previousLocations = new _PreviousLocations();

		public _Control Control { get { return this.control; } }
		public _LocationButton LocationButton { get { return this.locationButton; } }
		public _LocationListItem LocationListItem { get { return this.locationListItem; } }
		public _PreviousLocations PreviousLocations { get { return this.previousLocations; } }

		private static Color Blend( Color a, Color b, double amount )
		{
			return Color.FromArgb( (int)( a.R + ( b.R - a.R ) * amount ), (int)( a.G + ( b.G - a.G ) * amount ), (int)( a.B + ( b.B - a.B ) * amount ) );
		}

		public class _Control
		{
			public Color BackColor { get { return Color.White; } }
			public Color HotTrackBackColor { get { return Color.FromArgb( 250, 252, 254 ); } }

			public static Color GetMiddleBorderColorDark( Color border )
			{
				return Blend( border, Color.Black, 0.2 );
			}
		}

		public class _LocationButton
		{
			public Color HotTrackBackGradientLight { get { return Color.FromArgb( 234, 246, 253 ); } }
			public Color HotTrackBackGradientDark { get { return Color.FromArgb( 215, 239, 252 ); } }
			public Color HotTrackBorderColorOuter { get { return Color.FromArgb( 60, 127, 177 ); } }
			public Color PressedBackGradientLight { get { return Color.FromArgb( 194, 228, 246 ); } }
			public Color PressedBackGradientDark { get { return Color.FromArgb( 169, 217, 242 ); } }
			public Color PressedBorderColorOuter { get { return Color.FromArgb( 44, 98, 139 ); } }

			public static Color GetMonochromeHotTrackBackgroundColor( Color color )
			{
				return Blend( color, Color.White, 0.5 );
			}

			public static Color GetMonochromeHotTrackBorderColor( Color color )
			{
				return Blend( color, Color.Black, 0.3 );
			}
		}

		public class _LocationListItem
		{
			public Color HotTrackBackGradientLight { get { return Color.FromArgb( 241, 248, 253 ); } }
			public Color HotTrackBackGradientDark { get { return Color.FromArgb( 213, 239, 252 ); } }
			public Color HotTrackBorderColorOuter { get { return Color.FromArgb( 105, 187, 227 ); } }

			public static Color GetHotTrackBorderColorInner( Color outer )
			{
				return Blend( outer, Color.White, 0.6 );
			}
		}

		public class _LocationsDropDownList
		{
			public static Color LocationsListDropDownBackColor { get { return Color.White; } }

			public static Color GetBorderColor( Color backColor )
			{
				return Blend( backColor, Color.Black, 0.45 );
			}
		}

		public class _PreviousLocations
		{
			public Color DropDownButtonForeColor { get { return Color.FromArgb( 77, 97, 133 ); } }
			public Color DropDownButtonHotTrackBackColorLight { get { return Color.FromArgb( 234, 246, 253 ); } }
			public Color DropDownButtonHotTrackBackColorDark { get { return Color.FromArgb( 215, 239, 252 ); } }
			public Color DropDownButtonPressedBackColorLight { get { return Color.FromArgb( 194, 228, 246 ); } }
			public Color DropDownButtonPressedBackColorDark { get { return Color.FromArgb( 169, 217, 242 ); } }
			public Color DropDownButtonBorderColorOuterHotTracked { get { return Color.FromArgb( 60, 127, 177 ); } }
			public Color DropDownButtonBorderColorOuterPressed { get { return Color.FromArgb( 44, 98, 139 ); } }
		}
	}

	public class ActionButtonEventArgs : EventArgs { }
	public class ActionButtonToolTipDisplayingEventArgs : EventArgs { }
	public class ActiveLocationChangedEventArgs : EventArgs { }
	public class ActiveLocationChangingEventArgs : CancelEventArgs { }
	public class EditModeEventArgs : EventArgs { }
	public class CancelableEditModeEventArgs : CancelEventArgs { }
	public class ExitingEditModeEventArgs : CancelEventArgs { }
	public class InitializeLocationsEventArgs : EventArgs { }
	public class LocationCollapsedEventArgs : EventArgs { }
	public class LocationExpandedEventArgs : EventArgs { }
	public class LocationExpandingEventArgs : CancelEventArgs { }
	public class LocationToolTipDisplayingEventArgs : EventArgs { }
	public class NavigationPathParseErrorEventArgs : EventArgs { }
	public class SelectedLocationChangedEventArgs : EventArgs { }
	public class SelectedLocationChangingEventArgs : CancelEventArgs { }
	public class ToolTipDisplayingEventArgs : EventArgs { }
}

namespace Infragistics.Win.UIElementDrawing { }

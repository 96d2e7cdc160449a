// Stand-in for the missing core of the control library: the tab layout enums and the tab manager, and the tab control parts the tab-control pieces name.
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabLocation { Top, Bottom, Left, Right }

	public enum TabStyle { Default, VisualStudio }

	public enum TabSizing { Default, AutoSize, Compressed }

	public enum TabScrollButtons { Automatic }

	public enum ScrollArrowStyle { Default, VisualStudio }

	public enum CaptionOrientation
	{
		Default, DefaultPlus90, DefaultPlus180, DefaultPlus270, Horizontal, HorizontalPlus90, HorizontalPlus180, HorizontalPlus270
	}

	public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }

	public enum TabLayoutStyle { SingleRowAutoSize, MultiRowAutoSize, MultiRowFixed, MultiRowSizeToFit, MultiRowTabsPerRow }

	public enum TabCloseButtonLocation { Default, None }

	public enum TabCloseButtonAlignment { Default }

	public enum TabCloseButtonVisibility { Default }

	public enum ScrollButtonTypes { Default }

	public enum MultiRowSelectionStyle { DefaultForStyle }

	public enum TabPropertyIds
	{
		Appearances = 1, AutoSelect, AutoSelectDelay, ButtonStyle, CaptionOrientation, HotTrackTabAppearance, HotTracking, HotkeyPrefix,
		ImageList, ImageSize, InterTabSpacing, MaxTabWidth, Padding, ScaleImages, ScrollArrowStyle, ScrollButtons, SelectedTabAppearance,
		ShowButtonSeparators, ShowCloseButton, ShowToolTips, TabAppearance, TabAreaAppearance, TabButtonStyle, TabHeight, TabLocation,
		TabSizing, TabStyle, TabWidth, TabsPerRow
	}

	/// <summary>Lays out the tabs of a tab control in rows; the stand-in keeps them in one row and lays out nothing.</summary>
	public class TabManager
	{
		public object FirstDisplayedTabItem { get; set; }
		public object HotTrackTabItem { get; set; }
		public int TabRowCount { get { return 1; } }

		public int GetTabItemRowNumber( object tabItem )
		{
			return 1;
		}
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	using Infragistics.Win.UltraWinTabs;

	/// <summary>The tab control's own view styles.</summary>
	public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007 }

	public enum UltraTabControlStyle { Default, Wizard, Button, ButtonAlternate, FlatBackAlternate }

	public enum NavigationStyle { Default }

	[Flags]
	public enum UltraTabControlStates
	{
		ActiveTab = 0x1, FirstTabSelected = 0x2, LastTabSelected = 0x4, InTabControl = 0x8, InTabStrip = 0x10, ActiveTabCanBeClosed = 0x20,
		TabsAreDisplayed = 0x40, VerticalTabOrientation = 0x80, MultipleTabRows = 0x100, Row1 = 0x200, LastRow = 0x400, Wizard = 0x800
	}

	public enum UltraTabControlPropertyId
	{
		ClientAreaAppearance = 1, CloseButtonAppearance, CloseButtonLocation, HotTrack, HotTrackAppearance, HotTrackCloseButtonAppearance,
		ImageList, ImageSize, ImageTransparentColor, InterRowSpacing, InterTabSpacing, MaxTabWidth, MaxVisibleTabRows, MinTabWidth,
		MultiRowSelectionStyle, NavigationStyle, PressedCloseButtonAppearance, ScaleImages, ScrollArrowStyle, ScrollButtonAppearance,
		ScrollButtonStyle, ScrollButtonTypes, ScrollButtons, ScrollTrackAppearance, ScrollTrackExtent, SelectedTabAppearance,
		ShowButtonSeparators, ShowPartialTabs, ShowTabListButton, ShowToolTips, SpaceAfterTabs, SpaceBeforeTabs, Style, TabButtonStyle,
		TabCloseButtonAlignment, TabCloseButtonVisibility, TabHeaderAreaAppearance, TabLayoutStyle, TabListButtonAppearance, UseHotTracking
	}

	/// <summary>The tab manager of a tab control: it also knows whether the active tab may be closed.</summary>
	public class TabControlTabManager : TabManager
	{
		private readonly UltraTabControlBase control;

		public TabControlTabManager( UltraTabControlBase control )
		{
			this.control = control;
		}

		/// <summary>True when there is an active tab and the control shows close buttons.</summary>
		public bool CanActiveTabBeClosed
		{
			get { return this.control.ActiveTab != null && this.control.CloseButtonLocation != TabCloseButtonLocation.None; }
		}
	}

	/// <summary>The tabs a tab control shows, in order.</summary>
	public class VisibleTabsCollection
	{
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		public int Count { get { return this.tabs.Count; } }
		public UltraTab FirstSelectableTab { get { return this.tabs.Count == 0 ? null : this.tabs[ 0 ]; } }
		public UltraTab LastSelectableTab { get { return this.tabs.Count == 0 ? null : this.tabs[ this.tabs.Count - 1 ]; } }
	}

	/// <summary>The events of a tab control, each of which can be switched off.</summary>
	public class UltraTabControlEventManager : EventManagerBase
	{
		private readonly UltraTabControlBase control;

		public UltraTabControlEventManager( UltraTabControlBase control )
			: base( 1 )
		{
			this.control = control;
		}
	}

	/// <summary>The key mappings of a tab control.</summary>
	public class UltraTabControlKeyActionMappingsCollection : KeyActionMappingsBase
	{
		public UltraTabControlKeyActionMappingsCollection()
			: base( 0 )
		{
		}

		public override void LoadDefaultMappings()
		{
		}
	}

	/// <summary>The controls shown on every tab page of a tab control.</summary>
	public class SharedControlsCollection : SubObjectBase
	{
		private readonly UltraTabControlBase control;
		private readonly List<Control> controls = new List<Control>();

		public SharedControlsCollection( UltraTabControlBase control, UltraTab tab )
		{
			this.control = control;
		}

		public int Count { get { return this.controls.Count; } }
	}

	/// <summary>The page holding the controls shared by all tabs.</summary>
	public class UltraTabSharedControlsPage : Panel
	{
		private UltraTabControlBase control;

		internal void InitializeTabControl( UltraTabControlBase control )
		{
			this.control = control;
		}
	}

	/// <summary>A strip of tabs without pages.</summary>
	public abstract class UltraTabStripControl : UltraTabControlBase
	{
	}
}

namespace Infragistics.Win.UltraWinTabControl.Design
{
	/// <summary>The designer's editor of the selected tab.</summary>
	public class SelectedTabUITypeEditor : UITypeEditor
	{
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The backing fields of the tab control's settings, and the selection, tab manager and view
	/// style members the other two parts of the class use.
	/// </summary>
	public abstract partial class UltraTabControlBase
	{
		#region Private Members

		internal static readonly Size DefaultImageSize = new Size( 16, 16 );

		private AppearanceHolder clientAreaAppearanceHolder;
		private AppearanceHolder closeButtonAppearanceHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		private AppearanceHolder hotTrackCloseButtonAppearanceHolder;
		private AppearanceHolder pressedCloseButtonAppearanceHolder;
		private AppearanceHolder scrollButtonAppearanceHolder;
		private AppearanceHolder scrollTrackAppearanceHolder;
		private AppearanceHolder selectedTabAppearanceHolder;
		private AppearanceHolder tabHeaderAreaAppearanceHolder;
		private AppearanceHolder tabListButtonAppearanceHolder;

		private TabCloseButtonLocation closeButtonLocation = TabCloseButtonLocation.Default;
		private UltraTabControlEventManager eventManager;
		private ImageList imageList;
		private Size imageSize = DefaultImageSize;
		private Color imageTransparentColor = Color.Transparent;
		private UltraTab initialSelectedTab;
		private DefaultableInteger interRowSpacing = DefaultableInteger.Default;
		private DefaultableInteger interTabSpacing = DefaultableInteger.Default;
		private UltraTabControlKeyActionMappingsCollection keyActionMappings;
		private int maxTabWidth = 0;
		private int maxVisibleTabRows = 3;
		private int minTabWidth = 40;
		private MultiRowSelectionStyle multiRowSelectionStyle = MultiRowSelectionStyle.DefaultForStyle;
		private NavigationStyle navigationStyle = NavigationStyle.Default;
		private ScaleImage scaleImages = ScaleImage.Always;
		private ScrollArrowStyle scrollArrowStyle = ScrollArrowStyle.Default;
		private UIElementButtonStyle scrollButtonStyle = UIElementButtonStyle.Default;
		private ScrollButtonTypes scrollButtonTypes = ScrollButtonTypes.Default;
		private TabScrollButtons scrollButtons = TabScrollButtons.Automatic;
		private int scrollTrackExtent = 0;
		private SharedControlsCollection sharedControls;
		private UltraTabSharedControlsPage sharedControlsPage;
		private bool showButtonSeparators = false;
		private DefaultableBoolean showPartialTabs = DefaultableBoolean.Default;
		private DefaultableBoolean showTabListButton = DefaultableBoolean.Default;
		private bool showToolTips = true;
		private DefaultableInteger spaceAfterTabs = DefaultableInteger.Default;
		private DefaultableInteger spaceBeforeTabs = DefaultableInteger.Default;
		private UltraTabControlStyle style = UltraTabControlStyle.Default;
		private UIElementButtonStyle tabButtonStyle = UIElementButtonStyle.Default;
		private TabCloseButtonAlignment tabCloseButtonAlignment = TabCloseButtonAlignment.Default;
		private TabCloseButtonVisibility tabCloseButtonVisibility = TabCloseButtonVisibility.Default;
		private TabLayoutStyle tabLayoutStyle = TabLayoutStyle.SingleRowAutoSize;
		private DefaultableBoolean useHotTracking = DefaultableBoolean.Default;

		private TabControlTabManager tabManager;
		private readonly VisibleTabsCollection visibleTabs = new VisibleTabsCollection();
		private UltraTab selectedTab;

		#endregion // Private Members

		#region Tabs

		/// <summary>
		/// Lays out the tabs; created on first use.
		/// </summary>
		internal TabManager TabManager
		{
			get
			{
				if ( this.tabManager == null )
					this.tabManager = new TabControlTabManager( this );

				return this.tabManager;
			}
		}

		internal VisibleTabsCollection VisibleTabs
		{
			get { return this.visibleTabs; }
		}

		/// <summary>
		/// The tab that has the focus: the selected tab.
		/// </summary>
		internal UltraTab ActiveTab
		{
			get { return this.selectedTab; }
		}

		internal bool AreTabsDisplayed
		{
			get { return this.visibleTabs.Count > 0; }
		}

		/// <summary>
		/// The side of the control the tabs are on, and where along it they start.
		/// </summary>
		public TabOrientation TabOrientation { get; set; }

		internal bool IsVerticalTabOrientation
		{
			get
			{
				switch ( this.TabOrientation )
				{
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return true;
					default:
						return false;
				}
			}
		}

		internal UltraTab GetSelectedTab( bool verify )
		{
			return this.selectedTab;
		}

		internal void SetSelectedTab( UltraTab tab )
		{
			if ( tab == this.selectedTab )
				return;

			this.selectedTab = tab;
			this.Invalidate();
		}

		/// <summary>
		/// Every close button location is allowed here.
		/// </summary>
		internal void VerifyCanCloseTabs()
		{
		}

		#endregion // Tabs

		#region Tab Pages

		/// <summary>
		/// The area the tab pages fill.
		/// </summary>
		internal Rectangle TabPageRect
		{
			get { return this.DisplayRectangle; }
		}

		/// <summary>
		/// Creates the page of a tab, or the shared controls page when no tab is given.
		/// </summary>
		protected virtual Control CreateTabPage( UltraTab tab )
		{
			if ( tab == null )
				return new UltraTabSharedControlsPage();

			return new UltraTabPageControl();
		}

		internal void ResizeTabPage( Control page, Rectangle rect )
		{
			if ( page != null )
				page.Bounds = rect;
		}

		#endregion // Tab Pages

		#region Initialization

		internal bool Initializing
		{
			get { return this.IsInitializing; }
		}

		/// <summary>
		/// The tabs are not bound to a data source.
		/// </summary>
		internal bool IsBound
		{
			get { return false; }
		}

		#endregion // Initialization

		#region Styles

		/// <summary>
		/// The tab control's view style for the library-wide view style of the component role;
		/// Standard when neither sets one.
		/// </summary>
		internal ViewStyle ViewStyleResolved
		{
			get
			{
				ComponentRole role = this.ComponentRole;
				ViewStyle viewStyle = role == null ? ViewStyle.Default : StyleUtils.ViewStyleToViewStyle( role.ViewStyle );

				return viewStyle == ViewStyle.Default ? ViewStyle.Standard : viewStyle;
			}
		}

		internal UltraTabControlStyle DefaultStyleForCurrentViewStyle
		{
			get { return UltraTabControlStyle.Default; }
		}

		internal void OnAppStyleChanged()
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.Invalidate();
		}

		#endregion // Styles
	}
}

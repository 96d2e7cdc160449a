#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, System.ComponentModel.ISupportInitialize
	{
		#region ScrollButtonAppearance

        #region ResetScrollButtonAppearance

        /// <summary>
		/// Resets the appearance of the scroll button
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollButtonAppearance()
		{
			// As with the other appearances, a reset of an unset appearance does nothing and sends
			// no notification.
			if ( this.HasScrollButtonAppearance )
			{
				this.scrollButtonAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
			}
		}
		#endregion ResetScrollButtonAppearance

		#endregion ScrollButtonAppearance
		
		#region ScrollButtons

        /// <summary>
		/// Determines whether the scroll buttons setting should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollButtons()
		{
			// Automatic is the default, so only a different value is written to the designer code.
			return this.scrollButtons != TabScrollButtons.Automatic;
		}

        #region ResetScrollButtons

        /// <summary>
		/// Resets the Scroll Buttons setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollButtons()
		{
			this.ScrollButtons = TabScrollButtons.Automatic;
		}
		#endregion ResetScrollButtons

		/// <summary>
		/// Gets or sets determines the type of buttons displayed in the tab arrow scrolling feature.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtons")]
		[LocalizedCategory("LC_Behavior")]
		public TabScrollButtons ScrollButtons
		{
			get { return this.scrollButtons; }
			set
			{
				if ( this.scrollButtons != value )
				{
					// Validation runs only when the value differs from the current one. An
					// undefined numeric enum value throws before the field changes.
					if ( ! Enum.IsDefined ( typeof( TabScrollButtons ), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabScrollButtons));

					this.scrollButtons = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtons );
				}
			}
		}
		#endregion ScrollButtons

		#region ScrollButtonStyle

        #region ResetScrollButtonStyle

        /// <summary>
		/// Resets the style of the Scroll Buttons
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollButtonStyle()
		{
			this.ScrollButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion ResetScrollButtonStyle

		/// <summary>
		/// Gets or sets the style of the scroll buttons
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ScrollButtonStyle
        {
			get { return this.scrollButtonStyle; }
			set
			{
				if ( this.scrollButtonStyle != value )
				{
					// Undefined values are rejected before the field changes, so the stored style
					// is always a defined member.
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

					this.scrollButtonStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonStyle );
				}
			}
		}

		/// <summary>
		/// Determines whether the style of the scroll button should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollButtonStyle()
		{
			// Default is the unset value and is not serialized; ResetScrollButtonStyle restores
			// it.
			return this.scrollButtonStyle != UIElementButtonStyle.Default;
		}
		#endregion ScrollButtonStyle

		#region ScrollButtonTypes

        #region ResetScrollButtonTypes

        /// <summary>
		/// Resets the style of the buttons used in arrow scrolling
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollButtonTypes()
		{
			this.ScrollButtonTypes = ScrollButtonTypes.Default;
		}
		#endregion ResetScrollButtonTypes

		/// <summary>
		/// Gets or sets the style of the buttons used in arrow scrolling.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonTypes")]
		[LocalizedCategory("LC_Behavior")]
		public ScrollButtonTypes ScrollButtonTypes 
		{
			get { return this.scrollButtonTypes; }
			set
			{
				if ( this.scrollButtonTypes != value )
				{
					this.scrollButtonTypes = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonTypes );
				}
			}
		}

		/// <summary>
		/// Determines whether the style of the buttons used in arrow scrolling should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollButtonTypes()
		{
			// Default is the unset value; ResetScrollButtonTypes restores it.
			return this.scrollButtonTypes != Infragistics.Win.UltraWinTabs.ScrollButtonTypes.Default;
		}
		#endregion ScrollButtonTypes

		#region ScrollTrackAppearance

		/// <summary>
		/// Returns or sets the scroll track appearance.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollTrackAppearance
		{
			get
			{
                // Reading the getter creates the holder and subscribes it to change notifications.
                // HasScrollTrackAppearance stays false until the holder actually holds an
                // appearance.
                if (null == this.scrollTrackAppearanceHolder)
				{
                    this.scrollTrackAppearanceHolder = new AppearanceHolder();
					this.scrollTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every read so the holder always refers to the
				// current Appearances collection.
				this.scrollTrackAppearanceHolder.Collection = this.Appearances;
				return this.scrollTrackAppearanceHolder.Appearance;
			}

			set
			{
                // The setter runs when there is no holder yet, when the holder holds no
                // appearance, or when a different appearance is assigned. Assigning the appearance
                // already held does nothing and sends no notification.
                if (null == this.scrollTrackAppearanceHolder || !this.scrollTrackAppearanceHolder.HasAppearance || (value != this.scrollTrackAppearanceHolder.Appearance))
				{
					if (null == this.scrollTrackAppearanceHolder)
					{
                        this.scrollTrackAppearanceHolder = new AppearanceHolder();
                        this.scrollTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The collection is set before the appearance so the holder resolves the value
					// against this control's Appearances collection.
					this.scrollTrackAppearanceHolder.Collection = this.Appearances;
					this.scrollTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance object has been created for the scroll track. 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool HasScrollTrackAppearance
		{
            get
            {
                // This checks without creating the holder, so callers can test for an appearance
                // without forcing one into existence.
                return this.scrollTrackAppearanceHolder != null && this.scrollTrackAppearanceHolder.HasAppearance;            
            }
        }

		/// <summary>
		/// Determines whether the scroll track appearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollTrackAppearance()
		{
			// Serialization needs both an existing appearance and the holder's own
			// ShouldSerialize; with no holder, nothing is written.
			if ( this.HasScrollTrackAppearance )
				return this.scrollTrackAppearanceHolder.ShouldSerialize();

			return false;
		}

        #region ResetScrollTrackAppearance

        /// <summary>
		/// Resets the appearance of the scroll track by releasing it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollTrackAppearance()
		{
			// Reset notifies only when an appearance existed, so resetting an unset appearance
			// raises no property change.
			if ( this.HasScrollTrackAppearance )
			{
				this.scrollTrackAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
			}
		}
		#endregion ResetScrollTrackAppearance

		#endregion ScrollTrackAppearance

		#region ScrollTrackExtent

		/// <summary>
		/// Returns or sets the extent of the scroll track.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackExtent")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0)]
		public int ScrollTrackExtent
		{
			get
			{
				return this.scrollTrackExtent;
			}

			set
			{
				if (value != this.scrollTrackExtent)
				{
					// Zero is allowed and is the declared default; only negative extents throw,
					// and the stored value keeps its old setting.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.scrollTrackExtent = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackExtent );
				}
			}
		}
		#endregion ScrollTrackExtent

		#region SelectedTab

		/// <summary>
		/// Returns or sets the selected tab.
		/// </summary>
		[Editor(typeof(Infragistics.Win.UltraWinTabControl.Design.SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTab")]
		[LocalizedCategory("LC_Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public UltraTab SelectedTab
		{
			get { return this.GetSelectedTab( true ); }
			set { this.SetSelectedTab( value ); }
		}

		#endregion SelectedTab

		#region SelectedTabAppearance

		/// <summary>
		/// Returns or sets the selected tab appearance.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedTabAppearance
		{
			get
			{
                // Same lazy creation as the scroll track holder: any read creates the holder, but
                // not an appearance.
                if (null == this.selectedTabAppearanceHolder)
				{
                    this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedTabAppearanceHolder.Collection = this.Appearances;
				return this.selectedTabAppearanceHolder.Appearance;
			}

			set
			{
                // Re-assigning the current appearance is a no-op; see the scroll track setter.
                if (null == this.selectedTabAppearanceHolder || !this.selectedTabAppearanceHolder.HasAppearance || (value != this.selectedTabAppearanceHolder.Appearance))
				{
					if (null == this.selectedTabAppearanceHolder)
					{
                        this.selectedTabAppearanceHolder = new AppearanceHolder();
                        this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.selectedTabAppearanceHolder.Collection = this.Appearances;
					this.selectedTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance object has been created for the selected tab. 
		/// </summary>
		[ Browsable( false ),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedTabAppearance
		{
            get
            {
                // This checks without creating the holder.
                return this.selectedTabAppearanceHolder != null && this.selectedTabAppearanceHolder.HasAppearance;            
            }
        }

		/// <summary>
		/// Determines whether the selected tab appearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			// This is false whenever no appearance has been created.
			if ( this.HasSelectedTabAppearance )
				return this.selectedTabAppearanceHolder.ShouldSerialize();

			return false;
		}

        #region ResetSelectedTabAppearance

        /// <summary>
		/// Resets the appearance of the selected tab appearance by releasing it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedTabAppearance()
		{
			// The notification is raised only when there was an appearance to release.
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
			}
		}
		#endregion ResetSelectedTabAppearance

		#endregion SelectedTabAppearance

		#region SharedControls

		/// <summary>
		/// Returns the collection of shared controls used by this control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public SharedControlsCollection SharedControls
		{
			get
			{
				if ( this.sharedControls == null )
				{
					// The collection is created on first access with this control as owner, and
					// its changes are forwarded through SubObjectPropChangeHandler.
					this.sharedControls = new SharedControlsCollection( this, null );
					this.sharedControls.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.sharedControls;
			}
		}

		/// <summary>
		/// determines whether we should serialize the shared controls collection
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSharedControls()
		{
			// A collection that was never created, or one that is empty, is not serialized;
			// reading SharedControls first would create an empty one, which still is not written.
			return ( this.sharedControls != null && this.sharedControls.Count > 0 );

		}


		#endregion SharedControls

		#region SharedControlsPage
	
		/// <summary>
		/// Returns or sets the UltraTabPage object which acts as the container for the shared controls. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get
			{
				if ( this.sharedControlsPage == null )
				{
					// Avoid creating the shared control pages
					// at design time if this control doesn't have parent, i.e.
					// it was dragged from the toolbox directly onto the form.
					//
					bool shouldCreate = true;

					// At design time a control that is sited but has no parent yet was dropped
					// straight from the toolbox, so the page is not created unless this control is
					// the designer's root component. The getter then returns null, and a later
					// read after the control is parented creates the page.
					if ( this.Site != null && this.Parent == null)
					{
						IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;

						if ( host != null && host.RootComponent != this )
							shouldCreate = false;
					}

					if ( shouldCreate )
					{

						// CreateTabPage may return a page of another type; the 'as' cast leaves
						// the field null then, and a later read tries to create it again.
						this.sharedControlsPage = this.CreateTabPage( null ) as UltraTabSharedControlsPage;

						if ( this.sharedControlsPage != null )
						{
							try
							{
								// The page becomes a child of this control so it is laid out and
								// painted with the tabs.
								this.Controls.Add( this.sharedControlsPage );
							}
							catch (InvalidOperationException) {} // if not able to do it at design-time
						}
					}
				}

				return this.sharedControlsPage;
			}
			set
			{
				// Assigning the page that is already held does nothing.
				if ( value != this.sharedControlsPage )
				{
					// The shared controls page can be assigned only once. Replacing an existing
					// page throws, so a designer or loader must set it before the getter has
					// created one.
					if ( this.sharedControlsPage != null )
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_6"));

					this.sharedControlsPage = value;
					// The page is bound to this control before it is sized, so ResizeTabPage sees
					// a page that knows its owner.
					this.sharedControlsPage.InitializeTabControl( this );

					// While the control is initializing, the page is not sized here; the tab page
					// rectangle is not final until initialization ends.
					if ( ! this.Initializing )
						this.ResizeTabPage( this.sharedControlsPage, this.TabPageRect );

					// make sure the shared controls are initialized
					if ( this.sharedControlsPage != null )
						this.sharedControlsPage.InitializeTabControl( this );
				}
			}
		}
		#endregion SharedControlsPage

		#region ShowButtonSeparators

		/// <summary>
		/// Returns or sets whether scroll button seperators are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowButtonSeparators")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowButtonSeparators
		{
			get { return this.showButtonSeparators; }
			set
			{
				if ( this.showButtonSeparators != value )
				{
					this.showButtonSeparators = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ShowButtonSeparators );
				}
			}
		}

		/// <summary>
		/// Determines whether button separators should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowButtonSeparators()
		{
			// The default is false, so the value is written only when true;
			// ResetShowButtonSeparators restores false.
			return this.showButtonSeparators ;
		}

        #region ResetShowButtonSeparators

		/// <summary>
		/// Resets the Show Button Setparators by setting it to false
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowButtonSeparators()
		{
			this.ShowButtonSeparators = false;
		}
		#endregion ResetShowButtonSeparators

		#endregion ShowButtonSeparators

		#region ShowPartialTabs

		#region ResetShowPartialTabs

		/// <summary>
		/// Resets the ShowPartialTabs property by setting it to the default value of DefaultableBoolean.Default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowPartialTabs()
		{
			this.ShowPartialTabs = DefaultableBoolean.Default;
		}
		#endregion ResetShowPartialTabs

        /// <summary>
		/// Specifies whether the last visible tab in a row can be cut off so that part of it is visible.
		/// </summary>        
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowPartialTabs")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowPartialTabs
		{
			get { return this.showPartialTabs; }
			set
			{
				if ( this.showPartialTabs == value )
					return;

				// The equality check comes first, so assigning the current value never reaches
				// validation or notification.
				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_8"), (int)value, typeof(DefaultableBoolean));

				this.showPartialTabs = value;
				this.NotifyPropChange( UltraTabControlPropertyId.ShowPartialTabs );
			}
		}

		/// <summary>
		/// Determines whether to serialize the ShowPartialTabs 
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowPartialTabs()
		{
			// Default is the unset value; the resolved property decides what Default means.
			return this.ShowPartialTabs != DefaultableBoolean.Default ;
		}

		#region ShowPartialTabsResolved

		/// <summary>
		/// Resolved value for the ShowPartialTabs property.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool ShowPartialTabsResolved
		{
			get
			{
				object val;

				// The resolved value is cached through StyleUtils so repeated layout passes do not
				// re-resolve style settings each time.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ShowPartialTabs, out val ) )
				{
					// The control's own ShowPartialTabs value is passed along with Default as both
					// the default and the fallback, so Default may come back and is handled below.
					val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ShowPartialTabs, this.ShowPartialTabs,
						DefaultableBoolean.Default, DefaultableBoolean.Default);
				}

				DefaultableBoolean showPartialTabsResolved = (DefaultableBoolean)val;

				// Default resolves by view style: partial tabs show in every view style except
				// VisualStudio2005. For example, Default with VisualStudio2005 gives false, and
				// Default with any other view style gives true.
				if ( showPartialTabsResolved == DefaultableBoolean.Default )
				{
					return this.ViewStyleResolved != Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
				}

				// Only an explicit True gives true here; False gives false.
				return DefaultableBoolean.True == showPartialTabsResolved;
			}
		}
		#endregion ShowPartialTabsResolved



		#endregion ShowPartialTabs

		#region ShowTabListButtonResolved

		/// <summary>
		/// Resolved value for the ShowTabListButton property.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool ShowTabListButtonResolved
		{
			get
			{
				// An explicit True or False always wins. Default shows the list button only for
				// the VisualStudio2005 view style, which is the opposite of the ShowPartialTabs
				// default. Unlike ShowPartialTabsResolved, this value is not cached.
				if ( this.ShouldSerializeShowTabListButton() )
					return this.ShowTabListButton == DefaultableBoolean.True;

				return this.ViewStyleResolved == Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
			}
		}

		#endregion ShowTabListButtonResolved

		#region ShowTabListButton

		/// <summary>
		/// Resets the ShowTabListButton property by setting it to DefaultableBoolean.Default. 
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowTabListButton()
		{
			this.ShowTabListButton = DefaultableBoolean.Default;
		}

        /// <summary>
		/// Specifies whether to show the tab list button.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.TabListButtonAppearance"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowTabListButton")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowTabListButton
		{
			get { return this.showTabListButton; }
			set
			{
				if ( this.showTabListButton == value )
					return;

				// Undefined enum values throw before the field changes.
				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_8"), (int)value, typeof(DefaultableBoolean));

				this.showTabListButton = value;
				this.NotifyPropChange( UltraTabControlPropertyId.ShowTabListButton );
			}
		}

		/// <summary>
		/// Determines whether to serialize the ShowTabListButton 
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowTabListButton()
		{
			// Only an explicit True or False is written; ShowTabListButtonResolved also uses this
			// check to decide whether the setting overrides the view style.
			return this.ShowTabListButton != DefaultableBoolean.Default ;
		}

		#endregion ShowTabListButton

		#region ShowToolTips

		/// <summary>
		/// Returns or sets a value that specifies whether tab tooltips are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set
			{
				if ( this.showToolTips != value )
				{
					this.showToolTips = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize the ShowTooltips property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowToolTips()
		{
			// The default is true, so the value is serialized only when tooltips are turned off;
			// ResetShowToolTips sets it back to true.
			return ! this.showToolTips;
		}

        #region ResetShowToolTips

        /// <summary>
		/// Resets the ShowToolTips property by setting it to true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}
		#endregion ResetShowToolTips

		#endregion ShowToolTips

		#region SpaceAfterTabs

		/// <summary>
		/// Returns or sets the extra space after tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SpaceAfterTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(DefaultableInteger), "")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DefaultableInteger SpaceAfterTabs
		{
			get { return this.spaceAfterTabs; }
			set
			{
				// Assigning an equal value is a no-op. Otherwise negative amounts throw before the
				// field changes.
				if ( this.SpaceAfterTabs != value )
				{
					// make sure the value isn't negative
					if ( (int)value < 0 )
						throw new ArgumentOutOfRangeException();
			
					this.spaceAfterTabs = value;
					this.NotifyPropChange( UltraTabControlPropertyId.SpaceAfterTabs );
				}
			}
		}
		#endregion SpaceAfterTabs

		#region SpaceBeforeTabs

		/// <summary>
		/// Returns or sets the extra space before the first tab.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SpaceBeforeTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(DefaultableInteger), "")]
		public DefaultableInteger SpaceBeforeTabs
		{
			get { return this.spaceBeforeTabs; }
			set
			{
				// Same rule as SpaceAfterTabs: equal values do nothing and negative values throw.
				if ( this.SpaceBeforeTabs != value )
				{
					// make sure the value isn't negative
					if ( (int)value < 0 )
						throw new ArgumentOutOfRangeException();
			
					this.spaceBeforeTabs = value;
					this.NotifyPropChange( UltraTabControlPropertyId.SpaceBeforeTabs );
				}
			}
		}
		#endregion SpaceBeforeTabs

		#region Style

		#region ResetStyle

		/// <summary>
		/// Resets the Style property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = UltraTabControlStyle.Default;
		}
		#endregion ResetStyle

		#region StyleResolved

		/// <summary>
		/// Returns the resolved Style
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlStyle StyleResolved
		{
			get
			{
				UltraTabControlStyle checkResolved = this.Style;
				// Button, ButtonAlternate and FlatBackAlternate are returned as set and never go
				// through the style cache, so the application style cannot override them.
				switch ( checkResolved )
				{
					case UltraTabControlStyle.Button:
					case UltraTabControlStyle.ButtonAlternate:
					case UltraTabControlStyle.FlatBackAlternate:
						return checkResolved;
				}

				object cached;
				// Every other value, including Default, is resolved through the style cache.
				// Default falls back to DefaultStyleForCurrentViewStyle, so the resolved style
				// follows the current view style.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.Style, out cached ) )
				{
					cached = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.Style, this.Style,
						UltraTabControlStyle.Default, this.DefaultStyleForCurrentViewStyle);
				}

				return (UltraTabControlStyle)cached;
			}
		}


		#endregion StyleResolved

		/// <summary>
		/// Returns or sets the tab style
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.TabButtonStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.TabHeaderAreaAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.SelectedTabAppearance"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public UltraTabControlStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style != value )
				{
					// Undefined enum values throw; StyleResolved relies on the stored value being
					// a defined member.
					if ( !Enum.IsDefined( typeof( UltraTabControlStyle ), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UltraTabControlStyle));

					this.style = value;
					this.NotifyPropChange( UltraTabControlPropertyId.Style );
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize the Style property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeStyle()
		{
			// Default is the unset value and is resolved by StyleResolved.
			return ! (this.style == UltraTabControlStyle.Default);
		}

		#endregion Style

		#region TabButtonStyle

		#region ResetTabButtonStyle

		/// <summary>
		/// Resets the style of the tab buttons
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabButtonStyle()
		{
			this.TabButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion ResetTabButtonStyle

		/// <summary>
		/// Returns or sets the UIElementButtonStyle to use for tab buttons
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle TabButtonStyle 
		{
			get { return this.tabButtonStyle; }
			set
			{
				if ( this.tabButtonStyle != value )
				{
					// Undefined values are rejected before the field changes.
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

					this.tabButtonStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabButtonStyle );
				}
			}
		}
		/// <summary>
		/// Determines whether the style of the tab buttons should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabButtonStyle()
		{
			// Default means no explicit tab button style; ResetTabButtonStyle restores it.
			return this.TabButtonStyle != UIElementButtonStyle.Default;
		}
		#endregion TabButtonStyle

		#region TabCloseButtonAlignment

        /// <summary>
		/// Determines whether to serialize the TabCloseButtonAlignment
		/// </summary>
		/// <returns>True to serialize TabCloseButtonAlignment otherwise false.</returns>
		public bool ShouldSerializeTabCloseButtonAlignment()
		{
			// Default is the unset value and is not serialized.
			return this.tabCloseButtonAlignment != TabCloseButtonAlignment.Default;
		}

		

        #region ResetTabCloseButtonAlignment

        /// <summary>
		/// Resets the TabCloseButtonAlignment property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabCloseButtonAlignment()
		{
			this.TabCloseButtonAlignment = TabCloseButtonAlignment.Default;
		}
		#endregion ResetTabCloseButtonAlignment

		/// <summary>
		/// Returns or sets the position of the close button.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The display of the close button is controlled by the
		/// <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.TabCloseButtonVisibility"/> property.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.TabCloseButtonVisibility"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabCloseButtonAlignment")]
		[LocalizedCategory("LC_Behavior")]
		public TabCloseButtonAlignment TabCloseButtonAlignment
		{
			get { return this.tabCloseButtonAlignment; }
			set
			{
				if ( this.tabCloseButtonAlignment == value )
					return;

				// Undefined values throw; assigning the current value returns before this check.
				if ( !Enum.IsDefined( typeof( TabCloseButtonAlignment ), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabCloseButtonAlignment));

				this.tabCloseButtonAlignment = value;
				this.NotifyPropChange( UltraTabControlPropertyId.TabCloseButtonAlignment );
			}
		}
		#endregion // TabCloseButtonAlignment

		#region TabCloseButtonVisibility

		/// <summary>
		/// Determines whether to serialize the TabCloseButtonVisibility
		/// </summary>
		/// <returns>True to serialize TabCloseButtonVisibility otherwise false.</returns>
		public bool ShouldSerializeTabCloseButtonVisibility()
		{
			// Default is the unset value and is not serialized.
			return this.tabCloseButtonVisibility != TabCloseButtonVisibility.Default;
		}

        #region ResetTabCloseButtonVisibility

        /// <summary>
		/// Resets the TabCloseButtonVisibility property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabCloseButtonVisibility()
		{
			this.TabCloseButtonVisibility = TabCloseButtonVisibility.Default;
		}
		#endregion ResetTabCloseButtonVisibility

		/// <summary>
		/// Returns or sets the a value which determines whether the tab close button will be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabCloseButtonVisibility")]
		[LocalizedCategory("LC_Behavior")]
		public TabCloseButtonVisibility TabCloseButtonVisibility
		{
			get { return this.tabCloseButtonVisibility; }
			set
			{
				if ( this.tabCloseButtonVisibility == value )
					return;

				// Undefined values throw before the field changes.
				if ( !Enum.IsDefined( typeof( TabCloseButtonVisibility ), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabCloseButtonVisibility));

				this.tabCloseButtonVisibility = value;
				this.NotifyPropChange( UltraTabControlPropertyId.TabCloseButtonVisibility );
			}
		}
		#endregion // TabCloseButtonVisibility
		
		#region TabHeaderAreaAppearance

		/// <summary>
		/// Returns or sets the tab area appearance
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabHeaderAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TabHeaderAreaAppearance
		{
			get
			{
                // Reading the getter creates the holder and hooks its change notifications.
                if (null == this.tabHeaderAreaAppearanceHolder)
				{
                    this.tabHeaderAreaAppearanceHolder = new AppearanceHolder();
					this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
				return this.tabHeaderAreaAppearanceHolder.Appearance;
			}

			set
			{
                // The setter runs when there is no holder, when the holder holds no appearance, or
                // when a different appearance is assigned.
                if (null == this.tabHeaderAreaAppearanceHolder || !this.tabHeaderAreaAppearanceHolder.HasAppearance || (value != this.tabHeaderAreaAppearanceHolder.Appearance))
				{
					if (null == this.tabHeaderAreaAppearanceHolder)
					{
                        this.tabHeaderAreaAppearanceHolder = new AppearanceHolder();
                        this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
					this.tabHeaderAreaAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance object has been created for the tab header area. 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool HasTabHeaderAreaAppearance
		{
            get
            {
                return this.tabHeaderAreaAppearanceHolder != null && this.tabHeaderAreaAppearanceHolder.HasAppearance;            
            }
        }

		/// <summary>
		/// Determines whether the tab header area appearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabHeaderAreaAppearance()
		{
			// Serialization requires an existing appearance and the holder's own ShouldSerialize.
			if ( this.HasTabHeaderAreaAppearance )
				return this.tabHeaderAreaAppearanceHolder.ShouldSerialize();

			return false;
		}

        #region ResetTabHeaderAreaAppearance
        
        /// <summary>
		/// Resets the appearance of the tab header area by releasing it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabHeaderAreaAppearance()
		{
			// The notification is raised only when an appearance was actually released.
			if ( this.HasTabHeaderAreaAppearance )
			{
				this.tabHeaderAreaAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance );
			}
		}
		#endregion ResetTabHeaderAreaAppearance

		#endregion TabHeaderAreaAppearance

		#region TabLayoutStyle

		#region ResetTabLayoutStyle

		/// <summary>
		/// Resets the TabLayoutStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabLayoutStyle()
		{
			// The reset value matches the serialization check below, so a reset layout style is
			// not written to designer code.
			this.TabLayoutStyle = TabLayoutStyle.SingleRowAutoSize;
		}
		#endregion ResetTabLayoutStyle

		/// <summary>
		/// Gets or sets the layout style of tabs.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlBase.Style"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabLayoutStyle")]
		[LocalizedCategory("LC_Appearance")]
		public TabLayoutStyle TabLayoutStyle
		{
			get { return this.tabLayoutStyle; }
			set
			{
				if ( this.tabLayoutStyle != value )
				{
					// Undefined values throw; an equal value returns without notification.
					if ( !Enum.IsDefined( typeof( TabLayoutStyle ), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabLayoutStyle));

					this.tabLayoutStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabLayoutStyle );
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize the TabLayoutStyle property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabLayoutStyle()
		{
			// SingleRowAutoSize is the default; any other layout is serialized.
			return this.tabLayoutStyle != TabLayoutStyle.SingleRowAutoSize ;
		}
		#endregion TabLayoutStyle

		#region TabListButtonAppearance

		/// <summary>
		/// Returns or sets the tab list button appearance.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TabListButtonAppearance
		{
			get
			{
                // Reading the getter creates the holder and hooks its change notifications.
                if (null == this.tabListButtonAppearanceHolder)
				{
					this.tabListButtonAppearanceHolder = new AppearanceHolder();
					this.tabListButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.tabListButtonAppearanceHolder.Collection = this.Appearances;
				return this.tabListButtonAppearanceHolder.Appearance;
			}

			set
			{
                // Assigning the same appearance again does nothing and sends no notification.
                if (null == this.tabListButtonAppearanceHolder || !this.tabListButtonAppearanceHolder.HasAppearance || (value != this.tabListButtonAppearanceHolder.Appearance))
				{
					if (null == this.tabListButtonAppearanceHolder)
					{
						this.tabListButtonAppearanceHolder = new AppearanceHolder();
						this.tabListButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.tabListButtonAppearanceHolder.Collection = this.Appearances;
					this.tabListButtonAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.TabListButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance object has been created for the tab list button. 
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasTabListButtonAppearance
		{
            get
            {
				return this.tabListButtonAppearanceHolder != null && this.tabListButtonAppearanceHolder.HasAppearance;            
            }
        }

		/// <summary>
		/// Determines whether the tab list button appearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabListButtonAppearance()
		{
			// This is false when no appearance has been created.
			if ( this.HasTabListButtonAppearance )
				return this.tabListButtonAppearanceHolder.ShouldSerialize();

			return false;
		}

        #region ResetTabListButtonAppearance

        /// <summary>
		/// Resets the appearance of the tab list button by releasing it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabListButtonAppearance()
		{
			// The notification is raised only when an appearance was released.
			if ( this.HasTabListButtonAppearance )
			{
				this.tabListButtonAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.TabListButtonAppearance );
			}
		}
		#endregion ResetTabListButtonAppearance

		#endregion TabListButtonAppearance
	}
}

namespace Infragistics.Win.UltraWinTabs
{
  using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
  using System.Windows.Forms;
  using System.Reflection;
  using System.ComponentModel.Design;
  using Infragistics.Win;
  using Infragistics.Win.UIAutomation;
  using Infragistics.Shared.Serialization;
  using Infragistics.Shared;
  /// <summary>
    /// The TabSettings class exposes properties for manipulating the tab layout
  /// </summary>
  [ TypeConverter( typeof(ExpandableObjectConverter) ) ]
    [ComVisible(true)]
    public class TabSettings : SubObjectBase
  {
        /// <summary>
        /// The default image size, used by ShouldSerializedImageSize and ResetImageSize; a 16 x 16
        /// image counts as unchanged.
        /// </summary>
        private static readonly Size ImageSizeDefault = new Size( 16, 16 );
        /// <summary>
        /// Two pixels in each direction; a padding equal to this is not serialized.
        /// </summary>
        private static readonly Size PaddingDefault = new Size( 2, 2 );

        private const bool HotTrackingDefault = true;

        #region Backing fields for properties

        private AppearancesCollection appearances;
        private AppearanceHolder tabAreaAppearanceHolder;
        private TabSizing tabSizing;
        private UIElementButtonStyle tabButtonStyle;
        private TabStyle tabStyle;

        private const bool ShowToolTipsDefault = true;

        private DefaultableBoolean autoSelect;
        private const Int32 AutoSelectDelayDefault = 250;
        private AppearanceHolder tabAppearanceHolder;
        private AppearanceHolder selectedTabAppearanceHolder;
        private AppearanceHolder hotTrackTabAppearanceHolder;

        private const TabLocation TabLocationDefault = TabLocation.Top;

        private const bool ShowCloseButtonDefault = false;

        private const TabScrollButtons ScrollButtonsDefault = TabScrollButtons.Automatic;

        private const bool ShowButtonSeparatorsDefault = true;

        private TabLocation tabLocation;
        /// <summary>
        /// The scalar fields start at their named defaults, so a new instance matches what Reset
        /// and ShouldSerialize treat as unmodified.
        /// </summary>
        private Boolean showToolTips = ShowToolTipsDefault;
        private int autoSelectDelay = AutoSelectDelayDefault;
        private Boolean hotTracking = HotTrackingDefault;
        private Boolean showCloseButton = ShowCloseButtonDefault;
        private TabScrollButtons scrollButtons = ScrollButtonsDefault;
        private Boolean showButtonSeparators = ShowButtonSeparatorsDefault;
        /// <summary>
        /// -1 is the public "no fixed width" value, and the setter accepts it as its lowest allowed
        /// input.
        /// </summary>
        public const int TabWidthDefault = -1;
        private DefaultableInteger interTabSpacing;
        private int tabWidth = TabWidthDefault;
        private CaptionOrientation captionOrientation;
        private UIElementButtonStyle buttonStyle;
        /// <summary>
        /// Shared with TabHeight's setter and IsTabHeightSet; -1 means the height is not set.
        /// </summary>
        public const int TabHeightDefault = -1;
        private int tabHeight = TabHeightDefault;
        private const ScaleImage ScaleImageDefault = ScaleImage.OnlyWhenNeeded;
        private ScaleImage scaleImage = ScaleImageDefault;		
        private const HotkeyPrefix HotKeyPrefixDefault = HotkeyPrefix.None;
        private Size imageSize = ImageSizeDefault;
        private HotkeyPrefix hotkeyPrefix;
        private ImageList imageList;
        private const ScrollArrowStyle ScrollArrowStyleDefault = ScrollArrowStyle.VisualStudio;
        private const Int32 TabsPerRowDefault = 3;
        private ScrollArrowStyle scrollArrowStyle = ScrollArrowStyleDefault;
        private Size padding = PaddingDefault;
        private Int32 tabsPerRow = TabsPerRowDefault;

        /// <summary>
        /// 0 is both the default and the lowest value the MaxTabWidth setter accepts.
        /// </summary>
        internal const Int32 MaxTabWidthDefault = 0;
        private Int32 maxTabWidth = MaxTabWidthDefault;
        #endregion //Backing fields for properties

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the TabSettings class.
    /// </summary>
    public TabSettings( ) : base( )
    {
    }
        #endregion Constructor

        #region Appearances
        /// <summary>
        /// Returns or sets the collection of appearance objects that may be shared across multiple objects.
        /// </summary>
        [ Browsable( false ) ]
#pragma warning disable 1591
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning restore 1591
        [DefaultValue((string)null)] 		
		public virtual AppearancesCollection Appearances
		{
			get
			{				
				return this.appearances;
			}
			set
			{
				// Reference comparison; reassigning the same collection raises no notification.
				// Existing holders take up a new collection on their next read.
				if (value == this.appearances)
					return;

				this.appearances = value;

				this.NotifyPropChange( TabPropertyIds.Appearances );
			}
		}
        #endregion //Appearances

        #region HotTracking

        /// <summary>
        /// Returns or sets a value that determines whether the tab appearance changes when the mouse passes over it. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value for this property is true. Not applicable to sizing a tab.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_HotTracking")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(true) ] 
        public virtual bool HotTracking
        {
            get { return this.hotTracking;  }
            set
            {
                if (this.hotTracking == value)
                    return;

                this.hotTracking = value;

                NotifyPropChange( TabPropertyIds.HotTracking );
            }
        }

        #endregion //HotTracking

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the tab area.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to define the backcolor or other appearance attributes for the tab area.</p>
        /// <p class="body">The Image applied to TabArea appearance will not be drawn. Use ImageBackground instead.</p>
        /// </remarks>
        [LocalizedDescription("LD_TabSettings_P_TabAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase TabAreaAppearance
        {
            get
            {
                // The holder is created lazily on first read and subscribed exactly once, at
                // creation. Later reads reuse it, so the handler is never attached twice.
                if (this.tabAreaAppearanceHolder == null)
                {
                    this.tabAreaAppearanceHolder = new AppearanceHolder();
                    this.tabAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.PropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                // The collection is reassigned on every read so the holder follows whatever
                // Appearances collection is current. The Appearances setter does not update
                // existing holders itself.
                this.tabAreaAppearanceHolder.Collection = this.Appearances;

                return this.tabAreaAppearanceHolder.Appearance;
            }

            set
            {
                // The set goes through when no holder exists yet, when the holder holds nothing,
                // or when the value differs. Assigning the same appearance that is already held
                // does nothing and raises no notification.
                if (this.tabAreaAppearanceHolder == null || !this.tabAreaAppearanceHolder.HasAppearance || value != this.tabAreaAppearanceHolder.Appearance)
                {
                    if (this.tabAreaAppearanceHolder == null)
                    {
                        this.tabAreaAppearanceHolder = new AppearanceHolder();
                        this.tabAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.PropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    // The collection is assigned before the appearance so the holder resolves the
                    // new value against the current collection.
                    this.tabAreaAppearanceHolder.Collection = this.Appearances;
                    this.tabAreaAppearanceHolder.Appearance = value;

                    NotifyPropChange(TabPropertyIds.TabAreaAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the object has an associated appearance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasTabAreaAppearance
        {
            // Reading TabAreaAppearance creates a holder, so testing the holder alone is not
            // enough; HasAppearance must also be true for this to report an appearance.
            get { return tabAreaAppearanceHolder != null && tabAreaAppearanceHolder.HasAppearance; }
        }

        #region ShouldSerializeTabAreaAppearance

        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected bool ShouldSerializeTabAreaAppearance()
        {
            // The appearance is serialized only when one exists and the holder itself reports
            // something worth persisting.
            return HasTabAreaAppearance && tabAreaAppearanceHolder.ShouldSerialize() ? true : false;
        }

        #endregion ShouldSerializeTabAreaAppearance

        /// <summary>
        /// Resets the TabAreaAppearance to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTabAreaAppearance()
        {
            // No holder is created and no notification is raised when there is nothing to reset.
            if (this.HasTabAreaAppearance)
            {
                this.tabAreaAppearanceHolder.Reset();
                this.NotifyPropChange(TabPropertyIds.TabAreaAppearance);
            }
        }

        #region TabSizing

        /// <summary>
        /// Used for sizing of tabs.
        /// </summary>
        /// <remarks>
        /// <p class="body">When you set the Tabs' Sizing property, you affect the tabs in the entire UltraTabbedMdiManager control. See <b>UltraTabbedMdiManager.TabSettings.TabSizing Property</b> to learn about this property.</p>
        /// <p class="note"><b>Note: </b> This property is separate from a specfic tab's behavior once it's created.  Once it's created, whether cropping is shown is based on a combination of this <b>Sizing</b> property and <see cref="Infragistics.Win.UltraWinTabs.TabScrollButtons">ScrollButtons</see> property. Once a tab is created, scroll buttons are shown or hidden (or are enabled or disabled) based on whether the available space is large enough to contain all tabs or one less than the total number of tabs.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_TabSizing")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue( TabSizing.Default ) ] 
        public virtual TabSizing TabSizing
        {
            get { return this.tabSizing; }
            set
            {
                if (this.tabSizing == value)
                    return;

                // The equality test comes first, so a value equal to the current one returns
                // before validation. Only a real change can throw.
                if ( !Enum.IsDefined( typeof( TabSizing ), value) ) 
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabSizing ) );
                
                this.tabSizing = value;

                NotifyPropChange( TabPropertyIds.TabSizing );
            }
        }

        #endregion //TabSizing

        #region TabSizingResolved
        /// <summary>
        /// Identifies the resolved TabSizing (Cannot be default)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TabSizing TabSizingResolved
        {
            get
            {
                // Default is never handed to layout code. It maps to AutoSize here, and callers
                // that need a concrete mode should read this property rather than TabSizing.
                TabSizing resolvedValue = this.TabSizing;
                if (TabSizing.Default == resolvedValue)
                    resolvedValue = TabSizing.AutoSize;
                return resolvedValue;
            }
        }
        #endregion //TabSizingResolved

        #region ButtonStyle - TabButtonStyle

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.UIElementButtonStyle" /> for all tab buttons if TabButtonStyle is set to <b>UIElementButtonStyle.Default</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Appearance of the <i>close button</i> and <i>scroll buttons</i> will be based on the ButtonStyle.  </p>
        /// <p class="note"><b>Note:</b> This property is meant to be used when you want to change the color scheme of the tabs, but want modify the ButtonStyle uniformly to all the tab buttons. A positive side-effect of this property is that the visibility of scroll buttons is not impacted by the style change, as opposed to the ButtonStyleOperatingSystem and the ButtonStyleVisualStudio properties. If you set this property and at run-time change the ButtonStyleOperatingSystem or ButtonStyleVisualStudio properties, you will leave behind TabSettings.ButtonStyle, which will have no impact on the BrowserButtonStyle or TabButtonStyle of that tab.</p>
        /// <p class="body">This is an appearance related property that can also be set through the <b>Appearance</b> object.</p>
        /// <p class="body">You can use the UIElementButtonStyle enumeration if you need to change the style of an individual tab's buttons (for example, perhaps you need to change the close button for a tab).</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_TabButtonStyle")]
        [ LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public virtual UIElementButtonStyle TabButtonStyle 
        {
            get { return this.tabButtonStyle; }
            set
            {
                if (this.tabButtonStyle == value)
                    return;

                // Undefined numeric casts into the enum are rejected before the field is touched,
                // so the field always holds a defined value.
                if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

                this.tabButtonStyle = value;

                this.NotifyPropChange(TabPropertyIds.TabButtonStyle);
            }
        }
        #endregion ButtonStyle - TabButtonStyle

        #region TabStyle

        /// <summary>
        /// Returns or sets a value that identifies how the tabs will be displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be set to one of the <see cref="UltraWinTabs.TabStyle">TabStyle</see> enumeration values listed in the table below.</p>
        /// <p class="note"><b>Note: </b>Setting the TabStyle property has the same effect as describe in the Remarks section of the <see cref="Infragistics.Win.UltraWinTabs.TabSettings.TabSizing">TabSizing</see> property.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_TabStyle")]
        [ LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabStyle.Default)]
        public virtual TabStyle TabStyle
        {
            get { return this.tabStyle; }
            set
            {
                if (this.tabStyle == value)
                    return;

                // Validation happens before assignment, so a failed set leaves the old style and
                // raises no notification.
                if (!Enum.IsDefined(typeof(TabStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(TabStyle));

                this.tabStyle = value;

                this.NotifyPropChange(TabPropertyIds.TabStyle);
            }
        }


        #endregion //TabStyle

        #region TabStyleResolved
        /// <summary>
        /// Identifies the resolved TabStyle (Cannot be default)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TabStyle TabStyleResolved
        {
            get
            {
                // As with sizing, Default maps to a concrete style, VisualStudio, so consumers
                // never see Default.
                TabStyle resolvedValue = this.TabStyle;
                if (TabStyle.Default == resolvedValue)
                    resolvedValue = TabStyle.VisualStudio;
                return resolvedValue;
            }
        }
        #endregion //TabStyleResolved
        #region ShowToolTips

        /// <summary>
        /// Specifies whether a tab tooltip displays when the mouse passes over it. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value for this property is true. When set to false, the tooltip never displays, even when the mouse passes over a tab's caption.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_ShowToolTips")]
        [LocalizedCategory("LC_Behavior")]
        [ DefaultValue(true) ] 
        public virtual bool ShowToolTips
        {
            get { return this.showToolTips; }
            set {
                if (this.showToolTips == value)
                    return;

                this.showToolTips = value;

                this.NotifyPropChange(TabPropertyIds.ShowToolTips);
            }
        }

        #endregion //ShowToolTips 		

        #region AutoSelect

        /// <summary>
        /// Returns or sets a value that indicates whether the UltraTabbedMdiManager should automatically select the tab when the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value for this property is false.</p>
        /// <p class="body">Setting the AutoSelectDelay property allows you to specify how long the mouse must hover over the tab before it is selected.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinTabs.TabSettings.AutoSelectDelay"/>
        [ LocalizedDescription("LD_TabSettings_P_AutoSelect")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DefaultableBoolean.Default) ] 
        public virtual DefaultableBoolean AutoSelect
        {
            get { return this.autoSelect; }
            set {
                if (this.autoSelect == value)
                    return;
                
                this.autoSelect = value;
                
                this.NotifyPropChange(TabPropertyIds.AutoSelect);
            }
        }

        /// <summary>
        /// Returns whether AutoSelect will be performed on a tab.
        /// </summary>
        /// <remarks>This property takes into account the value of the AutoSelect property.  If it is Defaultable Boolean then the value of this property will be resolved using the TabSizing style property.</remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoSelectResolved
        {
            get 
            {
                DefaultableBoolean resolvedValue = this.AutoSelect;
                // Default is promoted to True only when the resolved sizing is Compressed. Sizing
                // Default resolves to AutoSize and so leaves AutoSelect off; an explicit True or
                // False always wins.
                if (DefaultableBoolean.Default == resolvedValue && this.TabSizingResolved == TabSizing.Compressed)
                    resolvedValue = DefaultableBoolean.True;

                // Anything other than True, including a Default that was not promoted, yields
                // false.
                return DefaultableBoolean.True == resolvedValue;
            }
        }

        #endregion //AutoSelect 		

        #region AutoSelectDelay

        /// <summary>
        /// Returns or sets a value that specifies the number of milliseconds that must elapse before a tab is automatically selected when the AutoSelect property is set to true.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value for this property is 250 (one quarter of a second).</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_AutoSelectDelay")]
        [ LocalizedCategory("LC_Behavior")]
        [ DefaultValue(AutoSelectDelayDefault) ] 
        public virtual int AutoSelectDelay
        {
            get { return this.autoSelectDelay; }
            set
            {
                // No range check is made here; any int is stored as the delay in milliseconds,
                // with 250 as the default.
                if (this.autoSelectDelay == value)
                    return;
                
                this.autoSelectDelay = value;
                
                this.NotifyPropChange( TabPropertyIds.AutoSelectDelay );
            }
        }

        #endregion //AutoSelectDelay 

        #region TabAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the tabs.
        /// </summary>
        /// <note type="note">Please note that <see cref="TabSettings.TabAppearance">TabAppearance</see>, <see cref="TabSettings.SelectedTabAppearance">SelectedTabAppearance</see> and <see cref="TabSettings.HotTrackTabAppearance">HotTrackTabAppearance</see> only properties that affect the appearance of a tab.  You cannot set the <b>ForeColor</b>, <b>BackColor</b> or <b>BorderColor</b> directly on a tab.  It does not have those properties directly and you must use the appropriate AppearanceBase properties if you want to set these aspects of a tab's appearance.</note>
        [ LocalizedDescription("LD_TabSettings_P_TabAppearance")]
        [ LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase TabAppearance
        {
            get
            {
                // Same lazy create-and-subscribe-once pattern as TabAreaAppearance; the handler is
                // attached only when the holder is created.
                if ( this.tabAppearanceHolder == null )
                {
                    this.tabAppearanceHolder = new AppearanceHolder();
                    this.tabAppearanceHolder.SubObjectPropChanged +=
                        new Infragistics.Shared.PropChangeEventHandler( this.SubObjectPropChangeHandler );
                }

                // Refreshed on every read so that a replaced Appearances collection is picked up.
                this.tabAppearanceHolder.Collection = this.Appearances;

                return this.tabAppearanceHolder.Appearance;
            }
            set
            {
                // Equal values are skipped only when an appearance is already held; otherwise the
                // assignment and notification always happen.
                if ( this.tabAppearanceHolder == null || !this.tabAppearanceHolder.HasAppearance || value != this.tabAppearanceHolder.Appearance )
                {
                    if ( this.tabAppearanceHolder == null )
                    {
                        this.tabAppearanceHolder = new AppearanceHolder();
                        this.tabAppearanceHolder.SubObjectPropChanged +=
                            new Infragistics.Shared.PropChangeEventHandler( this.SubObjectPropChangeHandler );
                    }

                    this.tabAppearanceHolder.Collection = this.Appearances;
                    this.tabAppearanceHolder.Appearance = value;

                    NotifyPropChange( TabPropertyIds.TabAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if the object has an associated appearance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasTabAppearance
        {
            get { return tabAppearanceHolder != null && tabAppearanceHolder.HasAppearance; }
        }

        #region ShouldSerializeTabAppearance

        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected bool ShouldSerializeTabAppearance()
        {
            // Both conditions are needed; the short-circuit means ShouldSerialize is never called
            // on a missing holder.
            return HasTabAppearance && tabAppearanceHolder.ShouldSerialize() ? true : false;
        }

        #endregion //ShouldSerializeTabAppearance

        /// <summary>
        /// Resets the TabAppearance to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTabAppearance()
        {
            // Reset is a no-op without an appearance, so calling it repeatedly raises at most one
            // notification.
            if ( this.HasTabAppearance )
            {
                this.tabAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.TabAppearance );
            }
        }

        #endregion //TabAppearance 		

        #region SelectedTabAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the selected tab and to tabs that define their appearance as hot tracking.
        /// </summary>
        /// <note type="note">Please note that <see cref="TabSettings.TabAppearance">TabAppearance</see>, <see cref="TabSettings.SelectedTabAppearance">SelectedTabAppearance</see> and <see cref="TabSettings.HotTrackTabAppearance">HotTrackTabAppearance</see> only properties that affect the appearance of a tab.  You cannot set the <b>ForeColor</b>, <b>BackColor</b> or <b>BorderColor</b> directly on a tab.  It does not have those properties directly and you must use the appropriate AppearanceBase properties if you want to set these aspects of a tab's appearance.</note>
        [ LocalizedDescription("LD_TabSettings_P_SelectedTabAppearance")]
        [ LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase SelectedTabAppearance
        {
            get
            {
                // Lazy creation; the subscription is made once, together with the holder.
                if ( this.selectedTabAppearanceHolder == null )
                {
                    this.selectedTabAppearanceHolder = new AppearanceHolder();
                    this.selectedTabAppearanceHolder.SubObjectPropChanged +=
                        new Infragistics.Shared.PropChangeEventHandler( this.SubObjectPropChangeHandler );
                }

                // Keeps the holder's collection in step with Appearances on each read.
                this.selectedTabAppearanceHolder.Collection = this.Appearances;

                return this.selectedTabAppearanceHolder.Appearance;
            }
            set
            {
                // Skips only a repeat of the same held appearance.
                if ( this.selectedTabAppearanceHolder == null || !this.selectedTabAppearanceHolder.HasAppearance || value != this.selectedTabAppearanceHolder.Appearance )
                {
                    if ( this.selectedTabAppearanceHolder == null )
                    {
                        this.selectedTabAppearanceHolder = new AppearanceHolder();
                        this.selectedTabAppearanceHolder.SubObjectPropChanged +=
                            new Infragistics.Shared.PropChangeEventHandler( this.SubObjectPropChangeHandler );
                    }

                    this.selectedTabAppearanceHolder.Collection = this.Appearances;
                    this.selectedTabAppearanceHolder.Appearance = value;

                    NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if the object has an associated appearance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedTabAppearance
        {
            get { return selectedTabAppearanceHolder != null && selectedTabAppearanceHolder.HasAppearance; }
        }

        #region ShouldSerializeSelectedTabAppearance

        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected bool ShouldSerializeSelectedTabAppearance()
        {
            return HasSelectedTabAppearance && selectedTabAppearanceHolder.ShouldSerialize() ? true : false;
        }

        #endregion //ShouldSerializeSelectedTabAppearance

        /// <summary>
        /// Resets the SelectedTabAppearance to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedTabAppearance()
        {
            // Notifies only when an appearance was actually present to reset.
            if ( this.HasSelectedTabAppearance )
            {
                this.selectedTabAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
            }
        }

        #endregion //SelectedTabAppearance 		

        #region HotTrackTabAppearance

        /// <summary>
        /// Returns or sets an appearance object whose settings are dynamically applied to the tab as the mouse passes over it.
        /// </summary>
        /// <remarks><p class="body">You should set the HotTracking property to true to allow the HotTrackTabAppearance property. Setting the HotTracking property to false prevents the tab's appearance from being affected by this property when the mouse passes over the tab. </p>
        /// <note type="note">Please note that <see cref="TabSettings.TabAppearance">TabAppearance</see>, <see cref="TabSettings.SelectedTabAppearance">SelectedTabAppearance</see> and <see cref="TabSettings.HotTrackTabAppearance">HotTrackTabAppearance</see> only properties that affect the appearance of a tab.  You cannot set the <b>ForeColor</b>, <b>BackColor</b> or <b>BorderColor</b> directly on a tab.  It does not have those properties directly and you must use the appropriate AppearanceBase properties if you want to set these aspects of a tab's appearance.</note>        
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinTabs.TabSettings.HotTracking"/> 
        [ LocalizedDescription("LD_TabSettings_P_HotTrackTabAppearance")]
        [ LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackTabAppearance
        {
            get
            {
                // Lazy creation with a single subscription, the same as the other appearance
                // holders.
                if ( this.hotTrackTabAppearanceHolder == null )
                {
                    this.hotTrackTabAppearanceHolder = new AppearanceHolder();
                    this.hotTrackTabAppearanceHolder.SubObjectPropChanged +=
                        new Infragistics.Shared.PropChangeEventHandler( this.SubObjectPropChangeHandler );
                }

                // Keeps the holder's collection current with Appearances on each read.
                this.hotTrackTabAppearanceHolder.Collection = this.Appearances;

                return this.hotTrackTabAppearanceHolder.Appearance;
            }
            set
            {
                // Same change test as the other appearance setters.
                if ( this.hotTrackTabAppearanceHolder == null || !this.hotTrackTabAppearanceHolder.HasAppearance || value != this.hotTrackTabAppearanceHolder.Appearance )
                {
                    if ( this.hotTrackTabAppearanceHolder == null )
                    {
                        this.hotTrackTabAppearanceHolder = new AppearanceHolder();
                        this.hotTrackTabAppearanceHolder.SubObjectPropChanged +=
                            new Infragistics.Shared.PropChangeEventHandler( this.SubObjectPropChangeHandler );
                    }

                    this.hotTrackTabAppearanceHolder.Collection = this.Appearances;
                    this.hotTrackTabAppearanceHolder.Appearance = value;

                    NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if the object has an associated appearance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackTabAppearance
        {
            get { return hotTrackTabAppearanceHolder != null && hotTrackTabAppearanceHolder.HasAppearance; }
        }

        #region ShouldSerializeHotTrackTabAppearance

        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected bool ShouldSerializeHotTrackTabAppearance()
        {
            return HasHotTrackTabAppearance && hotTrackTabAppearanceHolder.ShouldSerialize() ? true : false;
        }

        #endregion ShouldSerializeHotTrackTabAppearance

        /// <summary>
        /// Resets the HotTrackTabAppearance to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackTabAppearance()
        {
            // Nothing happens when no hot-track appearance is held.
            if ( this.HasHotTrackTabAppearance )
            {
                this.hotTrackTabAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
            }
        }

        #endregion //HotTrackTabAppearance 		

        #region TabLocation

        /// <summary>
        /// Specifies the location of the tabs.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property lets you define how the tabs will be displayed.</p>
        /// <p class="note"><b>Note: </b>Regardless of whether you move tabs horizontally or vertically, the tabs are drawn so their long sides are parallel to the control's long sides. For example, tabs at the control's left will appear sideways so their longest sides are parallel to the long side of the control..</p>
        /// <p class="body">Specify one of the values in the table to move tabs to the specified part of the control. For example, the default tab location is at the top of the control; you can move the tabs to the bottom of the control by setting the TabLocation property to <b>Bottom</b>.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_TabLocation")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue( TabLocationDefault ) ] 
        public virtual TabLocation TabLocation
        {
            get { return this.tabLocation; }
            set
            {
                if (this.tabLocation == value)
                    return;

                // Undefined locations are rejected here. This keeps the TabLocation switches in
                // CaptionOrientationResolved on one of their handled cases.
                if ( !Enum.IsDefined( typeof( TabLocation ), value) ) 
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabLocation ) );
                
                this.tabLocation = value;

                NotifyPropChange( TabPropertyIds.TabLocation );
            }
        }

        #endregion //TabLocation

        #region ShowCloseButton

        /// <summary>
        /// Specifies whether a close button appears with the tabs.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property to true causes a close button to appear at the tabs' upper-right corner. Clicking the close button activates the TabClosing event, which is not automatically processed unless you provide a Ultra Event processor. To learn how to use an Ultra Event, see <b>Using Events in Infragistics Controls</b> in Help or in the <i>Infragistics Windows Controls Developer's Guide</i>.</p>
        /// <p class="body">The default value for this property is <b>false</b>.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_ShowCloseButton")]
        [LocalizedCategory("LC_Appearance")]
        [ DefaultValue( ShowCloseButtonDefault ) ] 
        public virtual bool ShowCloseButton
        {
            get { return this.showCloseButton; }
            set
            {
                if (this.showCloseButton == value)
                    return;

                this.showCloseButton = value;
                
                this.NotifyPropChange(TabPropertyIds.ShowCloseButton);
            }
        }

        #endregion //ShowCloseButton 

        #region ScrollButtons

        /// <summary>
        /// Specifies whether the scroll buttons are visible or hidden, or where they appear.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The scroll buttons are automatically enabled or disabled depending on the location of the displayed tabs.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_ScrollButtons")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(ScrollButtonsDefault) ] 
		public virtual TabScrollButtons ScrollButtons
        {
            get { return this.scrollButtons; }
            set
            {
                if (this.scrollButtons == value)
                    return;

                // An undefined value throws and leaves both the field and the listeners unchanged.
                if ( !Enum.IsDefined( typeof( TabScrollButtons ), value) ) 
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabScrollButtons ) );
                
                this.scrollButtons = value;
                
                this.NotifyPropChange(TabPropertyIds.ScrollButtons);
            }
        }

        #endregion // ScrollButtons

        #region ShowButtonSeparators

        /// <summary>
        /// Returns or sets a value that determines whether close and scroll buttons are separated by a boundary or not. This property is useful for corner cases where separators are aesthetically disruptive, given the custom look of some buttons.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value for this property is true. This property applies to both close and scroll buttons in the tab area.</p>
        ///	</remarks>
        [ LocalizedDescription("LD_TabSettings_P_ShowButtonSeparators")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue( ShowButtonSeparatorsDefault ) ] 
        public virtual bool ShowButtonSeparators
        {
            get { return this.showButtonSeparators; }
            set
            {
                if (this.showButtonSeparators == value)
                    return;

                this.showButtonSeparators = value;
                
                this.NotifyPropChange(TabPropertyIds.ShowButtonSeparators);
            }
        }

        #endregion //ShowButtonSeparators

        #region InterTabSpacing

        /// <summary>
        /// Returns or sets a value that identifies the space, in pixels, between the tabs.
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_InterTabSpacing")]
        [ LocalizedCategory("LC_Appearance")]
        public virtual DefaultableInteger InterTabSpacing
        {
            get { return this.interTabSpacing; }
            set
            {
                // DefaultableInteger values are compared by ==. An equal value raises nothing.
                if (this.interTabSpacing == value)
                    return;

                this.interTabSpacing = value;

                this.NotifyPropChange( TabPropertyIds.InterTabSpacing );
            }
        }


        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected virtual bool ShouldSerializedInterTabSpacing()
        {
            // Serialized only when a concrete spacing has been set, not when it is left at
            // Default.
            return !this.interTabSpacing.IsDefault;
        }

        /// <summary>
        /// Resets the InterTabSpacing to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetInterTabSpacing()
        {
            // Goes through the setter, so a notification is raised only if the spacing was not
            // already Default.
            this.InterTabSpacing = DefaultableInteger.Default;
        }
        #endregion //InterTabSpacing 		

        #region TabWidth
        /// <summary>
        /// Returns or sets a value that determines the width of the tabs in pixels. This member only applies to the caption width of the tab. The close button will not be included in this width but will be calculated separately.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting the TabWidth property to any value but -1 affects the width of all tabs.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_TabWidth")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(TabWidthDefault) ] 
        public virtual int TabWidth
        {
            get { return this.tabWidth; }
            set
            {
                if (this.tabWidth == value)
                    return;

                // -1 is the "not set" value and is accepted. Any smaller value throws, while 0 and
                // above are taken as pixel widths.
                if (value < -1) 
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161"));
                
                this.tabWidth = value;
                
                this.NotifyPropChange(TabPropertyIds.TabWidth);
            }
        }

        #endregion //TabWidth 		

        #region CaptionOrientation

        /// <summary>
        /// Returns or sets a value that identifies the level of rotation of the captions within each tab.
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_CaptionOrientation")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(CaptionOrientation.Default) ] 
        public virtual CaptionOrientation CaptionOrientation
        {
            get { return this.captionOrientation; }
            set
            {
                if (this.captionOrientation == value)
                    return;

                // Only defined orientations reach the field, so the resolving switch sees a known
                // case.
                if ( !Enum.IsDefined( typeof( CaptionOrientation ), value) ) 
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( CaptionOrientation ) );
                
                this.captionOrientation = value;

                NotifyPropChange( TabPropertyIds.CaptionOrientation );
            }
        }

        /// <summary>
        /// The CaptionOrientation resolved to determine horizontal vs vertical
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CaptionOrientation CaptionOrientationResolved
        {
            get
            {
                // Explicit Horizontal* values are returned as they are. The Default* values are
                // rotations relative to the tab location, so the same setting gives a different
                // absolute angle on each side.
                CaptionOrientation retValue = this.CaptionOrientation;
                switch (retValue)
                {
                    case CaptionOrientation.Horizontal:
                    case CaptionOrientation.HorizontalPlus90:
                    case CaptionOrientation.HorizontalPlus180:
                    case CaptionOrientation.HorizontalPlus270:
                        return this.CaptionOrientation;

                    // Default follows the edge the tabs sit on. Top and Bottom give Horizontal,
                    // Left gives HorizontalPlus270 and Right gives HorizontalPlus90.
                    case CaptionOrientation.Default:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return CaptionOrientation.Horizontal;
                            case TabLocation.Bottom:
                                return CaptionOrientation.Horizontal;
                            case TabLocation.Left:
                                return CaptionOrientation.HorizontalPlus270;
                            case TabLocation.Right:
                                return CaptionOrientation.HorizontalPlus90;
                        }
                        break;

                    // DefaultPlus90 adds 90 degrees to the Default result for that edge. For
                    // example, Right gives 90 + 90 = HorizontalPlus180, and Left gives 270 + 90,
                    // which wraps to Horizontal.
                    case CaptionOrientation.DefaultPlus90:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return CaptionOrientation.HorizontalPlus90;
                            case TabLocation.Bottom:
                                return CaptionOrientation.HorizontalPlus90;
                            case TabLocation.Left:
                                return CaptionOrientation.Horizontal;
                            case TabLocation.Right:
                                return CaptionOrientation.HorizontalPlus180;
                        }
                        break;

                    // DefaultPlus180 adds 180 degrees. For example, Left gives 270 + 180 = 450,
                    // which wraps to 90, so HorizontalPlus90; Right gives 90 + 180 =
                    // HorizontalPlus270.
                    case CaptionOrientation.DefaultPlus180:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return CaptionOrientation.HorizontalPlus180;
                            case TabLocation.Bottom:
                                return CaptionOrientation.HorizontalPlus180;
                            case TabLocation.Left:
                                return CaptionOrientation.HorizontalPlus90;
                            case TabLocation.Right:
                                return CaptionOrientation.HorizontalPlus270;
                        }
                        break;
                    // DefaultPlus270 adds 270 degrees. For example, Right gives 90 + 270 = 360,
                    // which wraps to Horizontal; Left gives 270 + 270 = 540, which wraps to 180,
                    // so HorizontalPlus180.
                    case CaptionOrientation.DefaultPlus270:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return CaptionOrientation.HorizontalPlus270;
                            case TabLocation.Bottom:
                                return CaptionOrientation.HorizontalPlus270;
                            case TabLocation.Left:
                                return CaptionOrientation.HorizontalPlus180;
                            case TabLocation.Right:
                                return CaptionOrientation.Horizontal;
                        }
                        break;
                }

                // Reached only when a Default* value meets a tab location outside the four handled
                // above, or an orientation not listed. The caption then falls back to unrotated
                // text.
                return CaptionOrientation.Horizontal;
            }
        }

        /// <summary>
        /// Internal property to determine whether the given tab is horizontal or vertical
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool IsVerticalTab
        {
            get
            {
                // This depends only on TabLocation and not on caption orientation, so vertical
                // tabs can still carry horizontal captions.
                TabLocation tabLocation = this.TabLocation;
                if (tabLocation == TabLocation.Left ||
                     tabLocation == TabLocation.Right)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Internal property to determine whether the caption is horizontal or vertical
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public bool IsVerticalCaption
		{
			get
			{
				// This works on the resolved orientation, so a Default* setting counts as vertical
				// according to the current TabLocation. For example, Default with tabs on the Left
				// is HorizontalPlus270, which is vertical.
				CaptionOrientation orientation = this.CaptionOrientationResolved;
				if (orientation == CaptionOrientation.HorizontalPlus90 ||
					 orientation == CaptionOrientation.HorizontalPlus270)
					return true;

				return false;
			}
		}

        /// <summary>
        /// Internal property to determine whether the caption is rotated by 180 or 270 degrees.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        protected internal bool IsRotatedCaption
        {
            get
            {
                // 180 and 270 degrees are the orientations whose text runs against the normal
                // reading direction. This is independent of IsVerticalCaption, and
                // HorizontalPlus270 is both vertical and rotated.
                CaptionOrientation orientation = this.CaptionOrientationResolved;
                if ( orientation == CaptionOrientation.HorizontalPlus180 ||
                     orientation == CaptionOrientation.HorizontalPlus270 )
                    return true;
				
                return false;
            }
        }
        #endregion //CaptionOrientation

        #region ButtonStyle - TabButtonStyle

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.UIElementButtonStyle" /> for all tab buttons if TabButtonStyle is set to <b>UIElementButtonStyle.Default</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Appearance of the <i>close button</i> and <i>scroll buttons</i> will be based on the ButtonStyle.  </p>
        /// <p class="note"><b>Note:</b> This property is meant to be used when you want to change the color scheme of the tabs, but want modify the ButtonStyle uniformly to all the tab buttons. A positive side-effect of this property is that the visibility of scroll buttons is not impacted by the style change, as opposed to the ButtonStyleOperatingSystem and the ButtonStyleVisualStudio properties. If you set this property and at run-time change the ButtonStyleOperatingSystem or ButtonStyleVisualStudio properties, you will leave behind TabSettings.ButtonStyle, which will have no impact on the BrowserButtonStyle or TabButtonStyle of that tab.</p>
        /// <p class="body">This is an appearance related property that can also be set through the <b>Appearance</b> object.</p>
        /// <p class="body">You can use the UIElementButtonStyle enumeration if you need to change the style of an individual tab's buttons (for example, perhaps you need to change the close button for a tab).</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_ButtonStyle")]
        [ LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public virtual UIElementButtonStyle ButtonStyle 
        {
            get { return this.buttonStyle; }
            set
            {
                if (this.buttonStyle == value)
                    return;

                // Validated in the same way as TabButtonStyle; an equal value returns early
                // without validation.
                if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

                this.buttonStyle = value;

                this.NotifyPropChange(TabPropertyIds.ButtonStyle);
            }
        }
        #endregion ButtonStyle - TabButtonStyle

        #region TabHeight

        /// <summary>
        /// Returns or sets the height of the tabs in pixels.
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_TabHeight")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(TabHeightDefault) ] 
        public virtual int TabHeight
        {
            get { return this.tabHeight; }
            set
            {
                if (this.tabHeight == value)
                    return;

                // Same range as TabWidth: -1 means not set, and anything below it throws.
                if (value < -1) 
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161"));
                
                this.tabHeight = value;
                
                this.NotifyPropChange(TabPropertyIds.TabHeight);
            }
        }

        internal bool IsTabHeightSet
        {
            // True for any explicit height, including 0, since only -1 counts as unset.
            get { return (TabHeight != TabHeightDefault); }
        }

        #endregion //TabHeight

        #region ScaleImages
		
        /// <summary>
        /// Returns or sets the scaling of images in the tabs
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_ScaleImages")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(ScaleImageDefault)]  
        public virtual ScaleImage ScaleImages
        {
            get { return this.scaleImage; }
            set
            {
                if (this.scaleImage == value)
                    return;

                // An undefined scaling value throws before assignment.
                if (!Enum.IsDefined(typeof(ScaleImage), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ScaleImage));
                
                this.scaleImage = value;
                
                this.NotifyPropChange(TabPropertyIds.ScaleImages);
            }
        }

        #endregion // ScaleImages

        #region ImageSize
        /// <summary>
        /// Specifies the size of images shown in the tab.
        /// </summary>
        /// <remarks>
        /// <p class="body">For photos (color pictures), the tab can display either 16-x-16, 24-x-24, or 32-x-32 images. For monochrome images (black-and-white pictures or images), the tab can display either 24-x-24, or 32-x-32 black-and-white images.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_ImageSize")]
        [ LocalizedCategory("LC_Appearance")]
        public virtual System.Drawing.Size ImageSize
        {
            get { return this.imageSize; }
            set
            {
                // Size compares by value, so setting the same width and height again is a no-op.
                if (imageSize == value)
                    return;

                if (value.Width < 0 || value.Width < 0)
                    throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_162"));

                this.imageSize = value;
                
                this.NotifyPropChange(TabPropertyIds.ImageSize);
            }
        }
        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected virtual bool ShouldSerializedImageSize()
        {
            // Serialized only when the size differs from 16 x 16 in either dimension.
            return ImageSize != ImageSizeDefault;
        }

        /// <summary>
        /// Resets the ImageSize to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageSize()
        {
            // Goes through the setter, so a reset to an unchanged 16 x 16 raises no notification.
            this.ImageSize = ImageSizeDefault;
        }
        #endregion ImageSize

        #region HotkeyPrefix
        /// <summary>
        /// Returns or sets a value that identifies how the '&amp;' prefix is interpretted in the tab caption.
        /// </summary>
        /// <remarks>
        /// <p class="body">The HotkeyPrefix in a tab caption is the ampersand character, &amp;, which identifies the following character as the keyboard accelerator for that object. By default, the tab caption doesn't interpret the ampersand as an accelerator prefix. In other words, by default &amp; appear in tab captions. </p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_HotkeyPrefix")]
        [ LocalizedCategory("LC_Appearance")]
        [DefaultValue(HotKeyPrefixDefault)]
        public virtual HotkeyPrefix HotkeyPrefix
        {
            get { return this.hotkeyPrefix; }
            set
            {
                if (this.hotkeyPrefix == value)
                    return;

                // HotkeyPrefix is the System.Drawing.Text enum, and only its defined members are
                // accepted.
                if ( !Enum.IsDefined( typeof( HotkeyPrefix ), value) ) 
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( HotkeyPrefix ) );
                
                this.hotkeyPrefix = value;
                
                this.NotifyPropChange(TabPropertyIds.HotkeyPrefix);
            }
        }

        #endregion //HotkeyPrefix 		

        #region ImageList

        /// <summary>
        /// Returns or sets a value that identifies the image list control that provides the images for the tabs.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to indicate the ImageList control that you want the tabs to use for icons. The control works in conjunction with the Image property of a <see cref="Infragistics.Win.UltraWinTabs.Tab">Tab</see>  object. Each tab has a numeric Image property that you can set to reference a specific image in the ImageList. Therefore, you can assign a specific image to each tab that appears on the TabbedMdiManager. </p>
        /// <p class="body">When the ImageList is set, the tab displays an icon next to the tab's caption (header text).</p> 
        /// </remarks>
		[ LocalizedDescription("LD_TabSettings_P_ImageList")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(null)]   
        public virtual ImageList ImageList 
        {
            get
            {
                return this.imageList;
            }
            set
            {
                // Reference comparison; assigning the same ImageList again raises nothing. A null
                // value is accepted and clears the list.
                if (this.imageList == value)
                    return;

				this.imageList = value;

                NotifyPropChange( TabPropertyIds.ImageList );
            }
        }

        #endregion //ImageList

        #region ScrollArrowStyle
		
        /// <summary>
        /// Returns or sets the ScrollArrowStyle for the scrolling buttons. 
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_ScrollArrowStyle")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(ScrollArrowStyleDefault)]  
        public virtual ScrollArrowStyle ScrollArrowStyle
        {
            get { return this.scrollArrowStyle; }
            set
            {
                if (this.scrollArrowStyle == value)
                    return;

                // An undefined arrow style throws and leaves the current one in place.
                if (!Enum.IsDefined(typeof(ScrollArrowStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ScrollArrowStyle));
                
                this.scrollArrowStyle = value;
                
                this.NotifyPropChange(TabPropertyIds.ScrollArrowStyle);
            }
        }

        #endregion // ScrollArrowStyle

        #region Padding
        /// <summary>
        /// Returns or sets the padding in pixels between the tabs' edges and text of the tabs. Padding is used to display more or less text width and height.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to change the space between the tabs' available area (its internal 'crementing boudaries') and the text in the tabs.</p>
        /// <p class="body">This is the default padding: two pixels on all four sides of the caption text. The caption text is shown in the center of the Size.Height and Size.Width available for text.</p>
        /// </remarks>
        [ LocalizedDescription("LD_TabSettings_P_Padding")]
        [ LocalizedCategory("LC_Appearance")]
        public virtual System.Drawing.Size Padding
        {
            get { return this.padding; }
            set
            {
                // Value comparison on Size; an unchanged padding raises nothing.
                if (padding == value)
                    return;

                if (value.Width < 0 || value.Width < 0)
                    throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_163"));
                
                this.padding = value;
                
                this.NotifyPropChange(TabPropertyIds.Padding);
            }
        }
        /// <summary>
        /// Used by the Infragistics Windows Forms Property Browser (a.k.a. Property Grid). This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        protected virtual bool ShouldSerializedPadding()
        {
            // Serialized only when padding differs from 2 x 2.
            return Padding != PaddingDefault;
        }

        /// <summary>
        /// Resets the Padding to its default value. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPadding()
        {
            // Routed through the setter, so a notification goes out only on an actual change.
            this.Padding = PaddingDefault;
        }
        #endregion Padding 		

        #region TabsPerRow
        /// <summary>
        /// Returns or sets the number of tabs per row when multiple rows are shown as defined in <see cref="Infragistics.Win.UltraWinTabs.TabSettings.TabSizing" />.
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_TabsPerRow")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(TabsPerRowDefault) ] 
        public virtual int TabsPerRow
        {
            get { return this.tabsPerRow; }
            set
            {
                if (tabsPerRow == value)
                    return;

                // At least one tab per row is required; 0 and negatives throw. The default is 3.
                if (value < 1)
                    throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_164"));
                
                this.tabsPerRow = value;
                
                this.NotifyPropChange(TabPropertyIds.TabsPerRow);
            }
        }
        #endregion // TabsPerRow

        /// <summary>
        /// Returns or sets the maximum allowed width of the tabs
        /// </summary>
        [ LocalizedDescription("LD_TabSettings_P_MaxTabWidth")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue( MaxTabWidthDefault) ] 
        public virtual int MaxTabWidth
        {
            get 
            { 
                return maxTabWidth;
            }
            set
            {
                if (this.maxTabWidth == value)
                    return;
                // 0 is both the default and the lowest allowed value. A negative value throws with
                // the value and that minimum in the message, for example "MaxTabWidth must be at
                // least 0".
                if (value < 0 )
                    throw new ArgumentOutOfRangeException("value", value, string.Format("MaxTabWidth must be at least {0}", MaxTabWidthDefault ));

                this.maxTabWidth = value;

                this.NotifyPropChange(TabPropertyIds.MaxTabWidth );

            }
        }

		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object's property has changed
		/// </summary>
		/// <param name="propChange">Object that describes the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            // The four appearance holders are checked in a fixed order and only the first one
            // whose root appearance is the change source re-raises it under its own property id.
            // At most one appearance notification goes out per change. A change that comes from
            // none of them adds no id here.
            if (this.HasTabAreaAppearance && propChange.Source == this.tabAreaAppearanceHolder.RootAppearance)
                this.NotifyPropChange(TabPropertyIds.TabAreaAppearance, propChange);
            else if (this.HasHotTrackTabAppearance && propChange.Source == this.hotTrackTabAppearanceHolder.RootAppearance)
                this.NotifyPropChange(TabPropertyIds.HotTrackTabAppearance, propChange);
            else if (this.HasSelectedTabAppearance && propChange.Source == this.selectedTabAppearanceHolder.RootAppearance)
                this.NotifyPropChange(TabPropertyIds.SelectedTabAppearance, propChange);
            else if (this.HasTabAppearance && propChange.Source == this.tabAppearanceHolder.RootAppearance)
                this.NotifyPropChange(TabPropertyIds.TabAppearance, propChange);

			// The base handler runs for every sub-object change, whether or not one of the
			// appearance branches above matched.
			base.OnSubObjectPropChanged(propChange);
		}

		#endregion //OnSubObjectPropChanged
        
        #region Reset
        /// <summary>
        /// Used to restore a property to its default state. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ] 
        public virtual void Reset( )
        {
            // Every step goes through a setter or a Reset method that raises its own notification
            // only on a real change. Resetting an object that is already at its defaults is
            // therefore silent.
            this.HotTracking = HotTrackingDefault;
            
            // Appearance resets run only for appearances that exist, and they reset the holder
            // rather than dropping it.
            this.ResetHotTrackTabAppearance();
            this.ResetImageSize();
            this.ResetInterTabSpacing();
            this.ResetPadding();
            this.ResetSelectedTabAppearance();
            this.ResetTabAppearance();
            this.ResetTabAreaAppearance();
            this.ResetTag();
            
            // Enum defaults are assigned through the validating setters; these values are defined,
            // so the checks pass.
            this.TabSizing    = TabSizing.Default;
            this.TabButtonStyle = UIElementButtonStyle.Default;
            this.TabStyle     = TabStyle.Default;

            this.AutoSelect      = DefaultableBoolean.Default;
            this.AutoSelectDelay = AutoSelectDelayDefault;
            this.ShowToolTips    = ShowToolTipsDefault;

            this.TabLocation         = TabLocationDefault;
            this.ShowCloseButton     = ShowCloseButtonDefault;
            this.ShowButtonSeparators= ShowButtonSeparatorsDefault;
            this.ScrollButtons       = ScrollButtonsDefault;
            this.TabWidth      = TabWidthDefault;
            this.CaptionOrientation  = CaptionOrientation.Default;
            this.ButtonStyle    = UIElementButtonStyle.Default;

            this.HotkeyPrefix    = HotKeyPrefixDefault;
            // Clears the image list through the setter, so listeners hear of it only if one was
            // set.
            this.ImageList       = null;
            this.ScrollArrowStyle = ScrollArrowStyleDefault;
            this.TabsPerRow     = TabsPerRowDefault;
            this.TabHeight      = TabHeightDefault;
            this.ScaleImages    = ScaleImageDefault;
            this.MaxTabWidth    = MaxTabWidthDefault;
        }

        /// <summary>
        /// Determines whether the object has been modified from its default state and needs to be serialized. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ] 
        public virtual bool ShouldSerialize()
        {
            // The result is true as soon as any single property differs from its default.
            // Evaluation stops at the first difference, so later ShouldSerialize helpers may not
            // run.
            return ( (   this.HotTracking  != HotTrackingDefault ) ||
                     this.ShouldSerializeTabAreaAppearance() || 
                     this.TabSizing != TabSizing.Default ||
                     this.TabButtonStyle != UIElementButtonStyle.Default ||
                     this.TabStyle != TabStyle.Default ||
                     ShowToolTipsDefault     != this.ShowToolTips     ||
                     DefaultableBoolean.Default != this.AutoSelect      ||
                     AutoSelectDelayDefault  != this.AutoSelectDelay  ||
                     this.ShouldSerializeTabAppearance() ||
                     this.ShouldSerializeSelectedTabAppearance() ||
                     this.ShouldSerializeHotTrackTabAppearance() ||
                     TabLocationDefault      != this.TabLocation      ||
                     ShowCloseButtonDefault  != this.ShowCloseButton  ||
                     ScrollButtons != ScrollButtonsDefault  ||
                     ShowButtonSeparators != ShowButtonSeparatorsDefault  ||
                     this.ShouldSerializedInterTabSpacing()      ||
                     TabWidthDefault  != this.TabWidth  ||
                     CaptionOrientation.Default != this.CaptionOrientation  ||
                     UIElementButtonStyle.Default != this.ButtonStyle  ||
                     TabHeightDefault        != this.TabHeight        ||
                     ScaleImageDefault       != this.ScaleImages      ||
                     this.ShouldSerializedImageSize()       ||
                     HotKeyPrefixDefault     != this.HotkeyPrefix     ||
                     null != this.ImageList      ||
                     ScrollArrowStyleDefault != this.ScrollArrowStyle ||
                     this.ShouldSerializedPadding()       ||
                     TabsPerRowDefault        != this.TabsPerRow
                   );
        }

        #endregion //ShouldSerialize
	}
}

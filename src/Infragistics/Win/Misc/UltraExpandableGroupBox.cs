using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.Design;
	using Infragistics.Win.UIElementDrawFilters;

	/// <summary>
	/// Windows Forms UltraExpandableGroupBox control.
	/// </summary>
	[UltraLicense( "UltraExpandableGroupBox" )]
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[ToolboxBitmap( typeof( ControlBase ), "ToolboxBitmaps.CLR2.UltraExpandableGroupBox.png" )]
	[DefaultEvent( "ExpandedStateChanging" )]
    [Designer("Infragistics.Win.Misc.Design.UltraExpandableGroupBoxDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [LocalizedDescription("LD_UltraExpandableGroupBox")]
    public class UltraExpandableGroupBox : UltraGroupBox, IUltraLicensedComponent
	{
		
		#region Private Variables

		private GroupBoxExpansionIndicator expansionIndicator;
		private System.Drawing.Image expansionIndicatorCollapsedCustom;
		private System.Drawing.Image expansionIndicatorCollapsedDefault;
		private System.Drawing.Image expansionIndicatorExpandedCustom;
		private System.Drawing.Image expansionIndicatorExpandedDefault;
		private GroupBoxHeaderClickAction headerClickAction;
		private AppearanceHolder headerCollapsedAppearanceHolder;
		private AppearanceHolder headerExpandedAppearanceHolder;
		private AppearanceHolder headerHotTrackingAppearanceHolder;
		private DefaultableBoolean useHotTracking = DefaultableBoolean.Default;

		private bool expanded = true;
		private UltraExpandableGroupBoxPanel panel;
		private System.Drawing.Size expandedSize = System.Drawing.Size.Empty;
		private DefaultableBoolean isExpandedWhileInitializing = DefaultableBoolean.Default;
		private bool showFocus = true;
		private static readonly object EVENT_EXPANDEDSTATECHANGED = new object();
		private static readonly object EVENT_EXPANDEDSTATECHANGING = new object();
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraExpandableGroupBox"/> class.
		/// </summary>
		public UltraExpandableGroupBox()
		{
			// 18168: Set the tabstop property to true since the control can handle the focus
			// and allow users to expand and collapse the controls
			//
			this.TabStop = true;  

			// 18168: The control can accept the focus
			//
			this.SetStyle(ControlStyles.Selectable, true);
		}

		#endregion // Constructor

		#region Events

		#region ExpandedStateChanged

		/// <summary>
		/// Occurs after the expansion state has been changed.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_E_ExpandedStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event System.EventHandler ExpandedStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_EXPANDEDSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_EXPANDEDSTATECHANGED, value );
			}
		}
		#endregion //ExpandedStateChanged

		#region ExpandedStateChanging

		/// <summary>
		/// Event that occurs before the expanded state changes. This event can be canceled.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraExpandableGroupBox_E_ExpandedStateChanging")]
		public event CancelEventHandler ExpandedStateChanging
		{
			add
			{
				this.Events.AddHandler( EVENT_EXPANDEDSTATECHANGING, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_EXPANDEDSTATECHANGING, value );
			}
		}

		#endregion //ExpandedStateChanging

		#endregion //Events

		#region Base Class Overrides

		#region GetPreferredSize

		/// <summary>
		/// Returns the preferred size for the control.
		/// </summary>
		/// <param name="proposedSize">The size proposed by the control's parent container.</param>
		/// <returns></returns>
		public override System.Drawing.Size GetPreferredSize(Size proposedSize)
		{
			if (this.panel != null)
			{
				// Measuring with an empty content size yields only the space taken by the border
				// and header.
				System.Drawing.Size borderArea = GetPreferredControlSize(System.Drawing.Size.Empty);

				// A zero dimension means the proposal is unconstrained, so it passes through
				// unchanged. For example, a proposal of 300x0 with a border area of 10x30 asks the
				// panel for 290x0, and the panel's answer is then grown back by the border area.
				if (proposedSize.Width != 0)
					proposedSize.Width = proposedSize.Width - borderArea.Width;

				if (proposedSize.Height != 0)
					proposedSize.Height = proposedSize.Height - borderArea.Height;

				System.Drawing.Size panelSize = this.panel.GetPreferredSize(proposedSize);

				return this.GetPreferredControlSize(panelSize);
			}
			else
				return base.GetPreferredSize(proposedSize);
		}

		#endregion //GetPreferredSize		

		#region BorderStyleResolved

		/// <summary>
		/// Returns the resolved border style based on the expansion state.
		/// </summary>
		public override GroupBoxBorderStyle BorderStyleResolved
		{
			get
			{
				// record existing BorderStyle
				GroupBoxBorderStyle borderStyle = base.BorderStyleResolved;

				// if expanded, return border styles unchanged
				if (this.Expanded)
					return borderStyle;
			
				// if collapsed, return "non-rectangular" border style
				switch (borderStyle)
				{
					case GroupBoxBorderStyle.None:
					case GroupBoxBorderStyle.Header3D:
					case GroupBoxBorderStyle.HeaderSolid:
					case GroupBoxBorderStyle.HeaderDoubleSolid:
						return borderStyle;
				}

				GroupBoxBorderStyle collapsedBorderStyle;

				// otherwise, return a header version of the border style
				if (borderStyle == GroupBoxBorderStyle.Parallel3D ||
					borderStyle == GroupBoxBorderStyle.Rectangular3D)
				{
					if (this.HeaderIsInsideBorder)
						collapsedBorderStyle = GroupBoxBorderStyle.Rectangular3D;
					else
						collapsedBorderStyle = GroupBoxBorderStyle.Header3D;
				}
				else if (borderStyle == GroupBoxBorderStyle.ParallelDoubleSolid ||
					borderStyle == GroupBoxBorderStyle.RectangularDoubleSolid)
				{
					if (this.HeaderIsInsideBorder)
						collapsedBorderStyle = GroupBoxBorderStyle.RectangularDoubleSolid;
					else
						collapsedBorderStyle = GroupBoxBorderStyle.HeaderDoubleSolid;
				}
				else if (borderStyle == GroupBoxBorderStyle.ParallelSolid ||
					borderStyle == GroupBoxBorderStyle.RectangularSolid)
				{
					if (this.HeaderIsInsideBorder)
						collapsedBorderStyle = GroupBoxBorderStyle.RectangularSolid;
					else
						collapsedBorderStyle = GroupBoxBorderStyle.HeaderSolid;
				}
				else if (borderStyle == GroupBoxBorderStyle.Rounded)
				{
					// Rounded stays rounded only for Office2000 or XP view styles with the header
					// inside the border. Otherwise it becomes solid.
					if (this.HeaderIsInsideBorder && ((this.ViewStyleResolved == GroupBoxViewStyle.Office2000) || (this.ViewStyleResolved == GroupBoxViewStyle.XP)))
						collapsedBorderStyle = GroupBoxBorderStyle.Rounded;
					else if (this.HeaderIsInsideBorder)
						collapsedBorderStyle = GroupBoxBorderStyle.RectangularSolid;
					else
						collapsedBorderStyle = GroupBoxBorderStyle.HeaderSolid;
				}
				else
					collapsedBorderStyle = GroupBoxBorderStyle.Header3D;

				return collapsedBorderStyle;
			}
		}

		#endregion // BorderStyleResolved
		
		#region Controls

		/// <summary>
		/// Returns the collection of controls contained within the control. 
		/// </summary>
		/// <value></value>
		/// <returns>A <see cref="T:System.Windows.Forms.Control.ControlCollection"></see> representing the collection of controls contained within the control.</returns>
		public new Control.ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		#endregion //Controls

		#endregion // Base Class Overrides

		#region New UltraExpandableGroupBox Properties

		#region Expanded

		/// <summary>
		/// Returns/sets whether or not the expandable area is expanded.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the <b>Expanded</b> property is true, the size of the expandable area is defined by the <see cref="ExpandedSize"/> property.</p>
		/// </remarks>
		/// <seealso cref="ExpandedSize"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_Expanded")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( true )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				SetExpanded(value, true);
			}
		}

		internal void SetExpanded(bool value, bool modifyControlSize)
		{
			// While initializing, only remember the requested state.
			// 
			if ( this.IsInitializing )
			{
				// Nothing else happens during initialization: no events, no resize and no panel
				// change. The value is applied later by
				// SetExpandedStateOnceControlIsCreatedAndInitialized, and ExpansionIndicatorImage
				// shows it in the meantime.
				this.isExpandedWhileInitializing = value ? DefaultableBoolean.True : DefaultableBoolean.False;
				return;
			}

			// only process if state is about to change
			if (value != this.expanded)
			{
				if ( !this.SuppressExpansionEvents )
				{
					// give listeners a chance to cancel the change
					CancelEventArgs args = new CancelEventArgs();
					// Listeners may cancel; a cancelled change leaves state, size and panel
					// untouched.
					this.FireEvent( GroupBoxEventId.ExpandedStateChanging, args );

					if ( args.Cancel )
						return;
				}

				// if the "set" code is being called as a result of setting the 
				// ExpandedState property, record the expanded size
                //
				if ( ! value && this.isExpandedWhileInitializing == DefaultableBoolean.Default &&
                    ! this.SuppressExpansionEvents )
					this.ExpandedSize = this.Size;

                // The field must change before ModifyControlSize, which reads Expanded to choose
                // between restoring ExpandedSize and shrinking to the header.
                this.expanded = value;

				if ( ! this.SuppressExpansionEvents )
					this.SetPanelVisibility( value );

				// When modifyControlSize is false the caller keeps the current bounds; only the
				// state, panel and layout change.
				if ( modifyControlSize )
					this.ModifyControlSize( true	);
				

				// Force the recalculation of all the element positions.
				// Without this, moving to the collapsed state does not
				// draw the border properly, nor does it change the size
				// of the control, as it should and as it does when using
				// the mouse to move the splitter.
				//
				this.ControlUIElement.DirtyChildElements( true );
				// The element tree must be verified before PerformLayout and before
				// ModifyControlSize measures the header, so that header and border rectangles
				// reflect the new state.
				this.ControlUIElement.VerifyChildElements( true );


				if ( ! this.SuppressExpansionEvents )
				this.PerformLayout();

				// notify interested subsystems of the expansion state change
				//
				this.NotifyPropChange( GroupBoxPropertyIds.Expanded );

				// ExpandedStateChanged fires last, so handlers see the final size, panel
				// visibility and layout.
				if ( ! this.SuppressExpansionEvents )
					this.FireEvent( GroupBoxEventId.ExpandedStateChanged, System.EventArgs.Empty );
			}
		}

		#endregion //Expanded
		
		#region ExpandedSize

		/// <summary>
		/// Gets/sets the expanded size of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the <see cref="Expanded"/> property is true, the size of the expandable area is defined by the ExpandedSize property; otherwise, the size is defined by the <see cref="System.Windows.Forms.Control.Size"/> property.</p>
		/// <p class="body">This empty size value indicates that no expanded size has been set. The UltraExpandableGroupBox will always return an empty size value unless the UltraExpandableGroupBox.Expanded property is set false first.</p>
		/// </remarks>
		/// <seealso cref="Expanded"/>
		/// <seealso cref="System.Windows.Forms.Control.Size"/>
		[Browsable( false )]		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public System.Drawing.Size ExpandedSize
		{
			get
			{
				return this.expandedSize;
			}
			set
			{
				this.expandedSize = value;
            }
        }

        #endregion //ExpandedSize

		#region ExpansionIndicator

		/// <summary>
		/// Returns/sets a value indicating how the control is to display the box, in addition to the chevron or +/- image.
		/// </summary>
		/// <seealso cref="GroupBoxExpansionIndicator"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicator")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( GroupBoxExpansionIndicator.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public GroupBoxExpansionIndicator ExpansionIndicator
		{
			get
			{
				return this.expansionIndicator;
			}
			set
			{
				if ( value != this.expansionIndicator )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxExpansionIndicator ), value );

					this.expansionIndicator = value;

					// only notify the object if it's not being initialized.
					//
					if ( ! this.IsInitializing )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicator );
				}
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="GroupBoxExpansionIndicator"/> for the control.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The UltraExpandableGroupBox sets the default <b>UI Role</b> for the element to <see cref="Infragistics.Win.AppStyling.StyleUtils.Role.GroupBoxExpansionIndicator"/>.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleUtils.Role.GroupBoxExpansionIndicator"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GroupBoxExpansionIndicator ExpansionIndicatorResolved
		{
			get
			{
				object valC;

				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.GroupBoxExpansionIndicator, out valC ) )
				{
                    valC = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.GroupBoxExpansionIndicator,
						this.ExpansionIndicator,
						GroupBoxExpansionIndicator.Default,
						GroupBoxExpansionIndicator.Near );


				}


				return (GroupBoxExpansionIndicator)valC;
			}
		}

		#endregion //ExpansionIndicator

		#region ExpansionIndicatorCollapsed

		/// <summary>
		/// Returns/sets the ExpansionIndicatorCollapsed image for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ExpansionIndicatorCollapsed</b> image is only used when the <see cref="ExpansionIndicator"/> property is set to <b>Far</b> or <b>Near</b>.</p>
		/// <p class="note"><b>Note:</b> The UltraExpandableGroupBox sets the default <b>UI Role</b> for the element to <see cref="Infragistics.Win.AppStyling.StyleUtils.Role.GroupBoxExpansionIndicator"/>.</p>
		/// </remarks>
		/// <seealso cref="HasExpansionIndicatorCollapsed"/>
		/// <seealso cref="ResetExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicator"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicatorCollapsed")]
		[LocalizedCategory("LC_Appearance")]
		[RefreshProperties( RefreshProperties.Repaint )]
		public System.Drawing.Image ExpansionIndicatorCollapsed
		{
			get
			{
				return this.expansionIndicatorCollapsedCustom; 
			}
			set
			{
				if ( value != this.ExpansionIndicatorCollapsed)			
				{
                    this.expansionIndicatorCollapsedCustom = value;

					// only notify the object if it's not being initialized.
					//
					if ( ! this.IsInitializing )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorCollapsed );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether or not the <see cref="ExpansionIndicatorCollapsed"/> property has been set to a custom value.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="ResetExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicator"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasExpansionIndicatorCollapsed
		{
			get
			{
				return ( this.expansionIndicatorCollapsedCustom != null );
			}
		}
		
		/// <summary>
		/// Determines if the <see cref="ExpansionIndicatorCollapsed"/> image should be serialized.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="ResetExpansionIndicatorCollapsed"/>
		/// <seealso cref="HasExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicator"/>
		protected bool ShouldSerializeExpansionIndicatorCollapsed( )
		{
			return this.HasExpansionIndicatorCollapsed;
		}

		/// <summary>
		/// Resets the <see cref="ExpansionIndicatorCollapsed"/> image to its default value.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="HasExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicator"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetExpansionIndicatorCollapsed( )
		{
			if ( this.HasExpansionIndicatorCollapsed )
			{
				this.expansionIndicatorCollapsedCustom = null;

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorCollapsed );
			}
		}

		#endregion //ExpansionIndicatorCollapsed

		#region ExpansionIndicatorExpanded

		/// <summary>
		/// Returns/sets the ExpansionIndicatorExpanded image for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ExpansionIndicatorExpanded</b> image is only used when the <see cref="ExpansionIndicator"/> property is set to <b>Far</b> or <b>Near</b>.</p>
		/// <p class="note"><b>Note:</b> The UltraExpandableGroupBox sets the default <b>UI Role</b> for the element to <see cref="Infragistics.Win.AppStyling.StyleUtils.Role.GroupBoxExpansionIndicator"/>.</p>
		/// </remarks>
		/// <seealso cref="HasExpansionIndicatorExpanded"/>
		/// <seealso cref="ResetExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicator"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicatorExpanded")]
		[LocalizedCategory("LC_Appearance")]
		[RefreshProperties( RefreshProperties.Repaint )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public System.Drawing.Image ExpansionIndicatorExpanded
		{
			get
			{
				return this.expansionIndicatorExpandedCustom; 
			}
			set
			{
				if ( value != this.ExpansionIndicatorExpanded)			
				{
                    this.expansionIndicatorExpandedCustom = value;

					// only notify the object if it's not being initialized.
					//
					if ( ! this.IsInitializing )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorExpanded );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether or not the <see cref="ExpansionIndicatorExpanded"/> property has been set to a custom value.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="ResetExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicator"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasExpansionIndicatorExpanded
		{
			get
			{
				return ( this.expansionIndicatorExpandedCustom != null );
			}
		}
		
		/// <summary>
		/// Determines if the <see cref="ExpansionIndicatorExpanded"/> image should be serialized.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="ResetExpansionIndicatorExpanded"/>
		/// <seealso cref="HasExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicator"/>
		protected bool ShouldSerializeExpansionIndicatorExpanded( )
		{
			return this.HasExpansionIndicatorExpanded;
		}

		/// <summary>
		/// Resets the <see cref="ExpansionIndicatorExpanded"/> image to its default value.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		/// <seealso cref="HasExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicator"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetExpansionIndicatorExpanded( )
		{
			if ( this.HasExpansionIndicatorExpanded )
			{
				this.expansionIndicatorExpandedCustom = null;

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicatorExpanded );
			}
		}

		#endregion //ExpansionIndicatorExpanded

		#region HeaderClickAction

		/// <summary>
		/// Gets or sets the action to take when the user clicks the header of the UltraExpandableGroupBox.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>HeaderClickAction</b> only applies to a group box that includes a chevron, so the value of the <see cref="ExpansionIndicator"/> must be <b>Far</b> or <b>Near</b> for this action to take place. By default, the control toggles the value of the <see cref="Expanded"/> when the user clicks the header of the control, when the <see cref="ExpansionIndicator"/> is equal to <b>None</b>.</p>
		/// </remarks>
		/// <seealso cref="HeaderClickActionResolved"/> 
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( GroupBoxHeaderClickAction.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public GroupBoxHeaderClickAction HeaderClickAction
		{
			get
			{
				return this.headerClickAction;
			}
			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxHeaderClickAction ), value );

				this.headerClickAction = value;
						
				this.NotifyPropChange( GroupBoxPropertyIds.HeaderClickAction );
			}
		}

		/// <summary>
		/// Returns the resolved action to take when the user clicks the header of the UltraExpandableGroupBox.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default, the control toggles the value of the <see cref="Expanded"/> when the user clicks the header or chevron of the control, when the <see cref="ExpansionIndicator"/> is set to <b>None</b>.</p>
		/// </remarks>
		[Browsable( false )]
		public GroupBoxHeaderClickAction HeaderClickActionResolved
		{
			get
			{
				// An explicit action wins. Under Default, clicking the header toggles only when no
				// indicator is shown, because otherwise the indicator itself toggles.
				if ( this.HeaderClickAction != GroupBoxHeaderClickAction.Default )
					return this.HeaderClickAction;

				GroupBoxExpansionIndicator resolvedIndicator = this.ExpansionIndicatorResolved;

				if ( resolvedIndicator == GroupBoxExpansionIndicator.None )
					return GroupBoxHeaderClickAction.ToggleExpansion;
				else if ( resolvedIndicator == GroupBoxExpansionIndicator.Far ||
					resolvedIndicator == GroupBoxExpansionIndicator.Near)
					return GroupBoxHeaderClickAction.None;
				else
					return GroupBoxHeaderClickAction.None;
			}
		}

		#endregion //HeaderClickAction

		#region HeaderCollapsedAppearance

		/// <summary>
		/// Returns/sets the appearance of the UltraExpandableGroupBox header when it is collapsed.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The UltraExpandableGroupBox sets the default <b>UI Role</b> for the element to <see cref="Infragistics.Win.AppStyling.StyleUtils.Role.UltraGroupBoxHeader"/>.</p>
		/// </remarks>
		/// <seealso cref="HeaderExpandedAppearance"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderCollapsedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HeaderCollapsedAppearance
		{
			get
			{
				if ( this.headerCollapsedAppearanceHolder == null )
					this.headerCollapsedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerCollapsedAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerCollapsedAppearanceHolder, value ) )
				{
					if ( this.headerCollapsedAppearanceHolder == null )
						this.headerCollapsedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerCollapsedAppearanceHolder.Appearance = value;
							
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderCollapsedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true until the developer sets the appearance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderCollapsedAppearance
		{
			get
			{
				if ( this.headerCollapsedAppearanceHolder != null )
					return this.headerCollapsedAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Determines if the <see cref="HeaderCollapsedAppearance"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeHeaderCollapsedAppearance( )
		{
			if ( this.HasHeaderCollapsedAppearance )
				return this.headerCollapsedAppearanceHolder.ShouldSerialize( );

			return false;
		}

		/// <summary>
		/// Resets the <see cref="HeaderCollapsedAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderCollapsedAppearance( )
		{
			if ( this.HasHeaderCollapsedAppearance )
			{
				this.headerCollapsedAppearanceHolder.Reset( );

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderCollapsedAppearance );
			}
		}

		#endregion //HeaderCollapsedAppearance

		#region HeaderExpandedAppearance

		/// <summary>
		/// Gets/sets the appearance of the UltraExpandableGroupBox header when it is expanded.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The UltraExpandableGroupBox sets the default <b>UI Role</b> for the element to <see cref="Infragistics.Win.AppStyling.StyleUtils.Role.UltraGroupBoxHeader"/>.</p>
		/// </remarks>
		/// <seealso cref="HeaderCollapsedAppearance"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderExpandedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HeaderExpandedAppearance
		{
			get
			{
				if ( this.headerExpandedAppearanceHolder == null )
					this.headerExpandedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerExpandedAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerExpandedAppearanceHolder, value ) )
				{
					if ( this.headerExpandedAppearanceHolder == null )
						this.headerExpandedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerExpandedAppearanceHolder.Appearance = value;
							
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderExpandedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true until the developer sets the appearance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderExpandedAppearance
		{
			get
			{
				if ( this.headerExpandedAppearanceHolder != null )
					return this.headerExpandedAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Determines if the <see cref="HeaderExpandedAppearance"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeHeaderExpandedAppearance( )
		{
			if ( this.HasHeaderExpandedAppearance )
				return this.headerExpandedAppearanceHolder.ShouldSerialize( );

			return false;
		}

		/// <summary>
		/// Resets the <see cref="HeaderExpandedAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderExpandedAppearance( )
		{
			if ( this.HasHeaderExpandedAppearance )
			{
				this.headerExpandedAppearanceHolder.Reset( );

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderExpandedAppearance );
			}
		}

		#endregion //HeaderExpandedAppearance

		#region HeaderHotTrackingAppearance

		/// <summary>
		/// Gets/sets the HeaderHotTrackingAppearance for the object.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The UltraExpandableGroupBox sets the default <b>UI Role</b> for the element to <see cref="Infragistics.Win.AppStyling.StyleUtils.Role.UltraGroupBoxHeader"/>.</p>
		/// </remarks>
		/// <seealso cref="UseHotTracking"/>
        /// <seealso cref="Infragistics.Win.AppStyling.StyleUtils.Role.UltraGroupBoxHeader"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderHotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HeaderHotTrackingAppearance
		{
			get
			{
				if ( this.headerHotTrackingAppearanceHolder == null )
					this.headerHotTrackingAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerHotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerHotTrackingAppearanceHolder, value ) )
				{
					if ( this.headerHotTrackingAppearanceHolder == null )
						this.headerHotTrackingAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerHotTrackingAppearanceHolder.Appearance = value;
							
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderHotTrackingAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true until the developer sets the appearance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderHotTrackingAppearance
		{
			get
			{
				if ( this.headerHotTrackingAppearanceHolder != null )
					return this.headerHotTrackingAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Determines if the <see cref="HeaderHotTrackingAppearance"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeHeaderHotTrackingAppearance( )
		{
			if ( this.HasHeaderHotTrackingAppearance )
				return this.headerHotTrackingAppearanceHolder.ShouldSerialize( );

			return false;
		}

		/// <summary>
		/// Resets the <see cref="HeaderHotTrackingAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderHotTrackingAppearance( )
		{
			if ( this.HasHeaderHotTrackingAppearance )
			{
				this.headerHotTrackingAppearanceHolder.Reset( );

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderHotTrackingAppearance );
			}
		}

		#endregion //HeaderHotTrackingAppearance

		#region HeaderPositionResolved

		/// <summary>
		/// Returns the resolved position of the UltraGroupBox header.
		/// </summary>
		/// <remarks>
		/// <p class="body">The UltraExpandableGroupBox does not support different header positions (as with the <see cref="UltraGroupBox"/>).</p>
		/// </remarks>
		/// <seealso cref="UltraGroupBox.HeaderPositionResolved"/>
		[Browsable( false )]
		public override GroupBoxHeaderPosition HeaderPositionResolved
		{
			get
			{
				return base.HeaderPositionResolved;
			}
		}
		#endregion //HeaderPositionResolved

		#region HotTracking

		/// <summary>
		/// Returns a boolean indicating whether or not the header hot tracking appearance is used.
		/// </summary>
		/// <seealso cref="UseHotTracking"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Obsolete("The property has been deprecated. Use the UseHotTracking property instead", false)]
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HotTracking")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HotTracking
		{
			get
			{
                // Default reads as false here.
                return (DefaultableBoolean.True == this.UseHotTracking);
			}
			set
			{
				this.UseHotTracking = (value) ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		#endregion //HotTracking

		#region UseHotTracking

		/// <summary>
		/// Returns/sets the HotTracking for the object.
		/// </summary>
		[LocalizedDescription( "LD_UltraExpandableGroupBox_P_UseHotTracking" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( DefaultableBoolean.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public DefaultableBoolean UseHotTracking
		{
			get 
			{
				return this.useHotTracking;
			}
			set
			{
				if ( value != this.useHotTracking )
				{
					Utilities.VerifyIsValidEnum( typeof( DefaultableBoolean ), (int)value );

					this.useHotTracking = value;

					// HotTracking is derived from UseHotTracking, so both are reported as changed.
					this.NotifyPropChange( GroupBoxPropertyIds.UseHotTracking );
					this.NotifyPropChange( GroupBoxPropertyIds.HotTracking );
				}
			}
		}

		#endregion //UseHotTracking	
    
		#region Panel

		/// <summary>
		/// Returns the panel of the expandable group box.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExpandableGroupBoxPanel Panel
		{
			get
			{
				return this.panel;
			}
		}
		
		#endregion //Panel

		#region ShowFocus

		/// <summary>
		/// Determines whether to show a focus rectangle around the header when the object has focus.
		/// </summary>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ShowFocus")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public bool ShowFocus
		{
			get
			{
				return this.showFocus;
			}
			set
			{
				if ( value != this.showFocus )
				{
					this.showFocus = value;

					// only notify the object if it's not being initialized.
					//
					if ( ! this.IsInitializing )
					{
						this.ControlUIElement.DirtyChildElements( true );
						this.ControlUIElement.VerifyChildElements( true );
					}

					this.NotifyPropChange( GroupBoxPropertyIds.ShowFocus );
				}
			}
		}

		#endregion //ShowFocus

		#region TabStop

		/// <summary>
		/// TabStop specifies whether this control is a tab stop. This control will return true by default.
		/// </summary>
		[DefaultValue( true )]
		[Browsable( true )]
		[EditorBrowsable( EditorBrowsableState.Always )]
		public new bool TabStop
		{
			// If we try to hide the TabStop property then
            // the user can't set it through the designer.
			//
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		#endregion //TabStop

		#region ViewStyle

		/// <summary>
		/// Returns/sets the appearance and behavior of the UltraGroupBox.
		/// </summary>
		public override GroupBoxViewStyle ViewStyle
		{
			get
			{
				return base.ViewStyle;
			}
			set
			{
				// The cached default indicator images depend on the view style. They are disposed
				// so the next access reloads them for the new style.
				if (this.expansionIndicatorCollapsedDefault != null)
				{
					this.expansionIndicatorCollapsedDefault.Dispose();
					this.expansionIndicatorCollapsedDefault = null;
				}
				if (this.expansionIndicatorExpandedDefault != null)
				{
					this.expansionIndicatorExpandedDefault.Dispose();
					this.expansionIndicatorExpandedDefault = null;
				}
                base.ViewStyle = value;
            }
        }
        internal override void OnViewStyleChanged(GroupBoxViewStyle newValue)
        {
            // This discards the cached defaults again when the base reports a resolved view style
            // change.
            this.ResetExpansionIndicatorCollapsedDefault();
            this.ResetExpansionIndicatorExpandedDefault();
        }

		private void ResetExpansionIndicatorCollapsedDefault()
		{
			if (this.expansionIndicatorCollapsedDefault != null)
			{
				this.expansionIndicatorCollapsedDefault.Dispose();
				this.expansionIndicatorCollapsedDefault = null;
			}
		}

		private void ResetExpansionIndicatorExpandedDefault()
		{
			if (this.expansionIndicatorExpandedDefault != null)
			{
				this.expansionIndicatorExpandedDefault.Dispose();
				this.expansionIndicatorExpandedDefault = null;
			}
		}
		#endregion //ViewStyle

		#region UseOsThemes

		/// <summary>
		/// Returns/sets whether or not to use the themes available to the operating system. 
		/// </summary>
		[Browsable( true )]
		public DefaultableBoolean UseOsThemes
		{
			get
			{
				return base.UseOsThemes;
			}
			set
			{
				base.UseOsThemes = value;
			}
		}

		#endregion //UseOsThemes

		#endregion // New UltraExpandableGroupBox Properties

		#region Base Overrides

		#region CreateControlsInstance

		/// <summary>
		/// Called from the constructor to create a new instance of the control collection.
		/// </summary>
		/// <returns>A <see cref="T:System.Windows.Forms.Control.ControlCollection"></see> object to hold the controls of the current control.</returns>
		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new ExpandableGroupBoxControlCollection( this );
		}

		#endregion //CreateControlsInstance

		#region Dispose

		/// <summary>
		/// Releases the resources used by the UltraExpandableGroupBox.
		/// </summary>
		/// <param name="disposing">True if the resources should be disposed.</param>
		protected override void Dispose( bool disposing )
		{
			// ***************************************************************
			// NOTE: Dispose() is called multiple from within the framework!!!
			// ***************************************************************
			//
			if ( disposing )
			{

				if ( this.expansionIndicatorCollapsedDefault != null )
				{
					this.expansionIndicatorCollapsedDefault.Dispose();
					this.expansionIndicatorCollapsedDefault = null;
				}

				if ( this.expansionIndicatorExpandedDefault != null )
				{
					this.expansionIndicatorExpandedDefault.Dispose();
					this.expansionIndicatorExpandedDefault = null;
				}
			}

			// call the base class' Dispose() method
			//
			base.Dispose( disposing );
		}

		#endregion //Dispose

		#region IsPointDesignTimeActive

		/// <summary>
		/// Returns true if the specified point is within an area where a click at that location should
		/// be propagated to the control.
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
        protected internal override bool IsPointDesignTimeActive(System.Drawing.Point pt)
        {
            if (this.UIElement != null)
            {
                UIElement element = this.UIElement.ElementFromPoint(pt);

                if (element != null)
                {
                    // At design time, only clicks on the expansion indicator reach the control,
                    // which allows toggling it in the designer.
                    if (element.GetAncestor(typeof(GroupBoxExpansionIndicatorUIElement)) != null)
                        return true;
                }
            }

            return false;
        }

        #endregion //IsPointDesignTimeActive

        #region OnCreateControl

        /// <summary>
        /// Called when the handle for the control is created.
		/// </summary>
		protected override void OnCreateControl()
		{
			// Finding the panel instance only if not initializing.
			//
			if ( ! this.IsInitializing )
				this.CreateContainerControl();

			base.OnCreateControl();

			// If the expanded state wasn't determined while we 
			// were being initialized, then set it now.
			//
			this.SetExpandedStateOnceControlIsCreatedAndInitialized();
		}

        #endregion //OnCreateControl

        #region OnEndInit



		/// <summary>
		/// Called when the end of the initialization process has been hit.
		/// </summary>
		protected override void OnEndInit()
		{
			// Call CreateContainerControl after the UltraExpandableGroupBoxPanel has been
			// added before the editor called BeginInit. Otherwise, the function won't find
			// the panel.
			//
			if ( Utilities.GetParent( this ) != null )
				this.CreateContainerControl();
			
			// After the UltraExpandableGroupBoxPanel has been retrieved, we set the expanded
			// state here so we could restore the state when initializing programmatically.
			this.SetExpandedStateOnceControlIsCreatedAndInitialized();

			base.OnEndInit();
		}

        #endregion //OnEndInit

        #region OnExpandedStateChanged

        /// <summary>
		/// Fires the ExpandableChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnExpandedStateChanged( EventArgs e )
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_EXPANDEDSTATECHANGED ];

			if ( null != eh )
				eh( this, e );
		}

        #endregion //OnExpandedStateChanged

        #region OnExpandedStateChanging

        /// <summary>
		/// Fires the ExpandableChanging event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnExpandedStateChanging( EventArgs e )
		{
			CancelEventHandler eh = (CancelEventHandler)this.Events[ EVENT_EXPANDEDSTATECHANGING ];

			// The arguments are expected to be CancelEventArgs, as supplied by SetExpanded.
			if ( null != eh )
				eh( this, e as CancelEventArgs );
		}

        #endregion //OnExpandedStateChanging

        #region OnGotFocus

		/// <summary>
		/// Overrides the OnGotFocus function to provide custom handling for focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			// Mark the element dirty and force a paint if this is the arrow indicator and we are showing the focus rect
			// 
			if ( this.ShowFocus && this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None &&
				 this.UIElement != null && this.UIElement.Header != null )
			{
				// The header is redrawn so the focus rectangle appears or disappears.
				this.UIElement.Header.DirtyChildElements (true );
			}
			
			base.OnGotFocus(e);
		}

        #endregion //OnGotFocus

        #region OnKeyDown

        /// <summary>
		/// Overrides OnKeyDown and checks for presses on the control's return key and spacebar eys.
		/// </summary>
		/// <param name="e">Standard KeyEventArgs parameter.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The base runs first, so a KeyDown handler that sets Handled prevents the toggle.
			base.OnKeyDown(e);
			// Modify the expanded state when the user presses the space bar or return
			// 
			if ( ! e.Handled && ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Return ) )
			{
				this.Expanded = !this.Expanded;
			}			
		}

        #endregion //OnKeyDown

        #region OnLostFocus

        /// <summary>
		/// Overrides the OnLostFocus function to provide custom handling for focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			// Mark the element dirty and force a paint if this is the arrow indicator and we are showing the focus rect
			//
			if ( this.ShowFocus && this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None && ! this.Disposing && !this.IsDisposed && 
				this.UIElement != null && this.UIElement.Header != null)
			{
				this.UIElement.Header.DirtyChildElements (true );
			}

			base.OnLostFocus(e);
		}

        #endregion //OnLostFocus

        #region OnResize

        /// <summary>
		/// Overrides OnResize to handle updating the ExpandedSize.
		/// </summary>
		/// <param name="e">Standard EventArgs parameter.</param>
		protected override void OnResize(EventArgs e)
		{			
			base.OnResize(e);
			// Keep track of the expanded size of the control.
			// 
			if( !this.Expanded )
			{
				// A collapsed box snaps back to header size after any resize, but its extent along
				// the header is kept in ExpandedSize. For example, widening a collapsed box with a
				// horizontal header to 300 stores ExpandedSize width 300 and keeps the saved
				// height.
				this.ModifyControlSize(false);

				if ( this.HeaderIsHorizontal )
					this.ExpandedSize = new System.Drawing.Size( this.Size.Width, this.ExpandedSize.Height );
				else
					this.ExpandedSize = new System.Drawing.Size( this.ExpandedSize.Width, this.Size.Height );
			}
			else
			{
				// set it only if not initializing since we dont want to overwrite the saved
				// state if the size is changed on control load due to some reason.
				//
				if ( ! this.IsInitializing && this.isExpandedWhileInitializing == DefaultableBoolean.Default )
					this.ExpandedSize = this.Size;
			}		
		}

        #endregion //OnResize

        #region ProcessMnemonic

        /// <summary>
		/// Called when the user presses the mnemonic key registed
		/// for this control.
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			if( !this.UseMnemonic || !this.Enabled || !this.Visible )
				return false;

			if( IsMnemonic ( charCode, this.Text ) )
			{
				// Modify the expanded state when the user presses the mnemonic key and
				// it is successful in taking the focus
				// 
				if( this.GiveFocus() )
				{
					this.Expanded = !this.Expanded;
				}
				return true;
			}
			return false;
		}

        #endregion //ProcessMnemonic

        #region RefreshPanel

        /// <summary>
		/// Refreshes the Panel of this group box.
		/// </summary>
		protected override void RefreshPanel()
		{
			if ( this.Panel != null && ! this.Panel.Disposing )
				this.Panel.Invalidate();
		}

        #endregion //RefreshPanel

        #region CreateComponentRole

        /// <summary>
		/// Creates an instance of the ComponentRole subclass that represents the VisualElementRole applied to this component.
		/// </summary>
		/// <returns>An instance of a ComponentRole subclass that describes how to resolve the appearance for this component.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new MiscControlRole(this, StyleUtils.ComponentType.UltraExpandableGroupBox);
		}

        #endregion //CreateComponentRole

        #region OnPropertyChanged

        /// <summary>
        /// Called to notify the object of a property change.
        /// </summary>
        /// <param name="e">A PropertyChangedEventArgs that contains the event data.</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The resolved indicator values are cached per control by StyleUtils, so changing any
            // of these properties must invalidate that cache.
            if (e.ChangeInfo.PropId is GroupBoxPropertyIds)
            {
                GroupBoxPropertyIds groupBoxPropertyId = (GroupBoxPropertyIds)e.ChangeInfo.PropId;

                switch (groupBoxPropertyId)
                {
                    case GroupBoxPropertyIds.ExpansionIndicator:
                    case GroupBoxPropertyIds.ExpansionIndicatorCollapsed:
                    case GroupBoxPropertyIds.ExpansionIndicatorExpanded:
                        // We need to dirty the cache since that is cached based on these properties.
                        //
                        StyleUtils.DirtyCachedPropertyVals(this);
                        break;
                }
            }

            base.OnPropertyChanged(e);
        }

        #endregion //OnPropertyChanged

        #region OnPanelInitialized

        /// <summary>
		/// Invoked when the panel is initialized.
		/// </summary>
		protected virtual void OnPanelInitialized()
		{
		}

        #endregion //OnPanelInitialized

        #endregion //Base Overrides

        #region Internal

        #region DefaultSize

        /// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// The default size is 200 by 185.
				return new Size(200, 185);
			}
		}

        #endregion //DefaultSize

        #region HasExpansionIndicator

        /// <summary>
		/// Returns a value indicating if the UI has an indicator (i.e. plus/minus or chevron)
		/// </summary>
		/// <returns>If true, the UI element will reserve some space for the indicator.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override bool HasExpansionIndicator
		{
			get
			{
				// When this is true, the UI element reserves space for the indicator.
				return this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None;
			}
		}

        #endregion //HasExpansionIndicator

        #region FireEvent



		/// <summary>
		/// Fires an event.
		/// </summary>
		/// <param name="eventId">The enum value of the event.</param>
		/// <param name="args">The event args.</param>
		internal void FireEvent( GroupBoxEventId eventId, System.EventArgs args )
		{
			switch( eventId )
			{
				case GroupBoxEventId.ExpandedStateChanged:
					this.OnExpandedStateChanged( args );
					break;
				case GroupBoxEventId.ExpandedStateChanging:
					this.OnExpandedStateChanging( args );
					break;
				default:
					break;
			}
		}

        #endregion //FireEvent

        #region GiveFocus

        /// <summary>
		/// Puts focus on this control.
		/// </summary>
		/// <returns></returns>
		internal bool GiveFocus()
		{
			if ( this.CanFocus )
			{
				this.Focus();
				// Focus may not succeed, so the result is read back from Focused.
				return this.Focused;
			}
			return false;
		}

        #endregion //GiveFocus

        #region ResolveHeaderAppearanceInternal


		/// <summary>
		/// Called before the UI is done resolving its appearance. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This is called after the props in the appearance argument are used to gather the appearance data.</p>
		/// </remarks>
		/// <seealso cref="HeaderCollapsedAppearance"/>
		/// <seealso cref="HeaderExpandedAppearance"/>
		/// <seealso cref="HeaderHotTrackingAppearance"/>
		/// <seealso cref="UltraGroupBox.ResolveHeaderAppearanceInternal">UltraGroupBox.ResolveHeaderAppearanceInternal Method</seealso>
		/// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> that will be used to resolve the appearance props.</param>
		/// <param name="requestedProps">The appearance flags indicating which props need to resolved.</param>
		internal override void ResolveHeaderAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi;

            // Use our cached ui role.
            //
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this, StyleUtils.GetSpecificRole(this, StyleUtils.Role.UltraGroupBoxHeader), out roi);

			// Hot-tracking settings are merged first, so they take precedence over the expanded or
			// collapsed header appearance for the properties they set.
			if ( this.ShouldMergeHotTrackingAppearanceSettings )
			{
                if (roi.UseStyleBefore && null != role)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);

                if (this.HasHeaderHotTrackingAppearance && roi.UseControlInfo)
                    this.HeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedProps);

                if (roi.UseStyleAfter && null != role)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);

				// If nothing else supplied a fore color, a hot-tracked header uses the system
				// hot-track color. The flag is then cleared so later merges leave it alone.
				if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = System.Drawing.SystemColors.HotTrack;

					// clear the flag indicating that the forecolor needs to be resolved.
					//
					requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
				}
                
			}

			if ( this.Expanded )
			{
                if (roi.UseStyleBefore && null != role)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Expanded);

				if ( this.HasHeaderExpandedAppearance && roi.UseControlInfo)
					this.HeaderExpandedAppearance.MergeData( ref appearance, ref requestedProps );

                if (roi.UseStyleAfter && null != role)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Expanded);
			}
			else
			{
                if (roi.UseStyleBefore && null != role)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Collapsed);

                if (this.HasHeaderCollapsedAppearance && roi.UseControlInfo)
					this.HeaderCollapsedAppearance.MergeData( ref appearance, ref requestedProps );

                if (roi.UseStyleAfter && null != role)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Collapsed);
			}

			// The base resolves whatever properties remain requested after the state-specific
			// merges.
			base.ResolveHeaderAppearanceInternal (ref appearance, ref requestedProps);
		}

        #endregion //ResolveHeaderAppearanceInternal

        #endregion // Internal

        #region Private

        #region ExpansionIndicatorCollapsedUnresolved

        private System.Drawing.Image ExpansionIndicatorCollapsedUnresolved
		{
			get
			{
				object valC;

				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ExpansionIndicatorCollapsed, out valC ) )
				{
					valC = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ExpansionIndicatorCollapsed,
						this.expansionIndicatorCollapsedCustom, null, null );
				}

				return (System.Drawing.Image)valC;
			}
		}

        #endregion //ExpansionIndicatorCollapsedUnresolved	

        #region ExpansionIndicatorCollapsedResolved

        internal System.Drawing.Image ExpansionIndicatorCollapsedResolved
		{
			get 
			{
				System.Drawing.Image retImage = this.ExpansionIndicatorCollapsedUnresolved;

				if ( retImage == null )
				{
					// Load the default image only once.
                    //
                    if (this.expansionIndicatorCollapsedDefault == null)
					    LoadDefaultCollapsedExpansionIndicatorImage();

					retImage = this.expansionIndicatorCollapsedDefault;
				}
				
				return retImage; 
			}
		}

        #endregion //ExpansionIndicatorCollapsedResolved

        #region ExpansionIndicatorExpandedUnresolved

        private System.Drawing.Image ExpansionIndicatorExpandedUnresolved
		{
			get
			{
				object valC;

				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ExpansionIndicatorExpanded, out valC ) )
				{
					valC = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ExpansionIndicatorExpanded,
						this.expansionIndicatorExpandedCustom, null, null );
				}

				return (System.Drawing.Image)valC;
			}
		}

        #endregion //ExpansionIndicatorExpandedUnresolved

        #region ExpansionIndicatorExpandedResolved

        internal System.Drawing.Image ExpansionIndicatorExpandedResolved
		{
			get 
			{
				System.Drawing.Image retImage = this.ExpansionIndicatorExpandedUnresolved;

				if ( retImage == null )
				{
					// Load the default image only once.
                    //
                    if (this.expansionIndicatorExpandedDefault == null)
					    LoadDefaultExpandedExpansionIndicatorImage();

					retImage = this.expansionIndicatorExpandedDefault;
				}

				return retImage; 
			}
		}

        #endregion //ExpansionIndicatorExpandedResolved

        #region ExpansionIndicatorImage

        internal System.Drawing.Image ExpansionIndicatorImage
		{
			get	
			{						
				// During initialization, the pending state decides which image shows, because the
				// expanded field is not updated until later.
				bool isExpanded = this.isExpandedWhileInitializing != DefaultableBoolean.Default ? this.isExpandedWhileInitializing == DefaultableBoolean.True : this.Expanded;
					
					return isExpanded ? this.ExpansionIndicatorExpandedResolved : this.ExpansionIndicatorCollapsedResolved;
			}
		}

        #endregion //ExpansionIndicatorImage	
    
        #region ExpansionIndicatorImageIsCustom

        internal bool ExpansionIndicatorImageIsCustom
		{
			get
			{
				if ( this.Expanded )
					return this.ExpansionIndicatorExpandedUnresolved != null;

				return this.ExpansionIndicatorCollapsedUnresolved != null;
			}
		}

        #endregion //ExpansionIndicatorImageIsCustom

        #region ExpansionIndicatorUsesEmbeddedChevronBitmap

        internal bool ExpansionIndicatorUsesEmbeddedChevronBitmap
		{
			get
			{
                GroupBoxViewStyle viewStyle = this.ViewStyleResolved;

				// The embedded chevron is used only when no custom image is set for the current
				// state. That means always under VisualStudio2005, and under Office2003 only when
				// no XP theme is active.
				if ( ! this.ExpansionIndicatorImageIsCustom )
				{
					if (viewStyle == GroupBoxViewStyle.VisualStudio2005)
						return true;
					else if (viewStyle == GroupBoxViewStyle.Office2003)
						return !XPThemes.IsThemeActive;
				}

				return false;
			}
		}

		/// <summary>
		/// Indicates whether we are in design mode or not
		/// </summary>
		internal bool IsInDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion //ExpansionIndicatorUsesEmbeddedChevronBitmap
        
		#region UseHotTrackingResolved

		internal bool UseHotTrackingResolved
		{
            get
			{
				object valC;

				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.UseHotTracking, out valC ) )
				{
					
					// An explicit True or False wins; Default resolves through
					// UseHotTrackingDefault.
					valC = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.UseHotTracking,
						this.UseHotTracking, DefaultableBoolean.Default, this.UseHotTrackingDefault );
				}


				return DefaultableBoolean.True == (DefaultableBoolean)valC;
            }
		}

        #endregion //UseHotTrackingResolved

        #region CreateContainerControl

        /// <summary>
		/// Creates the container control.
		/// </summary>
		private void CreateContainerControl()
		{
			// An existing panel in Controls is reused, which is the case for designer-generated
			// code. OnPanelInitialized runs only when the found panel differs from the one held
			// before.
			UltraExpandableGroupBoxPanel oldPanel = this.panel;

			#region Look for existing instance

			foreach( System.Windows.Forms.Control control in this.Controls )
			{
				if( control is UltraExpandableGroupBoxPanel )
				{
					this.panel = control as UltraExpandableGroupBoxPanel;					
					
					if( oldPanel == null || this.panel != oldPanel )
						this.OnPanelInitialized();
					return;
				}
			}

			#endregion //Look for existing instance

			#region Create one

			// Create new instance of the panel
			//
			// Use IDesignerHost.CreateComponent to create the panel since then the panel gets added
			// to the designer as a component which results in the panel's properties showing up in
			// the PropertyGrid.
			// 
			System.ComponentModel.Design.IDesignerHost designerHost = this.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) ) as System.ComponentModel.Design.IDesignerHost;	
			// Without a designer host, a plain instance is created.
			if ( null != designerHost )
				this.panel = designerHost.CreateComponent( typeof( UltraExpandableGroupBoxPanel ) ) as UltraExpandableGroupBoxPanel;
			else
				this.panel = new UltraExpandableGroupBoxPanel( );

			// add the new panel to the expandable group box
			//
			if ( this.panel != null )
			{
				this.Controls.Add( panel );
				// The panel fills the box, and the border and header areas are left outside it.
				this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
				this.OnPanelInitialized();
			}

			#endregion //Create one
        }

        #endregion //CreateContainerControl

        #region LoadDefaultCollapsedExpansionIndicatorImage

        private void LoadDefaultCollapsedExpansionIndicatorImage()
		{
			string resourceName = null;

			// Which default is loaded depends on the view style and themes. Because of this, the
			// cached defaults are discarded whenever the view style changes.
			if (this.ExpansionIndicatorUsesEmbeddedChevronBitmap)
				resourceName = @"GroupBox.ExpansionIndicator_Chevron.bmp";

			else
				resourceName = @"GroupBox.ExpansionIndicator_Plus.bmp";
			
			if (resourceName != null)
			{
				System.IO.Stream stream = typeof(UltraExpandableGroupBox).Module.Assembly.GetManifestResourceStream(typeof(UltraExpandableGroupBox), resourceName);
                                
				System.Drawing.Image image = null;

				// If the resource is not found, the default stays null and loading is attempted
				// again on the next access.
				if (stream != null)
                    image = Image.FromStream(stream);

				this.expansionIndicatorCollapsedDefault = image;                    
			}
		}

        #endregion //LoadDefaultCollapsedExpansionIndicatorImage	

        #region LoadDefaultExpandedExpansionIndicatorImage

        private void LoadDefaultExpandedExpansionIndicatorImage()
		{
			string resourceName = null;

			if (this.ExpansionIndicatorUsesEmbeddedChevronBitmap)
				resourceName = @"GroupBox.ExpansionIndicator_Chevron.bmp";

			else
				resourceName =  @"GroupBox.ExpansionIndicator_Minus.bmp";

			if (resourceName != null)
			{
                                
				System.IO.Stream stream = typeof(UltraExpandableGroupBox).Module.Assembly.GetManifestResourceStream(typeof(UltraExpandableGroupBox), resourceName);
                                

				System.Drawing.Image image = null;

				if (stream != null)
                    image = Image.FromStream(stream);

				// The chevron resource is shared with the collapsed image. The expanded version is
				// the same bitmap turned 180 degrees. The copy is cloned so the returned image
				// outlives the disposed source.
				if (image != null && this.ExpansionIndicatorUsesEmbeddedChevronBitmap)
				{
					using (Bitmap source = new Bitmap(image))
					{
						source.RotateFlip(RotateFlipType.Rotate180FlipNone);
						image = source.Clone() as Image;
					}
				}

				this.expansionIndicatorExpandedDefault = image;
			}
		}

        #endregion //LoadDefaultExpandedExpansionIndicatorImage	

        #region ModifyControlSize

        /// <summary>
        /// When useExpandedSize is true, collapsing starts from the saved ExpandedSize rather than
        /// the current Size. The axis along the header is kept from that size, and the other axis
        /// shrinks to the header plus borders.
        /// </summary>
        private void ModifyControlSize( bool useExpandedSize )
		{
			System.Drawing.Size expandedSize = System.Drawing.Size.Empty;

			// if the control is being expanded, set it to it's original
			// size that it was before the collapse.
			//
			if (this.Expanded)
			{
                // An empty ExpandedSize, or a call during initialization, leaves the control at
                // its current Size instead of restoring a saved one.
                if (this.ExpandedSize != System.Drawing.Size.Empty &&
					! this.IsInitializing)
					expandedSize = this.ExpandedSize;
				else
					expandedSize = this.Size;
			}

				// if collapsed, discard the drawn elements so that only the header appears.
				//
			else
			{
				// need to update the drawn elements, yet again, so that the control's size isn't
				// extraordinarily huge.
				//
				this.ControlUIElement.DirtyChildElements( false );
				// The header rectangle used below is valid only after this verify. Without it, the
				// collapsed height would be computed from the expanded layout.
				this.ControlUIElement.VerifyChildElements( true );

				int width = this.Size.Width;
				int height = this.Size.Height;

				if(useExpandedSize && (!this.ExpandedSize.IsEmpty))
				{
					width = this.ExpandedSize.Width;
					height = this.ExpandedSize.Height;
				}

				// If the header orientation is horizontal, then collapse the expandable
				// group box to only expose the header.
				//
				if (this.HeaderIsHorizontal)
				{
					System.Drawing.Rectangle rect = this.UIElement.Header.Rect;
					
					height = rect.Height;
					
					// Worked example for a horizontal header 20 high with BorderWidth 1: inside
					// the border with offset 2, the height is 20 + 1*2 + 2*2 = 26. Outside the
					// border with offset 3, it is 20 + 1 + 3 = 24. Otherwise it is 20 + 2 = 22.
					if (this.HeaderIsInsideBorder)
						height = height + (this.BorderWidth * 2 + this.HeaderInsideBorderOffset * 2);

					else if (this.HeaderIsOutsideBorder)
						height = height + (this.BorderWidth + this.HeaderOutsideBorderOffset);

					else
						height = height + this.BorderWidth * 2;
				}

					// otherwise, resize vertically to only expose the header
					//
				else
				{
					System.Drawing.Rectangle rect = this.UIElement.Header.Rect;
					
					// Here the header runs vertically, so the width collapses and the height
					// stays.
					width = rect.Width;
					
					if (this.HeaderIsInsideBorder)
						width = width + (this.BorderWidth * 2 + this.HeaderInsideBorderOffset * 2);

					else if (this.HeaderIsOutsideBorder)
						width = width + (this.BorderWidth + this.HeaderOutsideBorderOffset);

					else
						width = width + this.BorderWidth * 2;
				}
				expandedSize = new Size( width, height );
			}

			// Set the Size for this control.  
			//
			System.ComponentModel.TypeDescriptor.GetProperties(this)["Size"].SetValue(this, expandedSize);
            
		}

        #endregion //ModifyControlSize

        #region SetExpandedStateOnceControlIsCreatedAndInitialized

        private void SetExpandedStateOnceControlIsCreatedAndInitialized()
		{
			// If the expanded state wasn't determined while we 
			// were being initialized, then set it now.
			//
			if (this.Created && ! this.IsInitializing && this.isExpandedWhileInitializing != DefaultableBoolean.Default )
			{
				// Setting Expanded while isExpandedWhileInitializing is still True or False
				// matters here. SetExpanded then skips recording ExpandedSize from the current
				// Size, and OnResize skips overwriting it during the resize that follows. That way
				// the size saved before initialization is the one restored.
				this.Expanded = ( this.isExpandedWhileInitializing == DefaultableBoolean.True );
				// The field is written directly as well, so the stored state matches the requested
				// one even if an ExpandedStateChanging handler cancelled the change above.
				this.expanded = ( this.isExpandedWhileInitializing == DefaultableBoolean.True );
				// This is cleared only after both assignments. Clearing it earlier would let
				// SetExpanded and OnResize overwrite ExpandedSize with the collapsed size.
				this.isExpandedWhileInitializing = DefaultableBoolean.Default;
			}
		}

        #endregion //SetExpandedStateOnceControlIsCreatedAndInitialized

        #region SetPanelVisibility

        private void SetPanelVisibility( bool makeVisible )
		{
			if (this.Panel != null)
			{
				// At run time, hiding the panel is enough.
				if (!this.IsDesignMode)
				{
					this.Panel.Visible = makeVisible;
					this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
					return;
				}

                // In design mode, Visible is set through its descriptor so the designer records
                // it. A hidden panel is also undocked and moved far outside the box so that it
                // cannot cover the header or receive designer clicks.
                System.ComponentModel.PropertyDescriptor visibleDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(this.Panel)["Visible"];
                
                if (makeVisible)
                {
                    visibleDescriptor.SetValue(this.Panel, true);
                   
                    this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
                }
                else
                {
                    visibleDescriptor.SetValue(this.Panel, false);
                    this.panel.Location = new System.Drawing.Point(-10000, -10000);
                    
                    this.panel.Dock = System.Windows.Forms.DockStyle.None;
                   
                }
			}
		}

        #endregion //SetPanelVisibility

		#region ShouldMergeHotTrackingAppearanceSettings

		private bool ShouldMergeHotTrackingAppearanceSettings
		{
			get
			{
				// Hot tracking never applies in design mode.
				if ( ! this.DesignMode && this.UseHotTrackingResolved && this.UIElement != null && this.UIElement.Header != null )
				{
					// The mouse position is converted to client coordinates so it can be compared
					// with the header element's rectangle.
					System.Drawing.Point mousePt = this.PointToClient( System.Windows.Forms.Control.MousePosition );
				
					return this.UIElement.Header.Contains( mousePt, false );
				}

				return false;
			}
		}

		#endregion //ShouldMergeHotTrackingAppearanceSettings	
    
		#region UseHotTrackingDefault

		/// <summary>
		/// Default used when the UseHotTracking property is not set.
		/// </summary>
		private DefaultableBoolean UseHotTrackingDefault
		{
			get
			{
                GroupBoxViewStyle viewStyle = this.ViewStyleResolved;

				// Only the XP view style hot-tracks by default.
				switch ( viewStyle )
				{
					case GroupBoxViewStyle.Standard:
					case GroupBoxViewStyle.Office2000:
					case GroupBoxViewStyle.VisualStudio2005:
					case GroupBoxViewStyle.WindowsXP:
						return DefaultableBoolean.False;					
					case GroupBoxViewStyle.XP:
						return DefaultableBoolean.True;					
					default:
						return DefaultableBoolean.False;
				}
			}
		}

		#endregion //UseHotTrackingDefault

        #region About

        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraGroupBox_P_About")]
        [ParenthesizePropertyName(true)]
        [DesignOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [MergableProperty(false)]
        public object About { get { return null; } }

        #endregion // About

        #region IUltraLicensedComponent.License
        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }
        #endregion // IUltraLicensedComponent.License
        #endregion Private
        #region ExpandableGroupBoxAccessibleObject
        /// <summary>
        /// AccessibleObject class for a <see cref="UltraExpandableGroupBox"/>
        /// </summary>
        protected class ExpandableGroupBoxAccessibleObject : UltraGroupBox.GroupBoxAccessibleObject
        {
            private UltraExpandableGroupBox expandableGroupBox;
            /// <summary>
            /// Constructor for ExpandableGroupBoxAccessibleObject
            /// </summary>
            /// <param name="expandableGroupBox"></param>
            public ExpandableGroupBoxAccessibleObject(UltraExpandableGroupBox expandableGroupBox)
                : base(expandableGroupBox)
            {
                this.expandableGroupBox = expandableGroupBox;
            }

            /// <summary>
            /// Gets a description of the object's default action. 
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    if (this.expandableGroupBox.Expanded)
                        return SR.GetString("UltraExpandableGroupBox_DefaultAction_Collapse");
                    
                    return SR.GetString("UltraExpandableGroupBox_DefaultAction_Expand");
                }
            }

            /// <summary>
            /// Performs the object's default action. 
            /// </summary>
            public override void DoDefaultAction()
            {
                // The accessible default action toggles the state in the same way as a header
                // click.
                this.expandableGroupBox.Expanded = !this.expandableGroupBox.Expanded;
            }
        }
        #endregion // ExpandableGroupBoxAccessibleObject

        #region CreateAccessibilityInstance
        /// <summary>
        /// Returns an instance of the <see cref="UltraExpandableGroupBox"/>'s <see cref="AccessibleObject"/> class.
        /// </summary>
        /// <returns>A new instance of the <see cref="UltraExpandableGroupBox"/>'s <see cref="AccessibleObject"/> class.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UltraExpandableGroupBox.ExpandableGroupBoxAccessibleObject(this);
        }
        #endregion // CreateAccessibilityInstance
    }
}

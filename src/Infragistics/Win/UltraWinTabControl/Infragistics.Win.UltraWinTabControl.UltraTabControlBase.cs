using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Represents a TabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The UltraTabControlBase is the common base class for both the TabStrip element and Tab Control element.
	/// </p>
	/// <seealso cref="UltraTab"/>
	/// <seealso cref="UltraTabsCollection"/>
	/// <seealso cref="UltraTabControlBase.Tabs"/>
	/// <seealso cref="UltraTabControl"/>
	/// <seealso cref="UltraTabStripControl"/>
	/// <seealso cref="UltraTabPageControl"/>
	/// <seealso cref="UltraTabSharedControlsPage"/>
	/// <seealso cref="ControlContainerTab"/>
	/// </remarks>
	[System.ComponentModel.DefaultEvent("SelectedTabChanged")]
	[System.ComponentModel.DefaultProperty("Tabs")]
	[System.ComponentModel.Designer("Infragistics.Win.UltraWinTabControl.Design.UltraTabControlBaseDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[System.ComponentModel.Design.Serialization.DesignerSerializer( "Infragistics.Win.UltraWinTabControl.TabControlCodeDomSerializer, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract partial class UltraTabControlBase : UltraControlBase, Infragistics.Win.IImageListProvider, System.ComponentModel.ISupportInitialize
	{
		#region HasClientAreaAppearance

		/// <summary>
		///  Returns true if the <see cref="UltraControlBase.ClientAreaAppearance"/> property has been set (i.e. the <see cref="HasClientAreaAppearance"/> is a non-null reference).
		///  Returns false if the object has a null reference.
		/// </summary>
		/// <remarks>
		/// The <see cref="HasClientAreaAppearance"/> allows accessing the ClientAreaAppearance property without causing it to create a new AppearanceBase object.
		/// </remarks>
		/// <remarks><seealso cref="UltraControlBase.ClientAreaAppearance"/>, <seealso cref="ResetClientAreaAppearance"/></remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasClientAreaAppearance { get { return this.clientAreaAppearanceHolder != null ? this.clientAreaAppearanceHolder.HasAppearance : false; } }

		/// <summary>
		/// Returns true if the <see cref="UltraControlBase.ClientAreaAppearance"/> needs to be serialized
		/// </summary>
		/// <returns>True if the <see cref="UltraControlBase.ClientAreaAppearance"/> need to be serialized</returns>
		protected bool ShouldSerializeClientAreaAppearance()
		{
			// Guards against a null holder before asking it whether it needs serializing.
			return this.HasClientAreaAppearance ? this.clientAreaAppearanceHolder.ShouldSerialize() : false;
		}
		#endregion //HasClientAreaAppearance

		#region ResetClientAreaAppearance

		/// <summary>
		/// Resets the <see cref="UltraControlBase.ClientAreaAppearance"/> property to its default values.
		/// </summary>
		/// <remarks><seealso cref="UltraControlBase.ClientAreaAppearance"/>, <seealso cref="HasClientAreaAppearance"/></remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetClientAreaAppearance()
		{
			// Resetting an unset appearance raises no change notification.
			if ( this.HasClientAreaAppearance )
			{				
				this.clientAreaAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.ClientAreaAppearance );   
			}
		}

		#endregion //ResetClientAreaAppearance

		#region CloseButtonAppearance

		/// <summary>
		/// Returns or sets the Appearance object that defines the apperance of the button that closes the tab pane.
		/// When a non-null Appearance object is assigned to this property, a copy of the object is created. Use the <see cref="HasCloseButtonAppearance"/> property to
		/// determine whether the property has been set to anything or to reset the property to it's original empty state.
		/// </summary>
		/// <example>
		///  Setting appearance properties directly off of the UltraTabControlBase.CloseButtonAppearance object :
		/// <code>
		///  this.ultraTabControl1.CloseButtonAppearance.ForeColor = Color.Blue;
		/// </code></example>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasCloseButtonAppearance"/>
		/// <seealso cref="ResetCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_CloseButtonAppearance")]
		[Shared.LocalizedCategory("LC_Appearance")]		
		public AppearanceBase CloseButtonAppearance
		{
			// Each read refreshes the holder's collection, in case the control's Appearances
			// collection has been replaced since the last read.
			get 
			{
				// if no holder has been created, do it now
				//
				if ( this.closeButtonAppearanceHolder == null )
				{
					this.closeButtonAppearanceHolder = new AppearanceHolder();
					this.closeButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );					
				}

				// make sure the collection info is current
				//
				this.closeButtonAppearanceHolder.Collection = this.Appearances;

				// just return the appearance. don't create one
				//
				return this.closeButtonAppearanceHolder.Appearance;
			}
			set 
			{
				// The holder is skipped only when it already holds this same appearance. Assigning
				// null while no appearance is set still goes through the holder and raises a
				// notification.
				if ( null == this.closeButtonAppearanceHolder || !this.closeButtonAppearanceHolder.HasAppearance
					|| value != this.closeButtonAppearanceHolder.Appearance )
				{
					// The holder is created lazily and hooked up once, so changes made to the
					// appearance's sub-properties are forwarded to this control.
					if ( null == this.closeButtonAppearanceHolder )
					{
						this.closeButtonAppearanceHolder = new AppearanceHolder();
						this.closeButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// The collection must be set before the appearance is assigned, because the
					// holder can look up appearances in the control's Appearances collection.
					this.closeButtonAppearanceHolder.Collection = this.Appearances;
					this.closeButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.CloseButtonAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="CloseButtonAppearance"/> property has been set (i.e. the <see cref="CloseButtonAppearance"/> is a non-null reference).
		/// Returns false if the object has a null reference.
		/// </summary>
		/// <remarks>
		/// The <see cref="HasCloseButtonAppearance"/> allows accessing the <see cref="CloseButtonAppearance"/> property without causing it to create a new AppearanceBase object.
		/// </remarks>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="CloseButtonAppearance"/>
		/// <seealso cref="ResetCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonAppearance
		{
			// Null-safe. It creates no holder, unlike reading CloseButtonAppearance.
			get { return null != this.closeButtonAppearanceHolder && this.closeButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="CloseButtonAppearance"/> needs to be serialized
		/// </summary>
		/// <returns>True if the <see cref="CloseButtonAppearance"/> need to be serialized</returns>
		protected bool ShouldSerializeCloseButtonAppearance()
		{
			// The Has check guards against a null holder. The holder itself decides whether a set
			// appearance differs from its defaults.
			return this.HasCloseButtonAppearance ? this.closeButtonAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="CloseButtonAppearance"/> property to its default values.
		/// </summary>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="CloseButtonAppearance"/>
		/// <seealso cref="HasCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCloseButtonAppearance()
		{
			// Nothing is reset and no notification is raised when no appearance was ever set.
			if ( this.HasCloseButtonAppearance )
			{				
				this.closeButtonAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.CloseButtonAppearance );   
			}
		}
		#endregion //CloseButtonAppearance

		#region CloseButtonLocation

		/// <summary>
		/// Returns or sets the positioning of the close button.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraTabControlBase_P_CloseButtonLocation")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.UltraWinTabs.TabCloseButtonLocation CloseButtonLocation
		{
			get
			{ 
				return this.closeButtonLocation; 
			}
			set
			{
				// Assigning the current value returns before any check, so it never throws, not
				// even when tabs cannot be closed.
				if ( this.closeButtonLocation == value )
					return;

				// always allow default or none since the style can use values to decide defaults
				//
				switch ( value )
				{
					case UltraWinTabs.TabCloseButtonLocation.Default:
					case UltraWinTabs.TabCloseButtonLocation.None:
						break;
					default:
						this.VerifyCanCloseTabs();
						break;
				}

				// This check runs after VerifyCanCloseTabs, so an undefined value goes through
				// that verification before it is rejected here.
				if ( !Enum.IsDefined(typeof( UltraWinTabs.TabCloseButtonLocation ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.TabCloseButtonLocation) );

				this.closeButtonLocation = value ;						
				
				this.NotifyPropChange( UltraTabControlPropertyId.CloseButtonLocation );
			}
		}

		/// <summary>
		/// Resets the <see cref="CloseButtonLocation"/> property to it's default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCloseButtonLocation()
		{
			// Goes through the setter, so a notification is raised only when the location was not
			// already Default.
			this.CloseButtonLocation = UltraWinTabs.TabCloseButtonLocation.Default;
		}

		/// <summary>
		/// Returns true if the close button location value needs to be serialized.
		/// </summary>
		public bool ShouldSerializeCloseButtonLocation()
		{
			return ( this.closeButtonLocation != UltraWinTabs.TabCloseButtonLocation.Default );
		}
		#endregion //CloseButtonLocation

		#region CurrentState

		/// <summary>
		/// Returns state information for tab control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  Returns state information for tab control bitwise or-ed together
		///  such as whether the tab control has no tabs, is selected etc...
		/// </p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlStates CurrentState
		{
			get
			{
				// Flags are OR-ed together as an int and cast back at the end. A single selectable
				// tab is both first and last, so both flags are set for it.
				int state = 0;

				UltraTab tab = this.SelectedTab;

				// The selection-related flags (first, last, active, row) need a selected tab. With
				// no selection they all stay clear.
				if ( null != tab )
				{
					if ( tab == this.VisibleTabs.FirstSelectableTab )
						state |= (int)UltraTabControlStates.FirstTabSelected;

					if ( tab == this.VisibleTabs.LastSelectableTab )
						state |= (int)UltraTabControlStates.LastTabSelected;

					if ( tab == this.ActiveTab )
						state |= (int)UltraTabControlStates.ActiveTab;
				}

				// UltraTabControl is tested first. A type deriving from neither gets neither flag.
				if ( this is UltraTabControl )
					state |= (int)UltraTabControlStates.InTabControl;
				else if ( this is UltraTabStripControl )
					state |= (int)UltraTabControlStates.InTabStrip;

				// Check if can close active tab.
				//
				if ( ((TabControlTabManager)this.TabManager).CanActiveTabBeClosed )
					state |= (int)UltraTabControlStates.ActiveTabCanBeClosed;

				// tabs displayed
				//
				if ( this.AreTabsDisplayed )
				{
					state |= (int)UltraTabControlStates.TabsAreDisplayed;

					// tabs alignment
					//
					if ( this.IsVerticalTabOrientation )
						state |= (int)UltraTabControlStates.VerticalTabOrientation;

					// Row flags are computed only for multi-row layouts that are displayed.
					// Single-row layouts never report Row1 or LastRow.
					if ( this.IsMultiRow )
					{
						state |= (int)UltraTabControlStates.MultipleTabRows;

						// tabs row/col
						//
						if ( null != tab )
						{
							// Row numbers are 1-based. With a single row, the selected tab's row
							// is both 1 and TabRowCount, so Row1 and LastRow are both set.
							int itemRowNumber = this.TabManager.GetTabItemRowNumber( tab );

							if ( 1 == itemRowNumber )
								state |= (int)UltraTabControlStates.Row1;

							if ( itemRowNumber == this.TabManager.TabRowCount )
								state |= (int)UltraTabControlStates.LastRow;
						}
					}
				}

				if ( this.StyleResolved == UltraTabControlStyle.Wizard )
					state |= (int)UltraTabControlStates.Wizard;

				return (UltraTabControlStates)state;
			}
		}

		#endregion // CurrentState

		#region EventManager

		/// <summary>
		/// Returns the object used to manage control events.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTabControlEventManager EventManager
		{
			get
			{
				// Created lazily on first access and kept for the life of the control.
				if ( this.eventManager == null )
					this.eventManager = new UltraTabControlEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region FirstDisplayedTab

		/// <summary>
		/// Returns the first displayed tab.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab FirstDisplayedTab
		{
			get
			{
				// The as-cast yields null when there is no first displayed item or when that item
				// is not an UltraTab.
				return this.TabManager.FirstDisplayedTabItem as UltraTab;
			}
		}

		#endregion // FirstDisplayedTab

		#region HotTrack

		/// <summary>
		/// Indicates whether the tabs highlight when the mouse moves over them.
		/// </summary>
		/// <remarks>		
		/// <p class="body">
		/// Use the <see cref="UltraTabControlBase.HotTrackAppearance"/> property 
		/// to specify an Appearance object that defines the formatting attributes to apply when a
		/// tab is "hot", meaning when the mouse is hovering over it.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraTabControlBase.HotTrackAppearance"/>
		/// <seealso cref="UltraTabControlBase.HotTrack"/>
		[Browsable( false )]
		[Obsolete("The property has been deprecated. Use the UseHotTracking property instead", false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_HotTrack")]
		[Shared.LocalizedCategory("LC_Appearance")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool HotTrack
		{
			get
			{
				// Default maps to false here. Setting the property back therefore never yields
				// Default, only True or False.
				return DefaultableBoolean.True == this.UseHotTracking;
			}
			set
			{
				// Routed through UseHotTracking, so validation and both change notifications
				// happen there.
				this.UseHotTracking = value ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		#endregion // HotTrack

		#region UseHotTracking

		/// <summary>
		/// Indicates whether the tabs highlight when the mouse moves over them.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <see cref="UltraTabControlBase.HotTrackAppearance"/> property 
		/// to specify an Appearance object that defines the formatting attributes to apply when a
		/// tab is "hot", meaning when the mouse is hovering over it.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraTabControlBase.HotTrackAppearance"/>
		/// <seealso cref="UltraTabControlBase.HotTrack"/>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_UseHotTracking")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UseHotTracking
		{
			get
			{
				return this.useHotTracking;
			}
			set
			{
				// Assigning the current value skips validation and notification.
				if ( this.useHotTracking != value )
				{
					if ( !Enum.IsDefined(typeof(DefaultableBoolean), value ) )
						throw new InvalidEnumArgumentException( "UseHotTracking", (int)value, typeof(DefaultableBoolean) );

					this.useHotTracking = value;

					// Both ids are raised so that listeners of the obsolete HotTrack property also
					// see the change.
					this.NotifyPropChange( UltraTabControlPropertyId.UseHotTracking );
					this.NotifyPropChange( UltraTabControlPropertyId.HotTrack );
				}
			}
		}

		/// <summary>
		/// Returns true if the UseHotTracking value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeUseHotTracking()
		{
			// Default is the unset state and is not written by the designer.
			return DefaultableBoolean.Default != this.useHotTracking;
		}

		/// <summary>
		/// Resets the <see cref="UltraTabControlBase.UseHotTracking"/> property to it's default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseHotTracking()
		{
			this.UseHotTracking = DefaultableBoolean.Default;
		}

		#endregion // UseHotTracking

		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the Appearance object that defines 
		/// the formatting characteristics that the tabs will assume when moused over, depending on the setting of the <see cref="UltraTabControlBase.UseHotTracking"/> property.
		/// When a non-null Appearance object is assigned to this property, a copy of the object is created. Use the <see cref="HasHotTrackAppearance"/> property to
		/// determine whether the property has been set to anything or to reset the property to it's original empty state.
		/// </summary>
		/// <example>
		///  Setting appearance properties directly off of the UltraTabControlBase.HotTrackAppearance object :
		/// <code>
		///  this.ultraTabControl1.HotTrackAppearance.ForeColor = Color.Blue;
		/// </code></example>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasHotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]	
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_HotTrackAppearance")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearance
		{
			// Same lazy pattern as CloseButtonAppearance: the holder is created and hooked up on
			// first read, and its collection is refreshed on every read.
			get 
			{
				// if no holder has been created, do it now
				//
				if ( this.hotTrackAppearanceHolder == null )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// make sure the collection info is current
				//
				this.hotTrackAppearanceHolder.Collection = this.Appearances;

				// just return the appearance. don't create one
				//
				return this.hotTrackAppearanceHolder.Appearance;
			}
			set 
			{
				// Skipped only when the same appearance instance is already held.
				if ( null == this.hotTrackAppearanceHolder || !this.hotTrackAppearanceHolder.HasAppearance
					|| value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// Collection is assigned before Appearance, for the same reason as in the
					// other appearance setters.
					this.hotTrackAppearanceHolder.Collection = this.Appearances;
					this.hotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="HotTrackAppearance"/> property has been set (i.e. the <see cref="HotTrackAppearance"/> is a non-null reference).
		/// Returns false if the object has a null reference.
		/// </summary>
		/// <remarks>
		/// The <see cref="HasHotTrackAppearance"/> allows accessing the <see cref="HotTrackAppearance"/> property without causing it to create a new AppearanceBase object.
		/// </remarks>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get { return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="HotTrackAppearance"/> needs to be serialized
		/// </summary>
		/// <returns>True if the <see cref="HotTrackAppearance"/> need to be serialized</returns>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance ? this.hotTrackAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> property to its default values.
		/// </summary>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="UltraTabControlBase.HotTrackAppearance"/>
		/// <seealso cref="HasHotTrackAppearance"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			// No notification when no appearance was set.
			if ( this.HasHotTrackAppearance )
			{				
				this.hotTrackAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance );   
			}
		}
		#endregion //HotTrackAppearance

		#region HotTrackCloseButtonAppearance

		/// <summary>
		/// Returns or sets the Appearance object that defines the appearance of the button that closes the tab pane when the mouse is over the button.
		/// When a non-null Appearance object is assigned to this property, a copy of the object is created. Use the <see cref="HasHotTrackCloseButtonAppearance"/> property to
		/// determine whether the property has been set to anything or to reset the property to it's original empty state.
		/// </summary>
		/// <example>
		///  Setting appearance properties directly off of the UltraTabControlBase.HotTrackCloseButtonAppearance object :
		/// <code>
		///  this.ultraTabControl1.HotTrackCloseButtonAppearance.ForeColor = Color.Blue;
		/// </code></example>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasHotTrackCloseButtonAppearance"/>
		/// <seealso cref="ResetHotTrackCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_HotTrackCloseButtonAppearance")]
		[Shared.LocalizedCategory("LC_Appearance")]		
		public AppearanceBase HotTrackCloseButtonAppearance
		{
			// The holder is created and hooked up on first read, and its collection is refreshed
			// on every read.
			get 
			{
				// if no holder has been created, do it now
				//
				if ( this.hotTrackCloseButtonAppearanceHolder == null )
				{
					this.hotTrackCloseButtonAppearanceHolder = new AppearanceHolder();
					this.hotTrackCloseButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );					
				}

				// make sure the collection info is current
				//
				this.hotTrackCloseButtonAppearanceHolder.Collection = this.Appearances;

				// just return the appearance. don't create one
				//
				return this.hotTrackCloseButtonAppearanceHolder.Appearance;
			}
			set 
			{
				// Skipped only when the same appearance instance is already held.
				if ( null == this.hotTrackCloseButtonAppearanceHolder || !this.hotTrackCloseButtonAppearanceHolder.HasAppearance
					|| value != this.hotTrackCloseButtonAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackCloseButtonAppearanceHolder )
					{
						this.hotTrackCloseButtonAppearanceHolder = new AppearanceHolder();
						this.hotTrackCloseButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.hotTrackCloseButtonAppearanceHolder.Collection = this.Appearances;
					this.hotTrackCloseButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.HotTrackCloseButtonAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="HotTrackCloseButtonAppearance"/> property has been set (i.e. the <see cref="HotTrackCloseButtonAppearance"/> is a non-null reference).
		/// Returns false if the object has a null reference.
		/// </summary>
		/// <remarks>
		/// The <see cref="HasHotTrackCloseButtonAppearance"/> allows accessing the <see cref="HotTrackCloseButtonAppearance"/> property without causing it to create a new AppearanceBase object.
		/// </remarks>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HotTrackCloseButtonAppearance"/>
		/// <seealso cref="ResetHotTrackCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackCloseButtonAppearance
		{
			get { return null != this.hotTrackCloseButtonAppearanceHolder && this.hotTrackCloseButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="HotTrackCloseButtonAppearance"/> needs to be serialized
		/// </summary>
		/// <returns>True if the <see cref="HotTrackCloseButtonAppearance"/> need to be serialized</returns>
		protected bool ShouldSerializeHotTrackCloseButtonAppearance()
		{
			return this.HasHotTrackCloseButtonAppearance ? this.hotTrackCloseButtonAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="HotTrackCloseButtonAppearance"/> property to its default values.
		/// </summary>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HotTrackCloseButtonAppearance"/>
		/// <seealso cref="HasHotTrackCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackCloseButtonAppearance()
		{
			// No notification when no appearance was set.
			if ( this.HasHotTrackCloseButtonAppearance )
			{				
				this.hotTrackCloseButtonAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.HotTrackCloseButtonAppearance );   
			}
		}


		#endregion //HotTrackCloseButtonAppearance

		#region HotTrackedTab

		/// <summary>
		/// Returns the tab the mouse is currently over.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab HotTrackedTab
		{
			get
			{
				// The as-cast yields null when no tab is under the mouse or when the hot item is
				// not an UltraTab.
				return this.TabManager.HotTrackTabItem as UltraTab;
			}
		}
		#endregion // HotTrackedTab

		#region ImageList

		/// <summary>
		/// Returns or sets a reference to an ImageList control that contains images to be used for the tabs (if the tab's picture is a numeric value representing an image's index position).
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_ImageList")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public ImageList ImageList
		{
			get
			{ 
				return this.imageList; 
			}
			set
			{
				// Reference comparison. Assigning the same ImageList raises no notification.
				if ( value != this.imageList )
				{
					this.imageList = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.ImageList );
				}
			}
		}

		/// <summary>
		/// Returns true if we need to serialize image list property.
		/// </summary>
		protected bool ShouldSerializeImageList()
		{
			// Any non-null list is written by the designer.
			return null != this.imageList;
		}

		/// <summary>
		/// Resets the ImageList property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageList()
		{
			if ( this.imageList != null )
			{
				// Writes the field directly instead of using the setter, with the same effect of
				// one notification only when a list was set.
				this.imageList = null;					
				this.NotifyPropChange( UltraTabControlPropertyId.ImageList );
			}
		}

		#endregion // ImageList

		#region ImageSize

		/// <summary>
		/// Indicates the size of images set through the <see cref="ImageList"/> property. 
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_ImageSize")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size ImageSize
		{ 
			get
			{
				return this.imageSize;
			}
			set
			{
				// Compares width and height by value. For example, 16x16 to 16x16 raises nothing.
				if ( !value.Equals( this.imageSize ) )
				{
					this.imageSize = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.ImageSize );
				}
			}
		}

		/// <summary>
		/// Returns true if the image size is something other than the default size
		/// </summary>
		protected bool ShouldSerializeImageSize()
		{
			// Must compare with the same DefaultImageSize that ResetImageSize uses, or reset
			// values would still be serialized.
			return false == this.imageSize.Equals( DefaultImageSize );
		}

		/// <summary>
		/// Resets the image size to the default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageSize()
		{
			this.ImageSize = DefaultImageSize;
		}

		#endregion // ImageSize

		#region ImageTransparentColor

		/// <summary>
		/// Indicates the transparent color when using images set through the <see cref="ImageList"/> property. 
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_ImageTransparentColor")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public System.Drawing.Color ImageTransparentColor
		{ 
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				if ( !value.Equals( this.imageTransparentColor ) )
				{
					this.imageTransparentColor = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Returns true if the image transparent color is something other than Color.Transparent
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			// Color.Equals also compares the name state, so a color built from the same ARGB as
			// Transparent may still count as different and be serialized.
			return false == this.imageTransparentColor.Equals( System.Drawing.Color.Transparent );
		}

		/// <summary>
		/// Resets the image transparent color to the default value of Color.Transparent
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = System.Drawing.Color.Transparent;
		}

		#endregion // ImageTransparentColor

		#region InitialSelectedTab

		/// <summary>
		/// Specifies a tab to select at runtime.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Setting this property at design-time causes the corresponding tab to be selected as soon as the control is shown at runtime.
		/// </p>
		/// <p class="note"><b>Note:</b> If the <b>TabCollection</b> is bound
		/// then InitialSelectedTab is set to null.
		/// </p>
		/// </remarks>
		[Editor(typeof(Infragistics.Win.UltraWinTabControl.Design.SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_InitialSelectedTab")]
		[Shared.LocalizedCategory("LC_Misc")]
		[DesignOnly(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[DefaultValue(null)]
		public UltraTab InitialSelectedTab
		{
			get
			{
				// When the tabs are bound, the stored tab is cleared on every read, so a bound
				// control always returns null.
				if (this.IsBound)
				{
					this.initialSelectedTab = null;
				}
                return this.initialSelectedTab;
			}
			set
			{
				// Only the designer may set this. Any runtime assignment throws, even an
				// assignment of null.
				if ( this.DesignMode == false )
					throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_4"));

				this.initialSelectedTab = value;
			}
		}

		#endregion // InitialSelectedTab

		#region InterRowSpacing

		/// <summary>
		/// Specifies the amount of vertical space between tab rows.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When multiple tabs rows are displayed, this property specifies the amount of vertical space in pixels between the rows.
		/// </p>
		/// </remarks>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_InterRowSpacing")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public DefaultableInteger InterRowSpacing
		{
			get
			{ 
				return this.interRowSpacing; 
			}
			set
			{
				// DefaultableInteger carries a Default state separate from any pixel count. The
				// default spacing is resolved elsewhere.
				if ( value != this.interRowSpacing )
				{
					this.interRowSpacing = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.InterRowSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the property is non-default
		/// </summary>
		protected bool ShouldSerializeInterRowSpacing()
		{
			// Only an explicit value is serialized. The Default state is left to the resolved
			// style.
			return false == this.interRowSpacing.IsDefault;
		}

		/// <summary>
		/// Resets the interRowSpacing property to its default value (window style dependent)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetInterRowSpacing()
		{
			this.InterRowSpacing = DefaultableInteger.Default;
		}

		#endregion // InterRowSpacing

		#region InterTabSpacing

		/// <summary>
		/// Gets or sets the amount spacing (in pixels) between the tabs.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_InterTabSpacing")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public DefaultableInteger InterTabSpacing
		{
			get
			{ 
				return this.interTabSpacing; 
			}
			set
			{
				if ( value != this.interTabSpacing )
				{
					this.interTabSpacing = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.InterTabSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the InterTabSpacing needs to be serialized
		/// </summary>
		protected bool ShouldSerializeInterTabSpacing()
		{
			// Only an explicit value is serialized. The Default state is left to the resolved
			// style.
			return false == this.interTabSpacing.IsDefault;
		}

		/// <summary>
		/// Resets the InterTabSpacing to its default values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetInterTabSpacing()
		{
			this.InterTabSpacing = DefaultableInteger.Default;
		}

		#endregion // InterTabSpacing

		#region IsMultiRow

		/// <summary>
		/// Returns true if tab executes multi-row layout.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsMultiRow
		{
			get
			{
				// When tabs are hidden this always reports false, even if a multi-row layout style
				// is set.
				if ( false == this.AreTabsDisplayed )
					return false;

				// Uses the stored layout style field, not a resolved one. Only the four MultiRow
				// styles count as multi-row.
				switch ( this.tabLayoutStyle )
				{
					case UltraWinTabs.TabLayoutStyle.MultiRowAutoSize:
					case UltraWinTabs.TabLayoutStyle.MultiRowFixed:
					case UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit:
					case UltraWinTabs.TabLayoutStyle.MultiRowTabsPerRow:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion // IsMultiRow

		#region KeyActionMappings

		/// <summary>
		/// Provides an accesor to the <see cref="UltraTabControlKeyActionMappingsCollection"/> collection used by the <see cref="UltraTabControlBase"/>
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraTabControlKeyActionMappingsCollection KeyActionMappings 
		{
			get 
			{
				// Created lazily and empty on first access. It is not serialized by the designer.
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new UltraTabControlKeyActionMappingsCollection();

				return this.keyActionMappings;
			}
		}
		#endregion // KeyActionMappings

		#region MaxTabWidth

		/// <summary>
		/// Returns or sets the maximum width (in pixels) that the tabs are allowed to grow to when expanding to fill available space in the tab area.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_MaxTabWidth")]
		[Shared.LocalizedCategory("LC_Behavior")]
		[System.ComponentModel.DefaultValue(0)]
		public int MaxTabWidth
		{
			get
			{ 
				return this.maxTabWidth;
			}
			set
			{
				if ( value != this.maxTabWidth )
				{
					// Zero is allowed and is the declared default. Only negative widths are
					// rejected.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.maxTabWidth = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.MaxTabWidth );
				}
			}
		}

		#endregion // MaxTabWidth

		#region MaxVisibleTabRows

		/// <summary>
		/// Indicates the maximum number of tab rows before the additional rows are clipped.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_MaxVisibleTabRows")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public int MaxVisibleTabRows
		{
			get
			{ 
				return this.maxVisibleTabRows; 
			}
			set
			{
				if ( value != this.maxVisibleTabRows )
				{
					// At least one row must stay visible, so 0 and negatives throw.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( );

					this.maxVisibleTabRows = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.MaxVisibleTabRows );
				}
			}
		}

		/// <summary>
		/// Returns true if the MaxVisibleTabRows property is non-default
		/// </summary>
		protected bool ShouldSerializeMaxVisibleTabRows()
		{
			// The default of 3 is hardcoded here and in ResetMaxVisibleTabRows. Both must change
			// together.
			return false == ( this.maxVisibleTabRows == 3 );
		}

		/// <summary>
		/// Resets the MaxVisibleTabRows property to its default value (3)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxVisibleTabRows()
		{
			this.MaxVisibleTabRows = 3;
		}

		#endregion // MaxVisibleTabRows

		#region MinTabWidth

		/// <summary>
		/// Indicates the minimum width (in pixels) that the tabs can shrink to when not all of the tabs will fit in the available space in the tabarea.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_MinTabWidth")]
		[Shared.LocalizedCategory("LC_Behavior")]
		[System.ComponentModel.DefaultValue(40)]
		public int MinTabWidth
		{
			get
			{ 
				return this.minTabWidth;
			}
			set
			{
				if ( value != this.minTabWidth )
				{
					// Zero is allowed. Negative widths throw. This is not checked against
					// MaxTabWidth.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.minTabWidth = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.MinTabWidth );
				}
			}
		}

		#endregion // MinTabWidth

		#region NavigationStyle

		/// <summary>
		/// Returns or sets a setting that determines how tab selection changes.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_NavigationStyle")]
		[Shared.LocalizedCategory("LC_Behavior")]
		public NavigationStyle NavigationStyle
		{
			get
			{ 
				return this.navigationStyle; 
			}
			set
			{
				if ( value != this.navigationStyle )
				{
					// Rejects undefined enum values, for example a cast integer.
					if ( !Enum.IsDefined(typeof( NavigationStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( NavigationStyle ) );
	
					this.navigationStyle = value;										
					this.NotifyPropChange( UltraTabControlPropertyId.NavigationStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the NavigationStyle value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationStyle()
		{
			// Reads through the property. This is equivalent to reading the field, because the
			// getter has no logic.
			return this.NavigationStyle != Infragistics.Win.UltraWinTabControl.NavigationStyle.Default;
		}

		/// <summary>
		/// Resets the NavigationStyle property to it's default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNavigationStyle()
		{
			this.NavigationStyle = Infragistics.Win.UltraWinTabControl.NavigationStyle.Default;
		}

		#endregion // NavigationStyle

		#region MultiRowSelectionStyle

		/// <summary>
		/// Determines the selectable tabs after a user click on tabs. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraWinTabs.TabLayoutStyle"/>
		/// </remarks>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_MultiRowSelectionStyle")]
		[Shared.LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle MultiRowSelectionStyle
		{
			get
			{
				return this.multiRowSelectionStyle;
			}
			set
			{
				if ( this.multiRowSelectionStyle != value )
				{
					// Rejects undefined enum values, for example a cast integer.
					if ( !Enum.IsDefined(typeof( UltraWinTabs.MultiRowSelectionStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.MultiRowSelectionStyle ) );

					this.multiRowSelectionStyle = value;									
					this.NotifyPropChange( UltraTabControlPropertyId.MultiRowSelectionStyle );
				}
			}
		}


		/// <summary>
		/// Returns true if the MultiRowSelectionStyle value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeMultiRowSelectionStyle()
		{
			// DefaultForStyle is the unset state, and the style chooses the actual behavior.
			return false == ( this.multiRowSelectionStyle == Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.DefaultForStyle );
		}

		/// <summary>
		/// Resets the MultiRowSelectionStyle property to it's default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMultiRowSelectionStyle()
		{
			this.MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.DefaultForStyle;
		}

		#endregion // MultiRowSelectionStyle

		#region PressedCloseButtonAppearance

		/// <summary>
		/// Returns or sets the Appearance object that defines the appearance of the button that closes the tab pane when the button is pressed.
		/// When a non-null Appearance object is assigned to this property, a copy of the object is created. Use the <see cref="HasPressedCloseButtonAppearance"/> property to
		/// determine whether the property has been set to anything or to reset the property to it's original empty state.
		/// </summary>
		/// <example>
		///  Setting appearance properties directly off of the UltraTabControlBase.PressedCloseButtonAppearance object :
		/// <code>
		///  this.ultraTabControl1.PressedCloseButtonAppearance.ForeColor = Color.Blue;
		/// </code></example>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasPressedCloseButtonAppearance"/>
		/// <seealso cref="ResetPressedCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_PressedCloseButtonAppearance")]
		[Shared.LocalizedCategory("LC_Appearance")]		
		public AppearanceBase PressedCloseButtonAppearance
		{
			// The holder is created and hooked up on first read, and its collection is refreshed
			// on every read.
			get 
			{
				// if no holder has been created, do it now
				//
				if ( this.pressedCloseButtonAppearanceHolder == null )
				{
					this.pressedCloseButtonAppearanceHolder = new AppearanceHolder();
					this.pressedCloseButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );					
				}

				// make sure the collection info is current
				//
				this.pressedCloseButtonAppearanceHolder.Collection = this.Appearances;

				// just return the appearance. don't create one
				//
				return this.pressedCloseButtonAppearanceHolder.Appearance;
			}
			set 
			{
				// Skipped only when the same appearance instance is already held.
				if ( null == this.pressedCloseButtonAppearanceHolder || !this.pressedCloseButtonAppearanceHolder.HasAppearance
					|| value != this.pressedCloseButtonAppearanceHolder.Appearance )
				{
					if ( null == this.pressedCloseButtonAppearanceHolder )
					{
						this.pressedCloseButtonAppearanceHolder = new AppearanceHolder();
						this.pressedCloseButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.pressedCloseButtonAppearanceHolder.Collection = this.Appearances;
					this.pressedCloseButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.PressedCloseButtonAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="PressedCloseButtonAppearance"/> property has been set (i.e. the <see cref="PressedCloseButtonAppearance"/> is a non-null reference).
		/// Returns false if the object has a null reference.
		/// </summary>
		/// <remarks>
		/// The <see cref="HasPressedCloseButtonAppearance"/> allows accessing the <see cref="PressedCloseButtonAppearance"/> property without causing it to create a new AppearanceBase object.
		/// </remarks>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="PressedCloseButtonAppearance"/>
		/// <seealso cref="ResetPressedCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedCloseButtonAppearance
		{
			get { return null != this.pressedCloseButtonAppearanceHolder && this.pressedCloseButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="PressedCloseButtonAppearance"/> needs to be serialized
		/// </summary>
		/// <returns>True if the <see cref="PressedCloseButtonAppearance"/> need to be serialized</returns>
		protected bool ShouldSerializePressedCloseButtonAppearance()
		{
			return this.HasPressedCloseButtonAppearance ? this.pressedCloseButtonAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="PressedCloseButtonAppearance"/> property to its default values.
		/// </summary>
		/// <seealso cref="UltraWinTabs.TabCloseButtonLocation"/>
		/// <seealso cref="CloseButtonLocation"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="PressedCloseButtonAppearance"/>
		/// <seealso cref="HasPressedCloseButtonAppearance"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedCloseButtonAppearance()
		{
			// No notification when no appearance was set.
			if ( this.HasPressedCloseButtonAppearance )
			{				
				this.pressedCloseButtonAppearanceHolder.Reset();

				this.NotifyPropChange( UltraTabControlPropertyId.PressedCloseButtonAppearance );   
			}
		}

		#endregion //PressedCloseButtonAppearance

		#region ScaleImages

		/// <summary>
		/// Indicates when the tab control should scale images that are out of bounds of the tabs.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_ScaleImages")]
		[Shared.LocalizedCategory("LC_Behavior")]
		public ScaleImage ScaleImages
		{
			get
			{ 
				return this.scaleImages;
			}
			set
			{
				if ( value != this.scaleImages )
				{
					// Rejects undefined enum values, for example a cast integer.
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( ScaleImage ) );

					this.scaleImages = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.ScaleImages );
				}
			}
		}

		/// <summary>
		/// Returns true if the ScaleImages property is non-default
		/// </summary>
		protected bool ShouldSerializeScaleImages()
		{
			// Always is the default. The same value must stay in ResetScaleImages.
			return false == ( this.scaleImages == ScaleImage.Always );
		}

		/// <summary>
		/// Resets the ScaleImages property to its default value (Always)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScaleImages()
		{
			this.ScaleImages = ScaleImage.Always;
		}

		#endregion // ScaleImages

		#region ScrollArrowStyle

		/// <summary>
		/// Indicates the type of arrows used to provide tab scrolling functionality.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_ScrollArrowStyle")]
		[Shared.LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.UltraWinTabs.ScrollArrowStyle ScrollArrowStyle
		{
			get
			{ 
				return this.scrollArrowStyle; 
			}
			set
			{
				if ( value != this.scrollArrowStyle )
				{
					// Rejects undefined enum values, for example a cast integer.
					if ( !Enum.IsDefined(typeof( UltraWinTabs.ScrollArrowStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.ScrollArrowStyle ) );

					this.scrollArrowStyle = value;										
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollArrowStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the ScrollArrowStyle property is non-default
		/// </summary>
		protected bool ShouldSerializeScrollArrowStyle()
		{
			// Default means the arrows follow the active style, so it is not serialized.
			return false == ( this.scrollArrowStyle == Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Default );
		}

		/// <summary>
		/// Resets the scroll arrow style property to it's default value (Windows Style dependent)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollArrowStyle()
		{
			this.ScrollArrowStyle = Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Default;
		}

		#endregion // ScrollArrowStyle

		#region ScrollButtonAppearance

		/// <summary>
		/// Returns or sets the Appearance object that defines 
		/// the formatting characteristics that the scroll buttons will assume.
		/// When a non-null Appearance object is assigned to this property, a copy of the object is created. Use the <see cref="HasScrollButtonAppearance"/> property to
		/// determine whether the property has been set to anything or to reset the property to it's original empty state.
		/// </summary>
		/// <example>
		///  Setting appearance properties directly off of the UltraTabControlBase.ScrollButtonAppearance object :
		/// <code>
		///  this.ultraTabControl1.ScrollButtonAppearance.ForeColor = Color.Blue;
		/// </code></example>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasScrollButtonAppearance"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Shared.LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance")]
		[Shared.LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollButtonAppearance
		{
			// The holder is created and hooked up on first read, and its collection is refreshed
			// on every read.
			get 
			{
				// if no holder has been created, do it now
				//
				if ( this.scrollButtonAppearanceHolder == null )
				{
					this.scrollButtonAppearanceHolder = new AppearanceHolder();
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );					
				}

				// make sure the collection info is current
				//
				this.scrollButtonAppearanceHolder.Collection = this.Appearances;

				// just return the appearance. don't create one
				//
				return this.scrollButtonAppearanceHolder.Appearance;
			}
			set 
			{
				// Skipped only when the same appearance instance is already held.
				if ( null == this.scrollButtonAppearanceHolder || !this.scrollButtonAppearanceHolder.HasAppearance
					|| value != this.scrollButtonAppearanceHolder.Appearance )
				{
					if ( null == this.scrollButtonAppearanceHolder )
					{
						this.scrollButtonAppearanceHolder = new AppearanceHolder();
						this.scrollButtonAppearanceHolder.SubObjectPropChanged += new Infragistics.Win.PropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.scrollButtonAppearanceHolder.Collection = this.Appearances;
					this.scrollButtonAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ScrollButtonAppearance"/> property has been set (i.e. the <see cref="ScrollButtonAppearance"/> is a non-null reference).
		/// Returns false if the object has a null reference.
		/// </summary>
		/// <remarks>
		/// The <see cref="HasScrollButtonAppearance"/> allows accessing the <see cref="ScrollButtonAppearance"/> property without causing it to create a new AppearanceBase object.
		/// </remarks>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="ScrollButtonAppearance"/>
		/// <seealso cref="UltraTabsCollection"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ControlContainerTab"/>
		/// <seealso cref="UltraTabSharedControlsPage"/>
		/// <seealso cref="UltraTabControl"/>
		/// <seealso cref="UltraTabStripControl"/>
		/// <seealso cref="UltraTabPageControl"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasScrollButtonAppearance
		{
			get { return null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="ScrollButtonAppearance"/> needs to be serialized
		/// </summary>
		/// <returns>True if the <see cref="ScrollButtonAppearance"/> need to be serialized</returns>
		protected bool ShouldSerializeScrollButtonAppearance()
		{
			// Null-safe. Reports false until an appearance has been set.
			return this.HasScrollButtonAppearance ? this.scrollButtonAppearanceHolder.ShouldSerialize() : false;
		}
		#endregion //ScrollButtonAppearance
	}
}

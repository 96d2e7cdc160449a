using Infragistics.Win.Misc.UltraWinNavigationBar;
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the UI settings for the previous locations header button.
    /// </summary>
	[Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_ClassDescription")]
    [ComVisible(true)]
	public class UltraNavigationBarPreviousLocationsSettings : ButtonAppearancesBase, ISerializable
    {
        #region Private Members

        #region Serialized

		private DefaultableBoolean dropDownButtonVisible;
		/// <summary>
		/// Initial values match the Reset and ShouldSerialize defaults; changing one constant keeps
		/// them in step.
		/// </summary>
		private int maximumDropDownItems = UltraNavigationBarPreviousLocationsSettings.defaultMaximumDropDownItems;
		private int maximumItems = UltraNavigationBarPreviousLocationsSettings.defaultMaximumItems;
		private string dropDownButtonToolTipText = UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;

        #endregion Serialized
		#region Constants

		private const int DROPDOWNLISTAPPEARANCE_INDEX = 0;				
		private const int MY_APPEARANCE_PROPERTY_COUNT = 1;            

		internal const int defaultMaximumDropDownItems	= 14;
		internal const int defaultMaximumItems			= 25;	
		internal const bool defaultDropDownButtonVisible = true;    

		/// <summary>
		/// Resolved once from resources when the type loads, so later culture changes do not alter
		/// the stored default.
		/// </summary>
		internal static readonly string defaultDropDownButtonToolTipText = SR.GetString("UltraNavigationBar_PreviousLocationsDropDownButtonToolTipText");

		#endregion Constants

		#endregion Private Members
			
		#region Constructor

        /// <summary>
        /// Initializes a new instance of the UltraNavigationBarPreviousLocationsSettings class.
        /// </summary>
        /// <param name="owner"></param>
        internal UltraNavigationBarPreviousLocationsSettings(ISubObjectOwner owner)
            : base(owner)
        {
        }

        #endregion Constructor

		#region Base Class Overrides
			
		#region AppearancePropId

		/// <summary>
		/// Maps the base class's normal button appearance to the drop-down button property id used
		/// in change notifications.
		/// </summary>
		internal override NavigationBarPropertyIds AppearancePropId { get { return NavigationBarPropertyIds.DropDownButtonAppearance; } }

		#endregion AppearancePropId
			
		#region HotTrackAppearancePropId

		/// <summary>
		/// Property id reported when the hot-track appearance of the drop-down button changes.
		/// </summary>
		internal override NavigationBarPropertyIds HotTrackAppearancePropId { get { return NavigationBarPropertyIds.DropDownButtonHotTrackAppearance; } }

		#endregion //HotTrackAppearancePropId	
			
		#region PressedAppearancePropId

		/// <summary>
		/// Property id reported when the pressed appearance of the drop-down button changes.
		/// </summary>
		internal override NavigationBarPropertyIds PressedAppearancePropId { get { return NavigationBarPropertyIds.DropDownButtonPressedAppearance; } }

		#endregion //PressedAppearancePropId
			
		#endregion Base Class Overrides

		#region Properties

			#region Public

			#region DropDownButtonVisible

		/// <summary>
		/// Determines whether to show the drop-down list button on the previous locations header.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonVisible")]
		[LocalizedCategory("LC_PreviousLocations")]
		public DefaultableBoolean DropDownButtonVisible
		{
			get { return this.dropDownButtonVisible; }

			set 
			{
				// Notifies only on an actual change, so assigning the same value raises no
				// property change.
				if (value != this.dropDownButtonVisible)
				{
					this.dropDownButtonVisible = value;
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownButtonVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonVisible() { return ( this.dropDownButtonVisible != DefaultableBoolean.Default ); }

		/// <summary>
		/// Resets the DropDownButtonVisible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonVisible() { this.DropDownButtonVisible = DefaultableBoolean.Default; }
			
		#endregion DropDownButtonVisible
			
		#region DropDownButtonVisibleResolved

		/// <summary>
		/// Resolved visibility of the drop-down list button.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DropDownButtonVisibleResolved
		{
			get
			{
				DefaultableBoolean resolved = this.DropDownButtonVisible;

				// Default resolves to visible; only an explicit False hides the button, matching
				// defaultDropDownButtonVisible.
				return resolved != DefaultableBoolean.False;
			}
		}			
			
		#endregion DropDownButtonVisibleResolved

			#region MaximumDropDownItems

		/// <summary>
		/// Determines how many items in the list may be visible. 0 to unlimit.
		/// </summary>
		[LocalizedCategory("LC_PreviousLocations")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_MaximumDropDownItems")]
		public int MaximumDropDownItems
		{
			get 
			{ 
				return this.maximumDropDownItems; 
			}
			set
			{
				if (this.maximumDropDownItems != value)
				{
					this.maximumDropDownItems = value;

					this.NotifyPropChange(NavigationBarPropertyIds.MaximumDropDownItems);
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximumDropDownItems()
		{
			return this.maximumDropDownItems != defaultMaximumDropDownItems;
		}

		/// <summary>
		/// Resets the MaximumDropDownItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumDropDownItems()
		{
			this.MaximumDropDownItems = defaultMaximumDropDownItems;
		}

		internal bool MaximumDropDownItemsLimited
		{
			get
			{
				// Zero means no limit on how many entries the drop-down shows; any other value,
				// including a negative one, counts as limited.
				return this.MaximumDropDownItems != 0;						
			}
		}

			#endregion MaximumDropDownItems

			#region MaximumItems

		/// <summary>
		/// Determines Maximal amount of SelectedItems saved within the list. 0 to unlimit. 
		/// </summary>
		[LocalizedCategory("LC_PreviousLocations")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_MaximumItems")]
		public int MaximumItems
		{
			get
			{
				return this.maximumItems;
			}
			set
			{
				if (this.maximumItems != value)
				{
					this.maximumItems = value;

                    // Lowering the limit trims the existing history right away; the collection is
                    // only asked to verify its size when the control exists and already holds
                    // entries, so setting the value before the control is attached does nothing
                    // more than store it.
                    NavigationBarPreviousLocationsCollection previousLocations = this.Control == null ? null : this.Control.PreviousLocations;
                    if (previousLocations != null && previousLocations.Count > 0)
                        previousLocations.VerifyCollectionSize();

					// Notification happens after trimming so listeners see the collection already
					// matching the new limit.
					this.NotifyPropChange(NavigationBarPropertyIds.MaximumItems);
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximumItems() { return this.maximumItems != defaultMaximumItems; }

		/// <summary>
		/// Resets the MaximumItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumItems() { this.MaximumItems = defaultMaximumItems; }

		internal bool MaximumItemsLimited
		{
			get 
			{ 
				// Zero means the history keeps every entry; any non-zero value counts as limited.
				return this.MaximumItems != 0; 
			}
		}
			
		#endregion MaximumItems

			#region DropDownButtonAppearance

		/// <summary>
		/// The Appearance used by the drop-down list button.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonAppearance")]
		public AppearanceBase DropDownButtonAppearance
		{
			get
			{
				return GetAppearance(BUTTON_APPEARANCE_INDEX);
			}
			set
			{
				bool changed = SetAppearance(BUTTON_APPEARANCE_INDEX, value);

				if ( changed )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}
			
		/// <summary>
		/// Returns true if the DropDownButtonAppearance has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDropDownButtonAppearance
		{
			get 
			{ 
				const int index = BUTTON_APPEARANCE_INDEX;
				return base.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonAppearance()
		{
			const int index = BUTTON_APPEARANCE_INDEX;
			return base.GetShouldSerializeAppearance( index );
		}
		
		/// <summary>
		/// Resets the DropDownButtonAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAppearance()
		{
			const int index = BUTTON_APPEARANCE_INDEX;
			base.ResetAppearance( index );
		}
		#endregion DropDownButtonAppearance

			#region DropDownButtonHotTrackAppearance

		/// <summary>
		/// The Appearance used when the drop-down list button is in HotTrack.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonHotTrackAppearance")]
		public AppearanceBase DropDownButtonHotTrackAppearance
		{
			get
			{
				return GetAppearance(BUTTON_HOTTRACK_APPEARANCE_INDEX);
			}
			set
			{
				bool changed = SetAppearance(BUTTON_HOTTRACK_APPEARANCE_INDEX, value);

				if ( changed )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}
			
		/// <summary>
		/// Returns true if the DropDownButtonHotTrackAppearance has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDropDownButtonHotTrackAppearance
		{
			get 
			{ 
				const int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
				return base.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonHotTrackAppearance()
		{
			const int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
			return base.GetShouldSerializeAppearance( index );
		}
		
		/// <summary>
		/// Resets the DropDownButtonHotTrackAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonHotTrackAppearance()
		{
			const int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
			base.ResetAppearance( index );
		}
		#endregion DropDownButtonHotTrackAppearance

			#region DropDownButtonPressedAppearance

		/// <summary>
		/// The Appearance used when the drop-down list button is Pressed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonPressedAppearance")]
		public AppearanceBase DropDownButtonPressedAppearance
		{
			get
			{
				return GetAppearance(BUTTON_PRESSED_APPEARANCE_INDEX);
			}
			set
			{
				bool changed = SetAppearance(BUTTON_PRESSED_APPEARANCE_INDEX, value);

				if ( changed )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns true if the DropDownButtonPressedAppearance has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDropDownButtonPressedAppearance
		{
			get 
			{ 
				const int index = BUTTON_PRESSED_APPEARANCE_INDEX;
				return base.GetHasAppearance( index );
			}
		}
			
		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonPressedAppearance()
		{
			const int index = BUTTON_PRESSED_APPEARANCE_INDEX;
			return base.GetShouldSerializeAppearance( index );
		}
		
		/// <summary>
		/// Resets the DropDownButtonPressedAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonPressedAppearance()
		{
			const int index = BUTTON_PRESSED_APPEARANCE_INDEX;
			base.ResetAppearance( index );
		}
			#endregion DropDownButtonPressedAppearance

			#region DropDownListAppearance 

		/// <summary>
		/// The Appearance used by the drop-down list.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownListAppearance")]
		public AppearanceBase DropDownListAppearance
		{
			get
			{
				// Index equals the base class's appearance count, i.e. the extra slot this class
				// adds on top of the button appearances; a subclass adding its own slots must
				// start after AppearancePropertyCount of this class, not the base.
				int index = base.AppearancePropertyCount;
				return base.GetAppearance( index );
			}
			set
			{
				int index = base.AppearancePropertyCount;
				bool changed = SetAppearance( index, value );

				if ( changed )
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownListAppearance );
			}
		}

		/// <summary>
		/// Returns true if the DropDownListAppearance has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDropDownListAppearance
		{
			get 
			{ 
				int index = base.AppearancePropertyCount;
				return  base.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListAppearance()
		{
			int index = base.AppearancePropertyCount;
			return base.GetShouldSerializeAppearance( index );
		}
		
		/// <summary>
		/// Resets the DropDownListAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAppearance()
		{
			int index = base.AppearancePropertyCount;
			base.ResetAppearance( index );
		}

		#endregion DropDownListAppearance

			#region AppearancePropertyCount
		protected internal override int AppearancePropertyCount 
		{ 
			// Adds one slot (MY_APPEARANCE_PROPERTY_COUNT) for the drop-down list appearance; for
			// example, if the base reports 3 button slots this returns 4 and the list appearance
			// sits at index 3.
			get { return base.AppearancePropertyCount + UltraNavigationBarPreviousLocationsSettings.MY_APPEARANCE_PROPERTY_COUNT; } 
		}
			#endregion AppearancePropertyCount

			#region DropDownButtonToolTipText
		/// <summary>
		/// Determines the ToolTip text of the drop-down list button.
		/// </summary>	
		[LocalizedCategory("LC_PreviousLocations")]
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonToolTipText")]
		public string DropDownButtonToolTipText
		{
			get
			{
				// A null text is reported as an empty string so callers never receive null, while
				// the field keeps null so it still compares unequal to the default for
				// serialization.
				return this.dropDownButtonToolTipText != null ? this.dropDownButtonToolTipText : string.Empty;
			}
			set
			{
				if (value != this.dropDownButtonToolTipText)
				{
					this.dropDownButtonToolTipText = value;
					this.NotifyPropChange(NavigationBarPropertyIds.DropDownButtonToolTipText);
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonToolTipText() 
		{ 
			// Compares against the localized default string; text equal to the default in the
			// current culture is not saved, so a restored form shows the default text of whatever
			// culture loads it.
			return this.dropDownButtonToolTipText != defaultDropDownButtonToolTipText; 
		}

		/// <summary>
		/// Resets the DropDownButtonToolTipText property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonToolTipText() { this.DropDownButtonToolTipText = defaultDropDownButtonToolTipText; }

			#endregion // DropDownButtonToolTipText

			#region HasDropDownButtonToolTipText

		internal bool HasDropDownButtonToolTipText
		{
			// True only when the text differs from the default, so this means the tooltip text was
			// customized rather than that any text exists.
			get {return this.ShouldSerializeDropDownButtonToolTipText();}
		}

			#endregion //HasDropDownButtonToolTipText

			#endregion Public

		#endregion Properties

		#region Methods

			#region Public

		/// <summary>
		/// Called when sub properties have changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// call the base class event
			//
			base.OnSubObjectPropChanged(propChange);

			NavigationBarPropertyIds  id = NavigationBarPropertyIds.Undefined;

			// Appearance was changed
			// 
			int index = base.AppearancePropertyCount;
			// Only the drop-down list slot is checked here; button appearance changes are handled
			// by the base call above. The null checks cover the case where no appearance has been
			// created yet.
			if ( this.appearanceHolder != null && 
				this.appearanceHolder[index] != null && 
				propChange.Source == this.appearanceHolder[index].RootAppearance )
				id = NavigationBarPropertyIds.DropDownListAppearance;

			// Nothing is forwarded when the change came from a source other than the list
			// appearance, avoiding a duplicate notification after the base class has handled it.
			if ( id != NavigationBarPropertyIds.Undefined )
				this.NotifyPropChange( id, propChange );
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}

		/// <summary>
		/// Resets the state of the object
		/// </summary>
		public void Reset()
		{
			// ResetHelper resets the button appearances handled by the base; the calls after it
			// reset the members this class adds.
			this.ResetHelper();
			this.ResetDropDownButtonToolTipText(); 
			this.ResetDropDownButtonVisible();
			this.ResetDropDownListAppearance();
			this.ResetMaximumDropDownItems(); 
			this.ResetMaximumItems();
		}
		
		/// <summary>
		/// Returns true if any of the properties have values which should cause serialization.
		/// </summary>
		/// <returns>True if properties should be serialized.</returns>
		public bool ShouldSerialize()
		{
			// Serialization is needed if either the base button appearances or any member added
			// here differs from its default.
			return	this.ShouldSerializeHelper() ||
					this.ShouldSerializeDropDownButtonToolTipText() ||
					this.ShouldSerializeDropDownButtonVisible() ||
					this.ShouldSerializeMaximumDropDownItems() ||
					this.ShouldSerializeMaximumItems() ||
					this.ShouldSerializeDropDownListAppearance();
		}

			#endregion // Public

			#region Private

			#region Serialization Code

		#region ISerializable.GetObjectData Implementation

		/// <summary>
		/// ISerializable.GetObjectData implementation
		/// </summary>
		/// <param name="info">The SerializationInfo </param>
		/// <param name="context">The StreamingContext</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags= System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base data is written first, then only the members that differ from their defaults,
			// keyed by the names the deserialization constructor matches; renaming a key breaks
			// loading of saved settings.
			this.GetObjectDataHelper(info, context);

			int index = base.AppearancePropertyCount;

			if ( this.ShouldSerializeDropDownListAppearance() )
				Utils.SerializeProperty( info, "DropDownListAppearance", this.appearanceHolder[index] );

			if( this.ShouldSerializeDropDownButtonToolTipText() )
				Utils.SerializeProperty( info, "DropDownButtonToolTipText", this.dropDownButtonToolTipText );

			if ( this.ShouldSerializeDropDownButtonVisible() )
				Utils.SerializeProperty( info, "DropDownButtonVisible", this.dropDownButtonVisible );

			if ( this.ShouldSerializeMaximumDropDownItems() )
				Utils.SerializeProperty( info, "MaximumDropDownItems", this.maximumDropDownItems );

			if ( this.ShouldSerializeMaximumItems() )
				Utils.SerializeProperty( info, "MaximumItems", this.maximumItems );

		}

		#endregion // ISerializable.GetObjectData Implementation

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization constructor. 
		/// </summary>
		/// <param name="info">SerializationInfo </param>
		/// <param name="context">StreamingContext</param>
		protected UltraNavigationBarPreviousLocationsSettings (SerializationInfo info, StreamingContext context)
			: base( info, context )
		{
			// The deserialization constructor does not run field initializers for values missing
			// from the stream in a way callers can rely on here, so the defaults are set
			// explicitly before the entries are read; any property absent from the stream keeps
			// its default.
			this.maximumDropDownItems = UltraNavigationBarPreviousLocationsSettings.defaultMaximumDropDownItems;
			this.maximumItems = UltraNavigationBarPreviousLocationsSettings.defaultMaximumItems;
			this.dropDownButtonToolTipText = UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;

			// parentCount is this class's full count (base slots plus the drop-down list slot), so
			// the holder array created on deserialization is large enough to hold the list
			// appearance at index base.AppearancePropertyCount; sizing it with the base count
			// alone would leave that index out of range.
			int parentCount = this.AppearancePropertyCount;
			// The drop-down list appearance lives in the first slot after the base class's slots,
			// so its index is the base count rather than DROPDOWNLISTAPPEARANCE_INDEX; the same
			// expression is used in every accessor, serializer and reset so they all address one
			// slot.
			int index = base.AppearancePropertyCount;
			

			//		Iterate through the serialization entries. If the SerializationEntry matches the
			//		Name of a SerializedProperty, then use the DeserializeProperty method on the Utils
			//		class to deserialize it.
			//
			foreach( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "DropDownListAppearance":
					{
						// The holder array is created only when a list appearance was stored; the
						// base deserialization may already have created it for button appearances.
						this.CreateAppearanceHolderArray( parentCount );
						this.appearanceHolder[index] = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					}

					case "DropDownButtonToolTipText":
					{
						// The current value, already the default, is passed as the fallback if the
						// entry cannot be converted.
						this.dropDownButtonToolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.dropDownButtonToolTipText );
						break;
					}

					case "DropDownButtonVisible":
					{
						this.dropDownButtonVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.dropDownButtonVisible );
						break;
					}
				
					case "MaximumDropDownItems":
					{
						this.maximumDropDownItems = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumDropDownItems );
						break;
					}

					case "MaximumItems":
					{
						this.maximumItems = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumItems );
						break;
					}
				}
			}
		}

		#endregion // Deserialization Constructor

			#endregion Serialization Code

			#endregion // Private

		#endregion Methods
	}
} // Infragistics.Win.Misc namespace

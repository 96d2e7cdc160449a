/*
 * Defines the root location of a navigation bar and a settings object holding display options for
 * locations. The root location fixes several behaviors: it always reports itself selected and
 * visible, refuses to be hidden, may start with a network prefix, and returns the bar it was last
 * bound to. The settings class appends three appearance slots after its base class's slots, so
 * every slot index is the base count plus a local offset. It validates and stores a text button
 * width, a drop-down item limit, a display style and drop-down button visibility, and raises a
 * property-change notification only on a real change. It also maps changes from its child
 * appearances to its own property ids, and writes and reads its non-default values through
 * ISerializable.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Object that identifies the root location within an UltraNavigationBar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraNavigationBarRootLocation : UltraNavigationBarLocation
	{
		/// <summary>
		/// Bar this root belongs to; set in the constructor, replaceable through InitNavigationBar,
		/// and returned as is by GetNavigationBar.
		/// </summary>
		private UltraNavigationBar navigationBar;

		internal UltraNavigationBarRootLocation(UltraNavigationBar navigationBar)
		{
			this.InitNavigationBar(navigationBar);
		}

		/// <summary>
		/// Rebinds the root to a bar without creating a new instance; passing null makes
		/// GetNavigationBar return null afterwards.
		/// </summary>
		internal void InitNavigationBar(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>
		/// Lets code that checks this flag tell the root apart from ordinary locations.
		/// </summary>
		internal override bool IsRootLocation { get { return true; } }

		/// <summary>
		/// The root always reports itself selected; there is no setter, so selection cannot be
		/// changed here.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsSelected { get { return true; } }

		/// <summary>
		/// Visible is fixed to true: assigning true is silently accepted, while assigning false
		/// throws the localized exception, so the root can never be hidden.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Visible
		{
			get { return true; }
			set
			{
				if (!value)
					throw new Exception(Shared.SR.GetString("UltraNavigationBarLocation_Exception_CannotHideRootLocation"));
			}
		}

		/// <summary>
		/// Key only forwards to the base; the override adds attributes that hide the property from
		/// the designer, browsing and serialization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}

		internal override bool CanStartWithNetworkPrefix
		{
			get
			{
				// Allow the root location to became a network path
				return true;
			}
		}

		/// <summary>
		/// Returns the bar stored by the constructor or the last InitNavigationBar call.
		/// </summary>
		internal override UltraNavigationBar GetNavigationBar()
		{
			return this.navigationBar;
		}
	}

	/// <summary>
	/// A class that encapsulates a number of display related settings used by the UltraNavigationBar control's Location objects.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_ClassDescription")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraNavigationBarLocationSettings
		: UltraNavigationBarButtonAppearances, ISerializable
	{
		// appearance property indices
		private const int ACTIVEAPPEARANCE_INDEX = 0;
		/// <summary>
		/// Offsets are relative to the first slot after the base class's slots; the real index is
		/// base.AppearancePropertyCount plus the offset, e.g. with 4 base slots SelectedAppearance
		/// uses slot 5.
		/// </summary>
		private const int SELECTEDAPPEARANCE_INDEX = 1;
		private const int LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX = 2;
		/// <summary>
		/// Number of slots this class appends; added to the base count in AppearancePropertyCount.
		/// </summary>
		private const int MY_APPEARANCE_PROPERTY_COUNT = 3;

		// other props
		internal const int defaultMaximumDropDownItems = -1;

		/// <summary>
		/// Starts at 0; the setter rejects negatives and only positive values are serialized.
		/// </summary>
		private int maximumTextButtonWidth;
		/// <summary>
		/// Starts at -1, the lowest value the setter accepts.
		/// </summary>
		private int maximumDropDownItems = defaultMaximumDropDownItems;

		/// <summary>
		/// Both enum fields start at default(T); their ShouldSerialize methods compare them against
		/// the Default member.
		/// </summary>
		private TextButtonDisplayStyle textButtonDisplayStyle;
		private DropDownButtonVisible dropDownButtonVisible;

		/// <summary>
		/// Hands the owner to the base class; the Owner it exposes is later asked to dirty text
		/// button metrics and tested for being the root location.
		/// </summary>
		internal UltraNavigationBarLocationSettings(UltraWinNavigationBar.ISubObjectOwner owner) : base(owner) { }

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_ActiveAppearance")]
		[Shared.LocalizedCategoryAttribute("LC_Appearance")]
		public AppearanceBase ActiveAppearance
		{
			get
			{
				// Reads base.AppearancePropertyCount, not the overridden one, so the index lands
				// in this class's slots; the overridden count would point past them.
				int myOffsetPattern = base.AppearancePropertyCount;
				return GetAppearance(myOffsetPattern + ACTIVEAPPEARANCE_INDEX);
			}
			set
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				// A notification is raised only when SetAppearance returns true.
				if (SetAppearance(myOffsetPattern + ACTIVEAPPEARANCE_INDEX, value))
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.ActiveAppearance);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveAppearance
		{
			get
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				int realIndex = myOffsetPattern + ACTIVEAPPEARANCE_INDEX;
				// Same slot index as the ActiveAppearance getter, checked through
				// GetHasAppearance.
				return GetHasAppearance(realIndex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeActiveAppearance()
		{
			int myOffsetPattern = base.AppearancePropertyCount;
			int realIndex = myOffsetPattern + ACTIVEAPPEARANCE_INDEX;
			// Serialization of the slot is decided by the base helper for that index.
			return GetShouldSerializeAppearance(realIndex);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveAppearance()
		{
			int myOffsetPattern = base.AppearancePropertyCount;
			int realIndex = myOffsetPattern + ACTIVEAPPEARANCE_INDEX;
			// Clears the same slot the ActiveAppearance property uses.
			this.ResetAppearance(realIndex);
		}

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_SelectedAppearance")]
		[Shared.LocalizedCategoryAttribute("LC_Appearance")]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				// Same offset scheme as ActiveAppearance, one slot further on.
				return GetAppearance(myOffsetPattern + SELECTEDAPPEARANCE_INDEX);
			}
			set
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				// Notifies with the SelectedAppearance id only when SetAppearance returns true.
				if (SetAppearance(myOffsetPattern + SELECTEDAPPEARANCE_INDEX, value))
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.SelectedAppearance);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				int realIndex = myOffsetPattern + SELECTEDAPPEARANCE_INDEX;
				return GetHasAppearance(realIndex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSelectedAppearance()
		{
			int myOffsetPattern = base.AppearancePropertyCount;
			int realIndex = myOffsetPattern + SELECTEDAPPEARANCE_INDEX;
			return GetShouldSerializeAppearance(realIndex);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedAppearance()
		{
			int myOffsetPattern = base.AppearancePropertyCount;
			int realIndex = myOffsetPattern + SELECTEDAPPEARANCE_INDEX;
			this.ResetAppearance(realIndex);
		}

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_LocationsDropDownListAppearance")]
		[Shared.LocalizedCategoryAttribute("LC_Appearance")]
		public AppearanceBase LocationsDropDownListAppearance
		{
			get
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				// Third and last of this class's slots.
				return GetAppearance(myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX);
			}
			set
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				if (SetAppearance(myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX, value))
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.LocationsDropDownListAppearance);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasLocationsDropDownListAppearance
		{
			get
			{
				int myOffsetPattern = base.AppearancePropertyCount;
				int realIndex = myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;
				return GetHasAppearance(realIndex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeLocationsDropDownListAppearance()
		{
			int myOffsetPattern = base.AppearancePropertyCount;
			int realIndex = myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;
			return GetShouldSerializeAppearance(realIndex);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLocationsDropDownListAppearance()
		{
			int myOffsetPattern = base.AppearancePropertyCount;
			int realIndex = myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;
			this.ResetAppearance(realIndex);
		}

		/// <summary>
		/// Reports base slots plus three, so holder arrays sized from this property have room for
		/// this class's slots; a derived class reading base.AppearancePropertyCount gets this total
		/// as its own offset.
		/// </summary>
		protected internal override int AppearancePropertyCount { get { return base.AppearancePropertyCount + MY_APPEARANCE_PROPERTY_COUNT; } }

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_MaximumTextButtonWidth")]
		[Shared.LocalizedCategoryAttribute("LC_Behavior")]
		public int MaximumTextButtonWidth
		{
			get
			{
				return this.maximumTextButtonWidth;
			}
			set
			{
				// Equal values return before validation, so repeating the current value never
				// throws or notifies.
				if (value != this.maximumTextButtonWidth)
				{
					// Zero is allowed and is the reset value; any negative value throws.
					if (value < 0)
						throw new ArgumentOutOfRangeException();

					this.maximumTextButtonWidth = value;
					// The owner's cached text button metrics are invalidated before listeners are
					// notified.
					this.Owner.DirtyLocationTextButtonMetrics();
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.MaximumTextButtonWidth);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximumTextButtonWidth() { return this.maximumTextButtonWidth > 0; }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumTextButtonWidth() { this.MaximumTextButtonWidth = 0; }

		#region MaximumDropDownItems

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_MaximumDropDownItems")]
		[Shared.LocalizedCategoryAttribute("LC_Behavior")]
		public int MaximumDropDownItems
		{
			get
			{
				return this.maximumDropDownItems;
			}
			set
			{
				if (value != this.maximumDropDownItems)
				{
					// -1 is the floor: -1 and 0 are accepted, -2 throws with the localized
					// message.
					if (value < defaultMaximumDropDownItems)
					{
						throw new ArgumentOutOfRangeException("value", Shared.SR.GetString("UltraNavigationBarLocationSettings_Exception_MaximumDropDownItems"));
					}

					this.maximumDropDownItems = value;
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.MaximumDropDownItems);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximumDropDownItems() { return this.maximumDropDownItems > defaultMaximumDropDownItems; }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumDropDownItems() { this.MaximumDropDownItems = defaultMaximumDropDownItems; }

		#endregion MaximumDropDownItems

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_TextButtonDisplayStyle")]
		[Shared.LocalizedCategoryAttribute("LC_Behavior")]
		public TextButtonDisplayStyle TextButtonDisplayStyle
		{
			get { return this.textButtonDisplayStyle; }
			set
			{
				// Only a different value is stored and notified.
				if (value != this.textButtonDisplayStyle)
				{
					this.textButtonDisplayStyle = value;
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.TextButtonDisplayStyle);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextButtonDisplayStyle() { return this.textButtonDisplayStyle != TextButtonDisplayStyle.Default; }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextButtonDisplayStyle() { this.TextButtonDisplayStyle = TextButtonDisplayStyle.Default; }

		[Shared.LocalizedDescriptionAttribute("UltraNavigationBarLocationSettings_P_DropDownButtonVisible")]
		[Shared.LocalizedCategoryAttribute("LC_Behavior")]
		public DropDownButtonVisible DropDownButtonVisible
		{
			get
			{
				// For a root owner the getter ignores the stored field and always yields Always.
				if (this.Owner as UltraNavigationBarRootLocation != null)
					return DropDownButtonVisible.Always;

				return this.dropDownButtonVisible;
			}
			set
			{
				if (value != this.dropDownButtonVisible)
				{
					// For a root owner only Always may be set; any other value that differs from
					// the stored field throws NotSupportedException, while Always is stored and
					// notified.
					if ((this.Owner as UltraNavigationBarRootLocation != null) &&
						value != DropDownButtonVisible.Always)
					{
						throw new NotSupportedException(Shared.SR.GetString("UltraNavigationBarRootLocation_Exception_CannotSetDropDownButtonVisible"));
					}

					this.dropDownButtonVisible = value;
					this.NotifyPropChange(Infragistics.Win.Misc.NavigationBarPropertyIds.DropDownButtonVisible);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonVisible() { return this.dropDownButtonVisible != DropDownButtonVisible.Default; }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonVisible() { this.DropDownButtonVisible = DropDownButtonVisible.Default; }

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
		{
			// The base handles its own slots first; this method then checks whether the source is
			// the root appearance of one of this class's three slots.
			base.OnSubObjectPropChanged(propChange);

			NavigationBarPropertyIds id = NavigationBarPropertyIds.Undefined;

			int myOffsetPattern = base.AppearancePropertyCount;
			int activeAppearancesIndex = myOffsetPattern + ACTIVEAPPEARANCE_INDEX;
			int selectedAppearancesIndex = myOffsetPattern + SELECTEDAPPEARANCE_INDEX;
			int locationsDropDownListAppearancesIndex = myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;

			// With no holder array no id is found and nothing is forwarded.
			if (this.appearanceHolder != null)
			{
				// Slots are tested in order and the first match wins; empty slots are skipped.
				if (this.appearanceHolder[activeAppearancesIndex] != null &&
					propChange.Source == this.appearanceHolder[activeAppearancesIndex].RootAppearance)
				{
					id = NavigationBarPropertyIds.ActiveAppearance;
				}
				else if (this.appearanceHolder[selectedAppearancesIndex] != null &&
					propChange.Source == this.appearanceHolder[selectedAppearancesIndex].RootAppearance)
				{
					id = NavigationBarPropertyIds.SelectedAppearance;
				}
				else if (this.appearanceHolder[locationsDropDownListAppearancesIndex] != null &&
					propChange.Source == this.appearanceHolder[locationsDropDownListAppearancesIndex].RootAppearance)
				{
					id = NavigationBarPropertyIds.LocationsDropDownListAppearance;
				}
			}

			// Changes from unrelated sources leave id Undefined and are not raised again here;
			// matches are raised with the original change info attached.
			if (id != NavigationBarPropertyIds.Undefined)
				this.NotifyPropChange(id, propChange);
		}
		#endregion //OnSubObjectPropChanged

		#region OnDispose
		/// <summary>
		/// Called from the Dispose method. Lets derived class cleanup any resources being used.
		/// </summary>
		protected override void OnDispose()
		{
			// Adds nothing beyond the base cleanup.
			base.OnDispose();
		}
		#endregion //OnDispose

		#region Other Methods

		#region Reset Methods

		/// <summary>
		/// Resets all properties of the object back to their default values.
		/// </summary>
		public virtual void Reset()
		{
			// ResetHelper runs first, then each local property; resets that go through setters may
			// raise notifications.
			this.ResetHelper();
			this.ResetActiveAppearance();
			this.ResetSelectedAppearance();
			this.ResetLocationsDropDownListAppearance();
			this.ResetMaximumDropDownItems();
			this.ResetMaximumTextButtonWidth();
			this.ResetTag();
			this.ResetDropDownButtonVisible();
			this.ResetTextButtonDisplayStyle();
		}
		#endregion //Reset Methods

		#region ShouldSerialize Methods

		/// <summary>
		/// Returns true if one or more properties have values that need to be serialized.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			// The OR stops at the first property that needs serializing.
			return this.ShouldSerializeHelper() ||
				this.ShouldSerializeActiveAppearance() ||
				this.ShouldSerializeSelectedAppearance() ||
				this.ShouldSerializeLocationsDropDownListAppearance() ||
				this.ShouldSerializeMaximumDropDownItems() ||
				this.ShouldSerializeMaximumTextButtonWidth() ||
				this.ShouldSerializeDropDownButtonVisible() ||
				this.ShouldSerializeTextButtonDisplayStyle() ||
				this.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize Methods

		#region GetObjectData
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Each entry is written only when its ShouldSerialize method agrees, so default values
			// are absent and the deserializing constructor keeps its starting values for them.
			int myOffsetPattern = base.AppearancePropertyCount;
			int activeAppearanceIndex = myOffsetPattern + ACTIVEAPPEARANCE_INDEX;
			int selectedAppearancesIndex = myOffsetPattern + SELECTEDAPPEARANCE_INDEX;
			int locationsDropDownListAppearancesIndex = myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;

			// The AppearanceHolder in the slot is written, not the AppearanceBase the property
			// returns.
			if (this.ShouldSerializeActiveAppearance()) Utils.SerializeProperty(info, "ActiveAppearance", this.appearanceHolder[activeAppearanceIndex]);
			if (this.ShouldSerializeSelectedAppearance()) Utils.SerializeProperty(info, "SelectedAppearance", this.appearanceHolder[selectedAppearancesIndex]);
			if (this.ShouldSerializeLocationsDropDownListAppearance()) Utils.SerializeProperty(info, "LocationsDropDownListAppearance", this.appearanceHolder[locationsDropDownListAppearancesIndex]);
			if (this.ShouldSerializeMaximumTextButtonWidth()) Utils.SerializeProperty(info, "MaximumTextButtonWidth", this.MaximumTextButtonWidth);
			if (this.ShouldSerializeMaximumDropDownItems()) Utils.SerializeProperty(info, "MaximumDropDownItems", this.MaximumDropDownItems);
			if (this.ShouldSerializeTextButtonDisplayStyle()) Utils.SerializeProperty(info, "TextButtonDisplayStyle", this.TextButtonDisplayStyle);
			// Writes the getter value, which for a root owner is Always, but only when the stored
			// field differs from Default.
			if (this.ShouldSerializeDropDownButtonVisible()) Utils.SerializeProperty(info, "DropDownButtonVisible", this.DropDownButtonVisible);

			// The tag is written by the base helper and read back under TagSerializationName.
			this.SerializeTag(info);
		}
		#endregion //GetObjectData

		#region Constructor For Deserialization

		// Because this class implements the ISerializable interface, it must have a
		// constructor that takes two arguments of type SerializationInfo and
		// StreamingContext. This constructor has to be declared protected if the
		// class is not sealed or public if it is.
		//
		protected UltraNavigationBarLocationSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Get the count of appearance properties.
			//
			int appearanceCount = this.AppearancePropertyCount;

			// Uses the same offsets as GetObjectData, so each stored holder returns to the slot it
			// came from.
			int myOffsetPattern = base.AppearancePropertyCount;
			int activeAppearanceIndex = myOffsetPattern + ACTIVEAPPEARANCE_INDEX;
			int selectedAppearancesIndex = myOffsetPattern + SELECTEDAPPEARANCE_INDEX;
			int locationsDropDownListAppearancesIndex = myOffsetPattern + LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;

			// Sets the -1 floor before any stored value can replace it.
			this.maximumDropDownItems = defaultMaximumDropDownItems;

			// Loop through the SerializationInfo
			//
			foreach (SerializationEntry entry in info)
			{
				// Entries are matched by name, so their order does not matter and unknown names
				// fall through to the ignored default.
				switch (entry.Name)
				{
					// appearanceCount comes from the overridden property, so the array created
					// here covers base, this class's and any derived class's slots.
					case "ActiveAppearance":
						{
							// We need to create an appearanceholder so we can de-serialize it.
							//
							this.CreateAppearanceHolderArray(appearanceCount);
							this.appearanceHolder[activeAppearanceIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
							break;
						}
					case "SelectedAppearance":
						{
							// We need to create an appearanceholder so we can de-serialize it.
							//
							this.CreateAppearanceHolderArray(appearanceCount);
							this.appearanceHolder[selectedAppearancesIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
							break;
						}
					case "LocationsDropDownListAppearance":
						{
							// We need to create an appearanceholder so we can de-serialize it.
							//
							this.CreateAppearanceHolderArray(appearanceCount);
							this.appearanceHolder[locationsDropDownListAppearancesIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
							break;
						}
					case "MaximumTextButtonWidth":
						// Scalar values go straight into the fields, bypassing setter validation
						// and notifications; the current field value is passed as the fallback.
						this.maximumTextButtonWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumTextButtonWidth);
						break;
					case "MaximumDropDownItems":
						this.maximumDropDownItems = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumDropDownItems);
						break;
					case "TextButtonDisplayStyle":
						this.textButtonDisplayStyle = (TextButtonDisplayStyle)Utils.DeserializeProperty(entry, typeof(TextButtonDisplayStyle), this.textButtonDisplayStyle);
						break;
					case "DropDownButtonVisible":
						this.dropDownButtonVisible = (DropDownButtonVisible)Utils.DeserializeProperty(entry, typeof(DropDownButtonVisible), this.dropDownButtonVisible);
						break;
					// Tag data is handed to the base helper that pairs with SerializeTag.
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
					default:
						break;
				}
			}
		}
		#endregion //Constructor For Deserialization

		#endregion //Other Methods
	}
}

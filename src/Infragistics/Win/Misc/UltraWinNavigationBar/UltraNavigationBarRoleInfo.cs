using System;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	#region UltraNavigationBarRoleInfo class

	/// <summary>
	/// This class is used to store role information. This will be used internally to retrieve and cache role information.
	/// </summary>
	internal class UltraNavigationBarRoleInfo : IComparable
	{
		#region Member Variables

		private UltraNavigationBarApplicationStylingRole identifier = UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton; // Role identifier enumeration value.
		private string roleName = string.Empty; // This is the name of the role.
		private string baseRoleName = string.Empty; // This is the base role name.
		private RoleState[] roleStates; // Different role states
		
		/// <summary>
		/// Flag that denotes which properties we support.
		/// </summary>
		private SupportedRoleProperties supportedRoleProperties;

		/// <summary>
		/// The Infragistics.Win.AppStyling.Definitions.UIRoleDefinition that represents this role.
		/// </summary>
		private UIRoleDefinition uiRoleDefinition;

		#endregion Member Variables

		#region Interface implementation

		/// <summary>
		/// Orders by enum integer value; equal ids compare as 1 rather than 0, so ordering among
		/// duplicates is not stable.
		/// </summary>
		int IComparable.CompareTo( object value )
		{
			UltraNavigationBarRoleInfo otherRole = value as UltraNavigationBarRoleInfo;

			if ( otherRole == null )
				throw new System.ArgumentException( "UltraNavigationBarRoleInfo's IComparable.CompareTo method called with an invalid object" );

			if ( value == this )
				return 0;

			int otherInt = ToInteger( otherRole.Identifier );
			int thisInt = ToInteger( this.Identifier );

			if ( thisInt >= otherInt )
				return 1;
			else
				return - 1;
		}

		#endregion Interface implementation
		
		#region Constructor

		/// <summary>
		/// Initializes a new UltraNavigationBarRoleInfo
		/// </summary>
		/// <param name="identifier"></param>
		/// <param name="roleName"></param>
		/// <param name="baseRoleName"></param>
		/// <param name="roleStates"></param>
		/// <param name="supportedRoleProperties"></param>
		public UltraNavigationBarRoleInfo( UltraNavigationBarApplicationStylingRole identifier, string roleName, string baseRoleName, RoleState[] roleStates, SupportedRoleProperties supportedRoleProperties )
		{
			this.identifier = identifier;
			this.roleName = roleName;
			this.baseRoleName = baseRoleName;
			this.roleStates = roleStates;
			this.supportedRoleProperties = supportedRoleProperties;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the UltraNavigationBar's UltraNavigationBarRoles value identifying this role
		/// </summary>
		public UltraNavigationBarApplicationStylingRole Identifier
		{
			get
			{
				return this.identifier;
			}
		}

		/// <summary>
		/// Returns the name of this role
		/// </summary>
		public string Name
		{
			get
			{
				return this.roleName;
			}
		}

		/// <summary>
		/// Returns the UltraNavigationBar default base Role Name. You can create custom roles in configuration xml with a different 
		/// base role than this. 
		/// </summary>
		public string BaseName
		{
			get
			{
				return this.baseRoleName;
			}
		}

		/// <summary>
		/// Array of role states supported.
		/// </summary>
		public RoleState[] States
		{
			get
			{
				return this.roleStates;
			}
		}

		/// <summary>
		/// The Infragistics.Win.AppStyling.Definitions.UIRoleDefinition that represents this role.
		/// </summary>
		public UIRoleDefinition UIRoleDefinition
		{
			get
			{
				if ( this.uiRoleDefinition == null )
					this.uiRoleDefinition = new UIRoleDefinition( this.Name, this.BaseName, UltraNavigationBarRoleInfo.ToRoleState( this.States ), 
						this.SupportedRoleProperties );

				return this.uiRoleDefinition;
			}
		}

		/// <summary>
		/// Gets the supported flags for the roles.
		/// </summary>
		public SupportedRoleProperties SupportedRoleProperties
		{
			get
			{
				return this.supportedRoleProperties;
			}
		}

		#endregion Properties

		#region Static methods

		/// <summary>
		/// Converts from an UltraNavigationBarRoles value to its string equivalent
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToName( UltraNavigationBarApplicationStylingRole value )
		{
			return value.ToString();
		}

		/// <summary>
		/// Converts from an UltraNavigationBarRoles value to its integer equivalent
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static int ToInteger( UltraNavigationBarApplicationStylingRole value )
		{
			return (int)value;
		}

		/// <summary>
		/// Returns a combined value of all the role states. Normal is always 0.
		/// </summary>
		/// <param name="roleStates"></param>
		/// <returns></returns>
		public static RoleState ToRoleState( RoleState[] roleStates )
		{
			// The states are combined with a bitwise OR, so each RoleState is expected to be a
			// flag; for example Normal, HotTracked and Pressed give HotTracked | Pressed.
			if ( roleStates == null )
				throw new ArgumentNullException();

			RoleState roleState = (RoleState)0;

			for ( int i = 0; i < roleStates.Length; i++ )
				roleState = roleState | roleStates[i];

			return roleState;
		}

		#endregion Static methods
	}

	#endregion UltraNavigationBarRoleInfo class

	#region UltraNavigationBarRoleInfoCollection class

	internal class UltraNavigationBarRoleInfoCollection : System.Collections.CollectionBase, System.Collections.IComparer
	{
		public UltraNavigationBarRoleInfoCollection()
		{
			this.Populate();
		}

		#region Properties

		public UltraNavigationBarRoleInfo this[UltraNavigationBarApplicationStylingRole role]
		{
			get
			{
				int index = UltraNavigationBarRoleInfo.ToInteger(role);
				// Indexing by enum value assumes the enum values run from 0 with no gaps and that
				// Populate has sorted the list.
				return this.InnerList[index] as UltraNavigationBarRoleInfo;
			}
		}

		public UltraNavigationBarRoleInfo this[int index]
		{
			get
			{
				return this.InnerList[index] as UltraNavigationBarRoleInfo;
			}
		}

		#endregion Properties
        
		#region Private methods

		private void Sort()
		{
			this.InnerList.Sort(this);
		}

		
		// Populates the information about UltraNavigationBar role definitions and their state.
		private void Populate()
		{
			// One entry is built for each enum value, so adding a role means adding an enum member
			// and, if it needs one, a case below.
			Array roles = Enum.GetValues( typeof (UltraNavigationBarApplicationStylingRole) );
			int maxRoleCount = roles.Length;

			this.InnerList.Clear();

			for ( int i = 0; i < maxRoleCount; i++ )
			{
				UltraNavigationBarApplicationStylingRole identifier = (UltraNavigationBarApplicationStylingRole)roles.GetValue( i );

				string roleName = UltraNavigationBarRoleInfo.ToName( identifier );
				// Any role without a case keeps base "Base", the Normal state and no supported
				// properties.
				string baseRoleName = "Base";
				RoleState[] roleStates = new RoleState[] { RoleState.Normal };
				SupportedRoleProperties supportedRoleProperties = SupportedRoleProperties.None;

				switch ( identifier )
				{
					case UltraNavigationBarApplicationStylingRole.NavigationBarButton:
						baseRoleName = "Button";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
									RoleState.Pressed,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton:
						baseRoleName = "NavigationBarLocationButton";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
                                    RoleState.Active,
									RoleState.Pressed,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton:
						baseRoleName = "NavigationBarLocationButton";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
									RoleState.Pressed,
									RoleState.Expanded,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationButton:
						baseRoleName = "NavigationBarButton";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
									RoleState.Pressed,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem:
						baseRoleName = "Base";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
									RoleState.Selected,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton:
						baseRoleName = "DropDownButton";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
									RoleState.Pressed,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownList:
						baseRoleName = "ComboValueListDropDown";
						roleStates = new RoleState[] {
									RoleState.Normal,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList:
						baseRoleName = "Base";
						roleStates = new RoleState[] {
									RoleState.Normal,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarEditModeClickArea:
						baseRoleName = "Base";
						roleStates = new RoleState[] {
									RoleState.Normal,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea:
						baseRoleName = "Base";
						roleStates = new RoleState[] {
									RoleState.Normal,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarActionButton:
						baseRoleName = "NavigationBarButton";
						roleStates = new RoleState[] {
									RoleState.Normal,
									RoleState.HotTracked,
									RoleState.Pressed,
								};
						break;
					case UltraNavigationBarApplicationStylingRole.NavigationBarControlArea:
						baseRoleName = "ControlArea";
						roleStates = new RoleState[] {
									RoleState.Normal,
								};
						break;
				}

				this.InnerList.Add( new UltraNavigationBarRoleInfo( identifier, roleName, baseRoleName, roleStates, supportedRoleProperties ) );
			}

			// The sort makes list position match the identifier, which the enum indexer depends
			// on.
			this.Sort();
		}

		#endregion Private methods

		#region Interface implementation

		int System.Collections.IComparer.Compare( object x, object y )
		{
			IComparable comparerValue1 = x as UltraNavigationBarRoleInfo;
			IComparable comparerValue2 = y as UltraNavigationBarRoleInfo;

			// Non-role items compare as equal, so they are left wherever the sort puts them.
			if ( comparerValue1 == null || comparerValue2 == null )
				return 0;

			return comparerValue1.CompareTo( comparerValue2 );
		}

		#endregion Interface implementation

		#region Public methods

		public string[] RoleNames
		{
			get
			{
				int count = this.Count;
				string[] roleNameArray = new string[count];

				for ( int i = 0; i < count; i++ )
				{
					roleNameArray[i] = this[i].Name;
				}

				return roleNameArray;
			}
		}

		public UIRoleDefinition[] UIRoleDefinitions
		{
			get
			{
				int count = this.Count;
				UIRoleDefinition[] UIRoleDefinitionsArray = new UIRoleDefinition[count];

				for ( int i = 0; i < count; i++ )
				{
					UIRoleDefinitionsArray[i] = this[i].UIRoleDefinition;
				}

				return UIRoleDefinitionsArray;
			}
		}
		#endregion Public methods
	}

	#endregion UltraNavigationBarRoleInfoCollection class
} // Infragistics.Win.Misc.UltraWinNavigationBar

/*
 * Supplies the navigation bar's application-styling role. It names the component role, lists its
 * related UI roles and custom properties, and resolves custom property values through a
 * per-instance cache. Role and custom-property metadata live in two static collections that are
 * built on first use and shared by every instance. GetPropertyValue checks the base class cache
 * first, and only on a miss asks the matching custom property info to resolve and store the value.
 */
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;


namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	[ComVisible(true)]
	public class UltraNavigationBarRole : ComponentRole
	{
		#region Member Variables

		internal const string ultraNavigationBarRoleName = "UltraNavigationBar";

		private UltraNavigationBar navigationBar;
		private string[] cachedRoleNames;
		/// <summary>
		/// Static and built lazily on first access, so every role instance shares one copy.
		/// </summary>
		private static UltraNavigationBarRoleInfoCollection roles;
		private static UltraNavigationBarCustomPropertyInfoCollection customProperties;
		/// <summary>
		/// Captured once per instance when it is constructed, and returned by the
		/// SynchronizingObject override.
		/// </summary>
		private System.ComponentModel.ISynchronizeInvoke synchronizingObject = DrawUtility.SynchronizingObject;

		#endregion // Member Variables

		#region Constructor

		public UltraNavigationBarRole(UltraNavigationBar navigationBar)
			: base(navigationBar, ultraNavigationBarRoleName)
		{
			this.navigationBar = navigationBar;
			// Sizes the base cache to one slot per custom property, so each identifier's ToInteger
			// value has a slot.
			this.PropertiesCacheCount = UltraNavigationBarRole.CustomProperties.Count;
		}

		#endregion // Constructor

		#region Properties

		#region NavigationBar

		public UltraNavigationBar NavigationBar
		{
			get
			{
				return this.navigationBar;
			}
		} // NavigationBar

		#endregion // NavigationBar

		#region Roles

		internal static UltraNavigationBarRoleInfoCollection Roles
		{
			get
			{
				if (UltraNavigationBarRole.roles == null)
					UltraNavigationBarRole.roles = new UltraNavigationBarRoleInfoCollection();

				return UltraNavigationBarRole.roles;
			}
		}

		#endregion // Roles

		#region CustomProperties

		internal static UltraNavigationBarCustomPropertyInfoCollection CustomProperties
		{
			get
			{
				if (UltraNavigationBarRole.customProperties == null)
					UltraNavigationBarRole.customProperties = new UltraNavigationBarCustomPropertyInfoCollection();

				return UltraNavigationBarRole.customProperties;
			}
		}

		#endregion // CustomProperties

		#region SynchronizingObject

		protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				return this.synchronizingObject;
			}
		}

		#endregion // SynchronizingObject

		#endregion // Properties

		#region Methods

		protected override void OnStyleChanged()
		{
			UIElement navigationBarElement = this.navigationBar.UIElement;

			// Skipped when the bar has no UI element yet. Otherwise the child elements are dirtied
			// so that they are rebuilt with the new style.
			if (navigationBarElement != null)
				navigationBarElement.DirtyChildElements(true);
		}

		protected override string[] GetRoleNames()
		{
			// Roles.RoleNames builds a new array on each read, so the first result is kept for
			// this instance.
			if (this.cachedRoleNames == null)
				this.cachedRoleNames = UltraNavigationBarRole.Roles.RoleNames;

			return this.cachedRoleNames;
		}

		internal static RoleState ToRoleState(FormattedTextUIState state)
		{
			RoleState roleState = RoleState.Normal;

			// Only HotTracked carries over and any other flag yields Normal; for example,
			// HotTracked combined with other bits gives HotTracked.
			if ((state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked)
				roleState = RoleState.HotTracked;

			return roleState;
		}

		internal static RoleState ToRoleState(ButtonUIState state)
		{
			RoleState roleState = RoleState.Normal;

			if ((state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked)
				roleState = RoleState.HotTracked;

			return roleState;
		}

		internal object GetPropertyValue(UltraNavigationBarApplicationStylingCustomProperty property, object actualPropertyValue)
		{
			object resolvedPropertyValue = null;
			// A cache hit returns at once, without looking at actualPropertyValue.
			bool cached = this.GetCachedProperty(UltraNavigationBarCustomPropertyInfo.ToInteger(property), out resolvedPropertyValue);
			if (cached)
				return resolvedPropertyValue;

			UltraNavigationBarCustomPropertyInfo cpInfo = UltraNavigationBarRole.CustomProperties[property];
			return cpInfo.CacheProperty(this.navigationBar, actualPropertyValue);
		}

		internal static ComponentRoleDefinition GetComponentRoleDefinition()
		{
			ComponentRoleDefinition roleDef = new ComponentRoleDefinition(ultraNavigationBarRoleName, typeof(UltraNavigationBar));
			// The related roles are every name in Roles, in identifier order because Populate
			// sorts that collection.
			roleDef.RelatedRoles = UltraNavigationBarRole.Roles.RoleNames;
			roleDef.UsesScrollbars = false;
			roleDef.UsesToolTips = true;
			roleDef.CustomProperties = UltraNavigationBarRole.CustomProperties.AppStyleProperties;
			roleDef.SupportedProperties = SupportedComponentProperties.ButtonStyle | 
				SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;

			return roleDef;
		}

		internal UIRole FromRoleId(UltraNavigationBarApplicationStylingRole roleId)
		{
			// Looks the role up by the enum's integer value, which is the same order that Roles
			// sorts into and that GetRoleNames reports.
			return this.GetRole(UltraNavigationBarRoleInfo.ToInteger(roleId));
		}

		#endregion // Methods
	}
} // Infragistics.Win.Misc.UltraWinNavigationBar

/*
 * Holds the static tables and helpers that describe and resolve app-style information for the tab
 * control and the tab strip control. Three flat object arrays are read with fixed strides and
 * offsets: ROLES uses six slots per role, COMPONENTS uses nine slots per component, and the custom
 * property table uses seven. Each resolution helper first gets the control's ComponentRole, then
 * picks a UIRole by casting a Role value to int. It then combines the role's value, the control's
 * value and a "Default" marker according to a ResolutionOrder. Custom property names are built
 * once and kept in a static field, and CachedProperty values index into that name array.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Helper class for getting style information.
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// The private constructor stops instances from being created; every member is static.
		/// </summary>
		private StyleUtils()
		{
		}

		#region Component types

		/// <summary>
		/// Flag enumeration defining the component 
		/// to which the role belongs. A single role 
		/// can belong to multiple components.
		/// </summary>
		[System.Flags]
		internal enum ComponentType
		{
			None                  = 0,
			TabControl            = 1 << 0,
			TabStripControl       = 1 << 1,

			/// <summary>
			/// LastValue aliases the highest single-component bit.
			/// </summary>
			LastValue             = TabStripControl,

			/// <summary>
			/// All sets every low bit, so it shares a bit with each component flag. That is how
			/// table entries marked All pass the bitwise AND filters in GetRolesHelper and
			/// GetCustomProperties for any component.
			/// </summary>
			All                   = 0xffff
		}
		#endregion //Component types
	
		#region Roles

		/// <summary>
		/// The integer value of each member is used as a position by GetSortedRoleNamesForCaching
		/// and as the index passed to ComponentRole.GetRole. Inserting or reordering members shifts
		/// both of those indexes.
		/// </summary>
		internal enum Role
		{
			TabControlBase,
			TabControl,
			TabStripControl,
			ClientAreaVertical,
			ClientAreaHorizontal,
			ItemAreaHorizontalTop,
			ItemAreaHorizontalBottom,
			ItemAreaVerticalLeft,
			ItemAreaVerticalRight,
			CloseButton,
			TabItemCloseButton,
			SelectedTabItemCloseButton,
			HeaderAreaCloseButton,
			TabListButton,
			TabItemHorizontalTop,
			TabItemHorizontalBottom,
			TabItemVerticalLeft,
			TabItemVerticalRight,
			TabPageNumber
		}


		/// <summary>
		/// Each role record takes ROLES_STEP consecutive slots, and the other constants are offsets
		/// within a record. For example, the third record (TabStripControl) starts at index 12, and
		/// its associated components sit at index 15.
		/// </summary>
		internal const int ROLES_STEP                  = 6;
		internal const int ROLES_ROLE_ENUM             = 0;
		internal const int ROLES_ROLE_NAME             = 1;
		internal const int ROLES_BASE_ROLE_NAME        = 2;
		internal const int ROLES_ASSOCIATED_COMPONENTS = 3;
		internal const int ROLES_SUPPORTED_PROPERTIES  = 4;
		internal const int ROLES_STATES                = 5;
		/// <summary>
		/// The base-role slot holds either a string naming a role outside this table or a Role
		/// value. GetRolesHelper turns a Role value into its name through GetRoleName, so
		/// TabItemCloseButton's base becomes "TabControlCloseButton".
		/// </summary>
		private static object[] ROLES = new object[] {

			Role.TabControlBase, "UltraTabControlBase",
			"ControlArea",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.TabControl, "UltraTabControl",
			Role.TabControlBase,  
			ComponentType.TabControl,
			SupportedRoleProperties.None,
			RoleState.Normal,
 
			Role.TabStripControl, "UltraTabStripControl",
			Role.TabControlBase,
			ComponentType.TabStripControl,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ClientAreaVertical, "TabControlClientAreaVertical",
			"TabClientAreaVertical",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ClientAreaHorizontal, "TabControlClientAreaHorizontal", 
			"TabClientAreaHorizontal",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaHorizontalTop, "TabControlTabItemAreaHorizontalTop", 
			"TabItemAreaHorizontalTop",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaHorizontalBottom, "TabControlTabItemAreaHorizontalBottom", 
			"TabItemAreaHorizontalBottom",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaVerticalLeft, "TabControlTabItemAreaVerticalLeft", 
			"TabItemAreaVerticalLeft",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaVerticalRight, "TabControlTabItemAreaVerticalRight", 
			"TabItemAreaVerticalRight",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.CloseButton, "TabControlCloseButton", 
			"TabCloseButton",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.FlatModeHot,

			Role.TabItemCloseButton, "TabControlTabItemCloseButton", 
			Role.CloseButton,
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.FlatModeHot,

			Role.SelectedTabItemCloseButton, "TabControlSelectedTabItemCloseButton", 
			Role.TabItemCloseButton,
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.FlatModeHot,

			Role.HeaderAreaCloseButton, "TabControlHeaderAreaCloseButton", 
			Role.CloseButton,
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.FlatModeHot,

			Role.TabListButton, "TabControlTabListButton", 
			"TabListButton",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.FlatModeHot,

			Role.TabItemHorizontalTop, "TabControlTabItemHorizontalTop", 
			"TabItemHorizontalTop",
			ComponentType.All, 
			SupportedRoleProperties.ButtonStyle,
			RoleState.FlatModeHot | RoleState.Selected | RoleState.Compact,

			Role.TabItemHorizontalBottom, "TabControlTabItemHorizontalBottom", 
			"TabItemHorizontalBottom",
			ComponentType.All, 
			SupportedRoleProperties.ButtonStyle,
			RoleState.FlatModeHot | RoleState.Selected | RoleState.Compact,

			Role.TabItemVerticalLeft, "TabControlTabItemVerticalLeft", 
			"TabItemVerticalLeft",
			ComponentType.All, 
			SupportedRoleProperties.ButtonStyle,
			RoleState.FlatModeHot | RoleState.Selected | RoleState.Compact,

			Role.TabItemVerticalRight, "TabControlTabItemVerticalRight", 
			"TabItemVerticalRight",
			ComponentType.All, 
			SupportedRoleProperties.ButtonStyle,
			RoleState.FlatModeHot | RoleState.Selected | RoleState.Compact,

			Role.TabPageNumber, "TabControlTabPageNumber", 
			"Base",
			ComponentType.All, 
			SupportedRoleProperties.None,
			RoleState.Normal,
		};

		#endregion //Roles

		#region Components

		/// <summary>
		/// The nine slots are: type flag, name, control type, editor type, uses-scrollbars flag,
		/// uses-tooltips flag, supported properties, main role and shared object names. Accessors
		/// read slot GetIndex(type) * 9 + offset, so a record's position must equal its flag's bit
		/// index. TabControl (bit 0) starts at 0 and TabStripControl (bit 1) starts at 9.
		/// </summary>
		private const int COMPONENTS_STEP             = 9;
		private static object[] COMPONENTS = new object[] {
			ComponentType.TabControl, "UltraTabControl", 
			typeof(UltraTabControl), 
			null,				// component editor type
			false,				// uses scrollbars
			true,				// uses tooltips
			SupportedComponentProperties.ButtonStyle |
			SupportedComponentProperties.UseOsThemes |
			SupportedComponentProperties.UseFlatMode |
			SupportedComponentProperties.ResolutionOrder, 
			Role.TabControl,
			new string[] { "DragDropIndicatorManager"},

			ComponentType.TabStripControl, "UltraTabStripControl", 
			typeof(UltraTabStripControl), 
			null,				// component editor type
			false,				// uses scrollbars
			true,				// uses tooltips
			SupportedComponentProperties.ButtonStyle |
			SupportedComponentProperties.UseOsThemes |
			SupportedComponentProperties.UseFlatMode |
			SupportedComponentProperties.ResolutionOrder, 
			Role.TabStripControl,
			new string[] { "DragDropIndicatorManager"},
		};

		#endregion //Components

		#region CachedProperty

		/// <summary>
		/// The integer value indexes the name array built from GetCustomPropertiesInfo. It is also
		/// the cache slot passed to ComponentRole.GetCachedProperty and CachePropertyValue, so each
		/// member's position must match the order of the seven-slot records in that table.
		/// </summary>
		internal enum CachedProperty : int
		{
			ImageTransparentColor,

			ScrollArrowStyle,

			ShowPartialTabs,
			Style,
			ViewStyle,
			UseHotTracking,
			TabButtonStyle,
			BorderStyle,
			ButtonStyle,
			
			LastValue = ButtonStyle

		}

		#endregion //CachedProperty

		#region CustomPropertyNames

		/// <summary>
		/// This field stays null until the first GetCustomPropertyNames call fills it; after that,
		/// every caller shares the same array instance.
		/// </summary>
		private static string[] cachedCustomPropertyNames = null;

		/// <summary>
		/// Takes the first slot of each seven-slot record. The current table has 42 slots, which
		/// gives six names in table order.
		/// </summary>
		private static string[] GetCustomPropertyNames()
		{
			if (cachedCustomPropertyNames != null)
				return cachedCustomPropertyNames;

			object[] info = GetCustomPropertiesInfo();

			string[] names = new string[info.Length / 7];
			
			for (int i = 0; i < info.Length; i += 7)
			{
				names[i / 7] = (string)info[i];
			}
			
			cachedCustomPropertyNames = names;

			return names;
		}


		/// <param name="prop">The index of the property in the array of values returned by the GetCustomPropertyNames method</param>
		internal static string GetCustomPropertyName(CachedProperty prop)
		{
			string[] names = GetCustomPropertyNames();

			// The enum value is the array index: CachedProperty.Style (3) gives names[3], which is
			// "Style".
			return names[(int)prop];
		}

		#endregion //CustomPropertyNames

		#region GetCustomPropertiesInfo

		/// <summary>
		/// Builds a new array on each call. Each record is: name, value type, default value,
		/// converter, constraint, component mask and resource key for the description.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			object[] l = new object[] {
				"ImageTransparentColor", 
				typeof(System.Drawing.Color), 
				Color.Empty, 
				null, 
				null, 
				StyleUtils.ComponentType.All, 
				"LD_UltraTabControlBase_P_ImageTransparentColor",

				"ScrollArrowStyle", 
				typeof(ScrollArrowStyle),
					ScrollArrowStyle.Default, 
				null, 
				null, 
				StyleUtils.ComponentType.All,
				"LD_UltraTabControlBase_P_ScrollArrowStyle",
					
				"ShowPartialTabs", 
				typeof(DefaultableBoolean), 
					DefaultableBoolean.Default, 
				null, 
				null, 
				StyleUtils.ComponentType.All,
				"LD_UltraTabControlBase_P_ShowPartialTabs",

				"Style", 
				typeof(UltraTabControlStyle),
					UltraTabControlStyle.Default, 
				null, 
				null, 
				StyleUtils.ComponentType.All,
				"LD_UltraTabControlBase_P_Style",

					"ViewStyle", typeof( ViewStyle ), ViewStyle.Default, null, null, StyleUtils.ComponentType.All, "LD_UltraTabControlBase_P_ViewStyle",

					"UseHotTracking", typeof( DefaultableBoolean ), DefaultableBoolean.Default, null, null, StyleUtils.ComponentType.All, "LD_UltraTabControlBase_P_UseHotTracking",
			};

			return l;
		}

		#endregion //GetCustomPropertiesInfo

		#region GetCustomProperties

		/// <summary>
		/// Returns and array of <see cref="AppStyleProperty"/>s that represent control specific
		/// properties that effect the control's display. This method is usually implemented 
		/// by controls that have custom properties that effect the control's feel or look.
		/// </summary>
		/// <param name="component">The component for which the properties should be returned.</param>
		/// <returns>An array of <see cref="AppStyleProperty"/>s</returns>
		internal static AppStyleProperty[] GetCustomProperties(ComponentType component)
		{
			object[] infoTable = GetCustomPropertiesInfo();
			
			AppStyleProperty[] properties = null;
				System.Collections.ArrayList list = new System.Collections.ArrayList();

			// The loop steps one seven-slot record at a time, so slot offsets 0 through 6 read the
			// fields of the current record.
			for (int i = 0; i < infoTable.Length; i += 7)
			{
				ComponentType infoComponent = (ComponentType)infoTable[5 + i];

				// An entry matches when its mask shares any bit with the requested component. With
				// ComponentType.None nothing matches and the result is an empty array.
				if (0 != (infoComponent & component))
				{
					string name = (string)infoTable[0 + i];
					Type type = (Type)infoTable[1 + i];
					object defVal = infoTable[2 + i];
					AppStylePropertyConverter converter = (AppStylePropertyConverter)infoTable[3 + i];
					ValueConstraint constraint = (ValueConstraint)infoTable[4 + i];					

					AppStyleProperty prop = new AppStyleProperty(name, type, converter);

					prop.DefaultValue = defVal;
					prop.Constraint = constraint;
						string resKey = (string)infoTable[6 + i];
						// A description is looked up only when the resource key is non-empty.
						// Otherwise the property keeps no description.
						if (resKey != null && resKey.Length > 0)
							prop.Description = SR.GetString(resKey);

						list.Add(prop);
				}
			}

				// ArrayList.ToArray returns an empty array rather than null when no entry matched.
				properties = (AppStyleProperty[])list.ToArray(typeof(AppStyleProperty));
			return properties;
		}

		#endregion //GetCustomProperties

		#region GetRoleDefinitions

		/// <summary>
		/// Returns an Array of Objects that defines the roles supported by the control
		/// </summary>
		/// <param name="matchComponent">The component for which the roles should be returned.</param>
		/// <returns>An array of <see cref="UIRoleDefinition"/> that identify the roles as well as the states, properties and base role if any for the role.</returns>
		internal static UIRoleDefinition[] GetRoleDefinitions(ComponentType matchComponent)
		{
			string[] roleNames;
			UIRoleDefinition[] roleDefs;

			// Only definitions are requested, so the helper leaves roleNames null and no name list
			// is built.
			GetRolesHelper(out roleNames, out roleDefs, matchComponent, false, true);

			return roleDefs;
		}

		#endregion //GetRoleDefinitions

		#region GetRoleNames

		internal static string[] GetRoleNames(ComponentType matchComponent)
		{
			string[] roleNames;
			UIRoleDefinition[] roleDefs;

			// Only names are requested, so roleDefs comes back null.
			GetRolesHelper(out roleNames, out roleDefs, matchComponent, true, false);

			return roleNames;
		}

		#endregion //GetRoleNames
	
		#region GetRoleName

		internal static string GetRoleName(Role eRole)
		{
			// Scans the records linearly and returns the first name whose Role matches. A Role
			// value absent from ROLES yields null.
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				if (eRole == (Role)ROLES[i + ROLES_ROLE_ENUM])
				{
					return (string)ROLES[i + ROLES_ROLE_NAME];
				}
			}

			return null;
		}

		#endregion //GetRoleName

		#region Combine

		/// <summary>
		/// When one input is null or empty, the other is returned as is, so the result may be the
		/// same array instance as an input, or null when both are null. Otherwise {"a"} and
		/// {"b","c"} give {"a","b","c"}, keeping order.
		/// </summary>
		internal static string[] Combine(string[] arr1, string[] arr2)
		{
			if (arr1 == null || arr1.Length == 0)
				return arr2;

			if (arr2 == null || arr2.Length == 0)
				return arr1;

			string[] newArray = new string[arr1.Length + arr2.Length];

			int i = 0;
			for (int j = 0; j < arr1.Length; j++)
				newArray[i++] = arr1[j];

			for (int j = 0; j < arr2.Length; j++)
				newArray[i++] = arr2[j];

			return newArray;
		}

		#endregion //Combine

		#region GetRoleNames

		/// <summary>
		/// Each output slot holds GetRoleName's result for the same position, so a role missing
		/// from ROLES leaves null there. The roles argument itself must not be null.
		/// </summary>
		internal static string[] GetRoleNames(Role[] roles)
		{
			string[] roleNames = new string[roles.Length];
			for (int i = 0; i < roles.Length; i++)
				roleNames[i] = StyleUtils.GetRoleName(roles[i]);

			return roleNames;
		}

		#endregion //GetRoleNames
	
		#region GetSharedObjects

		/// <summary>
		/// Slot 8 of the component record holds the shared object names, such as the single
		/// "DragDropIndicatorManager" entry for both components.
		/// </summary>
		internal static string[] GetSharedObjects(ComponentType componentType)
		{
			StyleUtils.DebugComponents(componentType);
			return (string[])COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 8];
		}

		#endregion //GetSharedObjects

		#region DebugComponents

		internal static void DebugComponents(ComponentType componentType)
		{
		}

		#endregion //DebugComponents

		#region GetRolesHelper

		/// <summary>
		/// Walks ROLES in table order and keeps records whose component mask shares a bit with
		/// matchComponent. The two bool flags decide which lists exist, and an output that was not
		/// requested comes back null. Matching TabControl keeps TabControlBase, TabControl and
		/// every record marked All, but skips TabStripControl.
		/// </summary>
		internal static void GetRolesHelper(out string[] roleNames, out UIRoleDefinition[] roleDefs, ComponentType matchComponent, bool getRoleNames, bool getRoleDefs)
		{
			System.Collections.ArrayList defList = getRoleDefs ? new System.Collections.ArrayList() : null;
			System.Collections.ArrayList nameList = getRoleNames ? new System.Collections.ArrayList() : null;

			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				ComponentType roleComponents = (ComponentType)ROLES[i + ROLES_ASSOCIATED_COMPONENTS];

				if (0 != (matchComponent & roleComponents))
				{
					string strRoleName        = (string)ROLES[i + ROLES_ROLE_NAME];
					object oBaseRole          = ROLES[i + ROLES_BASE_ROLE_NAME];
					// A Role in the base slot is turned into its name, and a string is used
					// directly. A null base slot would cast to a null string.
					string strBaseRoleName    = oBaseRole is Role ? StyleUtils.GetRoleName((Role)oBaseRole) : (string)oBaseRole;
					RoleState states = (RoleState)ROLES[i + ROLES_STATES];
					SupportedRoleProperties supportedProperties = (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPERTIES];

					if (defList != null)
						defList.Add(new UIRoleDefinition(strRoleName, strBaseRoleName, states, supportedProperties));

					if (nameList != null)
						nameList.Add(strRoleName);
				}
			}

			// ToArray gives an empty array, not null, for a requested list that matched nothing.
			roleDefs = defList == null ? null : (UIRoleDefinition[])defList.ToArray(typeof(UIRoleDefinition));
			roleNames = nameList == null ? null : (string[])nameList.ToArray(typeof(string));
		}

		#endregion //GetRolesHelper
	
		#region GetRoleNames

		/// <summary>
		/// The array has one slot per record (19 here), and each name is stored at its Role integer
		/// value. Role.CloseButton (9) puts "TabControlCloseButton" at index 9. Values outside the
		/// array are skipped, and if two records share a Role the first one wins. Slots that no
		/// record fills stay null.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			string[] roleNames = new string[ROLES.Length / ROLES_STEP];
			
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				Role eRole = (Role)ROLES[i + ROLES_ROLE_ENUM];
				string strRoleName = (string)ROLES[i + ROLES_ROLE_NAME];

				int eRoleIndex = (int)eRole;
				if (eRoleIndex >= 0 && eRoleIndex < roleNames.Length && roleNames[eRoleIndex] == null)
				{
					roleNames[eRoleIndex] = strRoleName;
				}
			}

			return roleNames;
		}

		#endregion //GetRoleNames

		#region GetComponentRole
		/// <summary>
		/// Returns null for a null control, which lets every helper below accept a missing control.
		/// </summary>
		internal static AppStyling.ComponentRole GetComponentRole(UltraControlBase ultraCtrl)
		{
			if (null == ultraCtrl)
				return null;

			return ultraCtrl.ComponentRole;
		}
		#endregion //GetComponentRole

		#region GetRole
		/// <summary>
		/// Discards the resolution order for callers that only need the UIRole.
		/// </summary>
		internal static AppStyling.UIRole GetRole(UltraControlBase ultraCtrl, StyleUtils.Role role)
		{
			AppStyling.ResolutionOrderInfo resOrder;
			return GetRole(ultraCtrl, role, out resOrder);
		}

		internal static AppStyling.UIRole GetRole(AppStyling.ComponentRole componentRole, StyleUtils.Role role)
		{
			if (componentRole == null)
				return null;

			// The Role's integer value is the index into the component role's role list, the same
			// numbering used by GetSortedRoleNamesForCaching.
			return componentRole.GetRole((int)role);
		}

		internal static AppStyling.UIRole GetRole(UltraControlBase ultraCtrl, StyleUtils.Role role, out AppStyling.ResolutionOrderInfo resOrder)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			return GetRole(cr, role, out resOrder);
		}

		internal static AppStyling.UIRole GetRole(AppStyling.ComponentRole componentRole, StyleUtils.Role role, out AppStyling.ResolutionOrderInfo resOrder)
		{
			// The resolution order is computed before the null check because the out parameter
			// must be assigned on every path, including when componentRole is null.
			resOrder = AppStyling.ComponentRole.GetResolutionOrderInfo(componentRole);

			if (componentRole == null)
				return null;

			return componentRole.GetRole((int)role);
		}
		#endregion //GetRole

		#region GetCachedPropertyVal
		/// <summary>
		/// Returns the component role's value for the named custom property when there is one and
		/// it is non-null. Otherwise it returns resolveVal. No control value takes part here.
		/// </summary>
		internal static object GetCustomPropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			string propName = StyleUtils.GetCustomPropertyName(prop);
			object val = cr == null ? null : cr.GetProperty(propName);

			return val == null ? resolveVal : val;
		}

		/// <summary>
		/// Without a component role it reports false with val null, so the caller must compute the
		/// value itself.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraControlBase ultraCtrl, CachedProperty prop, out object val)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			if (cr != null)
				return cr.GetCachedProperty((int)prop, out val);

			val = null;
			return false;
		}
		#endregion //GetCachedPropertyVal

		#region CacheBorderStylePropertyValue

		internal static object CacheBorderStylePropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, StyleUtils.Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			// Looks up the UIRole for eRole on this control, then uses the UIRole overload.
			return CacheBorderStylePropertyValue(ultraCtrl, prop, GetRole(ultraCtrl, eRole), controlVal, resolveVal);
		}

		internal static object CacheBorderStylePropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, AppStyling.UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			// UIElementBorderStyle.Default is the "not set" marker passed as defVal, so a role or
			// control value of Default falls through to resolveVal.
			UIElementBorderStyle styleVal = StyleUtils.GetRoleBorderStyle(ultraCtrl, role);

			return StyleUtils.CachePropertyValue(ultraCtrl, prop,
				styleVal, controlVal, UIElementBorderStyle.Default, resolveVal);
		}
		#endregion //CacheBorderStylePropertyValue

		#region CacheButtonStylePropertyValue

		internal static object CacheButtonStylePropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, StyleUtils.Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			return CacheButtonStylePropertyValue(ultraCtrl, prop, GetRole(ultraCtrl, eRole), controlVal, resolveVal);
		}

		internal static object CacheButtonStylePropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, AppStyling.UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			// Same as the border-style version, but the role value comes from GetRoleButtonStyle,
			// which falls back to the component role's ButtonStyle when the role is null.
			UIElementButtonStyle styleVal = StyleUtils.GetRoleButtonStyle(ultraCtrl, role);

			return StyleUtils.CachePropertyValue(ultraCtrl, prop, styleVal, controlVal, UIElementButtonStyle.Default, resolveVal);
		}
		#endregion //CacheButtonStylePropertyValue

		#region CachePropertyValue
		
        /// <summary>
        /// With a component role, resolution and caching are delegated under the integer slot of
        /// prop. Without one, styleValue is ignored and only the control value, default and
        /// fallback are used.
        /// </summary>
        internal static object CachePropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);

			if (cr != null)
				return cr.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
			else
				return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// If val equals the default, the fallback is returned. For example, val = Default, defVal
		/// = Default and resolveVal = Solid gives Solid. The != compares references, but when val
		/// equals defVal the returned value equals resolveVal either way.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}

		internal static object CachePropertyValue(UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object controlVal, object defVal, object resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);

			if (cr != null)
			{
				string propName = GetCustomPropertyName(prop);

				object styleVal = null;

				// The style value stays null unless the component role defines the property named
				// for prop, as looked up through GetCustomPropertyName.
				if (cr.HasProperty(propName))
					styleVal = cr.GetProperty(propName);

				return cr.CachePropertyValue(styleVal, controlVal, defVal, resolveVal, (int)prop);
			}
			else
				return ResolveValueHelper(controlVal, defVal, resolveVal);
		}
		#endregion //CachePropertyValue

		#region GetResolvedButtonStyle

		internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			return GetResolvedButtonStyle(cr, GetRole(cr, eRole), controlVal, resolveVal);
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase ultraCtrl, AppStyling.UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			return GetResolvedButtonStyle(cr, role, controlVal, resolveVal);
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle(AppStyling.ComponentRole componentRole, AppStyling.UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			// Unlike the Cache* methods, this computes the value on each call with no caching.
			// ResolutionOrder.Default is used when there is no component role.
			ResolutionOrder order = componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.Default;

			// The role value, control value, the Default marker and the fallback are combined by
			// StyleUtilities.CalculateResolvedValue under the chosen order.
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue(order, GetRoleButtonStyle(componentRole, role), controlVal, UIElementButtonStyle.Default, resolveVal);
		}
		#endregion //GetResolvedButtonStyle

		#region GetResolvedBorderStyle

		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			return GetResolvedBorderStyle(cr, GetRole(cr, eRole), controlVal, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl, AppStyling.UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			return GetResolvedBorderStyle(cr, role, controlVal, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(AppStyling.ComponentRole componentRole, AppStyling.UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			// Mirrors GetResolvedButtonStyle, but uses the role's BorderStyle and
			// UIElementBorderStyle.Default as the unset marker.
			ResolutionOrder order = componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.Default;

			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(order, GetRoleBorderStyle(componentRole, role), controlVal, UIElementBorderStyle.Default, resolveVal);
		}
		#endregion //GetResolvedBorderStyle

		#region GetRoleBorderStyle
		internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole)
		{
			return GetRoleBorderStyle(GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraCtrl, AppStyling.UIRole role)
		{
			return GetRoleBorderStyle(GetComponentRole(ultraCtrl), role);
		}

		/// <summary>
		/// Resolves the UIRole from the enum first, so a null component role gives a null role and
		/// therefore Default.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(AppStyling.ComponentRole componentRole, StyleUtils.Role eRole)
		{
			return GetRoleBorderStyle(componentRole, GetRole(componentRole, eRole));
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(AppStyling.ComponentRole componentRole, AppStyling.UIRole role)
		{
			// We've always treated no ui role the same as default.
			//
			if (null == role)
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}
		#endregion //GetRoleBorderStyle

		#region GetRoleButtonStyle
		internal static UIElementButtonStyle GetRoleButtonStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole)
		{
			return GetRoleButtonStyle(GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(UltraControlBase ultraCtrl, AppStyling.UIRole role)
		{
			return GetRoleButtonStyle(GetComponentRole(ultraCtrl), role);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(AppStyling.ComponentRole componentRole, StyleUtils.Role eRole)
		{
			AppStyling.UIRole role = GetRole(componentRole, eRole);
			return GetRoleButtonStyle(componentRole, role);
		}

		/// <summary>
		/// With no role, the component role's own ButtonStyle is used, or Default when that is also
		/// missing. A role resolves its button style with the component role as context.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle(AppStyling.ComponentRole componentRole, AppStyling.UIRole role)
		{
			if (role == null)
			{
				return componentRole != null ? componentRole.ButtonStyle : UIElementButtonStyle.Default;
			}
			else
			{
				return role.GetButtonStyle(componentRole);
			}
		}
		#endregion //GetRoleButtonStyle

		#region DirtyCachedPropertyVals

		/// <summary>
		/// Asks the component role to clear its cached property values. Without a component role it
		/// does nothing.
		/// </summary>
		internal static void DirtyCachedPropertyVals(UltraControlBase ultraCtrl)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);

			if (cr != null)
				cr.ClearCachedPropertyValues();
		}
		#endregion //DirtyCachedPropertyVals

		#region UseOSTheme / UseFlatMode

		internal static bool UseControlInfo(UltraControlBase ultraCtrl)
		{
			// Reports whether the resolution order lets the control's own settings take part.
			AppStyling.ResolutionOrderInfo info = GetResolutionOrder(ultraCtrl);
			return info.UseControlInfo;
		}
		#endregion //UseOSTheme / UseFlatMode

		#region GetResolutionOrder

		internal static AppStyling.ResolutionOrderInfo GetResolutionOrder(UltraControlBase ultraCtrl)
		{
			AppStyling.ComponentRole cr = GetComponentRole(ultraCtrl);
			return ComponentRole.GetResolutionOrderInfo(cr);
		}

		#endregion //GetResolutionOrder

		#region ResolveAppearance

		/// <summary>
		/// With a null role this leaves appData and flags unchanged.
		/// </summary>
		internal static void ResolveAppearance(AppStyling.UIRole role, AppStyling.RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (null != role)
				role.ResolveAppearance(ref appData, ref flags, state);
		}

        internal static void ResolveAppearance(UltraControlBase ultraCtrl, AppearanceBase controlAppearance, StyleUtils.Role eRole, AppStyling.RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			AppStyling.ResolutionOrderInfo resOrder;
			// Gets the role and resolution order in one call, so both come from the same component
			// role.
			AppStyling.UIRole role = StyleUtils.GetRole(ultraCtrl, eRole, out resOrder);

			StyleUtils.ResolveAppearance(controlAppearance, role, state, resOrder, ref appData, ref flags);
		}

		/// <summary>
		/// Resolves an appearance based on control appearance or role.
		/// </summary>
		/// <param name="controlAppearance">Control appearance or null if no control appearance</param>
		/// <param name="role">Role or null if no style found</param>
		/// <param name="state">Role state</param>
		/// <param name="order">Either the component role info or ResolutionOrderInfo.Default if no component role -- NeverUseStyle if component role exists but is disabled or ignores the appearance</param>
		/// <param name="appData">Appearance data</param>
		/// <param name="flags">Flags for resolved data</param>
		internal static void ResolveAppearance(AppearanceBase controlAppearance, AppStyling.UIRole role, AppStyling.RoleState state, AppStyling.ResolutionOrderInfo order, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			// Three passes run in this order: role appearance if the order puts the style first,
			// then the control's appearance, then the role again if the order puts the style last.
			// Each pass is skipped when its source is null.
			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appData, ref flags, state);

            if (order.UseControlInfo && null != controlAppearance)
                controlAppearance.MergeData(ref appData, ref flags);

			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appData, ref flags, state);
		}

		/// <summary>
		/// A null role is treated as having no appearance for any state.
		/// </summary>
		internal static bool HasAppearance(AppStyling.UIRole role, AppStyling.RoleState state)
		{
			if (null != role)
				return role.HasAppearance(state);

			return false;
		}
		#endregion //ResolveAppearance
		
		#region GetIndex

		/// <summary>
		/// Returns the position of the lowest set bit. TabStripControl (2) gives 1, and All
		/// (0xffff) gives 0. None (0) never finds a bit and returns 32, so only flags with a set
		/// bit in the component range map to a COMPONENTS record.
		/// </summary>
		internal static int GetIndex(ComponentType componentType)
		{
			int i = (int)componentType;
			int index = 0;
			while (index < 32)
			{
				// check if the bit is turned on
				//
				if ((1 & (i >> index)) != 0)
					return index;

				++index;
			}

			return index;
		}

		#endregion //GetIndex
	
		#region GetComponentName

		internal static string GetComponentName(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 1 of the component record holds the component name.
			return (string)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 1];
		}

		#endregion //GetComponentName
	
		#region GetComponentType

		internal static Type GetComponentType(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 2 holds the control's Type.
			return (Type)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 2];
		}

		#endregion //GetComponentType
	
		#region GetMainRole

		internal static Role GetMainRole(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 7 holds the Role used as the component's main role.
			return (Role)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 7];
		}

		/// <summary>
		/// Works only when the control's component role is a WinTabRole, whose ComponentType
		/// selects the main Role. Any other or missing component role yields null.
		/// </summary>
		internal static AppStyling.UIRole GetMainRole(UltraControlBase ultraCtrl)
		{
			WinTabRole tabCR = GetComponentRole(ultraCtrl) as WinTabRole;
			if (null == tabCR)
				return null;

			return StyleUtils.GetRole(tabCR, StyleUtils.GetMainRole(tabCR.ComponentType));
		}

		/// <summary>
		/// When there is no WinTabRole, TabControlBase is returned as the shared base role.
		/// </summary>
		internal static Role GetMainRoleEnum(UltraControlBase ultraCtrl)
		{
			WinTabRole tabCR = GetComponentRole(ultraCtrl) as WinTabRole;

			if (tabCR != null)
				return GetMainRole(tabCR.ComponentType);

			return StyleUtils.Role.TabControlBase;
		}
		#endregion //GetMainRole
	
		#region GetComponentEditorType

		internal static Type GetComponentEditorType(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 3 holds the component editor type, which is null for both records.
			return (Type)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 3];
		}

		#endregion //GetComponentEditorType
	
		#region UseScrollbars

		internal static bool UseScrollbars(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 4 holds the uses-scrollbars flag.
			return (bool)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 4];
		}

		#endregion //UseScrollbars
	
		#region UseToolTips

		internal static bool UseToolTips(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 5 holds the uses-tooltips flag.
			return (bool)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 5];
		}

		#endregion //UseToolTips
	
		#region GetSupportedProperties

		internal static SupportedComponentProperties GetSupportedProperties(ComponentType componentType)
		{
			DebugComponents(componentType);
			// Slot 6 holds the supported component properties.
			return (SupportedComponentProperties)COMPONENTS[StyleUtils.GetIndex(componentType) * COMPONENTS_STEP + 6];
		}

		#endregion //GetSupportedProperties

		#region HasFontData
		/// <summary>
		/// Resolves with flags set to FontData only. It returns true only when font data is present
		/// and the FontData flag reports it as set.
		/// </summary>
		internal static bool HasFontData(UltraControlBase ultraCtrl, AppearanceBase controlAppearance, StyleUtils.Role eRole, AppStyling.RoleState state)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			StyleUtils.ResolveAppearance(ultraCtrl, controlAppearance, eRole, state, ref appData, ref flags);

			if (!appData.HasFontData)
				return false;

			return appData.HasPropertyBeenSet(AppearancePropFlags.FontData);
		}
		#endregion //HasFontData

		#region GetTabItemRole
		internal static StyleUtils.Role GetTabItemRole(UltraTabControlBase tabCtrl)
		{
			// Maps the control's orientation to the tab item role. The default label sends any
			// unlisted orientation to the top role, just like Default, TopLeft and TopRight.
			switch (tabCtrl.TabOrientation)
			{
				default:
				case TabOrientation.Default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					return StyleUtils.Role.TabItemHorizontalTop;

				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					return StyleUtils.Role.TabItemHorizontalBottom;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					return StyleUtils.Role.TabItemVerticalLeft;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					return StyleUtils.Role.TabItemVerticalRight;
			}
		}

		internal static StyleUtils.Role GetItemAreaRole(UltraTabControlBase tabCtrl)
		{
			// Same mapping as GetTabItemRole, but for the item area roles, with the same top
			// fallback.
			switch (tabCtrl.TabOrientation)
			{
				default:
				case TabOrientation.Default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					return StyleUtils.Role.ItemAreaHorizontalTop;

				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					return StyleUtils.Role.ItemAreaHorizontalBottom;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					return StyleUtils.Role.ItemAreaVerticalLeft;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					return StyleUtils.Role.ItemAreaVerticalRight;
			}
		}
		#endregion //GetTabItemRole

		#region ViewStyleToViewStyle
		internal static ViewStyle ViewStyleToViewStyle(Infragistics.Win.AppStyling.ViewStyle viewStyle)
		{
			// Translates the app-styling view style into this control's ViewStyle. Office2010 maps
			// to Office2007, and any unlisted value becomes Default.
			switch (viewStyle)
			{
				default:
					return ViewStyle.Default;
				case Infragistics.Win.AppStyling.ViewStyle.Standard:
					return ViewStyle.Standard;
				case Infragistics.Win.AppStyling.ViewStyle.Office2003:
					return ViewStyle.Office2003;
				case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
					return ViewStyle.VisualStudio2005;
				case Infragistics.Win.AppStyling.ViewStyle.Office2007:
				case Infragistics.Win.AppStyling.ViewStyle.Office2010:
					return ViewStyle.Office2007;
			}
		}
		#endregion //ViewStyleToViewStyle

		#region IsHottracking
		internal static bool IsHottracking(Control ctrl)
		{
			// A null or disabled control never counts as hot-tracking.
			if (null == ctrl || !ctrl.Enabled)
				return false;

			// Control.MousePosition is in screen coordinates, so it is converted to client
			// coordinates before testing against ClientRectangle.
			Point mousePos = ctrl.PointToClient(Control.MousePosition);
			System.Drawing.Rectangle ctrlRect = ctrl.ClientRectangle;

			return ctrlRect.Contains(mousePos);
		}
		#endregion //IsHottracking
	}
}

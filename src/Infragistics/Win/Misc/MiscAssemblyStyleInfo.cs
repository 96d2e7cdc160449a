using System;
using Infragistics.Win.AppStyling.Definitions;
using System.Collections;

namespace Infragistics.Win.Misc
{

	/// <summary>
	/// Provides an AssemblyStyleInfo-derived class for Infragistics.Win.Misc
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class MiscAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>
		/// Gets the <see cref="UIRoleDefinition"/>s for the assembly.
		/// </summary>
		/// <returns><see cref="UIRoleDefinition"/>s for this assembly.</returns>	
		public override UIRoleDefinition[] GetRoles()
		{
			// Result order is the static roles, then desktop alert roles, then navigation bar
			// roles. Duplicates across these sources are not removed.
			ArrayList roleArray = new ArrayList();						

			// static roles that come in from controlliststyleinfo
			// retrieved here because they aren't linked to components so we just want to grab them once
			UIRoleDefinition[] staticRoleDefs = StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);

			// The desktop alert and navigation bar roles come from their own role classes, because
			// the StyleUtils static list does not include them.
			UIRoleDefinition[] desktopAlertRoles = Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.Roles.UIRoleDefinitions;

            // Navigation Bar roles were missing
            UIRoleDefinition[] navBarRoles = Misc.UltraWinNavigationBar.UltraNavigationBarRole.Roles.UIRoleDefinitions;
			
			roleArray.AddRange(staticRoleDefs);
			roleArray.AddRange(desktopAlertRoles);
            roleArray.AddRange( navBarRoles );

			// ToArray with an element type throws if any added item is not a UIRoleDefinition.
			return roleArray.ToArray(typeof(UIRoleDefinition)) as UIRoleDefinition[];
		}

		/// <summary>
		/// Gets the <see cref="ComponentRoleDefinition"/>s for the Misc assembly.
		/// </summary>
		/// <returns><see cref="ComponentRoleDefinition"/>s for the Misc assembly.</returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// One definition is created for each single-bit ComponentType value. The two role
			// classes appended afterwards add their own definitions.
			ArrayList compDefList = new ArrayList();
			
			int i = 1;
			// The loop visits powers of two from 1 to 8192 (2^13), which is 14 values. Adding a
			// flag above 8192 requires raising this bound, or it is silently skipped.
			while (i <= 8192)
			{
				compDefList.Add(CreateComponentRoleDef((StyleUtils.ComponentType)i));
				// Shifting left moves to the next single flag: 1, 2, 4, and so on up to 8192.
				// After 8192 the value becomes 16384 and the loop ends.
				i = i << 1;
			}

			compDefList.Add( Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.GetComponentRoleDefinition() );
			compDefList.Add( Misc.UltraWinNavigationBar.UltraNavigationBarRole.GetComponentRoleDefinition() );

			return (ComponentRoleDefinition[])compDefList.ToArray(typeof(ComponentRoleDefinition));
		}

		/// <summary>
		/// Helper method to initialize a <see cref="ComponentRoleDefinition"/> for the passed-in
		/// component type
		/// </summary>
		/// <returns>Initialized <see cref="ComponentRoleDefinition"/> providing information about the 
		/// control</returns>
		private ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
		{
			ComponentRoleDefinition info = new ComponentRoleDefinition(
				StyleUtils.GetComponentName(componentType),
				StyleUtils.GetComponentType(componentType));

			System.Type editorType = StyleUtils.GetComponentEditorType(componentType);     

			// The editor type is left at the definition's default when StyleUtils has none for
			// this component.
			if ((Type)null != editorType)
			{
				info.EditorType = editorType;
			}

			info.RelatedRoles = StyleUtils.GetRoleNames(componentType);
			info.CustomProperties = StyleUtils.GetCustomProperties(componentType);
			info.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
			info.UsesToolTips = StyleUtils.UseToolTips(componentType);
			info.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);

			return info;
		}
	}
}

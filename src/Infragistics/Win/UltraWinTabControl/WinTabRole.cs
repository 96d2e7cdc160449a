/*
 * Connects tab controls to the application styling system. WinTabRole is the styling role for one
 * control and one component type. It caches the role names it reports, and passes style changes on
 * to the tab control. WinTabAssemblyStyleInfo gives the styling framework role definitions for all
 * component types. It also builds one component definition for each of the component type values 1
 * and 2, filling each from the StyleUtils lookups for that type.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinTabControl
{
    [ComVisible(true)]
    public class WinTabRole : UltraControlRole
    {
        private StyleUtils.ComponentType componentType;
        /// <summary>
        /// Filled on the first GetRoleNames call and reused after that, so the sorted names are
        /// fetched once per role instance.
        /// </summary>
        private string[] cachedRoleNames = null;

        internal WinTabRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl, StyleUtils.GetComponentName(componentType))
        {
            this.componentType = componentType;
            this.PropertiesCacheCount = 9;
        }

        internal StyleUtils.ComponentType ComponentType
        {
            get { return this.componentType; }
        }

		protected override string[] GetRoleNames()
        {
            if (this.cachedRoleNames == null)
            {
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            }

            return this.cachedRoleNames;
        }

        /// <summary>
        /// Notifies the control that the application style has changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // The base class handles the change first. The tab control is then notified, but only
            // when the component is an UltraTabControlBase; for any other component nothing more
            // happens.
            base.OnStyleChanged();
            UltraTabControlBase controlAsTabBase = this.Component as UltraTabControlBase;
            if (controlAsTabBase != null)
                controlAsTabBase.OnAppStyleChanged();
        }
    }

    [ComVisible(true)]
    public class WinTabAssemblyStyleInfo : AssemblyStyleInfo
	{
        public override UIRoleDefinition[] GetRoles()
        {
            // ComponentType.All gives the role definitions for every component type, not for a
            // single control.
            return StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
        }

        private ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            ComponentRoleDefinition componentRoleDef = new ComponentRoleDefinition(StyleUtils.GetComponentName(componentType), StyleUtils.GetComponentType(componentType));

            // Add role specific features
            Type editorType = StyleUtils.GetComponentEditorType(componentType);

            // When StyleUtils gives no editor type, EditorType keeps its default.
            if (null != editorType)
                componentRoleDef.EditorType = editorType;

            componentRoleDef.RelatedRoles = StyleUtils.GetRoleNames(componentType);

            componentRoleDef.CustomProperties = StyleUtils.GetCustomProperties(componentType);
            componentRoleDef.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            componentRoleDef.UsesToolTips = StyleUtils.UseToolTips(componentType);
            componentRoleDef.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);

            componentRoleDef.SharedObjects = StyleUtils.GetSharedObjects(componentType);

            return componentRoleDef;
        }

        public override ComponentRoleDefinition[] GetComponents()
        {
            ArrayList components = new ArrayList();

            // i doubles each pass, 1 then 2, and stops at 4. This builds exactly two definitions,
            // for the component type values 1 and 2.
            for (int i = 1; i <= 2; i = i << 1)
            {
                components.Add( this.CreateComponentRoleDef((StyleUtils.ComponentType)i) );
            }

            return (ComponentRoleDefinition[])components.ToArray( typeof( ComponentRoleDefinition ) );
        }
	}
}

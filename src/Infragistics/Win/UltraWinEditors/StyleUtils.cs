using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The app-styling roles and components of the editor controls, and the lookups their
	/// elements resolve roles and border styles with.
	/// </summary>
	internal sealed class StyleUtils
	{
		private StyleUtils() {}

		internal enum Role
		{
			UltraTextEditor,
			UltraPictureBox,
			UltraCalculatorDropDownHost,
			UltraCalculatorDropDownHostBorder,
			UltraCalculatorDropDownHostOkButton,
			UltraCalculatorDropDownHostCancelButton,
		}

		internal enum ComponentType
		{
			UltraTextEditor,
			UltraCalculatorDropDownHost,
		}

		/// <summary>
		/// The role that styles the whole control of the component.
		/// </summary>
		internal static Role GetMainRole(ComponentType componentType)
		{
			switch (componentType)
			{
				case ComponentType.UltraCalculatorDropDownHost:
					return Role.UltraCalculatorDropDownHost;
				default:
					return Role.UltraTextEditor;
			}
		}

		/// <summary>
		/// Returns null when there is no component role.
		/// </summary>
		internal static UIRole GetRole(ComponentRole componentRole, Role role)
		{
			if (componentRole == null)
				return null;

			return componentRole.GetRole((int)role);
		}

		/// <summary>
		/// The resolution order is assigned even when the control has no component role.
		/// </summary>
		internal static UIRole GetRole(UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder)
		{
			ComponentRole componentRole = ultraCtrl.ComponentRole;

			resOrder = ComponentRole.GetResolutionOrderInfo(componentRole);

			return GetRole(componentRole, role);
		}

		/// <summary>
		/// Resolves the border style from the role's style, the control's value and the value to
		/// fall back to, in the component's resolution order.
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl,
			Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			ComponentRole componentRole = ultraCtrl.ComponentRole;
			UIRole role = GetRole(componentRole, eRole);
			ResolutionOrder resOrder = componentRole == null ? ResolutionOrder.Default : componentRole.ResolutionOrder;

			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(resOrder,
				role == null ? UIElementBorderStyle.Default : role.BorderStyle, controlVal, UIElementBorderStyle.Default, resolveVal);
		}
	}
}

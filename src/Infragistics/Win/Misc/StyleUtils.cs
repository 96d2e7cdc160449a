/*
 * Serves fixed style metadata for a family of WinForms controls and resolves their styled values
 * at run time. Three flat object tables hold the metadata: ROLES has one six-slot record per role,
 * COMPONENTS has one eight-slot record per component, and GetCustomPropertiesInfo has one
 * seven-slot record per custom property. Accessors read these records at fixed offsets. Role lists
 * are filtered from ROLES by ComponentType flag masks, while per-component facts are found by
 * turning a single flag into its bit position. The run-time helpers take a control's
 * ComponentRole, fetch a UIRole by the integer value of Role, and combine the role's style, the
 * control's setting and a fallback under a resolution order, caching the results in slots numbered
 * by CachedProperty.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Printing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Holds only static members; the private constructor keeps instances from being created.
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// The integer value of each member is what GetRole passes to ComponentRole.GetRole, and it
		/// is also the slot index in GetSortedRoleNamesForCaching. A member added here therefore
		/// needs a matching ROLES record, or its name slot stays null.
		/// </summary>
		internal enum Role
		{
			UltraButtonBase,
			UltraButton,
			UltraButtonDefault,

			UltraDropDownButton,
			UltraDropDownButtonMainButton,
			UltraDropDownButtonSplitButton,

			UltraExpandableGroupBox,

			UltraFormattedLinkLabel,

			UltraGroupBox,
			UltraGroupBoxHeader,
			UltraGroupBoxHeaderHorizontal,
			UltraGroupBoxHeaderHorizontalTop,
			UltraGroupBoxHeaderHorizontalBottom,
			UltraGroupBoxHeaderVertical,
			UltraGroupBoxHeaderVerticalLeft,
			UltraGroupBoxHeaderVerticalRight,
			UltraGroupBoxContentArea,
			UltraGroupBoxExpansionIndicator,

			UltraLabelBase,
			UltraLabel,

			UltraPrintPreviewControlBase,
			UltraPrintPreviewControl,
			UltraPrintPreviewThumbnail,
			PrintPreviewPageArea,
			PrintPreviewPageNumber,
			PrintPreviewPage,
			PrintPreviewPageShadow,
			PrintPreviewPageViewBox,

			PrintPreviewRulerArea,
			PrintPreviewRulerAreaIntersection,
			PrintPreviewRuler,

			UltraFormattedTextEditor,

			UltraPanel,

			UltraTilePanel,
			UltraTile,
			EmptyTileArea,
			TileDropArea,
			TileHeader,
			TileCloseButton,
			TileStateChangeButton,
			TileStateChangeButtonLarge,
			TileStateChangeButtonNormal,

            UltraSplitter,
            UltraSplitterVertical,
            UltraSplitterHorizontal,
            UltraSplitterButton,
            UltraSplitterButtonDockedLeft,
            UltraSplitterButtonDockedTop,
            UltraSplitterButtonDockedRight,
            UltraSplitterButtonDockedBottom,

			PopupControlContainerDropDownResizeHandle,

		}
		/// <summary>
		/// Each component is one bit, so a role can belong to several components and a filter can
		/// match any of them with a bitwise AND. GetIndex turns a single bit into a row of
		/// COMPONENTS, so bit k must stay in step with the k-th COMPONENTS record. LastValue
		/// repeats the highest component bit, and All sets every bit from 0 to 15.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			None							= 0,
			UltraButton						= 0x0000001,
			UltraDropDownButton				= 0x0000002,
			UltraExpandableGroupBox			= 0x0000004,
			UltraFormattedLinkLabel			= 0x0000008,
			UltraGroupBox					= 0x0000010,
			UltraLabel						= 0x0000020,
			UltraPrintPreviewControl		= 0x0000040,
			UltraPrintPreviewThumbnail		= 0x0000080,
			UltraFormattedTextEditor		= 0x0000100,
			UltraPanel						= 0x0000200,
            UltraTilePanel                  = 0x0000400,
            UltraTile                       = 0x0000800,
            UltraSplitter                   = 0x0001000,
            UltraPopupControlContainer      = 0x0002000,
			LastValue						= 0x0002000,
			All								= 0x000FFFF
		}

		/// <summary>
		/// ROLES_STEP is the number of slots in one ROLES record, and the other constants are slot
		/// offsets within a record. For example, the base role of the record starting at index i
		/// sits at i + ROLES_BASE_ROLE_NAME.
		/// </summary>
		internal const int ROLES_STEP = 6;
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_ASSOCIATED_COMPONENTS = 3;
		internal const int ROLES_SUPPORTED_PROPERTIES = 4;
		internal const int ROLES_STATES = 5;

		/// <summary>
		/// Record width of COMPONENTS. It equals the literal 8 used by the component accessors
		/// further down.
		/// </summary>
		private const int COMPONENTS_STEP = 8;

		/// <summary>
		/// Each record is: Role, role name, base role, associated ComponentType flags, supported
		/// role properties, supported states. The base role is either a Role member, which
		/// GetRolesHelper turns into its name through GetRoleName, or a string naming a role that
		/// is not in this table, such as "Base" or "ControlArea". For example, the UltraButton
		/// record resolves its base to "UltraButtonBase". Roles tagged ComponentType.None match no
		/// filter in GetRolesHelper, so they are never returned by GetRoleDefinitions or
		/// GetRoleNames. They are still found by GetRoleName and by GetSortedRoleNamesForCaching.
		/// </summary>
		static object [] ROLES = new object[]
		{
			Role.UltraButtonBase, "UltraButtonBase",
				"Button", ComponentType.UltraButton | ComponentType.UltraDropDownButton,
				SupportedRoleProperties.ButtonStyle, RoleState.Normal | RoleState.Disabled,
			Role.UltraButton, "UltraButton",
				Role.UltraButtonBase, ComponentType.UltraButton,
				SupportedRoleProperties.ButtonStyle, RoleState.Normal | RoleState.Disabled | RoleState.HotTracked,
			Role.UltraButtonDefault, "UltraButtonDefault",
				Role.UltraButton, ComponentType.UltraButton,
				SupportedRoleProperties.ButtonStyle, RoleState.Normal | RoleState.Disabled | RoleState.HotTracked,

			Role.UltraDropDownButton, "UltraDropDownButton",
				Role.UltraButtonBase, ComponentType.UltraDropDownButton,
				SupportedRoleProperties.ButtonStyle, RoleState.Normal | RoleState.Disabled | RoleState.HotTracked,
			Role.UltraDropDownButtonMainButton, "UltraDropDownButtonMainButton",
				Role.UltraDropDownButton, ComponentType.UltraDropDownButton,
				SupportedRoleProperties.None, RoleState.Normal | RoleState.Disabled | RoleState.HotTracked,
			Role.UltraDropDownButtonSplitButton, "UltraDropDownButtonSplitButton",
				Role.UltraDropDownButton, ComponentType.UltraDropDownButton,
				SupportedRoleProperties.None, RoleState.Normal | RoleState.Disabled | RoleState.HotTracked,

			Role.UltraExpandableGroupBox, "UltraExpandableGroupBox",
				Role.UltraGroupBox, ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,

			Role.UltraFormattedLinkLabel, "UltraFormattedLinkLabel",
				Role.UltraLabelBase, ComponentType.UltraFormattedLinkLabel,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,

			Role.UltraGroupBox, "UltraGroupBox",
				"ControlArea", ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.None, RoleState.Normal,

			Role.UltraGroupBoxHeader, "UltraGroupBoxHeader",
				"Base", ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxHeaderHorizontal, "UltraGroupBoxHeaderHorizontal",
				Role.UltraGroupBoxHeader, ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxHeaderHorizontalTop, "UltraGroupBoxHeaderHorizontalTop",
				Role.UltraGroupBoxHeaderHorizontal, ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxHeaderHorizontalBottom, "UltraGroupBoxHeaderHorizontalBottom",
				Role.UltraGroupBoxHeaderHorizontal, ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxHeaderVertical, "UltraGroupBoxHeaderVertical",
				Role.UltraGroupBoxHeader, ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxHeaderVerticalLeft, "UltraGroupBoxHeaderVerticalLeft",
				Role.UltraGroupBoxHeaderVertical, ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxHeaderVerticalRight, "UltraGroupBoxHeaderVerticalRight",
				Role.UltraGroupBoxHeaderVertical, ComponentType.UltraGroupBox | ComponentType.UltraExpandableGroupBox,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled |
					RoleState.Expanded | RoleState.Pressed,
			Role.UltraGroupBoxContentArea, "UltraGroupBoxContentArea",
				"Base", ComponentType.UltraGroupBox,
				SupportedRoleProperties.None, RoleState.Normal,
			Role.UltraGroupBoxExpansionIndicator, "UltraGroupBoxExpansionIndicator",
				"Base", ComponentType.UltraGroupBox,
				SupportedRoleProperties.ButtonStyle, RoleState.Normal | RoleState.Disabled,

			Role.UltraLabelBase, "UltraLabelBase",
				"ControlArea", ComponentType.UltraFormattedLinkLabel | ComponentType.UltraLabel,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.UltraLabel, "UltraLabel",
				Role.UltraLabelBase, ComponentType.UltraLabel,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled,

			Role.UltraPrintPreviewControlBase, "UltraPrintPreviewControlBase",
				"ControlArea", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.UltraPrintPreviewControl, "UltraPrintPreviewControl",
				Role.UltraPrintPreviewControlBase, ComponentType.UltraPrintPreviewControl,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.UltraPrintPreviewThumbnail, "UltraPrintPreviewThumbnail",
				Role.UltraPrintPreviewControlBase, ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.PrintPreviewPageArea, "PrintPreviewPageArea",
				"Base", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.PrintPreviewPageNumber, "PrintPreviewPageNumber",
				"Base", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Selected | RoleState.Current,
			Role.PrintPreviewPage, "PrintPreviewPage",
				"Base", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Selected | RoleState.Current,
			Role.PrintPreviewPageShadow, "PrintPreviewPageShadow",
				"Base", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.PrintPreviewPageViewBox, "PrintPreviewPageViewBox",
				"Base", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.PrintPreviewRulerArea, "PrintPreviewRulerArea",
				"Base", ComponentType.None,
				SupportedRoleProperties.None, RoleState.Normal,
			Role.PrintPreviewRulerAreaIntersection, "PrintPreviewRulerAreaIntersection",
				"Base", ComponentType.None,
				SupportedRoleProperties.None, RoleState.Normal,
			Role.PrintPreviewRuler, "PrintPreviewRuler",
				"Base", ComponentType.None,
				SupportedRoleProperties.None, RoleState.Normal,

			Role.UltraFormattedTextEditor, "UltraFormattedTextEditor",
				"EditorControl", ComponentType.UltraFormattedTextEditor,
				SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled | RoleState.Focused,

			Role.UltraPanel, "UltraPanel",
				"Base", ComponentType.UltraPanel,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,

			Role.UltraTilePanel, "UltraTilePanel",
				"Base", ComponentType.UltraTilePanel,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,

			Role.UltraTile, "UltraTile",
				"Base", ComponentType.UltraTile,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.EmptyTileArea, "EmptyTileArea",
				"ControlArea", ComponentType.UltraTile,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.TileDropArea, "TileDropArea",
				Role.EmptyTileArea, ComponentType.UltraTile,
				SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.TileHeader, "TileHeader",
				"Header", ComponentType.UltraTile,
				SupportedRoleProperties.None, RoleState.Normal,
			Role.TileCloseButton, "TileCloseButton",
				"Button", ComponentType.UltraTile,
				SupportedRoleProperties.None, RoleState.Normal | RoleState.Disabled,
			Role.TileStateChangeButton, "TileStateChangeButton",
				"Button", ComponentType.UltraTile,
				SupportedRoleProperties.None, RoleState.Normal | RoleState.Disabled,
			Role.TileStateChangeButtonLarge, "TileStateChangeButtonLarge",
				Role.TileStateChangeButton, ComponentType.UltraTile,
				SupportedRoleProperties.None, RoleState.Normal | RoleState.Disabled,
			Role.TileStateChangeButtonNormal, "TileStateChangeButtonNormal",
				Role.TileStateChangeButton, ComponentType.UltraTile,
				SupportedRoleProperties.None, RoleState.Normal | RoleState.Disabled,

			Role.UltraSplitter, "UltraSplitter",
				"Base", ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed,
			Role.UltraSplitterVertical, "UltraSplitterVertical",
				Role.UltraSplitter, ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed,
			Role.UltraSplitterHorizontal, "UltraSplitterHorizontal",
				Role.UltraSplitter, ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed,
			Role.UltraSplitterButton, "UltraSplitterButton",
				"Base", ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed | RoleState.HotTracked,
			Role.UltraSplitterButtonDockedLeft, "UltraSplitterButtonDockedLeft",
				Role.UltraSplitterButton, ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed | RoleState.HotTracked,
			Role.UltraSplitterButtonDockedTop, "UltraSplitterButtonDockedTop",
				Role.UltraSplitterButton, ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed | RoleState.HotTracked,
			Role.UltraSplitterButtonDockedRight, "UltraSplitterButtonDockedRight",
				Role.UltraSplitterButton, ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed | RoleState.HotTracked,
			Role.UltraSplitterButtonDockedBottom, "UltraSplitterButtonDockedBottom",
				Role.UltraSplitterButton, ComponentType.UltraSplitter,
				SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, 
					 RoleState.Normal | RoleState.Disabled | RoleState.Pressed | RoleState.HotTracked,

			Role.PopupControlContainerDropDownResizeHandle, "PopupControlContainerDropDownResizeHandle",
				"DropDownResizeHandle", ComponentType.UltraPopupControlContainer,
				SupportedRoleProperties.None, RoleState.Normal,

            
		};

		/// <summary>
		/// Each record is: ComponentType, name, control type, editor type or null, scrollbars flag,
		/// tooltips flag, supported component properties, main Role. Records are read by
		/// GetIndex(flag) * 8 plus an offset, so their order must follow the flag bits. For
		/// example, UltraLabel is 0x20, which is bit 5, so its name is read at 5 * 8 + 1 = 41.
		/// UltraFormattedLinkLabel, at bit 3, has FormattedLinkEditor as its editor type, no
		/// scrollbars and tooltips enabled.
		/// </summary>
		static object[] COMPONENTS = new object [] 
		{
			ComponentType.UltraButton, "UltraButton",
				typeof(UltraButton), null,
				false, false,
				SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraButton,

			ComponentType.UltraDropDownButton, "UltraDropDownButton",
				typeof(UltraDropDownButton), null,
				false, false,
				SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraDropDownButton,

			ComponentType.UltraExpandableGroupBox, "UltraExpandableGroupBox",
				typeof(UltraExpandableGroupBox), null,
				false, false,
				SupportedComponentProperties.ButtonStyle |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraExpandableGroupBox,

			ComponentType.UltraFormattedLinkLabel, "UltraFormattedLinkLabel",
				typeof(UltraFormattedLinkLabel), typeof(FormattedLinkEditor),
				false, true,
				SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraFormattedLinkLabel,

			ComponentType.UltraGroupBox, "UltraGroupBox",
				typeof(UltraGroupBox), null,
				false, false,
				SupportedComponentProperties.ButtonStyle |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraGroupBox,

			ComponentType.UltraLabel, "UltraLabel",
				typeof(UltraLabel), null,
				false, false,
				SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraLabel,

			ComponentType.UltraPrintPreviewControl, "UltraPrintPreviewControl",
				typeof(UltraPrintPreviewControl), null,
				true, true,
				SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraPrintPreviewControl,

			ComponentType.UltraPrintPreviewThumbnail, "UltraPrintPreviewThumbnail",
				typeof(UltraPrintPreviewThumbnail), null,
				true, true,
				SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraPrintPreviewThumbnail,

			ComponentType.UltraFormattedTextEditor, "UltraFormattedTextEditor",
				typeof(UltraFormattedTextEditor), typeof(FormattedLinkEditor),
				true, true,
				SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ButtonStyle |
					SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder |
					SupportedComponentProperties.CheckBoxGlyphInfo |
					SupportedComponentProperties.RadioButtonGlyphInfo,
				Role.UltraFormattedTextEditor,

			ComponentType.UltraPanel, "UltraPanel",
				typeof(UltraPanel), null,
				true, false,
				SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraPanel,

			ComponentType.UltraTilePanel, "UltraTilePanel",
				typeof(UltraTilePanel), null,
				true, false,
				SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraTilePanel,

			ComponentType.UltraTile, "UltraTile",
				typeof(UltraTile), null,
				true, false,
				SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraTile,

			ComponentType.UltraSplitter, "UltraSplitter",
				typeof(UltraSplitter), null,
				false, false,
				SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.UseFlatMode |
					SupportedComponentProperties.ResolutionOrder,
				Role.UltraSplitter,

			ComponentType.UltraPopupControlContainer, "UltraPopupControlContainer",
				typeof(UltraPopupControlContainer), null,
				false, false,
				SupportedComponentProperties.ViewStyle,
				Role.PopupControlContainerDropDownResizeHandle,

		};

		/// <summary>
		/// Each member's integer is used as the cache slot passed to ComponentRole. It is also the
		/// index that GetCustomPropertyName uses in the names taken from GetCustomPropertiesInfo.
		/// For the members up to DragIndicatorOpacity, the order must match that table. For
		/// example, GroupBoxViewStyle is 6 and maps to the seventh entry, "ViewStyle". ButtonExtent
		/// is 13 and maps to "ButtonExtent".
		/// </summary>
		internal enum CachedProperty
		{
			ImageTransparentColor,
			BorderStyleInner,
			GroupBoxBorderStyle,
			GroupBoxCaptionAlignment,
			GroupBoxHeaderPosition,
			GroupBoxVerticalTextOrientation,
			GroupBoxViewStyle,
			HeaderBorderStyle,
			GroupBoxExpansionIndicator,
			ExpansionIndicatorCollapsed,
			ExpansionIndicatorExpanded,
			PageNumberDisplayStyle,
			UseHotTracking,
            ButtonExtent,
            DragIndicatorColor,
            DragIndicatorOpacity,
			DisplayStyle,
			BorderStyle,
			ButtonStyle,
			PageBorderStyle, 
			PageNumberBorderStyle,
			PageViewBoxBorderStyle,
			EmptyTileAreaBorderStyle,
			TileDropAreaBorderStyle,



			/// <summary>
			/// Marks the highest member, TileDropAreaBorderStyle.
			/// </summary>
			LastValue = TileDropAreaBorderStyle,
		}

		/// <summary>
		/// Filled lazily by GetCustomPropertyNames on first use and reused after that, so the names
		/// are extracted only once.
		/// </summary>
		private static string[] cachedCustomPropertyNames = null;

		private StyleUtils() {}

		/// <summary>
		/// Reports whether the control's resolution order lets the control's own settings take part
		/// in resolving a value.
		/// </summary>
		internal static bool UseControlInfo(UltraControlBase ultraCtrl)
		{
			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(ultraCtrl);

			return resOrder.UseControlInfo;
		}

		/// <summary>
		/// Goes through the control's ComponentRole, so any control whose role gives no order
		/// receives whatever ComponentRole.GetResolutionOrderInfo returns for that role.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrder(UltraControlBase ultraCtrl)
		{
			ComponentRole cr = StyleUtils.GetComponentRole(ultraCtrl);

			return ComponentRole.GetResolutionOrderInfo(cr);
		}
		
		/// <summary>
		/// Reads the property directly, so a null control throws a NullReferenceException here
		/// rather than returning null.
		/// </summary>
		internal static ComponentRole GetComponentRole(UltraControlBase ultraCtrl)
		{

			return ultraCtrl.ComponentRole;

		}

        internal static ComponentRole GetComponentRole(UltraStylableComponent ultraStylableComponent)
        {
            return ultraStylableComponent.ComponentRole;
        }

		/// <summary>
		/// Convenience overload for callers that do not need the resolution order; the order is
		/// computed and then discarded.
		/// </summary>
		internal static UIRole GetRole(UltraControlBase ultraCtrl, Role role)
		{
			ResolutionOrderInfo resOrder;
			
			return GetRole(ultraCtrl, role, out resOrder);
		}

		/// <summary>
		/// Returns null when the control has no ComponentRole, so callers can treat "no styling"
		/// and "role not found" the same way.
		/// </summary>
		internal static UIRole GetRole(ComponentRole componentRole, Role role)
		{
			if (componentRole == null)
				return null;

			return componentRole.GetRole((int)role);
		}

		internal static UIRole GetRole(UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder)
		{

			return GetRole(StyleUtils.GetComponentRole(ultraCtrl), role, out resOrder);
		}


		/// <summary>
		/// The resolution order is assigned before the null check so that the out parameter always
		/// has a value, even when no UIRole is returned.
		/// </summary>
		internal static UIRole GetRole(ComponentRole componentRole, Role role, out ResolutionOrderInfo resOrder)
		{
			resOrder = ComponentRole.GetResolutionOrderInfo(componentRole);

			if (componentRole == null)
				return null;

			return componentRole.GetRole((int)role);
		}

		/// <summary>
		/// Returns false and a null value when the control has no ComponentRole; otherwise the
		/// role's cache decides, using the CachedProperty integer as the slot.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraControlBase ultraCtrl, CachedProperty prop, out object val)
		{
			ComponentRole cr = StyleUtils.GetComponentRole(ultraCtrl);

			if (cr != null)
			{
				return cr.GetCachedProperty((int)prop, out val);
			}

			val = null;
			return false;
		}

		/// <summary>
		/// Resolves the Role to a UIRole on the control first, then uses the UIRole overload. A
		/// role that is missing contributes UIElementBorderStyle.Default as its style value.
		/// </summary>
		internal static object CacheBorderStylePropertyValue(UltraControlBase ultraCtrl,
			CachedProperty prop, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			return CacheBorderStylePropertyValue(ultraCtrl, prop, StyleUtils.GetRole(ultraCtrl, eRole),
				controlVal, resolveVal);
		}

		internal static object CacheBorderStylePropertyValue(UltraControlBase ultraCtrl,
			CachedProperty prop, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			// Takes the style value from the role, not from a named custom property.
			// UIElementBorderStyle.Default is the value that counts as "not set" when the role's
			// cache combines it with the control value.
			UIElementBorderStyle styleVal = StyleUtils.GetRoleBorderStyle(ultraCtrl, role);


			return CachePropertyValue(ultraCtrl, prop, styleVal, controlVal, UIElementBorderStyle.Default, resolveVal);
		}

		internal static object CacheButtonStylePropertyValue(UltraControlBase ultraCtrl,
			CachedProperty prop, Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			return CacheButtonStylePropertyValue(ultraCtrl, prop, StyleUtils.GetRole(ultraCtrl, eRole),
				controlVal, resolveVal);
		}

		internal static object CacheButtonStylePropertyValue(UltraControlBase ultraCtrl,
			CachedProperty prop, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			// Reads the button style through UIRole.GetButtonStyle, which receives the component
			// role. Border style, by contrast, is read straight from the role's property.
			UIElementButtonStyle styleVal = StyleUtils.GetRoleButtonStyle(ultraCtrl, role);


			return CachePropertyValue(ultraCtrl, prop, styleVal, controlVal, UIElementButtonStyle.Default, resolveVal);
		}

		/// <summary>
		/// Overload for callers that already have the style value, such as a role's border or
		/// button style. Without a ComponentRole nothing is cached and the style value is ignored;
		/// only the control value, with default substitution, is returned.
		/// </summary>
		internal static object CachePropertyValue(UltraControlBase ultraCtrl,
			CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole cr = StyleUtils.GetComponentRole(ultraCtrl);

			if (cr != null)
			{
				return cr.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
			}

			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Substitutes resolveVal when the control value equals the default. For example, with
		/// controlVal Default, defVal Default and resolveVal Solid, the result is Solid. A
		/// controlVal of Rounded is returned unchanged.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}

		/// <summary>
		/// Overload that finds the style value itself: it looks up the app-style custom property
		/// whose name matches prop. When the role does not define that property, null is passed as
		/// the style value, so only the control value and the fallback take part.
		/// </summary>
		internal static object CachePropertyValue(UltraControlBase ultraCtrl,
			CachedProperty prop, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole cr = StyleUtils.GetComponentRole(ultraCtrl);

			if (cr != null)
			{
				// Valid only for CachedProperty members that have a name entry in
				// GetCustomPropertiesInfo, because the lookup indexes that list by the enum's
				// integer value.
				string propertyName = StyleUtils.GetCustomPropertyName(prop);
				object sysAppStyleValue = null;

				if (cr.HasProperty(propertyName))
				{
					sysAppStyleValue = cr.GetProperty(propertyName);
				}

				return cr.CachePropertyValue(sysAppStyleValue, controlVal, defVal, resolveVal, (int)prop);
			}

			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Finds the component role once and reuses it for both the role lookup and the resolution,
		/// instead of looking it up from the control twice.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase ultraCtrl,
			Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(ultraCtrl);

			return StyleUtils.GetResolvedButtonStyle(componentRole, StyleUtils.GetRole(componentRole, eRole), controlVal, resolveVal);
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase ultraCtrl,
			UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(ultraCtrl);

			return StyleUtils.GetResolvedButtonStyle(componentRole, role, controlVal, resolveVal);
		}

		/// <summary>
		/// When the control has no ComponentRole, ResolutionOrder.Default is used and the role's
		/// style is Default. The result then depends on the control value and resolveVal. The final
		/// combining is done by StyleUtilities.CalculateResolvedValue, with
		/// UIElementButtonStyle.Default treated as "not set".
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle(ComponentRole componentRole,
			UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			ResolutionOrder resOrder;
			
			if (componentRole == null)
				resOrder = ResolutionOrder.Default;
			else
				resOrder = componentRole.ResolutionOrder;

			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue(resOrder,
				StyleUtils.GetRoleButtonStyle(componentRole, role), controlVal, UIElementButtonStyle.Default, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl,
			Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(ultraCtrl);

			return StyleUtils.GetResolvedBorderStyle(componentRole, StyleUtils.GetRole(componentRole, eRole), controlVal, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl,
			UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(ultraCtrl);

			return StyleUtils.GetResolvedBorderStyle(componentRole, role, controlVal, resolveVal);
		}

		/// <summary>
		/// Same path as GetResolvedButtonStyle, but for border styles: the order falls back to
		/// ResolutionOrder.Default without a ComponentRole, and UIElementBorderStyle.Default is
		/// treated as "not set".
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle(ComponentRole componentRole,
			UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			ResolutionOrder resOrder;
			
			if (componentRole == null)
				resOrder = ResolutionOrder.Default;
			else
				resOrder = componentRole.ResolutionOrder;

			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(resOrder,
				StyleUtils.GetRoleBorderStyle(componentRole, role), controlVal, UIElementBorderStyle.Default, resolveVal);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraCtrl, Role eRole)
		{
			return StyleUtils.GetRoleBorderStyle(StyleUtils.GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraCtrl, UIRole role)
		{
			return StyleUtils.GetRoleBorderStyle(StyleUtils.GetComponentRole(ultraCtrl), role);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, Role eRole)
		{
			return StyleUtils.GetRoleBorderStyle(componentRole, StyleUtils.GetRole(componentRole, eRole));
		}

		/// <summary>
		/// The component role is not consulted here; only the UIRole's own BorderStyle is returned.
		/// A null role yields Default.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, UIRole role)
		{
			if (role == null)
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(UltraControlBase ultraCtrl, Role eRole)
		{
			return StyleUtils.GetRoleButtonStyle(StyleUtils.GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(UltraControlBase ultraCtrl, UIRole role)
		{
			return StyleUtils.GetRoleButtonStyle(StyleUtils.GetComponentRole(ultraCtrl), role);
		}

		/// <summary>
		/// A missing role yields UIElementButtonStyle.Default. Otherwise the UIRole computes the
		/// style with the component role passed in.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle(ComponentRole componentRole, Role eRole)
		{
			UIRole role = StyleUtils.GetRole(componentRole, eRole);

			if (role == null)
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle(componentRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(ComponentRole componentRole, UIRole role)
		{
			if (role == null)
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle(componentRole);
		}

		/// <summary>
		/// Clears every cached slot on the control's ComponentRole so the next CachePropertyValue
		/// call recomputes it. Does nothing when the control has no ComponentRole.
		/// </summary>
		internal static void DirtyCachedPropertyVals(UltraControlBase ultraCtrl)
		{
			ComponentRole cr = StyleUtils.GetComponentRole(ultraCtrl);

			if (cr != null)
			{
				cr.ClearCachedPropertyValues();
			}
		}

		/// <summary>
		/// Takes slot 0 of each seven-slot record, the property name. For example, index 14 in the
		/// info array gives name 2, "BorderStyle". The result is kept in cachedCustomPropertyNames,
		/// so later calls skip the work.
		/// </summary>
		private static string [] GetCustomPropertyNames()
		{
			if (cachedCustomPropertyNames != null)
				return cachedCustomPropertyNames;

			object[] info = GetCustomPropertiesInfo();

			string[] names = new string[info.Length / 7];

			int i = 0;
			while (i < info.Length)
			{
				names[i / 7] = (string)info[i];
				i += 7;
			}

			cachedCustomPropertyNames = names;

			return names;
		}

		/// <summary>
		/// Indexes the name list by the enum's integer value. An integer past the end of that list
		/// makes the array access throw IndexOutOfRangeException.
		/// </summary>
		internal static string GetCustomPropertyName(CachedProperty prop)
		{
			string [] names = StyleUtils.GetCustomPropertyNames();

			return names[(int)prop];
		}

		/// <summary>
		/// Each record is: name, value type, default value, converter, constraint, owning
		/// ComponentType flags, description resource key. A new array is built on every call. The
		/// record order must match CachedProperty, because GetCustomPropertyName maps enum values
		/// to names by position.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			return new object []
			{
				"ImageTransparentColor",
					typeof(Color), Color.Empty,
					null, null,
					ComponentType.UltraButton | ComponentType.UltraDropDownButton | ComponentType.UltraLabel | ComponentType.UltraFormattedLinkLabel,
						"LD_ControlBase_P_ImageTransparentColor",


				"BorderStyleInner",
					typeof(UIElementBorderStyle), UIElementBorderStyle.Default,
					null, null,
					ComponentType.UltraLabel,
						"LD_UltraLabel_P_BorderStyleInner",


				"BorderStyle",
					typeof(GroupBoxBorderStyle), GroupBoxBorderStyle.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,
						"LD_UltraFormattedLinkLabel_P_BorderStyle",


				"CaptionAlignment",
					typeof(GroupBoxCaptionAlignment), GroupBoxCaptionAlignment.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,
						"LD_UltraGroupBox_P_CaptionAlignment",


				"HeaderPosition",
					typeof(GroupBoxHeaderPosition), GroupBoxHeaderPosition.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,
						"LD_UltraGroupBox_P_HeaderPosition",


				"VerticalTextOrientation",
					typeof(GroupBoxVerticalTextOrientation), GroupBoxVerticalTextOrientation.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,
						"LD_UltraGroupBox_P_VerticalTextOrientation",


				"ViewStyle",
					typeof(GroupBoxViewStyle), GroupBoxViewStyle.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,
						"LD_UltraGroupBox_P_ViewStyle",


				"HeaderBorderStyle",
					typeof(UIElementBorderStyle), UIElementBorderStyle.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,
						"LD_UltraGroupBox_P_HeaderBorderStyle",


				"ExpansionIndicator",
					typeof(GroupBoxExpansionIndicator), GroupBoxExpansionIndicator.Default,
					null, null,
					ComponentType.UltraExpandableGroupBox,
						"LD_UltraExpandableGroupBox_P_ExpansionIndicator",


				"ExpansionIndicatorCollapsed",
					typeof(Image), null,
					null, null,
					ComponentType.UltraExpandableGroupBox,
						"LD_UltraExpandableGroupBox_P_ExpansionIndicatorCollapsed",


				"ExpansionIndicatorExpanded",
					typeof(Image), null,
					null, null,
					ComponentType.UltraExpandableGroupBox,
						"LD_UltraExpandableGroupBox_P_ExpansionIndicatorExpanded",

				"PageNumberDisplayStyle",
					typeof(PageNumberDisplayStyle), PageNumberDisplayStyle.Default,
					null, null,
					ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,
						"LD_PreviewSettings_P_PageNumberDisplayStyle",

				"UseHotTracking",
					typeof(DefaultableBoolean), DefaultableBoolean.Default,
					null, null,
					ComponentType.UltraLabel | ComponentType.UltraButton | ComponentType.UltraDropDownButton | ComponentType.UltraExpandableGroupBox | ComponentType.UltraSplitter,
						"LD_ControlBase_P_UseHotTracking",

				"ButtonExtent",
					typeof(int), 0,
					null, null,
					ComponentType.UltraSplitter,                    
                        "LD_UltraSplitter_P_ButtonExtent",

                "DragIndicatorColor",
                    typeof(Color), Color.Empty,
                    null, null,
                    ComponentType.UltraSplitter,
                        "LD_UltraSplitter_P_DragIndicatorColor",

                "DragIndicatorOpacity",
                    typeof(double), 0.0,
                    null, null,
                    ComponentType.UltraSplitter,
                        "LD_UltraSplitter_P_DragIndicatorOpacity",
			};
		}

		/// <summary>
		/// Builds a new AppStyleProperty for each record whose owning flags share a bit with the
		/// component argument. For example, UltraSplitter (0x1000) matches UseHotTracking,
		/// ButtonExtent, DragIndicatorColor and DragIndicatorOpacity.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties(ComponentType component)
		{
			object[] info = GetCustomPropertiesInfo();

			ArrayList appStyleProps = new ArrayList();

			int i = 0;
			while (i < info.Length)
			{
				// The owning flags are read first so that records for other components are skipped
				// without reading their other slots.
				ComponentType comp = (ComponentType)info[i + 5];
				if ((component & comp) != 0)
				{
					string name = (string)info[i];
					Type type = (Type)info[i + 1];
					object defaultVal = info[i + 2];
                    AppStylePropertyConverter stylePropConverter = (AppStylePropertyConverter)info[i + 3];
					ValueConstraint constraint = (ValueConstraint)info[i + 4];

					AppStyleProperty customProp = new AppStyleProperty(name, type, stylePropConverter);
					customProp.DefaultValue = defaultVal;
					customProp.Constraint = constraint;

					string s = (string)info[i + 6];

					// An empty or null key leaves the description unset instead of looking up a
					// resource.
					if (s != null && s.Length > 0)
						customProp.Description = SR.GetString(s);

					appStyleProps.Add(customProp);
				}
				i += 7;
			}

			return (AppStyleProperty[])appStyleProps.ToArray(typeof(AppStyleProperty));
		}

		/// <summary>
		/// Applies only the role's appearance for the given state. The control's own appearance and
		/// the resolution order are not used; a null role leaves appData and flags unchanged.
		/// </summary>
		internal static void ResolveAppearance(UIRole role, RoleState state, 
			ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (role != null)
				role.ResolveAppearance(ref appData, ref flags, state);

        }
			
		/// <summary>
		/// Gets the role and the control's resolution order in a single lookup, then hands both to
		/// the overload that applies the order.
		/// </summary>
		internal static void ResolveAppearance(UltraControlBase ultraCtrl, 
			AppearanceBase controlAppearance, Role eRole, RoleState state, 
			ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			ResolutionOrderInfo	resOrder;

			UIRole role = StyleUtils.GetRole(ultraCtrl, eRole, out resOrder);

			StyleUtils.ResolveAppearance(controlAppearance, role, state, 
				resOrder, ref appData, ref flags);
		}
			
		/// <summary>
		/// The same role can be applied before the control's appearance, after it, or not at all,
		/// depending on the flags in ResolutionOrderInfo. The three steps keep a fixed order so
		/// that order is respected. A null role or a null control appearance simply skips its step.
		/// </summary>
		internal static void ResolveAppearance(AppearanceBase controlAppearance, UIRole role,
			RoleState state, ResolutionOrderInfo order, 
			ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if ( order.UseStyleBefore && role != null )
				role.ResolveAppearance(ref appData, ref flags, state);

			if ( order.UseControlInfo && controlAppearance != null )
				controlAppearance.MergeData( ref appData, ref flags );

			if ( order.UseStyleAfter && role != null )
				role.ResolveAppearance(ref appData, ref flags, state);

		}

		/// <summary>
		/// Returns false when there is no role, so callers can skip appearance work for elements
		/// that have no styling.
		/// </summary>
		internal static bool HasAppearance(UIRole role, RoleState state)
		{
			if (role != null)
				return role.HasAppearance(state);
		
			return false;
		}

		/// <summary>
		/// Returns the position of the lowest set bit, which is the record index in COMPONENTS. For
		/// example, UltraPanel (0x200) gives 9. A value with several bits set resolves to its
		/// lowest bit, so UltraButton | UltraLabel gives 0. None sets no bit: it asserts in debug
		/// builds and returns 32, which is past the last COMPONENTS record.
		/// </summary>
		internal static int GetIndex(ComponentType componentType)
		{
			int iType = (int)componentType;

			for (int i = 0; i < 32; i ++)
			{
				if ( (iType >> i & 1) != 0 )
					return i;
			}

			Debug.Assert(false, "presence of ComponentType.None");
			
			return 0x20;

		}

		/// <summary>
		/// Calls are dropped from builds without DEBUG defined. The method asserts when the value
		/// has none of the component bits set; for example, None or 0x4000 triggers it.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void DebugComponents(ComponentType componentType)
		{
			if (0 == (componentType & ComponentType.UltraButton ) &&
				0 == (componentType & ComponentType.UltraDropDownButton ) &&
				0 == (componentType & ComponentType.UltraExpandableGroupBox ) &&
				0 == (componentType & ComponentType.UltraFormattedLinkLabel ) &&
				0 == (componentType & ComponentType.UltraGroupBox ) &&
				0 == (componentType & ComponentType.UltraLabel ) &&
				0 == (componentType & ComponentType.UltraPrintPreviewControl ) &&
				0 == (componentType & ComponentType.UltraPrintPreviewThumbnail ) &&
				0 == (componentType & ComponentType.UltraFormattedTextEditor ) &&
				0 == (componentType & ComponentType.UltraTilePanel ) &&
				0 == (componentType & ComponentType.UltraPanel ) &&
				0 == (componentType & ComponentType.UltraSplitter ) &&
				0 == (componentType & ComponentType.UltraTile ) &&
				0 == (componentType & ComponentType.UltraPopupControlContainer ))
			{
				Debug.Assert(false, "invalid ComponentType");
			}
		}

		/// <summary>
		/// The component accessors below read slots 1 to 7 of the record chosen by GetIndex. Each
		/// expects a single component flag and reads its slot as a fixed type.
		/// </summary>
		internal static string GetComponentName(ComponentType componentType)
		{
			return (string)COMPONENTS[GetIndex(componentType)*8 + 1];
		}

		internal static Type GetComponentType(ComponentType componentType)
		{
			return (Type)COMPONENTS[GetIndex(componentType)*8 + 2];
		}

		internal static Role GetMainRole(ComponentType componentType)
		{
			return (Role)COMPONENTS[GetIndex(componentType)*8 + 7];
		}

		/// <summary>
		/// Works only when the control's ComponentRole is a MiscControlRole, because the main role
		/// comes from that role's ComponentType; otherwise it returns null. For example, a role for
		/// UltraLabel yields the UIRole for Role.UltraLabel.
		/// </summary>
		internal static UIRole GetMainRole(UltraControlBase ultraCtrl)
		{
			MiscControlRole compRole = StyleUtils.GetComponentRole(ultraCtrl) as MiscControlRole;

			if (compRole == null)
				return null;

			return StyleUtils.GetRole(compRole, StyleUtils.GetMainRole(compRole.ComponentType));
		}

		internal static Type GetComponentEditorType(ComponentType componentType)
		{
			return (Type)COMPONENTS[GetIndex(componentType)*8 + 3];
		}

		internal static bool UseScrollbars(ComponentType componentType)
		{
			return (bool)COMPONENTS[GetIndex(componentType)*8 + 4];
		}

		internal static bool UseToolTips(ComponentType componentType)
		{
			return (bool)COMPONENTS[GetIndex(componentType)*8 + 5];
		}

		internal static SupportedComponentProperties GetSupportedProperties(ComponentType componentType)
		{
			return (SupportedComponentProperties)COMPONENTS[GetIndex(componentType)*8 + 6];
		}

		/// <summary>
		/// Matches against ROLES only and asks GetRolesHelper for definitions alone, so its name
		/// list comes back null.
		/// </summary>
		internal static UIRoleDefinition [] GetRoleDefinitions(ComponentType matchComponent)
		{
			string [] roleNames;
			UIRoleDefinition [] roleDefs;

			GetRolesHelper(out roleNames, out roleDefs, matchComponent, false, true);

			return roleDefs;
		}

		/// <summary>
		/// Returns names in ROLES order. For example, UltraLabel (0x20) yields "UltraLabelBase" and
		/// then "UltraLabel", because both records include that bit.
		/// </summary>
		internal static string [] GetRoleNames(ComponentType matchComponent)
		{
			string [] roleNames;
			UIRoleDefinition [] roleDefs;

			GetRolesHelper(out roleNames, out roleDefs, matchComponent, true, false);

			return roleNames;
		}

		/// <summary>
		/// Scans ROLES linearly, six slots at a time, and returns null for a Role that has no
		/// record.
		/// </summary>
		internal static string GetRoleName(Role eRole)
		{
			for (int i = 0; i < ROLES.Length; i += StyleUtils.ROLES_STEP)
			{
				if (eRole == (Role)ROLES[i])
					return (string)ROLES[i + 1];
			}

			return null;
		}

		/// <summary>
		/// When one input is null or empty, the other input itself is returned, not a copy. When
		/// both are null, the result is null.
		/// </summary>
		internal static string [] Combine(string [] arr1, string [] arr2)
		{
			if (arr1 == null || arr1.Length == 0)
				return arr2;

			if (arr2 == null || arr2.Length == 0)
				return arr1;

			string [] list = new string[arr1.Length + arr2.Length];

			int iPos = 0;
			
			// add the items from the 1st array first
			for (int i = 0; i < arr1.Length; i++)
				list[iPos++] = arr1[i];

			// then add the items from the 2nd array
			for ( int i = 0; i < arr2.Length; i++)
				list[iPos++] = arr2[i];

			return list;
		}

		/// <summary>
		/// Keeps the input order. Any Role without a ROLES record gives a null entry at its
		/// position.
		/// </summary>
		internal static string [] GetRoleNames(Role [] roles)
		{
			string [] roleNames = new string [roles.Length];

			for (int i = 0; i < roles.Length; i++)
				roleNames[i] = GetRoleName(roles[i]);

			return roleNames;
		}

		/// <summary>
		/// Places each name at the slot equal to its Role integer, giving one slot per ROLES
		/// record. This is the same integer GetRole passes to ComponentRole.GetRole. If two records
		/// had the same Role, the first would win; integers outside the array are skipped and leave
		/// null.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			string[] roles = new string[ROLES.Length / ROLES_STEP];
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				Role role = (Role)ROLES[i];
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];
				int index = (int)role;
				if (index >= 0 && index < roles.Length && roles[index] == null)
					roles[index] = roleName;
			}
			return roles;
		}

		/// <summary>
		/// Runs one pass over ROLES for both outputs. A list that was not requested stays null, so
		/// its out parameter is null. A record is kept when its associated flags share any bit with
		/// matchComponent, which means ComponentType.All returns every record except the ones
		/// tagged None.
		/// </summary>
		internal static void GetRolesHelper(out string [] roleNames, out UIRoleDefinition [] roleDefs, 
			ComponentType matchComponent, bool getRoleNames, bool getRoleDefs)
		{

			ArrayList roleDefList = getRoleDefs ? new ArrayList() : null;
			ArrayList roleNameList = getRoleNames ? new ArrayList() : null;

			for (int i = 0; i < ROLES.Length; i += StyleUtils.ROLES_STEP)
			{
				ComponentType componentType = (ComponentType)ROLES[i + StyleUtils.ROLES_ASSOCIATED_COMPONENTS];

				if ((matchComponent & componentType) != 0)
				{
					string roleName = (string)ROLES[i + StyleUtils.ROLES_ROLE_NAME];
					object obj = (object)ROLES[i + StyleUtils.ROLES_BASE_ROLE_NAME];
					// A base given as a Role member is turned into its name. A base given as a
					// string names a role outside this table and is used as it is.
					string baseRoleName = (obj is StyleUtils.Role) ? GetRoleName((StyleUtils.Role)obj) : (string)ROLES[i + StyleUtils.ROLES_BASE_ROLE_NAME];
					RoleState supportedStates = (RoleState)ROLES[i + StyleUtils.ROLES_STATES];
					SupportedRoleProperties supportedProps = (SupportedRoleProperties)ROLES[i + StyleUtils.ROLES_SUPPORTED_PROPERTIES];

					if (roleDefList != null)
					{
						UIRoleDefinition roleDef = new UIRoleDefinition(roleName, baseRoleName, supportedStates, supportedProps);

						roleDefList.Add(roleDef);
					}

					if (roleNameList != null)
					{
						roleNameList.Add(roleName);
					}
				}
			}

			roleDefs = roleDefList != null ? (UIRoleDefinition [])roleDefList.ToArray(typeof(UIRoleDefinition)) : null;
			roleNames = roleNameList != null ? (string [])roleNameList.ToArray(typeof(string)) : null;
		}

		/// <summary>
		/// Standard, Office2000 and any view style not listed here map to Default. The other listed
		/// styles map to their matching toolbar, ribbon or Visual Studio 2005 button style.
		/// </summary>
		internal static UIElementButtonStyle ViewStyleToButtonStyle(ViewStyle viewStyle)
		{
            UIElementButtonStyle ubs = UIElementButtonStyle.Default;
			switch ( viewStyle )
			{
				case ViewStyle.Standard:
					ubs = UIElementButtonStyle.Default;
					break;
				case ViewStyle.Office2000:
					ubs = UIElementButtonStyle.Default;
					break;
				case ViewStyle.OfficeXP:
					ubs = UIElementButtonStyle.OfficeXPToolbarButton;
					break;
				case ViewStyle.Office2003:
					ubs = UIElementButtonStyle.Office2003ToolbarButton;
					break;
				case ViewStyle.VisualStudio2005:
					ubs = UIElementButtonStyle.VisualStudio2005Button;
					break;
                case ViewStyle.Office2007:
                    ubs = UIElementButtonStyle.Office2007RibbonButton;
                    break;
                case ViewStyle.Scenic:
                    ubs = UIElementButtonStyle.ScenicRibbonButton;
                    break;
			}
			return ubs;
		}

		/// <summary>
		/// Converts the screen cursor position into client coordinates and checks it against the
		/// client rectangle. A null or disabled control is never hot-tracked.
		/// </summary>
		internal static bool IsHottracking(Control ctrl)
		{
			if (ctrl == null ||
				ctrl.Enabled == false)
				return false;

			Point mousePt = ctrl.PointToClient(Control.MousePosition);
			Rectangle rect = ctrl.ClientRectangle;
			return rect.Contains(mousePt);
		}

        /// <summary>
        /// First reads the named app-style property. If that is missing or Default, the component
        /// role's ViewStyle supplies the value for Office2000, Office2003, VisualStudio2005 and
        /// Office2007. Any other view style leaves the result null or a boxed Default. Without a
        /// ComponentRole the result is null.
        /// </summary>
        internal static object GetGroupBoxViewStyle(ISupportAppStyling stylableObj, CachedProperty viewStyleProp)
        {
            ComponentRole compRole = stylableObj.ComponentRole;
            object result = null;

            if (compRole != null)
            {
                string propName = StyleUtils.GetCustomPropertyName(viewStyleProp);
                if (compRole.HasProperty(propName))
                {
                    result = compRole.GetProperty(propName);
                }

                if ((result == null) || result.Equals(GroupBoxViewStyle.Default))
                {
                    switch (compRole.ViewStyle)
                    {
                        case ViewStyle.Office2000:
                            result = GroupBoxViewStyle.Office2000;
                            break;
                        case ViewStyle.Office2003:
                            result = GroupBoxViewStyle.Office2003;
                            break;
                        case ViewStyle.VisualStudio2005:
                            result = GroupBoxViewStyle.VisualStudio2005;
                            break;
                        case ViewStyle.Office2007:
                            result = GroupBoxViewStyle.Office2007;
                            break;
                    }
                }
            }

            return result;
        }
 
		/// <summary>
		/// Only UltraGroupBoxHeader on an UltraGroupBox is refined: the resolved header position
		/// picks one of four leaf header roles. For example, BottomCenter maps to
		/// UltraGroupBoxHeaderHorizontalBottom. Any other role, any other control, or a position
		/// not listed here returns eRole unchanged.
		/// </summary>
		internal static StyleUtils.Role GetSpecificRole(UltraControlBase ctrl, StyleUtils.Role eRole)
		{
			StyleUtils.Role roleToUse = eRole;
			switch (eRole)
			{
				case StyleUtils.Role.UltraGroupBoxHeader:
				{
					UltraGroupBox uctrl = ctrl as UltraGroupBox;
					if (uctrl != null)
					{
						GroupBoxHeaderPosition headerPos = uctrl.HeaderPositionResolved;
						switch(headerPos)
						{
							case GroupBoxHeaderPosition.Top:
							case GroupBoxHeaderPosition.TopCenter:
							case GroupBoxHeaderPosition.TopRight:
							{
								roleToUse = StyleUtils.Role.UltraGroupBoxHeaderHorizontalTop;
								break;
							}
							case GroupBoxHeaderPosition.BottomLeft:
							case GroupBoxHeaderPosition.BottomCenter:
							case GroupBoxHeaderPosition.BottomRight:
							{
								roleToUse = StyleUtils.Role.UltraGroupBoxHeaderHorizontalBottom;
								break;
							}
							case GroupBoxHeaderPosition.LeftTop:
							case GroupBoxHeaderPosition.LeftCenter:
							case GroupBoxHeaderPosition.LeftBottom:
							{
								roleToUse = StyleUtils.Role.UltraGroupBoxHeaderVerticalLeft;
								break;
							}
							case GroupBoxHeaderPosition.RightTop:
							case GroupBoxHeaderPosition.RightCenter:
							case GroupBoxHeaderPosition.RightBottom:
							{
								roleToUse = StyleUtils.Role.UltraGroupBoxHeaderVerticalRight;
								break;
							}
						}
						
					}
					break;
				}
			}
			return roleToUse;
		}
	}
}

/*
 * Maps two gesture visuals, the press-and-hold indicator and the drag selection rectangle, to
 * styling roles of one component role, and resolves their appearance. GetRole looks each role up
 * by name once and keeps it in a two-slot cache. VerifyCache throws that cache away whenever the
 * component role points at a different style manager or that manager's Version changes.
 * ResolveAppearance first lets the role fill the normal-state appearance when the resolution order
 * uses styles, then fills any requested property still unset from the element's built-in defaults.
 * The elements also call the two static default resolvers directly when no style info exists.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// GestureManager.StyleInfo creates an instance on first use. It holds the component role given
    /// to it and the style manager and version seen at the last cache check.
    /// </summary>
    internal class GestureElementStyleInfo
    {
        #region Constants
        /// <summary>
        /// Slot indexes into roleCache. RoleCount must stay one above the highest index so both
        /// slots fit.
        /// </summary>
        private const int PressAndHoldIndicatorIndex = 0;
        private const int DragSelectionRectIndex = 1;
        private const int RoleCount = 2;
        #endregion // Constants

        #region Member Variables

        private ComponentRole    componentRole;
        private StyleManager     styleManager;
        /// <summary>
        /// Version of styleManager captured when the cache was last reset, or Int32.MinValue when
        /// there was no style manager.
        /// </summary>
        private int              styleManagerVersion;
        /// <summary>
        /// Roles found so far, indexed by the slot constants. A null entry is looked up again on
        /// the next GetRole call.
        /// </summary>
        private UIRole[]         roleCache;

        #endregion // Member Variables

        #region Constructor

        internal GestureElementStyleInfo(ComponentRole componentRole)
        {
            this.componentRole = componentRole;
        }

        #endregion // Constructor

        #region Methods

        #region Private Methods

        /// <summary>
        /// True when the component role now points at a different style manager than the cached
        /// one, or at the same non-null manager whose Version has moved on. For example, a cached
        /// version of 3 against a manager now at 4 gives true. With no component role it is never
        /// dirty.
        /// </summary>
        private bool IsCacheDirty
        {
            get
            {
                if (this.componentRole != null)
                {
                    if (this.componentRole.StyleManager == this.styleManager)
                        return this.styleManager != null && this.styleManagerVersion != this.styleManager.Version;

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Falls back to ControlOnly when there is no component role; otherwise the role supplies
        /// the order.
        /// </summary>
        private ResolutionOrderInfo GetResolutionOrder()
        {
            if (null == this.componentRole)
                return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            return this.componentRole.GetResolutionOrderInfo();
        }

        /// <summary>
        /// Must run before roleCache is read. On a dirty cache it drops every cached role and
        /// records the current manager and its version, so later GetRole calls fetch the roles
        /// again by name.
        /// </summary>
        private void VerifyCache()
        {
            if (this.IsCacheDirty)
            {
                this.roleCache = null;
                this.styleManager = this.componentRole != null ? this.componentRole.StyleManager : null;
                this.styleManagerVersion = this.styleManager != null ? this.styleManager.Version : Int32.MinValue;
            }
        }
        #endregion // Private Methods

        #region Internal Methods

        /// <summary>
        /// Returns null for any element type other than the two gesture elements. It also returns
        /// null for those two when there is no component role. The array is recreated after
        /// VerifyCache has cleared it.
        /// </summary>
        internal UIRole GetRole(Type elementType)
        {
            this.VerifyCache();

            if (this.roleCache == null)
                this.roleCache = new UIRole[RoleCount];

            // Only an exact type match counts, so a subclass of either element gets -1 and no
            // role.
            int index = 
                  elementType == typeof(PressAndHoldIndicatorUIElement) ? PressAndHoldIndicatorIndex :
                  elementType == typeof(SelectionRectangleUIElement) ? DragSelectionRectIndex : -1;

            if (index < 0)
                return null;

            // The lookup is skipped without a component role, so the slot stays null.
            if (this.roleCache[index] == null && this.componentRole != null)
            {
                String roleName = this.GetRoleName(index);
                this.roleCache[index] = this.componentRole.GetRole(roleName);
            }

            return this.roleCache[index];
        }

        /// <summary>
        /// Gives null for an index outside the two slots. GetRole never passes one because it
        /// returns early on -1.
        /// </summary>
        private String GetRoleName(int index)
        {
            String retValue = null;

            switch (index)
            {
                case PressAndHoldIndicatorIndex: retValue = "PressAndHoldGestureIndicator"; break;
                case DragSelectionRectIndex:     retValue = "PanGestureDragSelectionRectangle"; break;
            }

            return retValue;
        }

        /// <summary>
        /// Leaves the appearance untouched for a null element or an element with no role. Styles go
        /// first so the defaults only fill what the role left unset. Each default resolver checks
        /// HasPropertyBeenSet and clears the property's bit in requestedProps once it fills it.
        /// </summary>
        public void ResolveAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (element == null)
                return;

            Type elementType = element.GetType();
            UIRole role = this.GetRole(elementType);

            if (role == null)
                return;

            ResolutionOrderInfo resolutionOrder = this.GetResolutionOrder();

            // First resolve the normal state style
            if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // Recomputes GetRole's slot to pick which set of defaults to apply. Because role is
            // non-null here, the index is always one of the two slots.
            int index =
                  elementType == typeof(PressAndHoldIndicatorUIElement) ? PressAndHoldIndicatorIndex :
                  elementType == typeof(SelectionRectangleUIElement) ? DragSelectionRectIndex : -1;

            switch (index)
            {
                case PressAndHoldIndicatorIndex: ResolveDefaultPressAndHoldIndicatorAppearance(ref appearance, ref requestedProps); break;
                case DragSelectionRectIndex:     ResolveDefaultSelectionRectangleAppearance(ref appearance, ref requestedProps); break;
            }
        }

        #endregion // Internal Methods

        #region Public Methods

        /// <summary>
        /// Each block runs only when its property is requested and not yet set, then removes that
        /// flag so later resolution steps skip it. BackColorAlpha is set to UseAlphaLevel together
        /// with an AlphaLevel of FillColorOpacity, which is 96. BackColor and BackColor2 are paired
        /// with a Circular gradient.
        /// </summary>
        public static void ResolveDefaultPressAndHoldIndicatorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Ensure all properties have been resolved if they have not already been
            //
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = PressAndHoldIndicatorUIElement.FillColorLight;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = PressAndHoldIndicatorUIElement.FillColorDark;
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Circular;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = PressAndHoldIndicatorUIElement.BorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                appearance.BackColorAlpha = Alpha.UseAlphaLevel;
                requestedProps &= ~AppearancePropFlags.BackColorAlpha;
            }
            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel))
            {
                appearance.AlphaLevel = PressAndHoldIndicatorUIElement.FillColorOpacity;
                requestedProps &= ~AppearancePropFlags.AlphaLevel;
            }
        }
        /// <summary>
        /// Same pattern as the press-and-hold defaults, but with a single fill color. No BackColor2
        /// or gradient style is set, so those flags stay for later steps to resolve.
        /// </summary>
        public static void ResolveDefaultSelectionRectangleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Ensure all properties have been resolved if they have not already been
            //
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SelectionRectangleUIElement.SelectionRectFillColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = SelectionRectangleUIElement.SelectionRectBorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                appearance.BackColorAlpha = Alpha.UseAlphaLevel;
                requestedProps &= ~AppearancePropFlags.BackColorAlpha;
            }
            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel))
            {
                appearance.AlphaLevel = SelectionRectangleUIElement.SelectionRectFillColorOpacity;
                requestedProps &= ~AppearancePropFlags.AlphaLevel;
            }
        }
        #endregion // Public Methods
        #endregion // Methods
    }
}

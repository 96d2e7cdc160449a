/*
 * Resolves the appearance of a desktop alert's parts: caption, body and footer text (plain or
 * link), alert and stock buttons, the grip area, the caption area and the window itself. Each part
 * fills an AppearanceData only for the properties still set in a requested-flags mask. Each public
 * Resolve method first re-initializes the single shared AppStylingInfo for the part's
 * application-styling role. It then runs the AppearanceResolutionPhase values in order (Pressed,
 * HotTracked, Normal, Final), calling a per-part phase method. Within a phase, application styling
 * and the control's own appearance objects are merged in the order the component role dictates,
 * and Final supplies built-in defaults that differ by alert style. The code relies on each merge
 * clearing the flags it satisfies, so earlier phases and sources take precedence and loops stop
 * once the mask is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabControl;
using ApplicationStylingUtilities = Infragistics.Win.Misc.UltraWinNavigationBar.ApplicationStylingUtilities;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    //  This class takes care of resolving the appearance of a number
    //  of elements of an Alert window. In particular the formatted
    //  text they contain, links, caption and footer clicking text,
    //  buttons (close and drop down), and the window itself.
    //  
    internal class DesktopAlertAppearanceManager
    {
        #region WindowsLiveMessengerColors (nested class)

        /// <summary>
        /// Fixed colors used by the ultimate defaults below: for button fore colors and footer text
        /// outside the Office2007 style, for the window in the WindowsLiveMessenger style, and for
        /// the caption area in every style. The gradient pairs are used as a dark BackColor and a
        /// light BackColor2.
        /// </summary>
        public class WindowsLiveMessengerColors
        {
            public static readonly Color CloseButtonForeColor           = Color.FromArgb(168, 168, 168);
            public static readonly Color CloseButtonForeColorHotTracked = Color.FromArgb(  0, 136, 224);
            
            public static readonly Color FooterTextForeColor            = Color.FromArgb(  0, 136, 228);

            public static readonly Color CaptionAreaBorderColor         = Color.FromArgb(190, 214, 224);
            public static readonly Color CaptionAreaGradientLight       = Color.FromArgb(237, 245, 246);
            public static readonly Color CaptionAreaGradientDark        = Color.FromArgb(201, 223, 229);

            public static readonly Color ControlInnerBorderColor        = Color.White;
            public static readonly Color ControlOuterBorderColor        = Color.FromArgb(101, 136, 186);

            public static readonly Color ClientAreaGradientDark         = Color.FromArgb(236, 243, 246);
            public static readonly Color ClientAreaGradientLight        = Color.FromArgb(250, 252, 253);
        }
        #endregion // WindowsLiveMessengerColors

        #region AppStylingInfo (nested class)

        /// <summary>
        /// Holds the role being resolved and three switches: whether application styling is applied
        /// before the control's own appearances, whether those appearances are used at all, and
        /// whether application styling is applied after them. Every phase method reads these
        /// switches and UIRole, so Initialize must run before any phase method uses this object.
        /// </summary>
        public class AppStylingInfo
        {
            private UltraDesktopAlertRole componentRole;                        // Component AS role
            private UltraDesktopAlertApplicationStylingRole roleID;             // Identifies the role being resolved
            private bool appStylingBefore;                                      // App styling before local properties
            private bool useControlInfo;                                        // Local appearance
            private bool appStylingAfter;                                       // App style after

            public AppStylingInfo(UltraDesktopAlertRole componentRole)
            {
                this.componentRole = componentRole;
            }

            /// <summary>
            /// The three switches come from GetResolutionOrderInfo, which takes no role argument,
            /// so they are the same for every roleID; only UIRole changes with the role. Every
            /// public resolve method calls this first because one instance is shared across all
            /// parts.
            /// </summary>
            public void Initialize(UltraDesktopAlertApplicationStylingRole roleID)
            {
                this.roleID = roleID;

                // Now get the order in which we should resolve our
                // appearance from this role.
                // 
                ResolutionOrderInfo resolutionOrder = this.componentRole.GetResolutionOrderInfo();
                this.appStylingBefore = resolutionOrder.UseStyleBefore;
                this.useControlInfo = resolutionOrder.UseControlInfo;
                this.appStylingAfter = resolutionOrder.UseStyleAfter;
            }

            public bool AppStylingBefore
            {
                get
                {
                    return this.appStylingBefore;
                }
            }

            public bool UseControlInfo
            {
                get
                {
                    return this.useControlInfo;
                }
            }

            public bool AppStylingAfter
            {
                get
                {
                    return this.appStylingAfter;
                }
            }            

            public UltraDesktopAlertRole ComponentRole
            {
                get
                {
                    return this.componentRole;
                }
            }

            // Return the UIRole object
            // 
            public UIRole UIRole
            {
                get
                {
                    // Looked up on each read from the roleID set by the most recent Initialize, so
                    // it reflects whichever resolve call last initialized the shared instance.
                    return this.componentRole.GetRole(UltraDesktopAlertRoleInfo.ToInteger(this.roleID));
                }
            }
        }
        #endregion // AppStylingInfo

        #region Nested Types

        // This enum distinguishes between the different phases we have in our
        // appearance resolution pipeline.
        //
        internal enum AppearanceResolutionPhase
        {
            /// <summary>
            /// None is First - 1, that is 0, and serves only as the starting value before a loop
            /// assigns a real phase.
            /// </summary>
            None = AppearanceResolutionPhase.First - 1,

            First = 1,

            /// <summary>
            /// Pressed shares the value of First, so loops from First to Last (1 through 4) visit
            /// Pressed, HotTracked, Normal and Final in that order. Because a property resolved in
            /// one phase is no longer requested later, pressed values win over hot-tracked ones and
            /// both win over normal ones.
            /// </summary>
            Pressed = 1,    // Only applies to buttons
            HotTracked,

            Normal,         // Always keep the normal phase last before the final phase
            
            Final,          // Always keep the final phase last!
            Last = Final,
        }

        /// <summary>
        /// Selects which part of the window ResolveWindowAppearancePhase resolves. ControlBorders
        /// narrows the request to back and border colors, ClientArea copies BorderColor2 into
        /// BorderColor afterwards, and All gets neither adjustment.
        /// </summary>
        internal enum ResolveWindowAppearanceContext
        {
            ClientArea,
            ControlBorders,
            All,
        }
        #endregion // Nested Types

        private UltraDesktopAlert desktopAlert;
        /// <summary>
        /// One instance is reused by every resolve call and re-initialized with a new role each
        /// time. A resolve must therefore not be interleaved with another that initializes it for a
        /// different role. VerifyLinkAppearanceForFontSize, for example, re-initializes it with the
        /// same link role before reusing it.
        /// </summary>
        private AppStylingInfo appStylingInfo;

        /// <summary>
        /// The alert's ComponentRole is cast with as. If it is not an UltraDesktopAlertRole, the
        /// stored role is null and the first Initialize call throws when it asks that role for its
        /// resolution order.
        /// </summary>
        internal DesktopAlertAppearanceManager(UltraDesktopAlert desktopAlert)
        {
            this.desktopAlert = desktopAlert;
            this.appStylingInfo = new AppStylingInfo(this.desktopAlert.ComponentRole as UltraDesktopAlertRole);
        }

        /// <summary>
        /// True only when the alert is not in the Office2007 style and neither application styling
        /// nor the alert's Appearance supplies a background image, gradient style or hatch style
        /// for the client area. Ultimate defaults are turned off so only explicit settings count.
        /// For example, if Appearance sets BackGradientStyle, that flag is cleared from the mask,
        /// the mask no longer equals the three requested flags, and the result is false.
        /// </summary>
        public bool ShouldDrawSplitClientArea
        {
            get
            {
                if (this.desktopAlert.StyleResolved == DesktopAlertStyle.Office2007)
                    return false;

                AppearancePropFlags borderColorProps = AppearancePropFlags.ImageBackground | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle;
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags propFlagsToResolve = borderColorProps;
                this.ResolveWindowAppearance(ResolveWindowAppearanceContext.ClientArea, ref appearance, ref propFlagsToResolve, false);
                return propFlagsToResolve == borderColorProps; // means none where their
            }
        }

        /// <summary>
        /// Shorthand that treats the text as a link. Like the next overload, it turns on ultimate
        /// defaults and font-size verification and leaves measurement mode off.
        /// </summary>
        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            this.ResolveFormattedTextAppearance(linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state);
        }

        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            this.ResolveFormattedTextAppearance(linkType, linkStatus, ref appData, ref requestedProps, state, true, true, false);
        }

        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement)
        {
            this.ResolveFormattedTextAppearance(linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state, provideUltimateDefaults, verifyFontSize, resolveForMeasurement);
        }

        /// <summary>
        /// Resolves caption, body or footer text for the given state, using the application-styling
        /// role derived from the link type. After the phases run, the font size can be raised to
        /// the larger of the hot-tracked and normal sizes, and for measurement bold and underline
        /// are forced on.
        /// </summary>
        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement)
        {
            // Initialize the appStylingInfo class so it has the appropriate default settings
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(linkType));

            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;

            // We need to resolve from hot tracked to normal
            //
            for (int phase = (int)AppearanceResolutionPhase.First; phase <= (int)AppearanceResolutionPhase.Last; phase++)
            {
                // An empty mask means every requested property has been supplied, so the remaining
                // phases are skipped.
                if (requestedProps == 0)
                    break;

                appearanceResolutionPhase = (AppearanceResolutionPhase)phase;

                // Formatted text has no pressed state, so phase 1 is skipped and the first phase
                // actually run is HotTracked.
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Pressed)
                    continue;

                // Without ultimate defaults the Final phase is skipped, leaving any unresolved
                // flags set in requestedProps for the caller to see.
                if (!provideUltimateDefaults && appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                    continue;

                this.ResolveFormattedTextAppearancePhase(linkType, linkStatus, appearanceResolutionPhase, this.appStylingInfo, ref appData, ref requestedProps, state, provideUltimateDefaults);
            }

            // If requested make sure the font size resolved is the one with the greatest size...need this for proper measuring
            //
            if (verifyFontSize)
                this.VerifyLinkAppearanceForFontSize(ref appData, linkType);

            // Bold and underline are forced on after resolution whatever the state resolved, so
            // measuring uses the same font styling whether or not the text is currently bold or
            // underlined.
            if (resolveForMeasurement)
            {
                appData.FontData.Bold = DefaultableBoolean.True;
                appData.FontData.Underline = DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Runs one phase for one text part. HotTracked merges app styling and the part's hot-track
        /// appearance, then state-specific defaults. Normal merges app styling and the part's
        /// normal appearance, and Final merges fixed defaults. Only the appearance matching
        /// Caption, Text or Footer is consulted, so any other link type gets app styling and
        /// defaults but no local appearance.
        /// </summary>
        private void ResolveFormattedTextAppearancePhase(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, AppearanceResolutionPhase phase, DesktopAlertAppearanceManager.AppStylingInfo appStylingInfo, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults)
        {
            bool isCaption = (linkType == DesktopAlertLinkType.Caption);
            bool isText = (linkType == DesktopAlertLinkType.Text);
            bool isFooter = (linkType == DesktopAlertLinkType.Footer);
            bool isOffice2007 = this.desktopAlert.IsOffice2007Style;

            bool isHotTracked = (state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked;
                          
            // The same roleState is used in every phase, so for hot-tracked text the Normal phase
            // still resolves app styling with the hot-tracked role state.
            RoleState roleState = UltraDesktopAlertRole.ToRoleState(state);

            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;

            UIRole role = appStylingInfo.UIRole;

            AppearanceData ultimateDefaultsAppearance = new AppearanceData();

            AppearanceBase appearance = null;

            switch (phase)
            {
                // Returns without touching anything unless the state includes HotTracked, so for
                // normal text the Normal phase sees the full mask.
                case AppearanceResolutionPhase.HotTracked:
                    {
                        if (!isHotTracked)
                            return;

                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        // The if/else chain picks at most one hot-track appearance, and only when
                        // the alert reports having one for that part.
                        if (useControlInfo)
                        {
                            // Check for each type of hot tracking appearance
                            // 
                            if (isCaption && this.desktopAlert.HasCaptionHotTrackAppearance)
                                appearance = this.desktopAlert.CaptionHotTrackAppearance;
                            else if (isText && this.desktopAlert.HasTextHotTrackAppearance)
                                appearance = this.desktopAlert.TextHotTrackAppearance;
                            else if (isFooter && this.desktopAlert.HasFooterTextHotTrackAppearance)
                                appearance = this.desktopAlert.FooterTextHotTrackAppearance;

                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        // State-specific defaults are applied inside this phase, so for the flags
                        // they claim they beat the Normal phase's local appearances.
                        if (provideUltimateDefaults)
                            this.ProvideStateSpecificLinkAppearanceUltimateDefaults(linkType, linkStatus, FormattedTextUIState.HotTracked, ref appData, ref requestedProps);
                    }
                    break;

                // Runs for every state. For text that is not hot tracked, it is the only phase
                // other than Final that can supply values.
                case AppearanceResolutionPhase.Normal:
                    {
                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        if (useControlInfo)
                        {
                            if (isCaption && this.desktopAlert.HasCaptionAppearance)
                                appearance = this.desktopAlert.CaptionAppearance;
                            else if (isText && this.desktopAlert.HasTextAppearance)
                                appearance = this.desktopAlert.TextAppearance;
                            else if (isFooter && this.desktopAlert.HasFooterTextAppearance)
                                appearance = this.desktopAlert.FooterTextAppearance;

                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);
                    }
                    break;

                // Fills whatever is still requested with fixed defaults: transparent back colors,
                // bold and alignment by part, fore color and underline for text not marked
                // HasLink, and trimming chosen by fixed size.
                case AppearanceResolutionPhase.Final:
                    {
                        if (!provideUltimateDefaults)
                            return;

                        // Only HasLink leaves fore color and underline to the caller. IsLink and
                        // NoLink both receive the no-link fore color and the underline default
                        // below, unless earlier phases already claimed them.
                        bool hasLink = linkStatus == FormattedTextLinkStatus.HasLink;

                        Color noLinkForeColor;
                        
                        // The footer outside the Office2007 style uses FooterTextForeColor; every
                        // other case uses the system window text color.
                        if (!isOffice2007 && isFooter)
                        {
                            noLinkForeColor = WindowsLiveMessengerColors.FooterTextForeColor;
                        }
                        else
                        {
                            noLinkForeColor = SystemColors.WindowText;
                        }

                        ultimateDefaultsAppearance.BackColor = Color.Transparent;
                        ultimateDefaultsAppearance.BackColor2 = Color.Transparent;

                        if (!hasLink)
                            ultimateDefaultsAppearance.ForeColor = noLinkForeColor;

                        // Example: a caption in the Office2007 style defaults to bold, left and
                        // bottom aligned, and in other styles to bold, left and vertically
                        // centered. Body text is left and top in Office2007 and centered both ways
                        // otherwise, and the footer is right and bottom in both.
                        if (isCaption)
                        {
                            ultimateDefaultsAppearance.FontData.Bold = DefaultableBoolean.True;
                            ultimateDefaultsAppearance.TextHAlign = HAlign.Left;
                            ultimateDefaultsAppearance.TextVAlign = isOffice2007 ? VAlign.Bottom : VAlign.Middle;
                        }
                        else if (isText)
                        {
                            ultimateDefaultsAppearance.FontData.Bold = DefaultableBoolean.False;
                            ultimateDefaultsAppearance.TextHAlign = isOffice2007 ? HAlign.Left : HAlign.Center;
                            ultimateDefaultsAppearance.TextVAlign = isOffice2007 ? VAlign.Top : VAlign.Middle;
                        }
                        else if (isFooter) // do as footer
                        {
                            ultimateDefaultsAppearance.FontData.Bold = DefaultableBoolean.False;
                            ultimateDefaultsAppearance.TextHAlign = HAlign.Right;
                            ultimateDefaultsAppearance.TextVAlign = VAlign.Bottom;
                        }
                        
                        if (!hasLink)
                        {
                            // Hot-tracked text is underlined by default only in the Office2007
                            // style or for the footer. For example, hot-tracked body text in the
                            // WindowsLiveMessenger style stays without underline.
                            if (isHotTracked && (isOffice2007 || isFooter))
                                ultimateDefaultsAppearance.FontData.Underline = DefaultableBoolean.True;
                            else
                                ultimateDefaultsAppearance.FontData.Underline = DefaultableBoolean.False;
                        }

                        // A positive FixedSizeResolved height selects ellipsis trimming. A height
                        // of 0 or less selects trimming at characters without an ellipsis.
                        Size size = this.desktopAlert.FixedSizeResolved;
                        ultimateDefaultsAppearance.TextTrimming = size.Height > 0 ? TextTrimming.EllipsisCharacterWithLineLimit : TextTrimming.CharacterWithLineLimit;

                        // Merge copies only the properties still set in requestedProps, so values
                        // resolved by earlier phases are not overwritten.
                        AppearanceData.Merge(ref appData, ref ultimateDefaultsAppearance, ref requestedProps);
                    }
                    break;
            }
        }

        /// <summary>
        /// Hot-tracked defaults for text. Each block checks that its flag is still requested, sets
        /// the value and clears the flag, so later phases cannot override it. Nothing is done for a
        /// state without HotTracked. Because this is called from the HotTracked phase, FontBold is
        /// claimed here whenever it is still requested, so a bold font set only in TextAppearance
        /// is not applied to hot-tracked body text.
        /// </summary>
        private void ProvideStateSpecificLinkAppearanceUltimateDefaults(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, FormattedTextUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // If there are no props requested or no state requested return
            // 
            if (requestedProps == 0 || state == 0)
                return;

            bool isOffice2007 = this.desktopAlert.IsOffice2007Style;

            bool isCaption = linkType == DesktopAlertLinkType.Caption;
            bool isFooter = linkType == DesktopAlertLinkType.Footer;

            bool isHotTracked = (state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked;

            bool isLink = linkStatus == FormattedTextLinkStatus.IsLink;
            bool isNotALink = linkStatus == FormattedTextLinkStatus.NoLink;

            AppearancePropFlags appearancePropFlags = 0;

            if (isHotTracked)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                // Blue is used only for IsLink text in the Office2007 style. Otherwise ForeColor
                // stays requested and falls through to the Normal phase and then to the Final
                // defaults.
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && isOffice2007 && isLink)
                {
                    appData.ForeColor = Color.Blue;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.FontBold;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.FontData.Bold = isCaption ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps &= ~appearancePropFlags;
                }

                // Underline is claimed for NoLink text (off) and for IsLink text in the Office2007
                // style or the footer (on). HasLink text, and IsLink text in other cases, leave it
                // requested for later phases.
                appearancePropFlags = AppearancePropFlags.FontUnderline;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    if (isNotALink)
                    {
                        appData.FontData.Underline = DefaultableBoolean.False;
                        requestedProps &= ~appearancePropFlags;
                    }                    
                    else if ( isLink && (isOffice2007 || isFooter ))
                    {
                        appData.FontData.Underline = DefaultableBoolean.True;
                        requestedProps &= ~appearancePropFlags;
                    }
                }

                // The cursor is always claimed when requested: a hand for IsLink text in the
                // Office2007 style or the footer, and the default cursor otherwise.
                appearancePropFlags = AppearancePropFlags.Cursor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    if (isLink && (isOffice2007 || isFooter ))
                    {
                        appData.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        appData.Cursor = Cursors.Default;
                    }

                    requestedProps &= ~appearancePropFlags;
                }
            }
        }

        /// <summary>
        /// Resolves an alert button with ultimate defaults on.
        /// </summary>
        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            this.ResolveAlertButtonAppearance(button, ref appData, ref requestedProps, state, true);
        }

        /// <summary>
        /// Alert buttons share the AlertButton role and visit all four phases, including Pressed.
        /// Final is skipped only when provideUltimateDefaults is false.
        /// </summary>
        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, bool provideUltimateDefaults)
        {
            // Initialize the appStylingInfo
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(DesktopAlertButtonType.AlertButton));

            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;

            for (int phase = (int)AppearanceResolutionPhase.First; phase <= (int)AppearanceResolutionPhase.Last; phase++)
            {
                if (requestedProps == 0)
                    return;

                appearanceResolutionPhase = (AppearanceResolutionPhase)phase;

                if (!provideUltimateDefaults && appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                    continue;

                this.ResolveButtonAppearancePhase(button, this.appStylingInfo, appearanceResolutionPhase, ref appData, ref requestedProps, state, DesktopAlertButtonType.AlertButton, provideUltimateDefaults);
            }
        }

        /// <summary>
        /// Resolves a built-in button of the given type, with no button object and ultimate
        /// defaults always on. The role id is derived from the button type.
        /// </summary>
        public void ResolveStockButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType)
        {
            // First get the appStylingInfo
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(buttonType));

            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;

            for (int phase = (int)AppearanceResolutionPhase.First; phase <= (int)AppearanceResolutionPhase.Last; phase++)
            {
                if (requestedProps == 0)
                    return;

                appearanceResolutionPhase = (AppearanceResolutionPhase)phase;

                this.ResolveButtonAppearancePhase(null, this.appStylingInfo, appearanceResolutionPhase, ref appData, ref requestedProps, state, buttonType, true);
            }
        }

        /// <summary>
        /// One phase for any button. Pressed and HotTracked merge app styling and the alert's
        /// ButtonPressedAppearance or ButtonHotTrackAppearance, then state-specific defaults.
        /// Normal merges the button's own Appearance, app styling and ButtonAppearance, and Final
        /// merges fixed defaults.
        /// </summary>
        private void ResolveButtonAppearancePhase(UltraDesktopAlertButton button, DesktopAlertAppearanceManager.AppStylingInfo appStylingInfo, AppearanceResolutionPhase phase, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType, bool provideUltimateDefaults)
        {
            bool isHotTracked = (state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked;
            bool isPressed = (state & ButtonUIState.Pressed) == ButtonUIState.Pressed;
            bool isOffice2007 = this.desktopAlert.IsOffice2007Style;

            // Every button type other than AlertButton counts as a stock button, and its Image
            // flag is kept away from the alert-wide button appearances.
            bool isStockButton = buttonType != DesktopAlertButtonType.AlertButton;

            AppearancePropFlags imageProp = AppearancePropFlags.Image;
            // Holds whatever RemoveAppearancePropFlags took out, so the Image flag can be put back
            // later in the same phase. It stays 0 when Image was not requested, which the restore
            // checks rely on.
            AppearancePropFlags restoreImageProp = 0;

            RoleState roleState = UltraDesktopAlertRole.ToRoleState(state);

            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;

            UIRole role = appStylingInfo.UIRole;

            AppearanceData ultimateDefaultsAppearance = new AppearanceData();

            AppearanceBase appearance = null;

            switch (phase)
            {
                // Skipped unless the state includes Pressed. For a state that is both pressed and
                // hot tracked, this phase and HotTracked both run, and pressed values claim their
                // flags first.
                case AppearanceResolutionPhase.Pressed:
                    {
                        if (!isPressed)
                            return;

                        // App styling before control props
                        // 
                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        // Save off the Image prop if its for a stock button so previous
                        // phases don't get modified. Also remove it from our list of props
                        // to resolve
                        // 
                        if (isStockButton)
                            restoreImageProp = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imageProp);

                        // For stock buttons the Image flag is absent at this point, so
                        // ButtonPressedAppearance cannot give them an image. App styling before
                        // and after still can, because the flag is removed only around this merge.
                        if (useControlInfo)
                        {
                            appearance = this.desktopAlert.HasButtonPressedAppearance ? this.desktopAlert.ButtonPressedAppearance : null;
                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        if (isStockButton && restoreImageProp != 0)
                            DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, restoreImageProp);

                        // App styling after control props
                        // 
                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        if (provideUltimateDefaults)
                        {
                            // Pin buttons pass their full state, so a pin that is pressed and hot
                            // tracked gets the hot-tracked fore color, while a pin that is pressed
                            // but not hot tracked gets CloseButtonForeColor. Other buttons pass
                            // Pressed alone, so outside the Office2007 style a pressed button
                            // always gets the hot-tracked fore color.
                            ButtonUIState hotTrackedState = buttonType == DesktopAlertButtonType.PinButton ? state : ButtonUIState.Pressed;
                            this.ProvideStateSpecificButtonAppearanceUltimateDefaults(buttonType, hotTrackedState, ref appData, ref requestedProps);
                        }
                    }
                    break;

                // Unlike Pressed, the Image flag is removed before app styling before and restored
                // only after app styling after. For stock buttons, neither app styling nor
                // ButtonHotTrackAppearance supplies a hot-tracked image.
                case AppearanceResolutionPhase.HotTracked:
                    {
                        if (!isHotTracked)
                            return;

                        // Save off the Image prop if its for a stock button so previous
                        // phases don't get modified. Also remove it from our list of props
                        // to resolve
                        // 
                        if (isStockButton)
                            restoreImageProp = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imageProp);

                        // App styling before control props
                        // 
                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        if (useControlInfo)
                        {
                            appearance = this.desktopAlert.HasButtonHotTrackAppearance ? this.desktopAlert.ButtonHotTrackAppearance : null;
                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        // App styling after control props
                        // 
                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        if (isStockButton && restoreImageProp != 0)
                            DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, restoreImageProp);


                        if (provideUltimateDefaults)
                            this.ProvideStateSpecificButtonAppearanceUltimateDefaults(buttonType, ButtonUIState.HotTracked, ref appData, ref requestedProps);
                    }
                    break;

                case AppearanceResolutionPhase.Normal:
                    {
                        // The button's own Appearance is merged before app styling and before the
                        // Image flag is removed, so it wins over both and may supply an image. For
                        // stock buttons, button is null and this step does nothing.
                        if (useControlInfo)
                        {
                            appearance = button != null && button.HasAppearance ? button.Appearance : null;
                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        // App styling before control props
                        // 
                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        // Save off the Image prop if its for a stock button so previous
                        // phases don't get modified. Also remove it from our list of props
                        // to resolve
                        // 
                        if (isStockButton)
                            restoreImageProp = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imageProp);

                        // ButtonAppearance applies to all buttons, but stock buttons reach it
                        // without the Image flag, so its image only reaches alert buttons.
                        if (useControlInfo && this.desktopAlert.HasButtonAppearance)
                        {
                            appearance = this.desktopAlert.HasButtonAppearance ? this.desktopAlert.ButtonAppearance : null;
                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        if (isStockButton && restoreImageProp != 0)
                            DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, restoreImageProp);

                        // App styling after control props
                        // 
                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);
                    }
                    break;

                // Remaining properties get transparent back and border colors, no gradient, a
                // transparent themed element and a fore color chosen by style. Only alert buttons
                // are given the Default_Button_16 image.
                case AppearanceResolutionPhase.Final:
                    {
                        if (!provideUltimateDefaults)
                            return;

                        Office2007ColorTable colors = Office2007ColorTable.Colors;

                        ultimateDefaultsAppearance.BackColor = Color.Transparent;
                        ultimateDefaultsAppearance.BackColor2 = Color.Transparent;

                        ultimateDefaultsAppearance.ForeColor = isOffice2007 ? SystemColors.ControlText : WindowsLiveMessengerColors.CloseButtonForeColor;
                        
                        ultimateDefaultsAppearance.BackGradientStyle = GradientStyle.None;
                        ultimateDefaultsAppearance.ThemedElementAlpha = Alpha.Transparent;
                        ultimateDefaultsAppearance.BorderColor = Color.Transparent;

                        if (buttonType == DesktopAlertButtonType.AlertButton)
                            ultimateDefaultsAppearance.Image = this.desktopAlert.ImageManager.GetBitmap(ImageName.Default_Button_16);

                        AppearanceData.Merge(ref appData, ref ultimateDefaultsAppearance, ref requestedProps);
                    }
                    break;
            }
        }

        /// <summary>
        /// State-specific defaults for a pressed and/or hot-tracked button. The pressed block runs
        /// first, so when both states are set, pressed colors claim their flags and the hot-tracked
        /// block fills only what is left. In the Office2007 style colors come from
        /// Office2007ColorTable. In other styles the back and border colors are transparent, only
        /// the fore color is tinted, and BackColor2 is left to the Final phase.
        /// </summary>
        private void ProvideStateSpecificButtonAppearanceUltimateDefaults(DesktopAlertButtonType buttonType, ButtonUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // If there are no props requested or no state requested return
            // 
            if (requestedProps == 0 || state == 0)
                return;

            bool isOffice2007 = this.desktopAlert.IsOffice2007Style;
            bool isHotTracked = (state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked;
            bool isPressed = (state & ButtonUIState.Pressed) == ButtonUIState.Pressed;

            Office2007ColorTable colors = Office2007ColorTable.Colors;

            AppearancePropFlags appearancePropFlags = 0;

            if (isPressed)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && !isOffice2007)
                {
                    // For example, a pressed pin button that is not hot tracked gets
                    // CloseButtonForeColor; every other pressed button, including a pin that is
                    // also hot tracked, gets CloseButtonForeColorHotTracked.
                    appData.ForeColor = buttonType == DesktopAlertButtonType.PinButton && !isHotTracked ? WindowsLiveMessengerColors.CloseButtonForeColor : WindowsLiveMessengerColors.CloseButtonForeColorHotTracked;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackColor = !isOffice2007 ? Color.Transparent : colors.HighlightPressedGradientDark;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && isOffice2007)
                {
                    appData.BackColor2 = colors.HighlightPressedGradientLight;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BorderColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BorderColor = !isOffice2007 ? Color.Transparent : colors.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                    requestedProps &= ~appearancePropFlags;
                }

            }

            if (isHotTracked)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && !isOffice2007)
                {
                    appData.ForeColor = WindowsLiveMessengerColors.CloseButtonForeColorHotTracked;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackColor = !isOffice2007 ? Color.Transparent : colors.HighlightNotPressedGradientLight;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && isOffice2007)
                {
                    appData.BackColor2 = colors.HighlightNotPressedGradientDark;
                    requestedProps &= ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BorderColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BorderColor = !isOffice2007 ? Color.Transparent : colors.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                    requestedProps &= ~appearancePropFlags;
                }
            }

            // Only in the Office2007 style does a highlighted button get a vertical gradient, and
            // only close and drop-down buttons get the hand cursor. For other buttons the cursor
            // stays requested for later phases.
            if (isOffice2007 && (isHotTracked || isPressed))
            {
                appearancePropFlags = AppearancePropFlags.BackGradientStyle;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~appearancePropFlags;
                }

                if (buttonType == DesktopAlertButtonType.CloseButton || buttonType == DesktopAlertButtonType.DropDownButton)
                {
                    appearancePropFlags = AppearancePropFlags.Cursor;
                    if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                    {
                        appData.Cursor = Cursors.Hand;
                        requestedProps &= ~appearancePropFlags;
                    }
                }                
            }
        }

        /// <summary>
        /// Resolves the grip area in one pass rather than by phases: app styling and
        /// GripAreaAppearance in the role's order with the normal role state, then defaults. The
        /// default gradient comes from the Office2007 color table whatever the alert's style.
        /// </summary>
        public void ResolveGripAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Initialize app styling
            // 
            this.appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea);

            RoleState roleState = RoleState.Normal;

            bool useControlInfo = this.appStylingInfo.UseControlInfo;
            bool appStylingBefore = this.appStylingInfo.AppStylingBefore;
            bool appStylingAfter = this.appStylingInfo.AppStylingAfter;

            UIRole role = this.appStylingInfo.UIRole;
            if (appStylingBefore)
                ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

            // Now handle local properties
            if (useControlInfo && this.desktopAlert.HasGripAreaAppearance)
                this.desktopAlert.GripAreaAppearance.MergeData(ref appData, ref requestedProps);

            if (appStylingAfter)
                ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

            // If nothing is required, just return.
            //
            if (requestedProps == 0)
                return;


            Office2007ColorTable colors = Office2007ColorTable.Colors;

            AppearanceData ultimateDefaultsAppearance = new AppearanceData();

            ultimateDefaultsAppearance.BackColor = colors.OutlookDesktopAlertGripAreaGradientLight;
            ultimateDefaultsAppearance.BackColor2 = colors.OutlookDesktopAlertGripAreaGradientDark;
            ultimateDefaultsAppearance.BackGradientStyle = GradientStyle.Vertical;

            AppearanceData.Merge(ref appData, ref ultimateDefaultsAppearance, ref requestedProps);
        }

        /// <summary>
        /// Resolves the caption area with only the Normal and Final phases, since it has no pressed
        /// or hot-tracked state. The loop starts at Normal, so the phase check inside it always
        /// passes.
        /// </summary>
        public void ResolveCaptionAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // First get the appStylingInfo
            this.appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionArea);

            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;

            for (int phase = (int)AppearanceResolutionPhase.Normal; phase <= (int)AppearanceResolutionPhase.Last; phase++)
            {
                if (requestedProps == 0)
                    return;

                appearanceResolutionPhase = (AppearanceResolutionPhase)phase;
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Normal || appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                    this.ResolveCaptionAreaAppearancePhase(appearanceResolutionPhase, this.appStylingInfo, ref appData, ref requestedProps);
            }
        }

        private void ResolveCaptionAreaAppearancePhase(AppearanceResolutionPhase phase, DesktopAlertAppearanceManager.AppStylingInfo appStylingInfo, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            RoleState roleState = RoleState.Normal;

            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;

            UIRole role = appStylingInfo.UIRole;

            AppearanceData ultimateDefaultsAppearance = new AppearanceData();

            AppearanceBase appearance = null;

            switch (phase)
            {
                case AppearanceResolutionPhase.Normal:
                    {
                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        if (useControlInfo && this.desktopAlert.HasCaptionAreaAppearance)
                        {
                            appearance = this.desktopAlert.HasCaptionAreaAppearance ? this.desktopAlert.CaptionAreaAppearance : null;
                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);
                    }
                    break;

                case AppearanceResolutionPhase.Final:
                    {
                        // The defaults merged here are the WindowsLiveMessenger caption colors
                        // with a vertical gradient, a left and vertically centered
                        // Default_Caption_16 image, and window text color, whatever StyleResolved
                        // is.
                        DesktopAlertStyle style = this.desktopAlert.StyleResolved;

                        {
                            ultimateDefaultsAppearance.BorderColor = WindowsLiveMessengerColors.CaptionAreaBorderColor;

                            ultimateDefaultsAppearance.BackColor = WindowsLiveMessengerColors.CaptionAreaGradientDark;
                            ultimateDefaultsAppearance.BackColor2 = WindowsLiveMessengerColors.CaptionAreaGradientLight;
                            ultimateDefaultsAppearance.BackGradientStyle = GradientStyle.Vertical;

                            ultimateDefaultsAppearance.ImageHAlign = HAlign.Left;
                            ultimateDefaultsAppearance.ImageVAlign = VAlign.Middle;
                            ultimateDefaultsAppearance.Image = this.desktopAlert.ImageManager.GetBitmap(ImageName.Default_Caption_16);

                            ultimateDefaultsAppearance.ForeColor = SystemColors.WindowText;

                            AppearanceData.Merge(ref appData, ref ultimateDefaultsAppearance, ref requestedProps);
                        }
                    }
                    break;
            }
        }

        public void ResolveWindowAppearance(ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            this.ResolveWindowAppearance(context, ref appData, ref requestedProps, true);
        }

        /// <summary>
        /// Uses the control-area role for every context. It runs Normal and, only if ultimate
        /// defaults are wanted, Final.
        /// </summary>
        public void ResolveWindowAppearance(ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool provideUltimateDefaults)
        {
            // First get the appStylingInfo
            this.appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea);

            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;

            for (int phase = (int)AppearanceResolutionPhase.Normal; phase <= (int)AppearanceResolutionPhase.Last; phase++)
            {
                if (requestedProps == 0)
                    return;

                appearanceResolutionPhase = (AppearanceResolutionPhase)phase;
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Normal || appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                {
                    if (!provideUltimateDefaults && appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                        continue;

                    this.ResolveWindowAppearancePhase(context, appearanceResolutionPhase, ref appData, ref requestedProps);
                }                
            }
        }

        /// <summary>
        /// In the Normal phase, app styling and the alert's Appearance are merged in the role's
        /// order. In Final, defaults for the resolved style plus the default image and fore color
        /// are merged.
        /// </summary>
        private void ResolveWindowAppearancePhase(ResolveWindowAppearanceContext context, AppearanceResolutionPhase phase, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            bool isControlBorderContext = context == ResolveWindowAppearanceContext.ControlBorders;
            // In the ClientArea context BorderColor2 is copied into BorderColor after every phase.
            // For example, with WindowsLiveMessenger defaults for both borders, the client area's
            // BorderColor ends as ControlInnerBorderColor rather than ControlOuterBorderColor.
            bool isClientAreaContext = context == ResolveWindowAppearanceContext.ClientArea;

            // The narrowing is applied to the caller's ref mask in every phase, so on return only
            // BackColor, BorderColor and BorderColor2 can still be set.
            if (isControlBorderContext)
                requestedProps = requestedProps & (AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2);

            RoleState roleState = RoleState.Normal;

            bool useControlInfo = this.appStylingInfo.UseControlInfo;
            bool appStylingBefore = this.appStylingInfo.AppStylingBefore;
            bool appStylingAfter = this.appStylingInfo.AppStylingAfter;

            UIRole role = this.appStylingInfo.UIRole;

            AppearanceData ultimateDefaultsAppearance = new AppearanceData();

            AppearanceBase appearance = null;

            switch (phase)
            {
                case AppearanceResolutionPhase.Normal:
                    {
                        if (appStylingBefore)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

                        if (useControlInfo)
                        {
                            if (this.desktopAlert.HasAppearance)
                                appearance = this.desktopAlert.Appearance;
                            if (appearance != null)
                                appearance.MergeData(ref appData, ref requestedProps);
                        }

                        if (appStylingAfter)
                            ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);
                    }
                    break;

                case AppearanceResolutionPhase.Final:
                    {
                        DesktopAlertStyle style = this.desktopAlert.StyleResolved;

                        // Styles other than Office2007 and WindowsLiveMessenger get no color
                        // defaults here, only the image and fore color below. In the
                        // ControlBorders context, BackColor defaults to transparent while
                        // BackColor2 keeps its gradient color.
                        switch (style)
                        {
                            case DesktopAlertStyle.Office2007:
                                {
                                    Office2007ColorTable colors = Office2007ColorTable.Colors;

                                    ultimateDefaultsAppearance.BackColor = isControlBorderContext ? Color.Transparent : colors.OutlookDesktopAlertWindowGradientLight;
                                    ultimateDefaultsAppearance.BackColor2 = colors.OutlookDesktopAlertWindowGradientDark;
                                    ultimateDefaultsAppearance.BackGradientStyle = GradientStyle.Vertical;

                                    ultimateDefaultsAppearance.BorderAlpha = Alpha.Opaque;
                                    ultimateDefaultsAppearance.BorderColor = colors.OutlookDesktopAlertWindowBorder;
                                }
                                break;

                            case DesktopAlertStyle.WindowsLiveMessenger:
                                {
                                    ultimateDefaultsAppearance.BorderColor = WindowsLiveMessengerColors.ControlOuterBorderColor;
                                    ultimateDefaultsAppearance.BorderColor2 = WindowsLiveMessengerColors.ControlInnerBorderColor;

                                    ultimateDefaultsAppearance.BackColor = isControlBorderContext ? Color.Transparent : WindowsLiveMessengerColors.ClientAreaGradientDark;
                                    ultimateDefaultsAppearance.BackColor2 = WindowsLiveMessengerColors.ClientAreaGradientLight;
                                    ultimateDefaultsAppearance.BackGradientStyle = GradientStyle.VerticalBump;
                                }
                                break;
                        }
                        
                        // Every style gets the Default_Image_32 image and window text fore color
                        // if these are still requested.
                        ultimateDefaultsAppearance.Image = this.desktopAlert.ImageManager.GetBitmap(ImageName.Default_Image_32);
                        ultimateDefaultsAppearance.ForeColor = SystemColors.WindowText;

                        AppearanceData.Merge(ref appData, ref ultimateDefaultsAppearance, ref requestedProps);
                    }
                    break;
            }
            
            // Client area context
            // 
            if (isClientAreaContext)
                appData.BorderColor = appData.BorderColor2;
        }

        /// <summary>
        /// Resolves FontSize alone for a link's hot-tracked and normal phases, without ultimate
        /// defaults, and writes the larger size into appearanceData. For example, 9 points normal
        /// and 11 points hot tracked gives 11, so text measured with this size fits in either
        /// state. The shared AppStylingInfo is re-initialized here with the link's role.
        /// </summary>
        public void VerifyLinkAppearanceForFontSize(ref AppearanceData appearanceData, DesktopAlertLinkType linkType)
        {
            float maxFontSizeInPoints = 0;

            // First get the appStylingInfo
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(linkType));

            // See what our font size info is in the hot tracked
            // state.
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags appearancePropFlags = AppearancePropFlags.FontSize;
            // The HotTracked state is passed so that the HotTracked phase does not return early.
            this.ResolveFormattedTextAppearancePhase(linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.HotTracked, this.appStylingInfo, ref appData, ref appearancePropFlags, FormattedTextUIState.HotTracked, false);
            maxFontSizeInPoints = Math.Max(appData.FontData.SizeInPoints, maxFontSizeInPoints);

            // See what our font size info is in the normal
            // state.
            appData = new AppearanceData();
            appearancePropFlags = AppearancePropFlags.FontSize;
            this.ResolveFormattedTextAppearancePhase(linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.Normal, this.appStylingInfo, ref appData, ref appearancePropFlags, FormattedTextUIState.Normal, false);
            maxFontSizeInPoints = Math.Max(appData.FontData.SizeInPoints, maxFontSizeInPoints);

            // Now set our font size
            appearanceData.FontData.SizeInPoints = maxFontSizeInPoints;
        }
    }
}

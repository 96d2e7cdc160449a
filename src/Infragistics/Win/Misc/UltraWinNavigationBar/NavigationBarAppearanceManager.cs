/*
 * Works out the final look of each part of a navigation bar by merging appearance sources into an
 * AppearanceData until the requested property flags run out. The parts are the control area, the
 * location text buttons, drop-down buttons and list items, the action buttons, and the
 * previous-locations button and list. Each public resolver first points the shared appStylingInfo
 * at one styling role, then walks the phases in enum order. Inside each phase it layers
 * application styling before, then per-item and control-wide appearances, then application styling
 * after, then built-in defaults. The first source to fill a requested property keeps it, so the
 * order of phases and sources decides precedence. Resolvers call each other, so appStylingInfo is
 * re-initialized partway through a pass, and each phase reads whatever role it was last set to.
 */
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Resolves the appearances of the elements of an UltraNavigationBar.
    /// </summary>
    internal class NavigationBarAppearanceManager
    {
        #region Private/Internal Variables

        /// <summary>
        /// The control whose appearance properties, state, settings collections, default colour
        /// tables and image manager feed every resolution below.
        /// </summary>
        private UltraNavigationBar          navigationBar;
        /// <summary>
        /// Shared, mutable styling context. Each public resolver calls Initialize on it with its
        /// own role before any phase reads UIRole or the before/control/after switches. Nested
        /// resolvers overwrite it, so code that reads it after a nested call sees the nested role.
        /// </summary>
        private AppStylingInfo              appStylingInfo;

		/// <summary>
		/// Gradient used for the pressed and hot-tracked defaults of location buttons, action
		/// buttons and the previous-locations button.
		/// </summary>
		private static readonly GradientStyle ButtonBackGradientStyle	= GradientStyle.GlassTop50Bright;
		/// <summary>
		/// Gradient used instead of the button gradient when the pressed or hot-tracked defaults
		/// are for a location list item.
		/// </summary>
		private static readonly GradientStyle ListItemBackGradientStyle = GradientStyle.Vertical;

        /// <summary>
        /// Loops walk these phases by integer value from First to Last, so declaration order is
        /// precedence order: Pressed 1, Selected 2, EditMode 3, HotTracked 4, Active 5, Normal 6,
        /// Control 7, Final 8. Adding or reordering members changes which appearance wins. None (0)
        /// is only a starting value and is never resolved.
        /// </summary>
        internal enum AppearanceResolutionPhase
        {
            None = 0,
            First = 1,
            Pressed = First,
            Selected,
            EditMode,
            HotTracked,
            Active,
            Normal,
            Control,
            Final,
            /// <summary>
            /// Last aliases Final, so every loop that runs to Last reaches the defaults phase;
            /// callers drop it by testing provideUltimateDefaults.
            /// </summary>
            Last = Final
        }

		#endregion // Private/Internal Variables
		
		#region Construction

		internal NavigationBarAppearanceManager( UltraNavigationBar navigationBar )
		{
            this.navigationBar = navigationBar;

			// Initialize later dereferences the role stored here, and the as cast yields null for
			// any other role type, so resolution depends on the control's ComponentRole being an
			// UltraNavigationBarRole.
			this.appStylingInfo = new AppStylingInfo(this.navigationBar.ComponentRole as UltraNavigationBarRole);
		}

		#endregion // Construction

		#region Appearance Resolution

		#region Control Appearance

		#region ResolveControlAppearance

        /// <summary>
        /// Resolves for the control's current state and includes the Final phase defaults.
        /// </summary>
        public void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.ResolveControlAppearance(ref appData, ref requestedProps, this.navigationBar.State, true);
		}

        /// <summary>
        /// Resolves for a caller-supplied state, still including the Final phase defaults.
        /// </summary>
        public void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, ControlUIState state)
		{
			this.ResolveControlAppearance(ref appData, ref requestedProps, state, true);
		}

        /// <summary>
        /// Visits every phase, but only four can contribute for the control area: EditMode when the
        /// state has EditMode, HotTracked when it has HotTracked, Normal always, and Final when
        /// provideUltimateDefaults is set. Control reaches the phase method but matches no case
        /// there. So an edit-mode, hot-tracked control takes edit-mode values first, then hot-track
        /// values for whatever is still requested, then the plain appearance.
        /// </summary>
        public void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps,
                                             ControlUIState state, bool provideUltimateDefaults)
		{

			this.appStylingInfo.Initialize(UltraNavigationBarApplicationStylingRole.NavigationBarControlArea);

            AppearanceResolutionPhase   phase   = AppearanceResolutionPhase.None;
            int                         start   = (int)AppearanceResolutionPhase.First;
            int                         end     = (int)AppearanceResolutionPhase.Last;
            // Mask tests ignore other bits in state; a state carrying both EditMode and HotTracked
            // enables both phases.
            bool                        editMode = (state & ControlUIState.EditMode) == ControlUIState.EditMode;
            bool                        hotTracked = (state & ControlUIState.HotTracked) == ControlUIState.HotTracked;

			// requestedProps is passed by ref, so after an early return the caller still sees
			// exactly which properties no phase filled.
			for (int i = start; i <= end; i++)
			{
                // If all the requested properties are satisfied, then we're done.
                // 
                if ( 0 == requestedProps )
                    return;

				phase = (AppearanceResolutionPhase)i;

				// Appearance when in EditMode overrides all the other ones.
				if ( AppearanceResolutionPhase.EditMode != phase || editMode )
				{
					// Appearance when it's hot tracked overrides all the other ones except for EditMode.
					if ( AppearanceResolutionPhase.HotTracked != phase || hotTracked )
					{
						// Pressed, Selected and Active have no control-area meaning and are
						// filtered out for every state.
						if(AppearanceResolutionPhase.Active != phase &&
							AppearanceResolutionPhase.Pressed != phase &&
							AppearanceResolutionPhase.Selected != phase)
						{
							// With provideUltimateDefaults false the Final phase is skipped,
							// leaving any still-requested flags set for the caller to fill
							// elsewhere.
							if(provideUltimateDefaults || AppearanceResolutionPhase.Final != phase)
							{
								this.ResolveControlAppearancePhase( phase, ref appData, ref requestedProps, state );
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Applies one phase's sources in a fixed order: application styling before, the control's
        /// own appearance for that state, application styling after, then built-in defaults for the
        /// phase. Each source only fills properties still flagged, so a source placed earlier wins.
        /// </summary>
        private void ResolveControlAppearancePhase( AppearanceResolutionPhase phase, ref AppearanceData appData, 
                                                    ref AppearancePropFlags requestedProps, ControlUIState state )
        {
			Infragistics.Win.AppStyling.RoleState	roleState		= Infragistics.Win.AppStyling.RoleState.Normal;
			bool									useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool									appBefore		= this.appStylingInfo.AppStylingBefore;
			bool									appAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole		role			= this.appStylingInfo.UIRole;

			AppearanceData		myData		= new AppearanceData();
			AppearanceBase      appearance  = null;

            // Default colour table of the control; its HotTrackBackColor and BackColor feed the
            // hot-tracked and Final defaults below.
            VistaColorScheme._Control controlColorScheme = navigationBar.DefaultColors.Control;

            switch( phase )
            {
                // Edit-mode values run ahead of hot-track and normal values because this phase
                // comes earlier in the loop.
                case AppearanceResolutionPhase.EditMode:

					roleState = RoleState.EditMode;

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					if ( this.appStylingInfo.UseControlInfo )
					{
						// WARNING: Don't change the order in which settings are merges.
						//

						if ( navigationBar.HasEditModeAppearance )
						appearance = this.navigationBar.EditModeAppearance;
                    
						// appearance stays null unless HasEditModeAppearance is true, so an unset
						// edit-mode appearance contributes nothing.
						if ( appearance != null )
						appearance.MergeData( ref appData, ref requestedProps );
					}
					
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					// Edit-mode defaults (left-aligned text on the window background) are merged
					// even when provideUltimateDefaults is false, and they beat the Normal and
					// Final values for the same properties.
					myData.TextHAlign	= HAlign.Left;
					myData.BackColor	= SystemColors.Window;
 
                    AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
                    break;

                case AppearanceResolutionPhase.HotTracked:

					roleState = RoleState.HotTracked;

					{
						if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
								roleState, ref appData, ref requestedProps);

						// HotTracked runs before Normal, so the hot-track appearance outranks the
						// plain Appearance for every property it sets.
						if ( this.appStylingInfo.UseControlInfo )
						{
							// WARNING: Don't change the order in which settings are merged.
							//
							if (navigationBar.HasHotTrackAppearance)
							appearance = this.navigationBar.HotTrackAppearance;

							if ( appearance != null )
								appearance.MergeData( ref appData, ref requestedProps );
						}
					
						if ( appStylingInfo.AppStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

						// The hot-track background default is merged regardless of
						// provideUltimateDefaults.
						myData.BackColor = controlColorScheme.HotTrackBackColor;

						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}

                    break;

                case AppearanceResolutionPhase.Normal:

					// Normal has no built-in defaults; whatever is still requested after it falls
					// through to Final.
					roleState = RoleState.Normal;

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( navigationBar.HasAppearance )
							appearance = this.navigationBar.Appearance;

						if ( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

                    break;

                case AppearanceResolutionPhase.Final:

                    // Last-resort values for whatever is still requested: scheme background, no
                    // gradient, white outer and black inner border colours, centred text,
                    // left-middle image and window text colour.
                    myData.BackColor            = controlColorScheme.BackColor;
					myData.BackColor2			= System.Drawing.Color.Transparent;
					myData.BackGradientStyle	= GradientStyle.None;
					myData.BorderAlpha			= Alpha.Opaque;
                    myData.BorderColor          = Color.White;
                    myData.BorderColor2         = Color.Black;
                    myData.TextHAlign           = HAlign.Center;
                    myData.TextVAlign           = VAlign.Middle;
                    myData.ImageHAlign          = HAlign.Left;
                    myData.ImageVAlign          = VAlign.Middle;

                    myData.ForeColor = SystemColors.WindowText;

                    AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
                    break;

                default:
                    break;
            }

        }

        #endregion // ResolveControlAppearance

        #endregion // Control Appearance

        #region Location Appearance

        #region ResolveLocationAppearance

        /// <summary>
        /// Resolves with Final defaults and without the measurement overrides.
        /// </summary>
        public void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind context,
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, LocationUIState state )
        {
            this.ResolveLocationAppearance( location, context, ref appData, ref requestedProps, state, true, false );
        }

        /// <summary>
        /// Lets callers skip the Final phase while keeping normal, non-measurement resolution.
        /// </summary>
        public void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind context,
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, LocationUIState state, bool provideUltimateDefaults )
        {
            this.ResolveLocationAppearance( location, context, ref appData, ref requestedProps, state, provideUltimateDefaults, false );
        }

        /// <summary>
        /// Picks the styling role from the element kind, walks the phases, and then, if font size
        /// was asked for, raises it to the largest size any state of this element could use.
        /// Example: a text button in the normal state with FontSize requested runs Pressed (no
        /// effect unless pressed), EditMode (no case), HotTracked, Active, Normal, Control and
        /// Final. It then compares the result with the hot-track, active, pressed and normal sizes.
        /// </summary>
        public void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind context,
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, LocationUIState state, bool provideUltimateDefaults, bool resolveForMeasurement )
        {
            // Font size is never adjusted for drop-down buttons. The flag must be read now,
            // because the phases below may clear it as they fill it.
            bool containsFontSize = LocationElementKind.DropDownButton != context && 
                ( 0 != ( requestedProps & AppearancePropFlags.FontSize ) );

            // If we are resolving the appearance for measurement then ignore the Location settings. 
            // Set Font.Bold and Font.Underline to true so that the resultant width is large enough to notice
            // larger fonts.
            // 

            if ( resolveForMeasurement )
            {
                // Measurement drops the specific location, so the measured width doesn't depend on
                // per-location settings.
                location = null;

                // Clearing the Bold and Underline flags right after forcing them stops every later
                // source from overriding these two values.
                appData.FontData.Bold = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontBold;

                appData.FontData.Underline = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontUnderline;
            }

            // Any element kind other than the three listed maps to the None role.
            UltraNavigationBarApplicationStylingRole roleID =
                  LocationElementKind.DropDownButton == context 
                ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton
                : LocationElementKind.TextButton == context 
                ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton
                : LocationElementKind.ListItem == context 
                ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItemText
                : UltraNavigationBarApplicationStylingRole.None;
			
			// Must run before the loop, because each phase reads the role and the
			// before/control/after switches from this shared object.
			this.appStylingInfo.Initialize(roleID);

            AppearanceResolutionPhase   phase   = AppearanceResolutionPhase.None;
            int                         start   = (int)AppearanceResolutionPhase.First;
            int                         end     = (int)AppearanceResolutionPhase.Last;

			// This loop breaks rather than returns, unlike the control resolver, so the font-size
			// step after it still runs when every flag is already filled.
			for (int i = start; i <= end; i++)
			{
                // If all the requested properties are satisfied, then we're done.
                // 
                if ( 0 == requestedProps )
                    break;

				phase = (AppearanceResolutionPhase)i;

                // ignore the pressed state for list items and the selected state for non-item appearances
                //
				if(context == LocationElementKind.ListItem
					? AppearanceResolutionPhase.Pressed != phase
					: AppearanceResolutionPhase.Selected != phase)
				{
					// Without provideUltimateDefaults the Final phase is skipped and unfilled
					// flags are left for the caller.
					if(provideUltimateDefaults || AppearanceResolutionPhase.Final != phase)
					{
                        ResolveLocationAppearancePhase(location, phase, context, ref appData, ref requestedProps, state, provideUltimateDefaults);
					}
				}
            }

            // In case we didn't resolve a valid font size we need
            // to adjust it based on the current setting
            //
            if (containsFontSize)
            {
                // Runs after all phases so it can compare the resolved size with the sizes the
                // other states would use.
                this.VerifyLocationAppearanceForFontSize(ref appData, context);

                // Since we just resolved the FontSize and it could have
                // be overwritten (i.e. with a larger size). Therefore we
                // need to remove the flag to prevent other apperances 
                // from was to override it          
                //
                requestedProps &= ~AppearancePropFlags.FontSize;
            }
        }
        
        /// <summary>
        /// Applies one phase for one element kind. For each state phase the order is: the
        /// location's own appearance for that phase, styling before, the control-wide
        /// LocationSettings appearance, styling after, then defaults. So a per-location setting
        /// outranks before-styling, which outranks the shared settings.
        /// </summary>
        private void ResolveLocationAppearancePhase(  UltraNavigationBarLocation        location, 
                                                      AppearanceResolutionPhase    phase, 
                                                      LocationElementKind          context, 
                                                      ref AppearanceData           appData, 
                                                      ref AppearancePropFlags      requestedProps, 
                                                      LocationUIState              state, 
													  bool						   provideUltimateDefaults )
        {
			Infragistics.Win.AppStyling.RoleState	roleState		= Infragistics.Win.AppStyling.RoleState.Normal;
			bool									useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool									appBefore		= this.appStylingInfo.AppStylingBefore;
			bool									appAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole		role			= this.appStylingInfo.UIRole;

            // Button and drop-down hot tracking count only for non-list elements, while selected,
            // list hot-tracked and list active count only for list items. One combined state value
            // can therefore be passed for any kind.
            bool hotTracked             = (context != LocationElementKind.ListItem)     && (state & LocationUIState.TextButtonHotTracked) == LocationUIState.TextButtonHotTracked;
            bool hotTrackedDropDown     = (context != LocationElementKind.ListItem)     && (state & LocationUIState.DropDownButtonHotTracked) == LocationUIState.DropDownButtonHotTracked;
            bool selected               = (context == LocationElementKind.ListItem)     && (state & LocationUIState.Selected) == LocationUIState.Selected;
			bool isListItem				= context == LocationElementKind.ListItem;
            bool listItemHotTracked     = (isListItem)     && (state & LocationUIState.ListItemHotTracked) == LocationUIState.ListItemHotTracked;
            bool buttonActive           = (!isListItem)    && (state & LocationUIState.ButtonActive) == LocationUIState.ButtonActive;
            bool listItemActive         = (isListItem)     && (state & LocationUIState.ListItemActive) == LocationUIState.ListItemActive;
            bool active                 = buttonActive || listItemActive;
            // Expanded implies pressed, so an expanded element takes the pressed path even without
            // the Pressed flag.
            bool expanded               = (state & LocationUIState.Expanded) == LocationUIState.Expanded;
            bool pressed                = expanded       || (state & LocationUIState.Pressed) == LocationUIState.Pressed;
            bool isImageRequested       = false;
            bool forDropDown            = LocationElementKind.DropDownButton == context;

            AppearanceData              myData      = new AppearanceData();
            AppearanceBase              appearance  = null;

            VistaColorScheme._LocationButton     buttonColorScheme   = navigationBar.DefaultColors.LocationButton;
            VistaColorScheme._LocationListItem   listItemColorScheme = navigationBar.DefaultColors.LocationListItem;

            // Null when the control has no LocationSettings; then only the per-location appearance
            // and app styling feed the control-side steps.
            UltraNavigationBarLocationSettings   locationSettings    = navigationBar.HasLocationSettings ? navigationBar.LocationSettings : null;
            switch( phase )
            {
                case AppearanceResolutionPhase.Pressed:
                    // An expanded drop-down button first takes styling for the Expanded role
                    // state, in one pass if either before or after is enabled. Because expanded
                    // counts as pressed, it then continues into the Pressed sources below.
                    if(expanded && context == LocationElementKind.DropDownButton)
					{
						roleState = Infragistics.Win.AppStyling.RoleState.Expanded;

						if ( appBefore || appAfter )
							ApplicationStylingUtilities.ResolveAppearance(role,roleState, ref appData, ref requestedProps);
					}

                    // An element that is neither pressed nor expanded skips the whole phase.
                    if ( !pressed )
                        break;

                    {
						roleState = Infragistics.Win.AppStyling.RoleState.Pressed;

						// Drop-down buttons hide the Image request from the control-side
						// appearances and put it back before styling runs. Example: a drop-down
						// button asking for Image and BackColor shows only BackColor to the
						// location appearance. Other kinds pass Image through unchanged.
						isImageRequested = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;
						if (forDropDown)
							requestedProps &= ~AppearancePropFlags.Image;

                        // First resolve whatever is defined for control and location
						if ( this.appStylingInfo.UseControlInfo )
						{
							if ( location != null )
							{
								// AppearanceFromPhase returns null when the location has no
								// settings or no appearance set for this phase.
								appearance = NavigationBarAppearanceManager.AppearanceFromPhase( location, phase );

                                if ( appearance != null )
                                    appearance.MergeData( ref appData, ref requestedProps );
							}
						}

						// Image is re-added only if it was requested on entry; it was removed
						// above, not satisfied.
						if (forDropDown && isImageRequested)
							requestedProps |= AppearancePropFlags.Image;
						
						if ( this.appStylingInfo.AppStylingBefore )
							ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);


						//////////////////////////////////////////////////////////////////
						// reset after parent's Resolve code

						isImageRequested = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;
						// The request was re-read just above, after styling-before, which may
						// already have supplied the image. The flag is therefore restored later
						// only if it is still wanted.
						if (forDropDown)
							requestedProps &= ~AppearancePropFlags.Image;

						// Second, resolve whatever is defined for control and locations appearance collection
						if ( this.appStylingInfo.UseControlInfo )
						{
							// Control-wide pressed appearance shared by all locations, merged
							// after the location's own one.
							if ( locationSettings != null && locationSettings.HasPressedAppearance )
							appearance = locationSettings.PressedAppearance;

							if ( appearance != null )
								appearance.MergeData( ref appData, ref requestedProps );
						}

						if (forDropDown && isImageRequested)
							requestedProps |= AppearancePropFlags.Image;

						if ( this.appStylingInfo.AppStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance(role,
								roleState, ref appData, ref requestedProps);
					}

                    // Pressed defaults: a gradient from the scheme's light to dark pressed
                    // colours, with the same outer colour for both borders. The gradient style
                    // depends on list item versus button.
                    if(provideUltimateDefaults)
                    {
                        myData.BackColor  = buttonColorScheme.PressedBackGradientLight;
                        myData.BackColor2 = buttonColorScheme.PressedBackGradientDark;
                        myData.BorderColor = buttonColorScheme.PressedBorderColorOuter;
                        myData.BorderColor2 = buttonColorScheme.PressedBorderColorOuter;
                        myData.BackGradientStyle = isListItem
                            ? NavigationBarAppearanceManager.ListItemBackGradientStyle
                            : NavigationBarAppearanceManager.ButtonBackGradientStyle;

                        AppearanceData.Merge(ref appData, ref myData, ref requestedProps);
                    }
                    break;
                 case AppearanceResolutionPhase.Selected:

                    // only list items can be selected
                    //
                    if(selected)
                    {
                        // Reached only for list items, since the loop filters Selected out for
                        // buttons, and only when the item is selected.
                        roleState = Infragistics.Win.AppStyling.RoleState.Selected;

						// First, resolve whatever is defined for control and location
						if ( this.appStylingInfo.UseControlInfo )
						{
							if ( location != null )
							{
								appearance = NavigationBarAppearanceManager.AppearanceFromPhase( location, phase );

								if ( appearance != null )
									appearance.MergeData( ref appData, ref requestedProps );
							}
						}

						if ( appStylingInfo.AppStylingBefore )
							ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);


						//////////////////////////////////////////////////////////////////
						// reset after parent's Resolve code

						// Second, resolve whatever is defined for control and locations appearance collection
						if ( this.appStylingInfo.UseControlInfo )
						{
							if ( locationSettings != null && locationSettings.HasSelectedAppearance )
							appearance = locationSettings.SelectedAppearance;

							if ( appearance != null )
								appearance.MergeData( ref appData, ref requestedProps );
						}

                        if ( appStylingInfo.AppStylingAfter )
                            ApplicationStylingUtilities.ResolveAppearance(role,
                            roleState, ref appData, ref requestedProps);

						// The selected default is bold text only; its colours come from the other
						// phases.
						if(provideUltimateDefaults)
						{
							// make the selected item bold
							myData.FontData.Bold = DefaultableBoolean.True;

							AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
						}
					}
                    break;


                // Runs after Pressed, so pressed values already hold every property the Pressed
                // phase filled.
                case AppearanceResolutionPhase.HotTracked:

                   
                    // don't take any hot track action on non-item elements that
                    // are in the expanded (pressed) state
                    bool suppressHotTrackEventAction = context == LocationElementKind.TextButton && hotTrackedDropDown && !hotTracked;
                    // suppressHotTrackEventAction is true for a text button when only its
                    // drop-down part is hot, and later gives the text button the monochrome
                    // hot-track colours. The phase is skipped for an expanded element or when no
                    // hot-track flag applies to this kind.
                    if(expanded || (!hotTracked && !hotTrackedDropDown && !(listItemHotTracked)))
                        break;

					roleState = Infragistics.Win.AppStyling.RoleState.HotTracked;

                    {
						isImageRequested = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;
						if (forDropDown)
							requestedProps &= ~AppearancePropFlags.Image;

						// First, resolve whatever is defined for control and location
						if ( this.appStylingInfo.UseControlInfo )
						{
							if ( location != null )
							{
								appearance = NavigationBarAppearanceManager.AppearanceFromPhase( location, phase );

								if ( appearance != null )
									appearance.MergeData( ref appData, ref requestedProps );
							}
						}

						if (forDropDown && isImageRequested)
							requestedProps |= AppearancePropFlags.Image;
						
						if ( appStylingInfo.AppStylingBefore )
							ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);


						//////////////////////////////////////////////////////////////////
						// reset after parent's Resolve code

						isImageRequested = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;
						if (forDropDown)
							requestedProps &= ~AppearancePropFlags.Image;

						// Second, resolve whatever is defined for control and locations appearance collection
						if ( this.appStylingInfo.UseControlInfo )
						{
							// Control-wide hot-track appearance shared by all locations.
							if ( locationSettings != null && locationSettings.HasHotTrackAppearance )
							appearance = locationSettings.HotTrackAppearance;

							if ( appearance != null )
								appearance.MergeData( ref appData, ref requestedProps );
						}

						if (forDropDown && isImageRequested)
							requestedProps |= AppearancePropFlags.Image;

						if ( appStylingInfo.AppStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

						if(provideUltimateDefaults)
						{
							// Suppress the hot tracking effects for the text button of the root location.
							// 
							bool suppressHotTrackingEffects = location != null && location.IsRootLocation 
								&& LocationElementKind.TextButton == context;

							// A pressed element keeps the defaults the Pressed phase merged, and a
							// hot-tracked root text button gets no hot-track colours at all.
							if ( ! pressed	// we resolved pressed appearance after hottrack if we were hottracking while in a pressed state
								&& ! suppressHotTrackingEffects 
							   )
							{
								// Passing suppressHotTrackEventAction as hotTrackHalf turns the
								// resulting colours monochrome when only the drop-down half of a
								// text button is hot.
								NavigationBarAppearanceManager.ProvideHotTrackingUltimateDefaults(suppressHotTrackEventAction, isListItem, buttonColorScheme, listItemColorScheme, ref appData, ref myData, ref requestedProps);
							}
						}
     
                    }

                    break;


                case AppearanceResolutionPhase.Active:

                    // Skipped unless the button or list item carries its own Active flag.
                    if(!active)
                        break;

					roleState = Infragistics.Win.AppStyling.RoleState.Active;
					
					// First, resolve whatever is defined for control and location
					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( location != null )
						{
							appearance = NavigationBarAppearanceManager.AppearanceFromPhase( location, phase );

							if ( appearance != null )
								appearance.MergeData( ref appData, ref requestedProps );
						}
					}

					if ( appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					//////////////////////////////////////////////////////////////////
					// reset after parent's Resolve code

					// Second, resolve whatever is defined for control and locations appearance collection
					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( locationSettings != null && locationSettings.HasActiveAppearance )
						appearance = locationSettings.ActiveAppearance;

						if ( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}
					
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);


					//////////////////////////////////////////////////////////////////
					// Only provide the defaults when the buttons are not hot tracked
					if(provideUltimateDefaults && !hotTracked && !hotTrackedDropDown)
					{
						// Active reuses the hot-track colours as its defaults, but only when
						// neither part of the button is hot tracked; otherwise the HotTracked
						// phase already merged them.
						NavigationBarAppearanceManager.ProvideHotTrackingUltimateDefaults(false, isListItem, buttonColorScheme, listItemColorScheme, ref appData, ref myData, ref requestedProps);
					}
                    break;

               
                case AppearanceResolutionPhase.Normal:

					roleState = Infragistics.Win.AppStyling.RoleState.Normal;

					isImageRequested = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;
					if (forDropDown)
						requestedProps &= ~AppearancePropFlags.Image;
					
					// First, resolve whatever is defined for control and location
					if ( this.appStylingInfo.UseControlInfo )
					{
						if (location != null)
						{
							appearance = NavigationBarAppearanceManager.AppearanceFromPhase( location, phase );

							if ( appearance != null )
								appearance.MergeData( ref appData, ref requestedProps );
						}
					}

					if (forDropDown && isImageRequested)
						requestedProps |= AppearancePropFlags.Image;

					if ( appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					//////////////////////////////////////////////////////////////////
					// reset after parent's Resolve code

					isImageRequested = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;

					if (forDropDown)
						requestedProps &= ~AppearancePropFlags.Image;

						
					// Second, resolve whatever is defined for control and locations appearance collection
					if ( this.appStylingInfo.UseControlInfo )
					{
						// Control-wide normal Appearance for all locations, merged after the
						// location's own Appearance.
						if ( locationSettings != null && locationSettings.HasAppearance )
                            appearance = locationSettings.Appearance;
                    
						if ( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}
						
					if (forDropDown && isImageRequested)
						requestedProps |= AppearancePropFlags.Image;

					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					AppearanceData.Merge( ref appData, ref myData, ref requestedProps );

					break;

                case AppearanceResolutionPhase.Control:

                    {
						// we dont have a Vista equivalent for the following flags, so get the Control area's settings
						AppearancePropFlags controlFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontName | AppearancePropFlags.ForeColorDisabled  
							| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout
							| AppearancePropFlags.FontSize;
						
						// Only fore colour and font properties are borrowed from the control area,
						// in the control's current state, and only those still requested are
						// merged. This nested call re-initializes appStylingInfo to the
						// control-area role; the Final phase that follows reads nothing from it.
						this.ResolveControlAppearance(ref myData, ref controlFlags, navigationBar.State );
						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}
					break;
                
                case AppearanceResolutionPhase.Final:

					// Last-resort values. List items differ from buttons in inner border colour
					// and text alignment, and they also get an image.
					if(provideUltimateDefaults)
					{
						// default to the LocationElement settings
						myData.ForeColor                = SystemColors.WindowText;
						myData.BackColor                = Color.Transparent;
						myData.BackColor2               = Color.Transparent;
						myData.BorderColor              = Color.Transparent;
						myData.BorderColor2             = isListItem ? Color.Transparent : Color.White;
						myData.BackGradientStyle        = GradientStyle.None;
						myData.TextHAlign               = isListItem ? HAlign.Left : HAlign.Center;
						myData.TextVAlign               = VAlign.Middle;
						myData.TextTrimming             = TextTrimming.EllipsisCharacter;
						myData.ImageHAlign              = HAlign.Left;
						myData.ImageVAlign              = VAlign.Middle;
						// Only list items get a default image, the folder bitmap from the
						// control's image manager.
						if (isListItem)
							myData.Image          = navigationBar.ImageManager.GetBitmap(ImageName.Folder);
                        
						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}
                    break;
                    
                default:
                    break;
            }

        }

        /// <summary>
        /// Fills sourceAppData (the caller's myData, changed in place) with the hot-track gradient
        /// and outer border for a list item or a button, and merges what is still requested. When
        /// hotTrackHalf is set, it then rewrites the merged colours.
        /// </summary>
        private static void ProvideHotTrackingUltimateDefaults(bool hotTrackHalf, bool isListItem, VistaColorScheme._LocationButton buttonColorScheme, 
            VistaColorScheme._LocationListItem listItemColorScheme, ref AppearanceData appData, ref AppearanceData sourceAppData, ref AppearancePropFlags requestedProps)
        {
 
            sourceAppData.BackColor		= isListItem ? listItemColorScheme.HotTrackBackGradientLight : buttonColorScheme.HotTrackBackGradientLight;
            sourceAppData.BackColor2	= isListItem ? listItemColorScheme.HotTrackBackGradientDark	 : buttonColorScheme.HotTrackBackGradientDark;
            sourceAppData.BorderColor	= isListItem ? listItemColorScheme.HotTrackBorderColorOuter	 : buttonColorScheme.HotTrackBorderColorOuter;

            // Only list items get an inner border colour, derived from their outer hot-track
            // border colour.
            if (isListItem)
                sourceAppData.BorderColor2 = VistaColorScheme._LocationListItem.GetHotTrackBorderColorInner(listItemColorScheme.HotTrackBorderColorOuter);
            
            sourceAppData.BackGradientStyle = isListItem
                                                ? NavigationBarAppearanceManager.ListItemBackGradientStyle
                                                : NavigationBarAppearanceManager.ButtonBackGradientStyle;

            AppearanceData.Merge( ref appData, ref sourceAppData, ref requestedProps );
            
            // The monochrome conversion runs on appData after the merge, so it also alters colours
            // that came from earlier sources, not only these defaults. Colours not yet set are
            // left alone.
            if(hotTrackHalf)
            {
                if(appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        appData.BackColor = VistaColorScheme._LocationButton.GetMonochromeHotTrackBackgroundColor(appData.BackColor);

                if(appData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    appData.BackColor2 = VistaColorScheme._LocationButton.GetMonochromeHotTrackBackgroundColor(appData.BackColor2);
                
                if(appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    appData.BorderColor = VistaColorScheme._LocationButton.GetMonochromeHotTrackBorderColor(appData.BorderColor);
            }
        }

        #endregion // ResolveLocationAppearance

        #region ResolveBorderedAreaElementAppearance
        /// <summary>
        /// Takes styling for the given role in one pass (the same call whether before or after is
        /// enabled) and never consults UseControlInfo. It then borrows the text button's inner
        /// border colour as this area's border. Example: when neither styling nor LocationSettings
        /// supply BorderColor2, the text button's Final phase gives White, so BorderColor becomes
        /// White and BorderColor2 Transparent.
        /// </summary>
        public void ResolveBorderedAreaElementAppearance( UltraNavigationBarApplicationStylingRole roleId, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
			this.appStylingInfo.Initialize(roleId);
			Infragistics.Win.AppStyling.UIRole role = this.appStylingInfo.UIRole;
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
			
			if (this.appStylingInfo.AppStylingBefore || this.appStylingInfo.AppStylingAfter)
				ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);

			AppearanceData myData = new AppearanceData();

			// Vista handling is based upon location button Texts
			myData.BackColor = Color.Transparent;
			// Only BorderColor2 is requested, so the nested resolve fills nothing else and the
			// BackColor set above stays Transparent.
			AppearancePropFlags flags = AppearancePropFlags.BorderColor2;
			
			// This call re-initializes appStylingInfo to the text-button role, so styling for
			// roleId has to be resolved before it, as it is above.
			this.ResolveLocationAppearance(null, LocationElementKind.TextButton, ref myData, ref flags, LocationUIState.Normal);

			// The location's inner border becomes this element's border, and the inner border is
			// cleared.
			myData.BorderColor  = myData.BorderColor2;
			myData.BorderColor2 = Color.Transparent;

			AppearanceData.Merge( ref appData, ref myData, ref requestedProps);
        }


		#endregion //ResolveBorderedAreaAppearance
        
        #region ResolveLocationsDropDownListAppearance
        public void ResolveLocationsDropDownListAppearance( UltraNavigationBarLocation parentLocation, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
			UltraNavigationBarApplicationStylingRole roleID = UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;
			// Single-pass resolution: styling before, the LocationSettings drop-down list
			// appearance, styling after, then a fixed back colour with a border colour derived
			// from it.
			this.appStylingInfo.Initialize(roleID);
			Infragistics.Win.AppStyling.UIRole role = this.appStylingInfo.UIRole;
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
			bool useControlInfo = this.appStylingInfo.UseControlInfo;
			bool appBefore = this.appStylingInfo.AppStylingBefore;
			bool appAfter = this.appStylingInfo.AppStylingAfter;

			AppearanceData myData = new AppearanceData();
			AppearanceBase appearance = null;

			if ( appStylingInfo.AppStylingBefore )
				ApplicationStylingUtilities.ResolveAppearance(role,
					roleState, ref appData, ref requestedProps);

			if ( this.appStylingInfo.UseControlInfo )
			{
				// WARNING: Don't change the order in which settings are resolved.
				//
				if ( this.navigationBar.HasLocationSettings && this.navigationBar.LocationSettings.HasLocationsDropDownListAppearance )
					appearance = this.navigationBar.LocationSettings.LocationsDropDownListAppearance;
                    
				if ( appearance != null )
					appearance.MergeData( ref appData, ref requestedProps );
			}
					
			if ( appStylingInfo.AppStylingAfter )
				ApplicationStylingUtilities.ResolveAppearance(role,
					roleState, ref appData, ref requestedProps);

			// The default border is computed from this default back colour, not from any back
			// colour the sources above supplied.
			myData.BackColor = VistaColorScheme._LocationsDropDownList.LocationsListDropDownBackColor;
			myData.BorderColor = VistaColorScheme._LocationsDropDownList.GetBorderColor( myData.BackColor );
 
			AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
		}
		#endregion //ResolveLocationsDropDownListAppearance

        #endregion // Location Appearance

        #region Action Button Appearance

        #region ResolveActionButtonAppearance

        /// <summary>
        /// Resolves with Final defaults.
        /// </summary>
        public void ResolveActionButtonAppearance( UltraNavigationBarActionButton actionButton, ref AppearanceData appData, ref AppearancePropFlags requestedProps, NavigationBarButtonUIState state )
		{
			this.ResolveActionButtonAppearance(actionButton, ref appData, ref requestedProps, state, true);
		}

        /// <summary>
        /// Only Pressed, HotTracked, Normal, Control and Final are passed on, and Control has no
        /// case in the phase method. Loop order is enum order, so pressed values come before
        /// hot-track and normal ones.
        /// </summary>
        public void ResolveActionButtonAppearance( UltraNavigationBarActionButton actionButton, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state, bool provideUltimateDefaults )
        {

			UltraNavigationBarApplicationStylingRole roleID = UltraNavigationBarApplicationStylingRole.NavigationBarActionButton;
			this.appStylingInfo.Initialize(roleID);

            AppearanceResolutionPhase   phase   = AppearanceResolutionPhase.None;
            int                         start   = (int)AppearanceResolutionPhase.First;
            int                         end     = (int)AppearanceResolutionPhase.Last;

			for(int i = start; i <= end; i++)
			{
                // If all the requested properties are satisfied, then we're done.
                //
                if ( 0 == requestedProps )
					return;

				phase = (AppearanceResolutionPhase)i;

				switch(phase)
				{
					case AppearanceResolutionPhase.Pressed:
					case AppearanceResolutionPhase.HotTracked:
					case AppearanceResolutionPhase.Control:
					case AppearanceResolutionPhase.Normal:
					case AppearanceResolutionPhase.Final:
						if(provideUltimateDefaults || AppearanceResolutionPhase.Final != phase)
						{
							this.ResolveActionButtonAppearancePhase( actionButton, phase, ref appData, ref requestedProps, state, provideUltimateDefaults);
						}
						break;
				}
            }
        }


		/// <summary>
		/// Per phase: the button's own appearance, styling before, the control-wide
		/// ActionButtonSettings appearance for the phase, styling after, then defaults.
		/// </summary>
		private void ResolveActionButtonAppearancePhase( UltraNavigationBarActionButton actionButton, AppearanceResolutionPhase phase, ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
			NavigationBarButtonUIState state, bool provideUltimateDefaults)
        {
			Infragistics.Win.AppStyling.RoleState	roleState		= Infragistics.Win.AppStyling.RoleState.Normal;
			bool									useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool									appBefore		= this.appStylingInfo.AppStylingBefore;
			bool									appAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole		role			= this.appStylingInfo.UIRole;

            AppearanceData              myData      = new AppearanceData();
            AppearanceBase              appearance  = null;

            VistaColorScheme._PreviousLocations previousLocationsColorScheme = navigationBar.DefaultColors.PreviousLocations;
            VistaColorScheme._Control           controlColorScheme           = navigationBar.DefaultColors.Control;

            bool hotTracked = (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			bool pressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

            // Null when the control has no ActionButtonSettings; then only the button's own
            // appearance and styling apply.
            UltraNavigationBarButtonAppearances appCollection = navigationBar.HasActionButtonSettings ? navigationBar.ActionButtonSettings : null;
            switch( phase )
            {
                case AppearanceResolutionPhase.Pressed:
                    // Skipped unless the button is pressed.
                    if(!pressed)
                        break;

					roleState = Infragistics.Win.AppStyling.RoleState.Pressed;
					
					// First, resolve whatever is defined for control and action button
					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( null != actionButton )
						{
							appearance = NavigationBarAppearanceManager.AppearanceFromPhase( actionButton, phase );

							if ( null != appearance )
								appearance.MergeData( ref appData, ref requestedProps );
						}
					}

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					//////////////////////////////////////////////////////////////////
					// reset after parent's Resolve code

					// Second, resolve whatever is defined in the control's action button settings for the phase!
					if ( this.appStylingInfo.UseControlInfo )
					{
							if ( null != appCollection && appCollection.HasPressedAppearance )
								appearance = appCollection.PressedAppearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
						
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					//////////////////////////////////////////////////////////////////				
                    if(provideUltimateDefaults)
                    {
                            // DROP DOWN LIST VISTA BUTTON with Pressed backcolors
                            myData.BackColor  = previousLocationsColorScheme.DropDownButtonPressedBackColorLight;
                            myData.BackColor2 = previousLocationsColorScheme.DropDownButtonPressedBackColorDark;
                            myData.BorderColor = previousLocationsColorScheme.DropDownButtonBorderColorOuterPressed;
                            myData.BorderColor2 = previousLocationsColorScheme.DropDownButtonBorderColorOuterPressed;
                            myData.BackGradientStyle = NavigationBarAppearanceManager.ButtonBackGradientStyle;

                        // Pressed defaults borrow the previous-locations button colours, with the
                        // same outer pressed colour on both borders.
                        AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
                    }
                    break;

                case AppearanceResolutionPhase.HotTracked:


                    // A button that is both pressed and hot still runs this phase's sources, but
                    // the hot-track defaults below are withheld for it.
                    if(!hotTracked)
						break;
                    
					roleState = Infragistics.Win.AppStyling.RoleState.HotTracked;

					// First, resolve whatever is defined for control and action button
					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( null != actionButton )
						{
							appearance = NavigationBarAppearanceManager.AppearanceFromPhase( actionButton, phase );

							if ( null != appearance )
								appearance.MergeData( ref appData, ref requestedProps );
						}
					}

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					//////////////////////////////////////////////////////////////////
					// reset after parent's Resolve code

					// Second, resolve whatever is defined in the control's action button settings for the phase!
					if ( this.appStylingInfo.UseControlInfo )
					{                                                       
						if ( null != appCollection && appCollection.HasHotTrackAppearance)
							appearance = appCollection.HotTrackAppearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
						
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);

					//////////////////////////////////////////////////////////////////

					if(provideUltimateDefaults && !pressed)
					{   // HOT TRACK LOOK for the DROP DOWN LIST VISTA BUTTON with either Hotracking backcolors
                        
						// Hot-track defaults reuse the outer pressed border colour and leave
						// BorderColor2 to the Final phase.
						myData.BackColor  = previousLocationsColorScheme.DropDownButtonHotTrackBackColorLight;
						myData.BackColor2 = previousLocationsColorScheme.DropDownButtonHotTrackBackColorDark;
						myData.BorderColor = previousLocationsColorScheme.DropDownButtonBorderColorOuterPressed;
						myData.BackGradientStyle = NavigationBarAppearanceManager.ButtonBackGradientStyle;


						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}
                    
                    break;

                case AppearanceResolutionPhase.Normal:

					roleState = Infragistics.Win.AppStyling.RoleState.Normal;

					// First, resolve whatever is defined for control and action button
					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( null != actionButton )
						{
							appearance = NavigationBarAppearanceManager.AppearanceFromPhase( actionButton, phase );

							if ( null != appearance )
								appearance.MergeData( ref appData, ref requestedProps );
						}
					}

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					//////////////////////////////////////////////////////////////////
					// reset after parent's Resolve code

					// Second, resolve whatever is defined in the control's action button settings for the phase!
					if ( this.appStylingInfo.UseControlInfo )
					{
						// Control-wide action button Appearance, merged after the button's own
						// Appearance.
						if ( null != appCollection && appCollection.HasAppearance)
							appearance = appCollection.Appearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
					
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					break;

                case AppearanceResolutionPhase.Final:

					// Last-resort values: transparent background, a derived outer border, a white
					// inner border and a left-middle image.
					if(provideUltimateDefaults)
					{
						myData.ForeColor                = SystemColors.WindowText;
						myData.BackColor                = Color.Transparent;
						myData.BackColor2               = Color.Transparent;
				
						{   // BORDER COLOR
							AppearanceData adapptemp = new AppearanceData();
							AppearancePropFlags apf = AppearancePropFlags.BorderColor2;
							// The border is derived from the control area's resolved BorderColor2.
							// This call re-initializes appStylingInfo to the control-area role,
							// and nothing after it in this phase reads that object.
							this.ResolveControlAppearance(ref adapptemp, ref apf); 
							
							Color border = adapptemp.BorderColor2;
							// The control's Final default for BorderColor2 is Black. With no
							// styling or control appearance supplying it, Black is what goes into
							// GetMiddleBorderColorDark; ControlDark is used only when the resolved
							// colour is empty.
							if (border.IsEmpty) border = SystemColors.ControlDark;
						
							border = VistaColorScheme._Control.GetMiddleBorderColorDark(border);
							myData.BorderColor	= border;
						}
                    
						myData.BorderColor2			= Color.White;
						myData.BackGradientStyle	= GradientStyle.None;
						myData.ImageHAlign			= HAlign.Left;
						myData.ImageVAlign			= VAlign.Middle;
						AppearanceData.Merge( ref appData, ref myData, ref requestedProps);
					}
                    break;
                    
                default:
                    break;
            }

        }

        #endregion // ResolveActionButtonAppearance

        #region ResolvePreviousLocationsDropDownButtonAppearance

        /// <summary>
        /// Resolves with Final defaults.
        /// </summary>
        public void ResolvePreviousLocationsDropDownButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, NavigationBarButtonUIState state, ControlUIState controlState )
		{
			this.ResolvePreviousLocationsDropDownButtonAppearance(ref appData, ref requestedProps, state, controlState, true);
		}

        /// <summary>
        /// Calls each phase directly instead of looping, in the order Pressed, HotTracked, Normal,
        /// Control, then Final when defaults are wanted, with no early exit on empty flags. There
        /// is no per-item appearance. Each phase is styling before, the PreviousLocationsSettings
        /// appearance for that state, styling after, then defaults.
        /// </summary>
        public void ResolvePreviousLocationsDropDownButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state, ControlUIState controlState, bool provideUltimateDefaults )
        {

			UltraNavigationBarApplicationStylingRole roleID = UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton;
			this.appStylingInfo.Initialize(roleID);

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(AppearanceResolutionPhase.Pressed, ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);
			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(AppearanceResolutionPhase.HotTracked, ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);
			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(AppearanceResolutionPhase.Normal, ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);
			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(AppearanceResolutionPhase.Control, ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);

			if(provideUltimateDefaults)
				this.ResolvePreviousLocationsDropDownButtonAppearancePhase(AppearanceResolutionPhase.Final, ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);
        }


		private void ResolvePreviousLocationsDropDownButtonAppearancePhase( AppearanceResolutionPhase phase, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state, ControlUIState controlState, bool provideUltimateDefaults )
        {

			Infragistics.Win.AppStyling.RoleState	roleState		= Infragistics.Win.AppStyling.RoleState.Normal;
			bool									useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool									appBefore		= this.appStylingInfo.AppStylingBefore;
			bool									appAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole		role			= this.appStylingInfo.UIRole;

            AppearanceData              myData      = new AppearanceData();
            AppearanceBase              appearance  = null;

            VistaColorScheme._PreviousLocations colorScheme = navigationBar.DefaultColors.PreviousLocations;

            bool hotTracked = (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			bool pressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

            // Null when the control has no PreviousLocationsSettings, which leaves only app
            // styling and defaults.
            UltraNavigationBarPreviousLocationsSettings appCollection = navigationBar.HasPreviousLocationsSettings 
                ? navigationBar.PreviousLocationsSettings
                : null;

            switch(phase)
            {
                case AppearanceResolutionPhase.Pressed:
                    if(!pressed)
                        break;

					roleState = Infragistics.Win.AppStyling.RoleState.Pressed;

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( null != appCollection && appCollection.HasDropDownButtonPressedAppearance )
							appearance = appCollection.DropDownButtonPressedAppearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
						
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

                    // Pressed defaults use the light-to-dark pressed gradient and one outer
                    // pressed colour for both borders.
                    if(provideUltimateDefaults)
                    {
                        // DROP DOWN LIST VISTA BUTTON with Pressed backcolors
                        myData.BackColor            = colorScheme.DropDownButtonPressedBackColorLight;
                        myData.BackColor2           = colorScheme.DropDownButtonPressedBackColorDark;
                        myData.BorderColor          = colorScheme.DropDownButtonBorderColorOuterPressed;
                        myData.BorderColor2         = colorScheme.DropDownButtonBorderColorOuterPressed;
                        myData.BackGradientStyle    = NavigationBarAppearanceManager.ButtonBackGradientStyle;

                        AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
                    }
                    break;

                case AppearanceResolutionPhase.HotTracked:

                    if( !hotTracked )
						break;
                    
					roleState = Infragistics.Win.AppStyling.RoleState.HotTracked;
						
					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( null != appCollection && appCollection.HasDropDownButtonHotTrackAppearance)
							appearance = appCollection.DropDownButtonHotTrackAppearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
						
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);

					// Unlike the action button, these defaults are merged even when the button is
					// pressed. Pressed ran first and filled both back colours, both borders and
					// the gradient, so a pressed, hot button takes only ForeColor from here.
					if(provideUltimateDefaults)
					{
						// HOT TRACK LOOK for the DROP DOWN LIST VISTA BUTTON with either Hotracking backcolors
                        
						myData.BackColor            = colorScheme.DropDownButtonHotTrackBackColorLight;
						myData.BackColor2           = colorScheme.DropDownButtonHotTrackBackColorDark;
						myData.BorderColor          = colorScheme.DropDownButtonBorderColorOuterHotTracked;                       
						myData.BorderColor2         = Color.White;
						myData.BackGradientStyle    = NavigationBarAppearanceManager.ButtonBackGradientStyle;
						myData.ForeColor            = colorScheme.DropDownButtonForeColor;

						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}
                    break;


                case AppearanceResolutionPhase.Normal:

					roleState = Infragistics.Win.AppStyling.RoleState.Normal;

					if ( this.appStylingInfo.AppStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(role,
						roleState, ref appData, ref requestedProps);


					if ( this.appStylingInfo.UseControlInfo )
					{
						if ( null != appCollection && appCollection.HasDropDownButtonAppearance)
							appearance = appCollection.DropDownButtonAppearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
						
					if ( appStylingInfo.AppStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(role,
							roleState, ref appData, ref requestedProps);

					// No defaults here; the remaining colours and alignment come from Final.
					break;


                case AppearanceResolutionPhase.Control:

                    {   // we dont have a Vista equivalent for the following flags, so get the Control area's settings

						AppearancePropFlags controlFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontName | AppearancePropFlags.ForeColorDisabled  
							| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout
							| AppearancePropFlags.FontSize;

						// Borrows fore colour and font from the control area in its current state.
						// It re-initializes appStylingInfo to the control-area role, and the Final
						// phase reads nothing from that object.
						this.ResolveControlAppearance(ref myData, ref controlFlags, navigationBar.State );
						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}
                    break;
                
                case AppearanceResolutionPhase.Final:

					// Last-resort values: transparent back and outer border, white inner border,
					// centred text and a left-middle image.
					if(provideUltimateDefaults)
					{
						// default to the LocationElement settings
						myData.ForeColor            = SystemColors.WindowText;
						myData.BackColor            = Color.Transparent;
						myData.BackColor2           = Color.Transparent;
						myData.BorderColor          = Color.Transparent;
						myData.BorderColor2         = Color.White;
						myData.BackGradientStyle    = GradientStyle.None;
						myData.TextHAlign           = HAlign.Center;
						myData.TextVAlign           = VAlign.Middle;
						myData.ImageHAlign          = HAlign.Left;
						myData.ImageVAlign          = VAlign.Middle;

						AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
					}
                    break;
                    
                default:
                    break;
            }

        }

		#endregion // ResolvePreviousLocationsDropDownButtonAppearance

        #region ResolvePreviousLocationsDropDownListAppearance

        public void ResolvePreviousLocationsDropDownListAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {

			UltraNavigationBarApplicationStylingRole roleID = UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownList;
			// Single pass: styling before, PreviousLocationsSettings.DropDownListAppearance,
			// styling after, then window back and text colours.
			this.appStylingInfo.Initialize( roleID );
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
			Infragistics.Win.AppStyling.UIRole role = this.appStylingInfo.UIRole;


			AppearanceData myData = new AppearanceData();
			AppearanceBase appearance = null;

			UltraNavigationBarPreviousLocationsSettings appCollection = 
				navigationBar.HasPreviousLocationsSettings ? navigationBar.PreviousLocationsSettings : null;
                

			if ( appStylingInfo.AppStylingBefore )
				ApplicationStylingUtilities.ResolveAppearance(role,
					roleState, ref appData, ref requestedProps);


			if ( this.appStylingInfo.UseControlInfo )
			{
				if ( null != appCollection && appCollection.HasDropDownListAppearance)
					appearance = appCollection.DropDownListAppearance;
                    
				if ( null != appearance )
					appearance.MergeData( ref appData, ref requestedProps );
			}
					
			if ( appStylingInfo.AppStylingAfter )
				ApplicationStylingUtilities.ResolveAppearance(role,
					roleState, ref appData, ref requestedProps);
            
			// default values
			myData.BackColor = SystemColors.Window;
			myData.ForeColor = SystemColors.WindowText;
 
			AppearanceData.Merge( ref appData, ref myData, ref requestedProps );
		}


        #endregion // ResolvePreviousLocationsDropDownListAppearance

        #endregion // Action Button Appearance

        #region AppearanceFromPhase

        /// <summary>
        /// Maps a phase to the location's own appearance for that state. It returns null when there
        /// is no location or settings, when no appearance is set for the phase, or for EditMode,
        /// Control and Final. Each appearance is read only after its Has check passes.
        /// </summary>
        internal static AppearanceBase AppearanceFromPhase( UltraNavigationBarLocation location, AppearanceResolutionPhase phase )
        {
            if ( location == null || !location.HasSettings )
                return null;

            UltraNavigationBarLocationSettings locationSettings = location.Settings;
            if ( locationSettings == null )
                return null;

            AppearanceBase   appearance  = null;

            switch ( phase )
            {

                case AppearanceResolutionPhase.Pressed:

                    appearance = locationSettings.HasPressedAppearance ? locationSettings.PressedAppearance : null;
                    break;

                case AppearanceResolutionPhase.Selected:

                    appearance = locationSettings.HasSelectedAppearance ? locationSettings.SelectedAppearance : null;
                    break;

                case AppearanceResolutionPhase.HotTracked:

                    appearance = locationSettings.HasHotTrackAppearance ? locationSettings.HotTrackAppearance : null;
                    break;

                case AppearanceResolutionPhase.Active:
                    appearance = locationSettings.HasActiveAppearance ? locationSettings.ActiveAppearance : null;
                    break;

                case AppearanceResolutionPhase.Normal:
                    appearance = locationSettings.HasAppearance ? locationSettings.Appearance : null;
                    break;

                default:
                    break;

            }

            return appearance;
        }

        /// <summary>
        /// Only Pressed, HotTracked and Normal map to the button's own appearances; every other
        /// phase yields null.
        /// </summary>
        internal static AppearanceBase AppearanceFromPhase( UltraNavigationBarActionButton actionButton, AppearanceResolutionPhase phase )
        {
            // The null checks let callers pass a null button, which simply contributes nothing.
            if ( actionButton == null || !actionButton.HasSettings )
                return null;

            UltraNavigationBarButtonAppearances appCollection = actionButton.Settings;

            if ( appCollection == null )
                return null;

            AppearanceBase   appearance  = null;

			switch ( phase )
			{
				case AppearanceResolutionPhase.Pressed:
					appearance = appCollection.HasPressedAppearance ? appCollection.PressedAppearance : null;
					break;

				case AppearanceResolutionPhase.HotTracked:
                    appearance = appCollection.HasHotTrackAppearance ? appCollection.HotTrackAppearance : null;
                    break;

				case AppearanceResolutionPhase.Normal:
					appearance = appCollection.HasAppearance ? appCollection.Appearance : null;
					break;

				default:
					break;

			}
            return appearance;
        }



        #endregion // AppearanceFromPhase

        #region VerifyLocationAppearanceForFontSize

		/// <summary>
		/// Sets the font size to the largest of the incoming size and the FontSize each state of
		/// this element would resolve. Example: an incoming 9 with a hot-track size of 12 and a
		/// normal size of 10 ends at 12. Each probe passes a null location, so only
		/// LocationSettings and app styling count. Each forces its state through the state argument
		/// and runs without defaults.
		/// </summary>
		public void VerifyLocationAppearanceForFontSize(ref AppearanceData appearanceData, LocationElementKind context)
		{
            float orginalFontSize = appearanceData.FontData.SizeInPoints;

            // Re-initializes the shared role: text buttons use the text-button role, and every
            // other kind uses the list-item-text role.
            this.appStylingInfo.Initialize(context == LocationElementKind.TextButton ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton : UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItemText);

            bool isListItem = context == LocationElementKind.ListItem;


			{   // Check the HotTrack Appearance for a larger font size

				// Each probe starts from empty data and requests FontSize only, so it cannot
				// change any other property of appearanceData.
				AppearanceData tempData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontSize;
				this.ResolveLocationAppearancePhase(null, AppearanceResolutionPhase.HotTracked, context, ref tempData, ref flags, LocationUIState.TextButtonHotTracked, false /*don't send ultimate defaults*/);
				orginalFontSize = Math.Max(tempData.FontData.SizeInPoints, orginalFontSize);
			}

			{   // Check the Active Appearance for a larger font size
				AppearanceData tempData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontSize;
				this.ResolveLocationAppearancePhase(null, AppearanceResolutionPhase.Active, context, ref tempData, ref flags, isListItem ? LocationUIState.ListItemActive : LocationUIState.ButtonActive, false /*don't send ultimate defaults*/);
				orginalFontSize = Math.Max(tempData.FontData.SizeInPoints, orginalFontSize);
			}

            // Look at the pressed appearance too for non-list items
            if (!isListItem)
            {
                AppearanceData tempData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.FontSize;
                // Pressed is probed only for buttons and Selected only for list items, matching
                // which of those phases the main loop runs for each kind.
                this.ResolveLocationAppearancePhase(null, AppearanceResolutionPhase.Pressed, context, ref tempData, ref flags, LocationUIState.Pressed, false /*don't send ultimate defaults*/);
                orginalFontSize = Math.Max(tempData.FontData.SizeInPoints, orginalFontSize);
            }

            {   // Check the Normal Appearance for a larger font size
				AppearanceData tempData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontSize;
				this.ResolveLocationAppearancePhase(null, AppearanceResolutionPhase.Normal, context, ref tempData, ref flags, LocationUIState.Normal, false /*don't send ultimate defaults*/);
				orginalFontSize = Math.Max(tempData.FontData.SizeInPoints, orginalFontSize);
			}

            if(isListItem)
            {   // Check the Selected Appearance for a larger font size
                AppearanceData tempData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.FontSize;
                this.ResolveLocationAppearancePhase(null, AppearanceResolutionPhase.Selected, context, ref tempData, ref flags, LocationUIState.Selected, false /*don't send ultimate defaults*/);
                orginalFontSize = Math.Max(tempData.FontData.SizeInPoints, orginalFontSize);
            }

			// Written back every time; when no probe is larger, the incoming size is kept.
			appearanceData.FontData.SizeInPoints = orginalFontSize;
        }
        #endregion //VerifyLocationAppearanceForFontSize

        #region GetLocationDropDownButtonForegroundAppearanceData

		/// <summary>
		/// Resolves the fore colour and image for a location's drop-down arrow. When no image was
		/// resolved, it picks a built-in arrow. imageName stays Undefined when a resolved image is
		/// used.
		/// </summary>
		public AppearanceData GetLocationDropDownButtonForegroundAppearanceData( UltraNavigationBarLocation location, LocationUIState state, out ImageName imageName )
        {
            imageName = ImageName.Undefined;

			this.appStylingInfo.Initialize(UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton);
			
			AppearanceData appData = new AppearanceData();			
            AppearancePropFlags     requestedProps      = AppearancePropFlags.ForeColor | AppearancePropFlags.Image;

            // True only for the root location while the navigation path is not fully visible; that
            // case gets the light arrow.
            bool                    navigationPathEmpty =
                (   location != null 
                    && location.IsRootLocation 
                    && !navigationBar.Metrics.NavigationPathFullyVisible
                );

            imageName = ImageName.Undefined;
            
            bool pressed = (state & LocationUIState.Pressed) == LocationUIState.Pressed;
			this.ResolveLocationAppearance( location, LocationElementKind.DropDownButton, ref appData, ref requestedProps, state );

            // Example: a pressed, non-root location with no image from any source gets
            // VistaDownArrowDark, and an unpressed one gets VistaDownArrowNormal. The is test also
            // treats a non-Image value in Image as missing.
            if (!(appData.Image is Image))
            {
                imageName = navigationPathEmpty ? ImageName.VistaDownArrowLight :
                                                        (pressed ? ImageName.VistaDownArrowDark : ImageName.VistaDownArrowNormal);
                appData.Image = navigationBar.ImageManager.GetBitmap(imageName);
			}

			return appData;
		}
		#endregion //GetLocationDropDownButtonForegroundAppearanceData

        #region GetPreviousLocationsDropDownButtonForegroundAppearanceData

		/// <summary>
		/// Resolves fore colour and image for the previous-locations button. A missing image is
		/// replaced by the edit-mode arrow when the control state has EditMode, otherwise by the
		/// standard arrow.
		/// </summary>
		public AppearanceData GetPreviousLocationsDropDownButtonForegroundAppearanceData( NavigationBarButtonUIState state, ControlUIState controlState, out ImageName imageName )
        {
            imageName = ImageName.Undefined;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor | AppearancePropFlags.Image;
            bool editMode = ( controlState & ControlUIState.EditMode ) == ControlUIState.EditMode;
			this.ResolvePreviousLocationsDropDownButtonAppearance( ref appData, ref requestedProps, state, controlState );

			if (!(appData.Image is Image))
			{
                imageName = editMode ? ImageName.PreviousLocationsDropDownArrowEditMode : ImageName.PreviousLocationsDropDownArrow;
                appData.Image = navigationBar.ImageManager.GetBitmap(imageName);
            }

			return appData;
		}

		#endregion //GetPreviousLocationsDropDownButtonForegroundAppearanceData

        #region ResolveSelectedLocationImageForAppStyling

        /// <summary>
        /// Runs at most one styling pass for the selected-location image role: before, when both
        /// the caller and the role allow it, otherwise after, under the same double condition.
        /// Passing both flags as true runs only the before pass when styling-before is enabled.
        /// </summary>
        public void ResolveSelectedLocationImageForAppStyling( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool before, bool after )
        {
			// Cache of the current appStylingInfo and resolve for the specific role
			AppStylingInfo tempAppStylingInfo = this.appStylingInfo;
            this.appStylingInfo.Initialize(UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea);

            if (before && this.appStylingInfo.AppStylingBefore)
            {
                ApplicationStylingUtilities.ResolveAppearance(this.appStylingInfo.UIRole,
                    Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref requestedProps);
            }
            else if (after && this.appStylingInfo.AppStylingAfter)
            {
                ApplicationStylingUtilities.ResolveAppearance(this.appStylingInfo.UIRole,
                    Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref requestedProps);
            }

			// Reset the appStylingInfo to the cached version since we could have reset it to be 
            // the images role above
			this.appStylingInfo = tempAppStylingInfo;

        }

        #endregion //ResolveSelectedLocationImageForAppStyling
		
		#region Inner Class - AppStylingInfo

        /// <summary>
        /// Holds the current styling role and the resolution order read from the component role.
        /// Initialize must run before the switches or UIRole are read; until then the switches are
        /// false.
        /// </summary>
        public class AppStylingInfo
        {
			public AppStylingInfo(UltraNavigationBarRole componentRole)
            {
                this.componentRole = componentRole;
            }

            /// <summary>
            /// Re-reads the resolution order on every call, so the next resolve picks up any change
            /// to the component's order; the role ID is kept only for UIRole.
            /// </summary>
            public void Initialize(UltraNavigationBarApplicationStylingRole roleID)
            {
                this.roleID = roleID;

                Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo = this.componentRole.GetResolutionOrderInfo();

                this.appStylingBefore = resolutionOrderInfo.UseStyleBefore;
                this.useControlInfo   = resolutionOrderInfo.UseControlInfo;
                this.appStylingAfter  = resolutionOrderInfo.UseStyleAfter;
            }

            public bool AppStylingBefore
            {
                get { return this.appStylingBefore; }
            }

            public bool UseControlInfo
            {
                get { return this.useControlInfo; }
            }

            public bool AppStylingAfter
            {
                get { return this.appStylingAfter; }
            }

			public UltraNavigationBarRole ComponentRole
			{
				get { return this.componentRole; }
			}

			/// <summary>
			/// Looked up on each access from the role ID last passed to Initialize, so it always
			/// follows the most recent Initialize call.
			/// </summary>
			public Infragistics.Win.AppStyling.UIRole UIRole
			{
				get { return this.componentRole.GetRole(UltraNavigationBarRoleInfo.ToInteger(this.roleID)); }
			}

            #region Private Variables

			/// <summary>
			/// Supplied once at construction and used both to read the resolution order and to map
			/// role IDs to UI roles.
			/// </summary>
			UltraNavigationBarRole                          componentRole;
			UltraNavigationBarApplicationStylingRole		roleID;
            bool                                            appStylingBefore;
            bool                                            useControlInfo;
            bool                                            appStylingAfter;

            #endregion // Private Variables
		}

		#endregion // Inner Class - AppStylingInfo
		
		#endregion // Appearance Resolution
    }
}

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Static helpers that resolve role appearances whether or not the control's UseOsThemes
    /// setting is on.
    /// </summary>
    internal sealed class ApplicationStylingUtilities
    {
        #region Constructors

        /// <summary>
        /// Private constructor to prevent instantiation.
        /// </summary>
        private ApplicationStylingUtilities()
        {

        } // ApplicationStylingUtilities

        #endregion Constructors

        #region Methods

            #region ResolveAppearance

        /// <summary>
        /// Resolves the role's appearance regardless of whether the UseOsThemes
        /// property is enabled on controls.
        /// </summary>
        /// <param name="role">The role that is to be resolved</param>
        /// <param name="state">The state of the role</param>
        /// <param name="appData">The appearance into which the role appearance is to be resolved.</param>
        /// <param name="flags">The props that are to be resolved.</param>
        /// <remarks>
        /// <para class="body">The Infragistics.Win.AppStyling.ComponentRole resolution methods
        /// only resolve the role if the control that exposes the role is using styles.</para>
        /// </remarks>
        internal static void ResolveAppearance(
            UIRole role,
            RoleState state,
            ref AppearanceData appData,
            ref AppearancePropFlags flags)
        {
            // A null role leaves appData and flags untouched, so the caller's earlier values
            // stand.
            if (role != null)
                role.ResolveAppearance(ref appData, ref flags, state);
        } // ResolveAppearance(UIRole, RoleState, ref AppearanceData, AppearancePropflags)

            #endregion //ResolveAppearance

            #region HasAppearance

            /// <summary>
            /// Determines if the whether a role has an explicit value for an appearance.
            /// </summary>
            /// <param name="role">The role that is to be resolved</param>
            /// <param name="state">The specific state of the role for which the check is being done</param>
            internal static bool HasAppearance(UIRole role, RoleState state)
            {
                // With no role there is nothing styled to report, so the answer is false.
                if (role != null)
                    return role.HasAppearance(state);

                // in general if null role returned, assume the property is not appstyled
                return false;
            } // HasAppearance

            #endregion // HasAppearance

        #endregion Methods
    } // ApplicationStylingUtilities
} // Infragistics.Win.Misc.UltraWinNavigationBar

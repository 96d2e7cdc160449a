using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;
using System.ComponentModel;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Printing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UltraControlRole derived class for the Misc Controls
	/// </summary>
	[ComVisible(true)]
	public class MiscControlRole : UltraControlRole
	{
		
		/// <summary>
		/// The component type of this control role
		/// </summary>
		private StyleUtils.ComponentType componentType;

		/// <summary>
		/// Cached role names, as an optimization since this class is constructed 
		/// many times, but the role names rarely changes
		/// </summary>
		private string[] cachedRoleNames = null;

		/// <summary>
		/// constructor
		/// </summary>
		internal MiscControlRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
			: base(ultraCtrl, StyleUtils.GetComponentName(componentType))
		{
			// Kept so ComponentType can report which component this role was built for. The base
			// constructor only receives the name derived from it.
			this.componentType = componentType;
			// Sets the size of the base class's property cache for this role.
			this.PropertiesCacheCount = 24;
		}

		/// <summary>
		/// The component type of this control role
		/// </summary>
		internal StyleUtils.ComponentType ComponentType
		{
			get
			{
				return this.componentType;
			}
		}

		/// <summary>
		/// The list of all role names that may be associated with this control
		/// </summary>
		protected override string[] GetRoleNames() 
		{
			// Filled lazily on first request, then reused for the life of this instance. A later
			// change in StyleUtils' role list is not picked up by an instance that has already
			// cached it.
			if (null == this.cachedRoleNames)
			{
				this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
			}
			return this.cachedRoleNames;
		}

		/// <summary>
		/// Called when this object's StyleChanged event is fired.
		/// </summary>
		protected override void OnStyleChanged()
		{
			// The base handler runs first, so the control is refreshed only after the base class
			// has processed the style change.
			base.OnStyleChanged();

			// A component that is not an UltraControlBase gets no control-specific refresh.
			UltraControlBase ctrl = this.Component as UltraControlBase;
			
			if (null == ctrl)
				return;

			// The checks run in order and stop at the first match, so a control matching more than
			// one type is refreshed only once. Placing a base type before a derived type here
			// would change which handler runs.
			if (ctrl is UltraGroupBox)
			{
				((UltraGroupBox)ctrl).OnAppStyleChanged();
				return;
			}
			if (ctrl is ControlBase)
			{
				ControlBase cb = ctrl as ControlBase;
				cb.OnAppStyleChanged();
				return;
            }
            
            if ( ctrl is FormattedLinkLabel.UltraFormattedLinkLabel )
			{
				FormattedLinkLabel.UltraFormattedLinkLabel flel = ctrl as FormattedLinkLabel.UltraFormattedLinkLabel;
				flel.OnAppStyleChanged();
				return;
			}

			// A control that matches none of these types is left without an app-style refresh.
			if ( ctrl is Printing.UltraPrintPreviewControlBase )
			{
				Printing.UltraPrintPreviewControlBase ppcb = ctrl as Printing.UltraPrintPreviewControlBase;
				ppcb.OnAppStyleChanged();
                return;
            }
        }
    }
}

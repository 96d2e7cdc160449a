#region Using directives

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Button U I Element class. Represents one of the buttons (OK or Cancel) on the calculator drop down host.
    /// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CalcDropDownHostButtonUIElement: ButtonUIElement
	{
		private CalcDropDownHostButtonType dropDownHostButtonType;
		/// <summary>
		/// Initializes a new instance of the CalcDropDownHostButtonUIElement class
		/// </summary>
		/// <param name="element">UI Element that this button belongs to</param>
		/// <param name="type">Type of the button - OK or Cancel</param>
		public CalcDropDownHostButtonUIElement( CalcDropDownHostUIElement element, CalcDropDownHostButtonType type ): base( element )
		{
			this.dropDownHostButtonType = type;
		}

		/// <summary>
		/// Initializes an appearance structure with the settings for this element, 
		/// based on the control's settings.
		/// </summary>
		/// <param name="appData">The AppearanceData structure to be initialized</param>
		/// <param name="flags">Flags identifying which properties are requested</param>
		protected override void InitControlAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// The parent element is always a CalcDropDownHostUIElement because the constructor
			// takes only that type.
			CalcDropDownHost calcDropDownHost = this.CalcDropDownHostUIElement.CalcDropDownHost;
			
			// Explicit OK or Cancel appearances are merged before the base call, so they take
			// precedence over anything the base resolves for the same properties.
			if ( this.dropDownHostButtonType == CalcDropDownHostButtonType.OK )
			{
				if ( calcDropDownHost.HasOkButtonAppearance )
					calcDropDownHost.OKButtonAppearance.MergeData( ref appData, ref flags );
			}
			else if ( CalcDropDownHostButtonType.Cancel == this.dropDownHostButtonType )
			{
				if ( calcDropDownHost.HasCancelButtonAppearance )
					calcDropDownHost.CancelButtonAppearance.MergeData( ref appData, ref flags );
			}			
			// go ahead and init with the base appearance
			base.InitControlAppearance( ref appData, ref flags );
		}
		/// <summary>
		/// Initializes the default button appearance.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="flags"></param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Both button types share one set of defaults, centered text, which is applied before
			// the base defaults so the base cannot override the alignment.
			if ( ( this.dropDownHostButtonType == CalcDropDownHostButtonType.OK ) ||
				( CalcDropDownHostButtonType.Cancel == this.dropDownHostButtonType ) )
				this.CalcDropDownHostUIElement.CalcDropDownHost.ResolveOkCancelAppearanceDefaults( ref appData, ref flags );

			// go ahead and init with the base appearance
			base.InitializeDefaultAppearance( ref appData, ref flags );
		}
		private CalcDropDownHostUIElement CalcDropDownHostUIElement
		{
			get { return this.parentElement as CalcDropDownHostUIElement; }
		}

		/// <summary>
		/// Gets the internal UIRole object that is to be used for this element.
		/// </summary>
		/// <remarks>UIRole defines the look of an element by indicating how to resolve the 
		/// element's appearance, border, padding, spacing and size, based on the component 
		/// role to which the element belongs, e.g. ButtonElement.ResolveUIRole. Derived 
		/// classes should return an existing cached UIRole rather than creating a new 
		/// instance of the UIRole on each call. This is essential when all UIElements 
		/// are created at once, e.g. in Windows Forms in the Paint event.</remarks>
		public override UIRole UIRole
		{ 
			get 
			{
				// Any type other than OK resolves to the Cancel role.
				return StyleUtils.GetRole( this.GetComponentRole(), this.dropDownHostButtonType == CalcDropDownHostButtonType.OK ? StyleUtils.Role.UltraCalculatorDropDownHostOkButton : StyleUtils.Role.UltraCalculatorDropDownHostCancelButton );
			}
		}
	}
}

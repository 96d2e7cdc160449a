#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// UI Element class. Represents the drop down portion of the combination drop down calculator editor control
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CalcDropDownHostUIElement : ControlUIElementBase
	{
		private CalcDropDownHostButtonUIElement cancelButtonElement;
		private CalcDropDownHostButtonUIElement okButtonElement;
		/// <summary>
		/// Initializes a new instance of the <see cref="CalcDropDownHostUIElement"/> class.
		/// </summary>
		/// <param name="calcDropDownHost">An CalcDropDownHost that represents the datasource of this UIElement.</param>
		public CalcDropDownHostUIElement(CalcDropDownHost calcDropDownHost) : base(calcDropDownHost as Control, calcDropDownHost as IUltraControl)
		{
		}

		/// <summary>
		/// Positions the immediate child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Cleared on every layout, so with ShowOKCancel false no buttons remain.
			this.ChildElements.Clear();
			if ( this.CalcDropDownHost.ShowOKCancel)
			{
				// Cancel is placed right-aligned under the calculator, DefaultButtonVPad below it.
				// OK goes one button width plus HPad to its left.
				Rectangle butRect = new Rectangle( new Point( this.CalcDropDownHost.UltraCalculator.Location.X + this.CalcDropDownHost.UltraCalculator.Size.Width -
					this.CalcDropDownHost.DefaultButtonSize.Width, this.CalcDropDownHost.UltraCalculator.Location.Y +
					this.CalcDropDownHost.UltraCalculator.Size.Height + this.CalcDropDownHost.DefaultButtonVPad ), this.CalcDropDownHost.DefaultButtonSize );
				//
				// Cancel and OK buttons
				//
				this.CancelButtonElement.Rect = butRect;
				// Example: with the calculator at X 3 and width 196, Cancel sits at X 119 and OK
				// at X 34.
				butRect.Offset( -1 * ( butRect.Width + this.CalcDropDownHost.DefaultButtonHPad ), 0 );
				this.OKButtonElement.Rect = butRect;

				// keep buttons side-by-side if at all possible...
				//
				if ( butRect.Left < this.RectInsideBorders.Left )
				{
					butRect.X = this.RectInsideBorders.Left + this.CalcDropDownHost.DefaultButtonHPad;
					butRect.Width = ( this.RectInsideBorders.Width / 2 ) - ( this.CalcDropDownHost.DefaultButtonHPad * 2);
					this.OKButtonElement.Rect = butRect;
					butRect.Offset( butRect.Width + this.CalcDropDownHost.DefaultButtonHPad, 0 );
					this.CancelButtonElement.Rect = butRect;
				}

				//
				// add elements
				//
				this.ChildElements.Add( this.OKButtonElement );
				this.ChildElements.Add( this.CancelButtonElement );
			}
		}
		/// <summary>
		/// Gets the UIRole class.
		/// </summary>
		/// <remarks><para class="body">This class is used to describe the look of an element by indicating how to resolve the element's
		/// appearance, border, padding, spacing and size, based on the component role to which the element belongs. e.g. ButtonElement.ResolveUIRole.
		/// UIRole's provide a set of pre-determined styles that can be applied to a control end-up andhave them look and behave 
		/// appropriately depending on the application in which they are hosted.Cached instances of UIRole should 
		/// be used rather than creating a new instance on each call, this is essential when all UIElements are created at once(e.g. the Windows Forms paint event). Cached instances that are stored in a ComponentRole or an Infragistics.Win.AppStyling.StyleSetting for example. 
		/// A cached example is to be retrieved via the GetUIRole property in a control.</para></remarks>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.UltraCalculatorDropDownHost );
			}
		}
		internal CalcDropDownHost CalcDropDownHost
		{
			get
			{
				return this.Control as CalcDropDownHost;
			}
		}
		private ButtonUIElement OKButtonElement
		{
			get 
			{
				if ( this.okButtonElement == null )
				{
					// Created once and then reused across layouts, so the click handler is
					// attached only once.
					this.okButtonElement = new CalcDropDownHostButtonUIElement( this, CalcDropDownHostButtonType.OK );
					this.okButtonElement.ElementClick+=new Infragistics.Win.UIElementEventHandler( this.CalcDropDownHost.OKButtonPressed );
					this.okButtonElement.Text = Infragistics.Shared.SR.GetString( "DropDownHostOK" );
				}
				return this.okButtonElement; 
			}
		}
		private ButtonUIElement CancelButtonElement
		{
			get 
			{
				if ( this.cancelButtonElement == null )
				{
					this.cancelButtonElement = new CalcDropDownHostButtonUIElement( this, CalcDropDownHostButtonType.Cancel );
					this.cancelButtonElement.ElementClick+=new Infragistics.Win.UIElementEventHandler( this.CalcDropDownHost.CancelButtonPressed );
					this.cancelButtonElement.Text = Infragistics.Shared.SR.GetString( "DropDownHostCancel" );
				}
				return this.cancelButtonElement; 
			}
		}
		
		/// <summary>
		/// Gets the border style for this element
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the resolved border style of the drop down host.</p>
		/// </remarks>		
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				return this.CalcDropDownHost.BorderStyleResolved;
			}
		}	
		/// <summary>
		/// Returns the appearance object for this element including resolving to parent (controls) settings.
		/// </summary>
		/// <param name="appearance">Reference the appearance data object</param>
		/// <param name="requestedProps">Requested properties in that object</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Host style is resolved first, then the calculator's, then the base. Earlier
			// resolvers win for any property they set.
			CalcDropDownHost calcDropDownHost = this.CalcDropDownHost;

			calcDropDownHost.ResolveAppearance( ref appearance, ref requestedProps );

			calcDropDownHost.UltraCalculator.ResolveAppearance( ref appearance, ref requestedProps );
			// Call the base class method.
			//
			base.InitAppearance(ref appearance,ref requestedProps);
		}
	}
}

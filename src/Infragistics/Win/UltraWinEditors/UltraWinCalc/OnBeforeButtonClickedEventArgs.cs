#region Using directives

using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Contains the caancel arguments for the <see cref="UltraWinEditors.UltraCalc.UltraCalculatorDropDown.BeforeButtonClicked"/> event
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class OnBeforeButtonClickedEventArgs : CancelEventArgs
	{


		#region Constructor
		/// <summary>
		///  Creates a new instance of OnBeforeButtonClickedEventArgs
		/// </summary>
		public OnBeforeButtonClickedEventArgs( CalculatorButton button) 
		{
			// The button may be replaced by handlers, and the event can be cancelled through the
			// inherited Cancel flag.
			this.button = button;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Identifies the button that was clicked.
		/// </summary>
		public CalculatorButton Button
		{
			get { return this.button; }
			set { this.button = value; }
		}
		#endregion // Properties
		#region Variables
		private CalculatorButton button;
		#endregion // Variables
	}
}

#region Using directives

using System;
using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// CalculatorButtonEventArgs class provide access to a CalculatorButton object
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CalculatorButtonEventArgs : EventArgs
	{

		#region Constructor
		/// <summary>
		/// Creates a new instance of CalculatorButtonEventArgs
		/// </summary>
		public CalculatorButtonEventArgs( CalculatorButton button ) 
		{
			this.button = button;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Identifies the <see cref="CalculatorButton"/> that was clicked.
		/// </summary>
		public CalculatorButton Button
		{
			// Read-only, unlike the before-click args, because the click has already happened.
			get{return this.button;}
		}
		#endregion // Properties
		#region Variables
		private CalculatorButton button;
		#endregion // Variables
	}
}

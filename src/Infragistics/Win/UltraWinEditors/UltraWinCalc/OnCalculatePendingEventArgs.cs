#region Using directives

using System;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// OnCalculatePendingEventArgs class. Represents arguments for an UltraCalculatorDropDown BeforeCalculatePending event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class OnCalculatePendingEventArgs : OnCalculateImmediateEventArgs
	{
		/// <summary>
		/// Creates and Initializes new instance of the OnCalculatePendingEventArgs.
		/// </summary>
		/// <param name="currentValue">The current value to be calculated if the event is not cancelled.</param>
		/// <param name="previousValue">The previous value to perform the calculation against if the event is not cancelled.</param>
		/// <param name="operation">The operation to be performed.i.e & </param>
		public OnCalculatePendingEventArgs( string currentValue , string previousValue, string operation ) : base ( currentValue, operation)
		{
			// Adds the left operand for pending (binary) operations; the current value and
			// operation come from the base class.
			this.previousValue = previousValue;
		}
		/// <summary>
		/// Gets or sets the PreviousValue to perform calculation against, if the event is not cancelled.
		/// </summary>
		public string PreviousValue
		{
			get{return this.previousValue;}
			set{this.previousValue = value;}
		}
		/// <summary>
		/// Gets or sets the PreviousValueDecimal to perform calculation against, if the event is not cancelled.
		/// </summary>
		public Decimal PreviousValueDecimal
		{
			get
			{
				Decimal previousValue;
				try
				{
					// Same parsing rules as CurrentValueDecimal: current culture, and a generic
					// localized exception on null or bad input.
					previousValue = Decimal.Parse(this.previousValue);
				}
				catch
				{
					throw new Exception( SR.GetString( "LE_V2_Exception_11" ) );
				}
				return previousValue;
			}
			set
			{
				this.previousValue = value.ToString();
			}
		}
		private string previousValue;
	}

}

#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// OnCalculateImmediateEventArgs class. Represents arguments for an UltraCalculatorDropDown BeforeCalculateImmediate, BeforePerformAction event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class OnCalculateImmediateEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OnCalculateImmediateEventArgs"/> class.
		/// </summary>
		/// <param name="currentValue">Current value that will be calculated when the calculation event is cancelled.</param>
		/// <param name="operation">Operation being performed i.e. & </param>
		public OnCalculateImmediateEventArgs( string currentValue , string operation)
		{
			this.currentValue = currentValue;
			this.operation = operation;
		}
		/// <summary>
		/// Gets or sets the <see cref="CurrentValue"/> that will be calculated if the event is not cancelled.
		/// </summary>
		public string CurrentValue
		{
			get{return this.currentValue;}
			set{this.currentValue = value;}
		}
		/// <summary>
		/// Gets or sets the <see cref="CurrentValueDecimal"/> that will be calculated if the event is not cancelled.
		/// </summary>
		public Decimal CurrentValueDecimal
		{
			get
			{
				Decimal currentValue;
				try
				{
					// Parses with the current culture. Any parse failure, including a null value,
					// becomes a generic Exception with a localized message, and the original
					// exception is lost.
					currentValue = Decimal.Parse(this.currentValue );
				}
				catch
				{
					throw new Exception( SR.GetString( "LE_V2_Exception_11" ) );
				}
				return currentValue;
			}
			set
			{
				// Formats with the current culture, so a round trip through the string parses back
				// only under the same culture.
				this.currentValue = value.ToString();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Operation"/> that will be calculated if the event is not cancelled.
		/// </summary>
		public string Operation
		{
			get{return this.operation;}
			set{this.operation = value;}
		}
		private string currentValue;
		private string operation;
	}

}

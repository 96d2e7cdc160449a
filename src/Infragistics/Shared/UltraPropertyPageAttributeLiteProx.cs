using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Property page attribute whose tab caption is resolved through the uncustomized string resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true )]
	internal sealed class UltraPropertyPageAttributeLiteProx : Infragistics.Shared.UltraPropertyPageAttribute
	{
		public UltraPropertyPageAttributeLiteProx(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{			
		}

		/// <summary>
		/// Takes the control type by name, so it can be resolved later without a direct type
		/// reference.
		/// </summary>
		public UltraPropertyPageAttributeLiteProx( string tabCaption, string ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}

		public override string TabCaption
		{
			get
			{
				// The stored caption is used as a resource key, not shown text, so the constructor
				// argument must be a key that SR can resolve.
				return Infragistics.Shared.SR.GetUncustomizedString(null, base.TabCaption);				
			}
		}
	}
}

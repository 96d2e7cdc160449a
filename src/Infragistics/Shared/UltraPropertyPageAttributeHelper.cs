using System;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>
	/// This attribute is used to tell the designer that an object should have extended properties shown on a page in an
	/// UltraPropertyGridDialog.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// One of these attributes should appear before the class declaration for the classes being
	/// extended.
	/// </p>
	/// </remarks>
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class UltraPropertyPageAttributeHelper : UltraPropertyPageAttribute
	{
		#region Constructors
		/// <summary>
		/// Initializes a Type of UltraPropertyPageAttribute using the specified TabCaption and description of the UltraPropertyControl's type.
		/// </summary>
		/// <param name="tabCaption">The text of the tab on which to display this property wrapper.</param>
		/// <param name="ultraPropControlType">The type of the UltraPropertyControl.</param>
		public UltraPropertyPageAttributeHelper(string tabCaption, Type ultraPropControlType)
			:
			base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Initializes a Type of UltraPropertyPageAttribute using the specified TabCaption and description of the UltraPropertyControl's type.
		/// </summary>
		/// <param name="tabCaption">The text of the tab on which to display this property wrapper.</param>
		/// <param name="ultraPropControlType">The name of the type of the UltraPropertyControl.</param>
		public UltraPropertyPageAttributeHelper(string tabCaption, string ultraPropControlType)
			:
			base(tabCaption, ultraPropControlType)
		{
		}
		#endregion Constructors

		#region Properties

		#region TabCaption
		/// <summary>
		/// Gets the text that is displayed in the tab associated with this property page.
		/// </summary>
		public override string TabCaption
		{
			// This getter is the override the designer reads for the tab title, so changes to the
			// base caption only reach the tab through this lookup.
			get
			{
				// base.TabCaption is passed as the lookup key, not shown as is, so every read of
				// TabCaption goes through UtilityHelper.GetUncustomizedString. The null culture
				// argument is cast to CultureInfo so the call binds to the overload taking a
				// culture rather than any other overload accepting null.
				return UtilityHelper.GetUncustomizedString( (CultureInfo)null, base.TabCaption );
			}
		}
		#endregion //TabCaption

		#endregion Properties
	}
}

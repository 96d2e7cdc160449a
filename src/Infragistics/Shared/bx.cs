/*
 * Declares a class-only attribute that answers the licensing base class's question of which
 * products the component is licensed with, using a fixed table. The table is a static readonly
 * array of 30 UltraProductInfo entries in five groups of six, one group per product name. Within a
 * group, each of three license folders ending CLR2x, CLR3x and CLR4x appears once with each of two
 * license file names, and the two entries for the same folder carry the same Guid. Every entry
 * passes true for allowTrial, ProductType.WinFormsComponent, and 13 and 1 as its last two
 * arguments. GetLicensedWithProducts hands this array to the base class.
 */
namespace Infragistics.Shared {

	/// <summary>
	/// AttributeUsage limits the attribute to classes; AllowMultiple and Inherited are left at the
	/// framework defaults of false and true.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	internal sealed class bx : UltraLicenseBaseAttribute {

		// Infragistics.NetAdvantage.13.1.20131
		private static readonly UltraProductInfoBase[] products = new UltraProductInfoBase[]{
			//UltraProductInfoBase(name,			licenseFolder,					licenseFilename,	componentKitGuid,								allowTrial,	productType,			majorVersion, minorVersion)
			new UltraProductInfo("NetAdvantage Ultimate",						@"Infragistics\NetAdvantage\CLR2x", "5215", new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Ultimate",						@"Infragistics\NetAdvantage\CLR3x", "5215", new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Ultimate",						@"Infragistics\NetAdvantage\CLR4x", "5215", new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Ultimate",						@"Infragistics\NetAdvantage\CLR2x", "9118", new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Ultimate",						@"Infragistics\NetAdvantage\CLR3x", "9118", new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Ultimate",						@"Infragistics\NetAdvantage\CLR4x", "9118", new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.WinFormsComponent, 13, 1),

			new UltraProductInfo("NetAdvantage for .NET",						@"Infragistics\NetAdvantage\Net\CLR2x", "5315", new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for .NET",						@"Infragistics\NetAdvantage\Net\CLR3x", "5315", new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for .NET",						@"Infragistics\NetAdvantage\Net\CLR4x", "5315", new System.Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for .NET",						@"Infragistics\NetAdvantage\Net\CLR2x", "9218", new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for .NET",						@"Infragistics\NetAdvantage\Net\CLR3x", "9218", new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for .NET",						@"Infragistics\NetAdvantage\Net\CLR4x", "9218", new System.Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.WinFormsComponent, 13, 1),

			new UltraProductInfo("NetAdvantage Select",							@"Infragistics\NetAdvantage\Net\Full\CLR2x", "5415", new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Select",							@"Infragistics\NetAdvantage\Net\Full\CLR3x", "5415", new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Select",							@"Infragistics\NetAdvantage\Net\Full\CLR4x", "5415", new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Select",							@"Infragistics\NetAdvantage\Net\Full\CLR2x", "9318", new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Select",							@"Infragistics\NetAdvantage\Net\Full\CLR3x", "9318", new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Select",							@"Infragistics\NetAdvantage\Net\Full\CLR4x", "9318", new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.WinFormsComponent, 13, 1),
			
			new UltraProductInfo("NetAdvantage for Windows Forms",				@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "2815", new System.Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for Windows Forms",				@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "2815", new System.Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for Windows Forms",				@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "2815", new System.Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for Windows Forms",				@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "4818", new System.Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for Windows Forms",				@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "4818", new System.Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage for Windows Forms",				@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "4818", new System.Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.WinFormsComponent, 13, 1),

			new UltraProductInfo("NetAdvantage Win Client",						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "5715", new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Win Client",						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "5715", new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Win Client",						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "5715", new System.Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Win Client",						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "9518", new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Win Client",						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "9518", new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, 13, 1),
			new UltraProductInfo("NetAdvantage Win Client",						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "9518", new System.Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.WinFormsComponent, 13, 1)
		};

		/// <summary>
		/// Internal, so only code in this assembly can apply the attribute; the component name goes
		/// straight to the base attribute and nothing else is stored here.
		/// </summary>
		internal bx(string componentName) : base(componentName) {}

		/// <summary>
		/// The table is built once, when the type is initialized, and every call returns that same
		/// array instance rather than a copy, so anything written into it is seen by later callers.
		/// Adding a product means adding one entry per folder and file-name pair, keeping the Guid
		/// that goes with each folder.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts() {
			return products;
		}
	}
}

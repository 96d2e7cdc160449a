/*
 * Declares a class-level attribute that builds one fixed table of product entries and returns that
 * same table to every caller of GetLicensedWithProducts. The static constructor derives two
 * two-digit strings from a hard-coded version and appends them to fixed two-digit prefixes. Each
 * product name therefore appears once per runtime path (CLR2x, CLR3x, CLR4x) under each of two
 * codes. Construction only forwards the component name to the base attribute, and the product
 * table does not depend on that name.
 */
using System;

namespace Infragistics.Shared
{
    /// <summary>
    /// Provides licensed product information.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
        /// <summary>
        /// Shared by every instance of the attribute. The static constructor fills it once, before
        /// the class is first used, and nothing reassigns it afterwards. Because the field is
        /// readonly, only the reference is fixed; the array elements themselves could still be
        /// replaced.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;

        /// <summary>
        /// Runs once per application domain, before the first instance is created or the class is
        /// otherwise used. An exception here, such as a malformed version literal, would surface as
        /// a TypeInitializationException on every later use of the class.
        /// </summary>
        static UltraLicenseAttribute() 
        {
            // System.Version parses the literal into its parts, giving Major 13 and Minor 1. The
            // remaining components of the literal are not used anywhere below.
            System.Version version = new System.Version( "13.1.20131.1001" );

            // The byte casts keep only the low eight bits of each component. Values up to 255 pass
            // through unchanged, and 13 and 1 are well within that range.
            byte majorVersion = (byte)version.Major;
            byte minorVersion = (byte)version.Minor;
            // Each minor step raises the base by 1 and each major step raises it by 2. For 13.1
            // the base is 13*2 + 1 - 23 = 4, and adding 14 below makes it 18.
            int licensemajorVersionBase = (int)( ( majorVersion * 2 ) + minorVersion - 23 );
            //add offset
            licensemajorVersionBase += 14;
            // The "00" format pads to at least two digits, so 18 becomes "18" and 5 would become
            // "05". A value of 100 or more would produce three digits and lengthen every code
            // built from it.
            string verPLUS1 = licensemajorVersionBase.ToString( "00" );
            // This is three less than verPLUS1, so 18 gives "15". The codes below then read, for
            // example, "52" + "15" = "5215" and "91" + "18" = "9118".
            string ver = ( licensemajorVersionBase - 3 ).ToString( "00" );

            // Holds thirty entries: five product names, three runtime-specific paths each, and
            // each path listed twice. The first listing uses one prefix plus ver, and the second a
            // different prefix plus verPLUS1, with the same Guid. Every entry passes true,
            // ProductType.WinFormsComponent and the same major and minor bytes.
            products = new UltraProductInfoBase[]
                {
					new UltraProductInfo( 
						"NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR2x", "52" + ver, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR3x", "52" + ver, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR4x", "52" + ver, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR2x", "91" + verPLUS1, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR3x", "91" + verPLUS1, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR4x", "91" + verPLUS1, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo(
						"NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR2x", "53" + ver, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo(
						"NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR3x", "53" + ver, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo(
						"NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR4x", "53" + ver, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo(
						"NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR2x", "92" + verPLUS1, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo(
						"NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR3x", "92" + verPLUS1, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo(
						"NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR4x", "92" + verPLUS1, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "54" + ver, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "54" + ver, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x", "54" + ver, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "93" + verPLUS1, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "93" + verPLUS1, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x", "93" + verPLUS1, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x", "28" + ver, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x", "28" + ver, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x", "28" + ver, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x", "48" + verPLUS1, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x", "48" + verPLUS1, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x", "48" + verPLUS1, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
                   new UltraProductInfo( 
						"NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "57" + ver, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "57" + ver, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x", "57" + ver, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "95" + verPLUS1, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "95" + verPLUS1, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion ),
					new UltraProductInfo( 
						"NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x", "95" + verPLUS1, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.WinFormsComponent, majorVersion, minorVersion )
                };
        }

        /// <summary>
        /// Only passes componentName to the base attribute. The product table is static, so it is
        /// the same whatever name is given.
        /// </summary>
        internal UltraLicenseAttribute( string componentName )
            : base( componentName )
        {
        }	

        /// <summary>
        /// Queried by LicenseManager to obtain all product licenses.
        /// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
            // Hands back the shared array itself rather than a copy. Any change a caller makes to
            // its elements is therefore seen by every later caller.
            return products;
		}
    }
}

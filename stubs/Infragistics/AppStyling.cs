// Stand-in for the missing core of the control library: application styling (style libraries, roles, resolution order).
using System;
using System.IO;
using System.Xml;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Loads the application's style library. The stand-in reads the library but styles nothing with it.</summary>
	public static class StyleManager
	{
		/// <summary>Loads the style library file. A file that is not there loads nothing: the controls keep their own look.</summary>
		public static void Load( string fileName )
		{
			if ( !File.Exists( fileName ) )
				return;
			new XmlDocument().Load( fileName );
		}
	}
}

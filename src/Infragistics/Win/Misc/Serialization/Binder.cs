using System;
using System.Linq;
using Infragistics.Win.Serialization;
using Infragistics.Shared;
using System.Security.Permissions;

namespace Infragistics.Win.Misc.Serialization
{
	#region Binder

    /// <summary>
    /// Redirects saved layout types from the Infragistics4.Win.Misc assemblies to the assembly that
    /// contains UltraTilePanel at run time.
    /// </summary>
    internal class Binder : Infragistics.Win.Serialization.Binder
    {
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        public override Type BindToType(string assemblyName, string typeName)
        {
			// do not do anything if the assembly is not what we are looking for
			if (assemblyName == null || !assemblyName.StartsWith("Infragistics4.Win.Misc"))
				return base.BindToType(assemblyName, typeName);

			// The name of the assembly is taken from a type that is used in the
			// serialization process, namely UltraTilePanel.
			//
			Type type = null;

			try
			{
				assemblyName = typeof(UltraTilePanel).Assembly.FullName;
			}
			catch ( Exception )
			{
				assemblyName = "Infragistics4.Win.UltraWinToolbars.v13.1";
			}
	        
			// When the type cannot be found in the replacement assembly, resolution falls back to
			// the base binder using that replacement name.
			type = Type.GetType(String.Format("{0}, {1}",
				typeName, assemblyName));

			if (type == null)
				return base.BindToType(assemblyName, typeName);

			return type;
        }
    }

	#endregion //Binder
}

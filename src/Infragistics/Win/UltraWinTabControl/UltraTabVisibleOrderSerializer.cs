/*
 * Carries two integers, an index and a visible index, and saves and restores them through
 * ISerializable. GetObjectData writes each value with Utils under the names "Index" and
 * "VisibleIndex". The protected constructor reads them back by walking every stored entry.
 * Internal code builds the object with both values and reads them through the getters.
 */
namespace Infragistics.Win.UltraWinTabControl
{
    #region Using Directives

    using System;

    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared.Serialization;

    #endregion // Using Directives

    /// <summary>  	
    ///<para> Used for Basic/Standard Serialization</para>		
    /// <para>Visual Studio Naming: UltraTabVisibleOrderSerializer</para>		
    ///</summary> 
    [Serializable()]
    [ComVisible(true)]
    public class UltraTabVisibleOrderSerializer : System.Runtime.Serialization.ISerializable
    {
		#region Private Members

		/// <summary>
		/// Restored from the "Index" entry, and left at 0 when the stream has no such entry.
		/// </summary>
		private int index;
		private int visibleIndex;

		#endregion

		#region Constructor

        internal UltraTabVisibleOrderSerializer(int index, int visibleIndex)
        {
            this.index = index;
            this.visibleIndex = visibleIndex;
        }

		#endregion // Constructor
			
		#region Base Overrides

		#region DeserializationConstructor

		/// <summary>
		/// The formatter calls this constructor when it restores the object.
		/// </summary>
		protected UltraTabVisibleOrderSerializer( SerializationInfo info, StreamingContext context ) 
		{
			// values we serialized using the static SerializeProperty methods 
			// need to be deserialized in the same manner
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
            
			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "Index":
						// The field's current value, 0 at this point, goes to Utils along with the
						// entry.
						index = (int)Utils.DeserializeProperty(entry, typeof(int), index);
						break;
					case "VisibleIndex":						
						visibleIndex = (int)Utils.DeserializeProperty(entry, typeof(int), visibleIndex);
						break;
					default:
						// Entries with other names are skipped, so unknown data does not stop
						// deserialization.
						continue;
				}
			}							
		}
		#endregion //Constructor

		#region GetObjectData

        /// <summary>
        /// Callers must hold the serialization formatter permission.
        /// </summary>
        [SecurityPermission( SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These names must match the case labels in the deserialization constructor, or the
			// values come back as 0.
			Utils.SerializeProperty(info, "Index", this.index);
			Utils.SerializeProperty(info, "VisibleIndex",this.visibleIndex);
			
		}
		#endregion //GetObjectData
		#endregion // Base Overrides

		#region Properties

		internal int Index
		{
			get { return this.index; }
		}

		internal int VisibleIndex
		{
			get { return this.visibleIndex; }
		}
		#endregion // Properties
	}
}

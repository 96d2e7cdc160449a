using System;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// ListChangedEventArgs for UltraDataSource
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraDataSourceListChangedEventArgs : ListChangedEventArgs
	{
		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataSourceListChangedEventArgs"/> class.
        /// </summary>
        /// <param name="listChangedType">Type of the list changed.</param>
        /// <param name="newIndex">New index.</param>
        /// <param name="oldIndex">Old index.</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, int newIndex, int oldIndex )
			: base( listChangedType, newIndex, oldIndex )
		{}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataSourceListChangedEventArgs"/> class.
        /// </summary>
        /// <param name="listChangedType">Type of the list changed.</param>
        /// <param name="propDesc">The prop desc.</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, PropertyDescriptor propDesc )
			: base( listChangedType, propDesc )
		{ }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataSourceListChangedEventArgs"/> class.
        /// </summary>
        /// <param name="listChangedType">Type of the list changed.</param>
        /// <param name="newIndex">New index.</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, int newIndex )
			: base( listChangedType, newIndex )
		{ }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataSourceListChangedEventArgs"/> class.
        /// </summary>
        /// <param name="listChangedType">Type of the list changed.</param>
        /// <param name="newIndex">New index.</param>
        /// <param name="propertyDescriptor">The property descriptor.</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, int newIndex, PropertyDescriptor propertyDescriptor )
			: base( listChangedType, newIndex, propertyDescriptor )
		{ }

		#endregion //Constructors
	}
}

/*
 * Describes the navigation bar's application-styling custom properties and keeps them in a
 * collection that the role reads from. Each info object pairs an enum identifier with a name, a
 * type, two default values and a NavigationBarPropertyIds key. Its integer identifier serves both
 * as the list index for the collection's enum indexer and as the cache slot passed to
 * ComponentRole.CachePropertyValue. The collection hands out names and AppStyleProperty
 * descriptors in list order. CacheProperty resolves a value against the bar's ComponentRole and
 * stores it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	#region UltraNavigationBarCustomPropertyInfo class

	/// <summary>
	/// Instances order by the integer value of their identifier, which is what the collection's
	/// IComparer relies on.
	/// </summary>
	internal class UltraNavigationBarCustomPropertyInfo : IComparable
	{
		#region Member Variables

		private UltraNavigationBarApplicationStylingCustomProperty identifier; // ID of the custom property
		private string name = string.Empty; // This is the name of the custom property.
		private string description = string.Empty; // The description of the custom property. Useful in tools.
		private Type type; 
		/// <summary>
		/// Becomes the DefaultValue of the AppStyleProperty descriptor, and is passed to
		/// CachePropertyValue together with the ultimate default.
		/// </summary>
		private object unresolvedDefaultValue = null;
		private object ultimateDefaultValue = null;

		/// <summary>
		/// Built on the first read of AppStyleProperty and reused after that.
		/// </summary>
		private AppStyleProperty appStyleProperty;

		/// <summary>
		/// The key matched by the collection's NavigationBarPropertyIds indexer.
		/// </summary>
		private NavigationBarPropertyIds propertyId;
		#endregion Member Variables

		#region Constructor

		public UltraNavigationBarCustomPropertyInfo(UltraNavigationBarApplicationStylingCustomProperty identifier, 
			string name, Type type, object unresolvedDefaultValue, object ultimateDefaultValue, NavigationBarPropertyIds propertyId,
			string description)
		{
			this.identifier = identifier;
			this.name = name;
			this.type = type;
			this.unresolvedDefaultValue = unresolvedDefaultValue;
			this.ultimateDefaultValue = ultimateDefaultValue;
			this.propertyId = propertyId;

			this.description = description;
		}

		#endregion Constructor

		#region Properties

		public UltraNavigationBarApplicationStylingCustomProperty Identifier
		{
			get
			{
				return this.identifier;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
		}

		public Type Type
		{
			get
			{
				return this.type;
			}
		}

		public object UnresolvedDefaultValue
		{
			get
			{
				return this.unresolvedDefaultValue;
			}
		}

		public object UltimateDefaultValue
		{
			get
			{
				return this.ultimateDefaultValue;
			}
		}

		public Infragistics.Win.AppStyling.Definitions.AppStyleProperty AppStyleProperty
		{
			get
			{
				// The descriptor is created only once, so each read of the collection's
				// AppStyleProperties returns the same instances. No converter is supplied, and the
				// default is the unresolved default rather than the ultimate one.
				if ( this.appStyleProperty == null )
				{
					AppStylePropertyConverter conv = null;
					
					this.appStyleProperty = new AppStyleProperty(this.Name, this.Type, conv);
					this.appStyleProperty.DefaultValue = this.unresolvedDefaultValue;
					this.appStyleProperty.Description = this.description;

				}

				return this.appStyleProperty;
			}
		}

		public NavigationBarPropertyIds PropertyId
		{
			get
			{
				return this.propertyId;
			}
		}

		#endregion Properties

		#region Static methods

		/// <summary>
		/// Converts from an UltraNavigationBarApplicationStylingCustomProperty value to its string equivalent
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToName(UltraNavigationBarApplicationStylingCustomProperty value)
		{
			// Enum ToString gives the member name, and a value with no named member gives its
			// number as text.
			return value.ToString();
		}

		/// <summary>
		/// Converts from an UltraNavigationBarApplicationStylingCustomProperty value to its integer equivalent
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static int ToInteger(UltraNavigationBarApplicationStylingCustomProperty value)
		{
			// This integer is both the position used by the collection's enum indexer and the
			// cache slot passed to CachePropertyValue.
			return (int)value;
		}

		#endregion Static methods

		#region IComparable Members

		int System.IComparable.CompareTo(object value)
		{
			UltraNavigationBarCustomPropertyInfo otherRole = value as UltraNavigationBarCustomPropertyInfo;

			// Any argument that is not an info object, null included, throws instead of being
			// ordered.
			if (otherRole == null)
				throw new System.ArgumentException("UltraNavigationBarCustomPropertyInfo's IComparable.CompareTo method called with an invalid object");

			// The same reference compares as 0. Otherwise the order follows the identifier
			// integers: this=2 and other=5 give -1, while this=5 and other=2 give 1. Distinct
			// objects with equal identifiers give 1.
			if (value == this)
				return 0;

			int otherInt = ToInteger(otherRole.Identifier);
			int thisInt = ToInteger(this.Identifier);

			if (thisInt >= otherInt)
				return 1;
			else
				return -1;
		}

		#endregion IComparable Members

		#region CacheProperty

		public object CacheProperty(UltraNavigationBar navigationBar, object actualPropertyValue)
		{
			// get role
			object resolvedValue = null;

			Infragistics.Win.AppStyling.ComponentRole componentRole = navigationBar.ComponentRole;

			// A value is read from the style only when the role defines a property with this Name.
			// Otherwise null goes to the resolver, leaving the actual value and the defaults to
			// decide.
			object propertyValue = componentRole.HasProperty(this.Name) ? componentRole.GetProperty(this.Name) : null;

			            // The result is stored under ToInteger(Identifier), the same slot that
			            // UltraNavigationBarRole.GetPropertyValue checks with GetCachedProperty,
			            // so later reads skip this resolution.
			            resolvedValue = componentRole.CachePropertyValue(propertyValue, actualPropertyValue, this.UnresolvedDefaultValue, this.UltimateDefaultValue, ToInteger(this.Identifier) );

			return resolvedValue;
		} 

		#endregion //CacheProperty
	}

	#endregion UltraNavigationBarCustomPropertyInfo class

	#region UltraNavigationBarCustomPropertyInfoCollection class

	internal class UltraNavigationBarCustomPropertyInfoCollection : System.Collections.CollectionBase, System.Collections.IComparer
	{
		public UltraNavigationBarCustomPropertyInfoCollection()
		{
			this.Populate();
		}

		#region Properties

		public UltraNavigationBarCustomPropertyInfo this[UltraNavigationBarApplicationStylingCustomProperty property]
		{
			get
			{
				int index = UltraNavigationBarCustomPropertyInfo.ToInteger(property);
				// Relies on entries sitting in identifier order from 0. An integer outside the
				// list range throws from the ArrayList.
				return this.InnerList[index] as UltraNavigationBarCustomPropertyInfo;
			}
		}

		public UltraNavigationBarCustomPropertyInfo this[int index]
		{
			get
			{
				return this.InnerList[index] as UltraNavigationBarCustomPropertyInfo;
			}
		}

		public UltraNavigationBarCustomPropertyInfo this[NavigationBarPropertyIds property]
		{
			get
			{
				System.Collections.ArrayList items = this.InnerList;

				int itemCount = items.Count;

				// A linear scan that returns the first entry whose PropertyId matches, or null
				// when none does.
				for (int i = 0; i < itemCount; i++)
				{
					UltraNavigationBarCustomPropertyInfo item = items[i] as UltraNavigationBarCustomPropertyInfo;

					if (item.PropertyId == property)
						return item;
				}

				return null;
			}
		}

		#endregion Properties
        
		#region Private methods

		private void Sort()
		{
			this.InnerList.Sort(this);
		}

		// Populates the information about UltraNavigationBar custom properties.
		private void Populate()
		{
		}

		#endregion Private methods

		#region Public methods

		#region PropertyNames

		public string[] PropertyNames
		{
			get
			{
				// The array is sized to Count and filled in list order, so an empty collection
				// yields a zero-length array.
				int count = this.Count;
				string[] cpsArray = new string[count];

				for (int i = 0; i < count; i++)
				{
					cpsArray[i] = this[i].Name;
				}

				return cpsArray;
			}
		}

		#endregion PropertyNames

		#region AppStyleProperties

		public Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] AppStyleProperties
		{
			get
			{
				int count = this.Count;
				Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] customPropertiesArray = new Infragistics.Win.AppStyling.Definitions.AppStyleProperty[count];

				for (int i = 0; i < count; i++)
				{
					customPropertiesArray[i] = this[i].AppStyleProperty;
				}

				return customPropertiesArray;
			}
		}

		#endregion AppStyleProperties

		#endregion Public methods

		#region IComparer Members

		int System.Collections.IComparer.Compare(object x, object y)
		{
			IComparable comparerValue1 = x as UltraNavigationBarCustomPropertyInfo;
			IComparable comparerValue2 = y as UltraNavigationBarCustomPropertyInfo;

			// Returns 0 when either object is not an info object, instead of throwing as CompareTo
			// does.
			if (comparerValue1 == null || comparerValue2 == null)
				return 0;

			return comparerValue1.CompareTo(comparerValue2);
		}

		#endregion
	}

	#endregion UltraNavigationBarCustomPropertyInfoCollection class
} // Infragistics.Win.Misc.UltraWinNavigationBar

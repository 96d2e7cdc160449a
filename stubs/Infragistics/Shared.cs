// Stand-in for the missing core of the control library: Infragistics.Shared sub-objects, change notification and licensing.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>Describes one property change: the object that changed, which property, and the change that caused it.</summary>
	public class PropChangeInfo
	{
		private readonly object source;
		private readonly object propId;
		private readonly PropChangeInfo trigger;

		public PropChangeInfo( object source, object propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		public object Source { get { return this.source; } }
		public object PropId { get { return this.propId; } }
		public PropChangeInfo Trigger { get { return this.trigger; } }
	}

	/// <summary>A property change handler as some pieces name it: it wraps a SubObjectPropChangeEventHandler and converts to one, so it subscribes to SubObjectPropChanged.</summary>
	public class PropChangeEventHandler
	{
		private readonly SubObjectPropChangeEventHandler handler;

		public PropChangeEventHandler( SubObjectPropChangeEventHandler handler )
		{
			this.handler = handler;
		}

		public static implicit operator SubObjectPropChangeEventHandler( PropChangeEventHandler handler )
		{
			return handler == null ? null : handler.handler;
		}
	}

	/// <summary>Base of the objects that report their property changes to an owner.</summary>
	public abstract class SubObjectBase
	{
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private bool disposed;
		private object tag;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;
		public event SubObjectDisposedEventHandler SubObjectDisposed;

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public bool Disposed { get { return this.disposed; } }

		/// <summary>The handler an owner hooks to the SubObjectPropChanged events of its own sub-objects.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeHandler;
			}
		}

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		protected void NotifyPropChange( object propId )
		{
			this.NotifyPropChange( propId, null );
		}

		protected void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( handler != null )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		/// <summary>Hands a change on to the listeners as it is, keeping its source.</summary>
		internal void RelayPropChange( PropChangeInfo propChange )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( handler != null )
				handler( propChange );
		}

		public virtual void Dispose()
		{
			if ( this.disposed )
				return;
			this.OnDispose();
			this.disposed = true;
			SubObjectDisposedEventHandler handler = this.SubObjectDisposed;
			if ( handler != null )
				handler( this );
		}

		protected virtual void OnDispose()
		{
		}

		protected const string TagSerializationName = "Tag";

		protected bool ShouldSerializeTag()
		{
			return this.tag != null && this.tag.GetType().IsSerializable;
		}

		protected void ResetTag()
		{
			this.tag = null;
		}

		protected void SerializeTag( SerializationInfo info )
		{
			if ( this.ShouldSerializeTag() )
				info.AddValue( TagSerializationName, this.tag );
		}

		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tag = entry.Value;
		}
	}

	/// <summary>An array that may leave indexes unoccupied.</summary>
	public class SparseArray : ArrayList
	{
	}

	/// <summary>Base of the collections whose items are looked up by key.</summary>
	public abstract class KeyedSubObjectsCollectionBase : SubObjectBase
	{
	}

	/// <summary>The licence a licensed component holds.</summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>The licence provider of the licensed components. It grants no licence: LicenseManager.Validate then throws LicenseException.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			if ( allowExceptions )
				throw new LicenseException( type, instance, "No licence is available for " + type.FullName + "." );
			return null;
		}
	}

	/// <summary>Shared helpers.</summary>
	public static class Utilities
	{
		/// <summary>Validates the licence of a licensed component through its LicenseProvider.</summary>
		public static UltraLicense ValidateLicense( Type type, object instance )
		{
			return (UltraLicense)LicenseManager.Validate( type, instance );
		}
	}

	/// <summary>A description looked up by resource name; the stand-in shows the name.</summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string resourceName )
			: base( resourceName )
		{
		}
	}

	/// <summary>A category looked up by resource name; the stand-in shows the name.</summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string resourceName )
			: base( resourceName )
		{
		}
	}

	/// <summary>Names a product a component is licensed with.</summary>
	public abstract class UltraProductInfoBase
	{
	}

	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo( string productName, string registryFolder, string productCode, Guid guid, bool allowTrial, ProductType productType, int majorVersion, int minorVersion )
		{
		}
	}

	/// <summary>Names the products a licensed component is licensed with.</summary>
	[AttributeUsage( AttributeTargets.Class )]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private readonly string componentName;

		protected UltraLicenseBaseAttribute( string componentName )
		{
			this.componentName = componentName;
		}

		public string ComponentName { get { return this.componentName; } }

		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	/// <summary>Tells the designer to show an extra property page for the class.</summary>
	public abstract class UltraPropertyPageAttribute : Attribute
	{
		private readonly string tabCaption;
		private readonly string typeName;

		protected UltraPropertyPageAttribute( string tabCaption, Type ultraPropControlType )
			: this( tabCaption, ultraPropControlType.AssemblyQualifiedName )
		{
		}

		protected UltraPropertyPageAttribute( string tabCaption, string ultraPropControlType )
		{
			this.tabCaption = tabCaption;
			this.typeName = ultraPropControlType;
		}

		public virtual string TabCaption { get { return this.tabCaption; } }

		public string UltraPropControlTypeName { get { return this.typeName; } }
	}

	/// <summary>The about box shown from the designer's About property.</summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}

	/// <summary>Looks up the library's localized strings; the stand-in has none, so each name stands for itself.</summary>
	public static class SR
	{
		public static string GetString( string name )
		{
			return name;
		}

		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return name;
		}
	}

	public static class UtilityHelper
	{
		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return SR.GetUncustomizedString( culture, name );
		}
	}

	public static class ResourceFinder
	{
		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return SR.GetUncustomizedString( culture, name );
		}
	}
}

namespace Infragistics.Shared.Serialization
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	/// <summary>Writes and reads property values of serialized objects.</summary>
	public static class Utils
	{
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			info.AddValue( name, value );
		}

		/// <summary>The entry's value as the given type, converted where it was stored as another type.</summary>
		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			object value = entry.Value;
			if ( value == null || type.IsInstanceOfType( value ) )
				return value ?? defaultValue;
			if ( type.IsEnum )
				return value is string ? Enum.Parse( type, (string)value ) : Enum.ToObject( type, value );
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			if ( converter.CanConvertFrom( value.GetType() ) )
				return converter.ConvertFrom( value );
			return Convert.ChangeType( value, type );
		}
	}
}

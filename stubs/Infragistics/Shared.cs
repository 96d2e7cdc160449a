// Stand-in for the missing core of the control library: Infragistics.Shared sub-objects, change notification and licensing.
using System;
using System.Collections;
using System.ComponentModel;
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

		protected virtual string TagSerializationName { get { return "Tag"; } }

		protected bool ShouldSerializeTag()
		{
			return this.tag != null && this.tag.GetType().IsSerializable;
		}

		protected void SerializeTag( SerializationInfo info )
		{
			if ( this.ShouldSerializeTag() )
				info.AddValue( this.TagSerializationName, this.tag );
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
}

// Stand-in for the missing core of the control library: key-to-action mappings, switchable events and the shared enumerator and disposable bases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The modifier keys a key mapping requires or rules out.</summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0, Shift = 0x1, Ctrl = 0x2, Alt = 0x4, ShiftCtrl = Shift | Ctrl, All = Shift | Ctrl | Alt
	}

	/// <summary>One key mapping: the key, the action it performs, and the control states and modifier keys it needs or rules out.</summary>
	public abstract class KeyActionMappingBase
	{
		private readonly Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed, stateRequired;
		private readonly SpecialKeys specialKeysDisallowed, specialKeysRequired;

		protected KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode { get { return this.keyCode; } }
		public Enum ActionCode { get { return this.actionCode; } set { this.actionCode = value; } }
		public long StateDisallowed { get { return this.stateDisallowed; } set { this.stateDisallowed = value; } }
		public long StateRequired { get { return this.stateRequired; } set { this.stateRequired = value; } }
		public SpecialKeys SpecialKeysDisallowed { get { return this.specialKeysDisallowed; } }
		public SpecialKeys SpecialKeysRequired { get { return this.specialKeysRequired; } }

		/// <summary>True when the key is this mapping's and the state and modifier keys meet its needs.</summary>
		internal bool Matches( Keys keyCode, long currentState, SpecialKeys specialKeys )
		{
			return keyCode == this.keyCode &&
				( currentState & this.stateRequired ) == this.stateRequired && ( currentState & this.stateDisallowed ) == 0 &&
				( specialKeys & this.specialKeysRequired ) == this.specialKeysRequired && ( specialKeys & this.specialKeysDisallowed ) == 0;
		}
	}

	/// <summary>The control states an action needs or rules out, whatever key asks for it.</summary>
	public class ActionStateMapping
	{
		private readonly Enum actionCode;
		private readonly long stateDisallowed, stateRequired;

		public ActionStateMapping( Enum actionCode, long stateDisallowed, long stateRequired )
		{
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
		}

		public Enum ActionCode { get { return this.actionCode; } }
		public long StateDisallowed { get { return this.stateDisallowed; } }
		public long StateRequired { get { return this.stateRequired; } }
	}

	/// <summary>The key mappings of a control, its defaults loaded on first use, and the states its actions need.</summary>
	public abstract class KeyActionMappingsBase : IEnumerable
	{
		private readonly ArrayList list;
		private ActionStateMappingsCollection actionStateMappings;
		private bool loaded;

		protected KeyActionMappingsBase( int initialCapacity )
		{
			this.list = new ArrayList( initialCapacity );
		}

		protected ArrayList List { get { return this.list; } }

		public int Count
		{
			get
			{
				this.VerifyMappingsAreLoaded();
				return this.list.Count;
			}
		}

		public KeyActionMappingBase this[ int index ] { get { return this.GetItem( index ); } }

		public abstract void LoadDefaultMappings();

		protected virtual ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return new ActionStateMappingsCollection( new ActionStateMapping[ 0 ] );
		}

		public int Add( KeyActionMappingBase mapping )
		{
			this.VerifyMappingsAreLoaded();
			return this.list.Add( mapping );
		}

		protected KeyActionMappingBase GetItem( int index )
		{
			this.VerifyMappingsAreLoaded();
			return (KeyActionMappingBase)this.list[ index ];
		}

		/// <summary>Loads the default mappings the first time the mappings are used.</summary>
		protected void VerifyMappingsAreLoaded()
		{
			if ( this.loaded )
				return;
			this.loaded = true;
			this.LoadDefaultMappings();
		}

		protected void CopyTo( Array array, int index )
		{
			this.VerifyMappingsAreLoaded();
			this.list.CopyTo( array, index );
		}

		public IEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			return this.list.GetEnumerator();
		}

		/// <summary>True unless the action-state table rules the action out in the given state.</summary>
		public bool IsActionAllowed( Enum actionCode, long currentState )
		{
			if ( this.actionStateMappings == null )
				this.actionStateMappings = this.CreateActionStateMappingsCollection();
			return this.actionStateMappings.IsActionAllowed( actionCode, currentState );
		}

		/// <summary>The first mapping of the key that the state and modifier keys meet and whose action is allowed; null if none.</summary>
		public KeyActionMappingBase FindMapping( Keys keyCode, long currentState, SpecialKeys specialKeys )
		{
			foreach ( KeyActionMappingBase mapping in this )
				if ( mapping.Matches( keyCode, currentState, specialKeys ) && this.IsActionAllowed( mapping.ActionCode, currentState ) )
					return mapping;
			return null;
		}

		/// <summary>The states each action needs or rules out.</summary>
		public class ActionStateMappingsCollection
		{
			private readonly ActionStateMapping[] mappings;

			public ActionStateMappingsCollection( ActionStateMapping[] mappings )
			{
				this.mappings = mappings;
			}

			public bool IsActionAllowed( Enum actionCode, long currentState )
			{
				foreach ( ActionStateMapping mapping in this.mappings )
					if ( object.Equals( mapping.ActionCode, actionCode ) )
						return ( currentState & mapping.StateRequired ) == mapping.StateRequired && ( currentState & mapping.StateDisallowed ) == 0;
				return true;
			}
		}
	}
}

namespace Infragistics.Shared
{
	/// <summary>Base of the library's disposable objects.</summary>
	public abstract class DisposableObject
	{
		/// <summary>True when the type's assembly is signed with this library's key (or both are unsigned).</summary>
		public static bool HasSamePublicKey( Type type )
		{
			byte[] own = typeof( DisposableObject ).Assembly.GetName().GetPublicKeyToken() ?? new byte[ 0 ];
			byte[] other = type.Assembly.GetName().GetPublicKeyToken() ?? new byte[ 0 ];
			return ( (IStructuralEquatable)own ).Equals( other, StructuralComparisons.StructuralEqualityComparer );
		}
	}

	/// <summary>Enumerates a collection; typed enumerators derive from it.</summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private readonly IEnumerator inner;

		protected DisposableObjectEnumeratorBase( IEnumerable collection )
		{
			this.inner = collection.GetEnumerator();
		}

		object IEnumerator.Current { get { return this.inner.Current; } }

		public bool MoveNext()
		{
			return this.inner.MoveNext();
		}

		public void Reset()
		{
			this.inner.Reset();
		}

		public void Dispose()
		{
		}
	}

	/// <summary>Switches a component's events on and off, by id or all together, and counts the events being raised.</summary>
	public abstract class EventManagerBase
	{
		private readonly bool[] disabled;
		private readonly int[] inProgress;
		private bool allEventsEnabled = true;

		protected EventManagerBase( int eventCount )
		{
			this.disabled = new bool[ eventCount ];
			this.inProgress = new int[ eventCount ];
		}

		public bool AllEventsEnabled { get { return this.allEventsEnabled; } set { this.allEventsEnabled = value; } }

		public bool IsEnabled( int eventId )
		{
			return this.allEventsEnabled && !this.disabled[ eventId ];
		}

		protected bool IsEnabled( int[] eventIds )
		{
			foreach ( int id in eventIds )
				if ( !this.IsEnabled( id ) )
					return false;
			return true;
		}

		public void SetEnabled( int eventId, bool enabled )
		{
			this.disabled[ eventId ] = !enabled;
		}

		protected void SetEnabled( int[] eventIds, bool enabled )
		{
			foreach ( int id in eventIds )
				this.SetEnabled( id, enabled );
		}

		public bool InProgress( int eventId )
		{
			return this.inProgress[ eventId ] > 0;
		}

		protected void IncrementInProgress( int eventId )
		{
			this.inProgress[ eventId ]++;
		}

		protected void DecrementInProgress( int eventId )
		{
			if ( this.inProgress[ eventId ] > 0 )
				this.inProgress[ eventId ]--;
		}
	}
}

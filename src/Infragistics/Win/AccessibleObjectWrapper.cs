/*
 * Supplies a base for describing UI parts to Windows Forms accessibility clients. The nested
 * UltraAccessibleObject is the AccessibleObject that clients actually see. Each of its overrides
 * first checks whether the wrapper's marshalling control needs Invoke. If it does, the call is run
 * synchronously on that control's thread; if not, it goes straight to the wrapper. The wrapper
 * creates its accessible object lazily and caches the marshalling control, fetching it again once
 * the control is disposed. Its virtual defaults find focused and selected objects, hit-test and
 * navigate by scanning GetChildCount and GetChild, so subclasses usually only need to supply
 * children, bounds and state.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// ComVisible(true) makes this type visible to COM, which is how accessibility clients reach
	/// AccessibleObject instances.
	/// </summary>
	[ComVisible(true)]


			
	public abstract class AccessibleObjectWrapper
	{
		#region UltraAccessibleObject

		/// <summary>
		/// Abstract class representing an accessible properties. For internal use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">Abstract class representing an accessible properties. Use this class to provide accessible properties for
		/// complex UI (e.g.a grid or a shell). </p>
		/// </remarks>
		public class UltraAccessibleObject : AccessibleObject
			{
			#region Wrapper and Constructor

			/// <summary>
			/// Every override forwards to this wrapper, so it must not be null: InvokeRequired
			/// reads wrapper.MarshallingControl on the first call and would throw.
			/// </summary>
			private AccessibleObjectWrapper wrapper;

			/// <summary>
			/// Creates an UltraAccessibleObject instance.
			/// </summary>
			/// <param name="wrapper">Accessibility wrapper instance.</param>
			public UltraAccessibleObject( AccessibleObjectWrapper wrapper )
				{
				this.wrapper = wrapper;
				}

			/// <summary>
			/// False when the wrapper has no marshalling control, so in that case every call runs
			/// directly on the caller's thread.
			/// </summary>
			bool InvokeRequired
				{
				get	{ Control ctrl = wrapper.MarshallingControl; return null != ctrl ? ctrl.InvokeRequired : false; }
				}

			/// <summary>
			/// Returns the wrapper associated with this UltraAccessibleObject.
			/// </summary>
			public AccessibleObjectWrapper Wrapper
				{
				get { return this.wrapper;  }
				}

			#endregion // Wrapper and Constructor

			#region Delegate definitions

			/// <summary>
			/// Control.Invoke takes a delegate, so each wrapper signature that is marshalled needs
			/// a delegate type with a matching shape.
			/// </summary>
			private delegate void SelectDelegate( AccessibleSelection	flags );
			private delegate void	StringSetDelegate( string	newValue );
			private delegate string	StringGetDelegate( );
			private delegate int IntDelegate( );
			/// <summary>
			/// Takes a one-element string array instead of an out parameter, so the file name can
			/// come back from the control's thread in that array slot.
			/// </summary>
			private delegate int GetHelpTopicDelegate( string[] stringArray );
			private delegate AccessibleObject AccessibleObjectDelegate( );
			private delegate AccessibleObject AccessibleObjectIntDelegate( int index );
			private delegate AccessibleObject HitTestDelegate( int x, int y );
			private delegate AccessibleObject NavigationDelegate( AccessibleNavigation navDir );
			private delegate Rectangle RectangleDelegate( );

			#endregion // Delegate definitions

			#region Overriden methods and properties

			/// <summary>
			/// Control.Invoke blocks until the action has finished on the control's thread, so
			/// callers see the same ordering on both paths.
			/// </summary>
			public override void DoDefaultAction()
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					mcontrol.Invoke( new MethodInvoker( wrapper.DoDefaultAction ) );
					return;
					}
				wrapper.DoDefaultAction();
				}



			public override AccessibleObject GetChild( int index )
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					// The index is boxed into the argument array, and the object that comes back
					// is cast with as, so a non-AccessibleObject result becomes null.
					return mcontrol.Invoke( new AccessibleObjectIntDelegate( wrapper.GetChild ), new object[] { index } ) as AccessibleObject;
					}
				return wrapper.GetChild( index );
				}



			public override int GetChildCount()
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					// Invoke returns object, so the count is unboxed here; the wrapper's default
					// of -1 passes through unchanged.
					return (int)mcontrol.Invoke( new IntDelegate( wrapper.GetChildCount ) );
					}
				return wrapper.GetChildCount();
				}

			/// <summary>
			/// Runs on the control's thread. It calls AccessibleObject's own GetHelpTopic, not the
			/// wrapper's, and writes the file name into arr[0] for the caller.
			/// </summary>
			private int GetHelpTopicSynchronized( string[] arr )	
				{
				string file;
				int retVal = base.GetHelpTopic( out file );
				arr[0] = file;
				return retVal;
				}



			public override int GetHelpTopic( out string fileName )
				{
				if ( InvokeRequired )
					{
					// The array is created on the calling thread, filled in during Invoke and read
					// only after Invoke has returned.
					string[] arr = new string[1];
					Control mcontrol = wrapper.MarshallingControl;
					int retVal = (int)mcontrol.Invoke( new GetHelpTopicDelegate( GetHelpTopicSynchronized ), new object[] { arr } );
					fileName = arr[0];
					return retVal;
					}
				return wrapper.GetHelpTopic( out fileName );
				}



			public override AccessibleObject GetFocused()
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					return mcontrol.Invoke( new AccessibleObjectDelegate( wrapper.GetFocused ) ) as AccessibleObject;
					}
				return wrapper.GetFocused();
				}



			public override AccessibleObject GetSelected()
				{
					if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					return mcontrol.Invoke( new AccessibleObjectDelegate( wrapper.GetSelected ) ) as AccessibleObject;
					}
				return wrapper.GetSelected();
				}



			public override AccessibleObject HitTest( int x, int y )
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					return mcontrol.Invoke( new HitTestDelegate( wrapper.HitTest ), new object[] { x, y } ) as AccessibleObject;
					}
				return wrapper.HitTest( x, y );
				}



			public override AccessibleObject Navigate( AccessibleNavigation navdir )
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					return mcontrol.Invoke( new NavigationDelegate( wrapper.Navigate ), new object[] { navdir } ) as AccessibleObject;
					}
				return wrapper.Navigate( navdir );
				}



			public override void Select( AccessibleSelection flags )
				{
				if ( InvokeRequired )
					{
					Control mcontrol = wrapper.MarshallingControl;
					mcontrol.Invoke( new SelectDelegate( wrapper.Select ), new object[] { flags } );
					return;
					}
				wrapper.Select( flags );
				}

			/// <summary>
			/// These private getters exist so that property reads can be passed to Invoke as
			/// delegates; each one just reads the wrapper member on the control's thread.
			/// </summary>
			private Rectangle GetBounds()
				{
				return wrapper.Bounds;
				}
			


			public override Rectangle Bounds
				{
				get
					{
					if ( InvokeRequired )
						{
						// No null check is needed here, because InvokeRequired returned true only
						// after it found a non-null control.
						return (Rectangle)wrapper.MarshallingControl.Invoke( new RectangleDelegate( GetBounds ) );
						}
					return wrapper.Bounds;
					}
				}

			/// <summary>
			/// Returns the wrapper's action only while CanPerformDefaultAction holds. For example,
			/// with the default rule, a state containing Unavailable gives null even when
			/// DefaultAction is set. Both paths of the property use this method, so the filtering
			/// is the same on both.
			/// </summary>
			private string GetDefaultAction()
				{					
				string defaultAction = wrapper.DefaultAction;
				if ( null == defaultAction )
					return null;

				return wrapper.CanPerformDefaultAction ? defaultAction : null;
				}


			
			public override string DefaultAction
				{
				get
					{
					if ( InvokeRequired )
						{
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetDefaultAction ) );
						}

					return GetDefaultAction();
					}
				}

			private string GetDescription()
				{
				return wrapper.Description; 
				}


			
			public override string Description
				{
				get
					{
					if ( InvokeRequired )
						{
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetDescription ) );
						}
					return wrapper.Description; 
					}
				}

			private string GetHelp()
				{
				return wrapper.Help;
				}


			
			public override string Help
				{
				get
					{
					if ( InvokeRequired )
						{
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetHelp ) );
						}
					return wrapper.Help;
					}
				}

			private string GetKeyboardShortcut()
				{
				return wrapper.KeyboardShortcut;
				}


			
			public override string KeyboardShortcut
				{
				get
					{
					if ( InvokeRequired )
						{
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetKeyboardShortcut ) );
						}
					return wrapper.KeyboardShortcut;
					}
				}

			private string GetName()
				{
				return wrapper.Name;
				}


			
			public override string Name
				{
				get
					{
					if ( InvokeRequired )
						{
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetName ) );
						}
					return wrapper.Name;
					}
				// The assignment is marshalled too, through SetName, so the wrapper's Name is
				// written on the control's thread whenever Invoke is required.
				set
					{
					if ( InvokeRequired )
						{
						wrapper.MarshallingControl.Invoke( new StringSetDelegate( SetName ), new object[] { value } );
						}
					else
						wrapper.Name = value;
					}
				}

			
			
			
			
			private void SetName( string newName )
				{
				this.wrapper.Name = newName;
				}

			private AccessibleObject GetParent()
				{
				return wrapper.Parent;
				}


				
			public override AccessibleObject Parent
				{
				
				get
					{
					if ( InvokeRequired )
						{
						return wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( GetParent ) ) as AccessibleObject;;
						}
					return wrapper.Parent;
					}
				}

			private int GetRole()
				{
				return (int)wrapper.Role;
				}


				
			public override AccessibleRole Role
				{
				get
					{
					if ( InvokeRequired )
						{
						// The role travels through IntDelegate as an int and is cast back; this
						// works because AccessibleRole has int as its underlying type.
						return (AccessibleRole)wrapper.MarshallingControl.Invoke( new IntDelegate( GetRole ) );
						}
					return wrapper.Role;
					}
				}

			private int GetState()
				{
				return (int)wrapper.State;
				}


				
			
			public override AccessibleStates State
				{
				
				get
					{
					if ( InvokeRequired )
						{
						// AccessibleStates is a flags enum with an int base, so the combined bits
						// survive the int round trip intact.
						return (AccessibleStates)wrapper.MarshallingControl.Invoke( new IntDelegate( GetState ) );
						}
					return wrapper.State;
					}
				}

			private string GetValue()
				{
				return wrapper.Value;
				}

			
			
			public override string Value
				{
				get
					{
					if ( InvokeRequired )
						{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetValue ) );
						}
					return wrapper.Value;
					}
				// Like Name, writes are marshalled through SetValue when Invoke is required;
				// otherwise they go straight to the wrapper.
				set
					{
					if ( InvokeRequired )
						wrapper.MarshallingControl.Invoke( new StringSetDelegate( SetValue ), new object[] {value} );
					else
						wrapper.Value = value;
					}
				}

			private void SetValue( string newValue )
				{
				this.wrapper.Value = newValue;
				}

			#endregion // Overriden methods and properties
			}

		#endregion // UltraAccessibleObject

		#region Fields

		/// <summary>
		/// accessibleObject is created lazily and then reused; marshallingControl is a cache
		/// refilled by MarshallingControl; accessibleName and accessibleValue back the default Name
		/// and Value.
		/// </summary>
		AccessibleObject	accessibleObject;
		Control				marshallingControl;

		string				accessibleName;
		string				accessibleValue;

		#endregion // Fields

		#region Constructor

		protected AccessibleObjectWrapper( )
		{
		}

		#endregion Constructor

		#region Abstract Members
		
		/// <summary>
		/// Subclasses supply the control whose thread accessibility calls must run on. Returning
		/// null makes every call run on the caller's thread.
		/// </summary>
		protected	abstract	Control		GetMarshallingControl();

		#endregion Abstract Members

		#region Properties

		/// <summary>
		/// Returns the associated marshalling control. 
		/// </summary>
		public Control MarshallingControl
		{
			get
			{
				// The control is fetched again when it is missing or disposed, so a replacement
				// control is picked up. A null result is not cached, so the next read asks again.
				if ( null == marshallingControl || marshallingControl.IsDisposed )
				{
					marshallingControl = GetMarshallingControl();
				}

				return marshallingControl; 
			}
		}



		#region AccessibleObject

		public AccessibleObject						AccessibleObject
		{
			get
			{
				// Created on first access and then reused, so every request returns the same
				// object, and FromAccessibleObject on it leads back to this wrapper.
				if ( null == this.accessibleObject )
					this.accessibleObject = this.CreateAccessibilityInstance( );
				return this.accessibleObject;
			}
		}

		#endregion // AccessibleObject

		#region CanPerformDefaultAction

		protected virtual bool CanPerformDefaultAction
		{
			get
			{
				// True unless the Unavailable bit is set: for example, Focused | Unavailable gives
				// false, and Focused alone gives true.
				return 0 == ( AccessibleStates.Unavailable & this.State );
			}
		}

		#endregion // CanPerformDefaultAction

		#endregion Properties

		#region Methods

		#region GetObjectWithState

		/// <summary>
		/// Checks children in index order and returns the first non-null one whose State shares any
		/// bit with the flag. If none matches, it returns this object when its own State has the
		/// flag, and null otherwise. With the default child count of -1, the loop runs zero times.
		/// </summary>
		private AccessibleObject GetObjectWithState( AccessibleStates state )
		{
			int childCount = this.GetChildCount();
			for ( int i = 0; i < childCount; i++ )
			{
				AccessibleObject child = this.GetChild( i );
				if ( null != child && 0 != ( child.State & state ) )
					return child;
			}

			return ( 0 != ( this.State & state ) ) ? this.AccessibleObject : null;
		}

		#endregion GetObjectWithState

		#region CreateAccessibilityInstance
		/// <summary>
		/// Creates the UltraAccessibilityObject.
		/// </summary>
		/// <returns>Created UltraAccessibilityObject.</returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			// Subclasses may return a different AccessibleObject, but FromAccessibleObject finds
			// the wrapper only for UltraAccessibleObject instances.
			return new UltraAccessibleObject( this );
		}
		#endregion CreateAccessibilityInstance

		#region DoDefaultAction

		public virtual void DoDefaultAction()
		{
		}

		#endregion DoDefaultAction

		#region GetChild

		public virtual AccessibleObject GetChild( int index )
		{
			return null;
		}

		#endregion GetChild

		#region GetChildCount

		public virtual int GetChildCount()
		{
			// -1 makes the count-driven loops in GetObjectWithState and HitTest run zero times,
			// and fails the > 0 tests in Navigate.
			return -1;
		}

		#endregion GetChildCount

		#region GetFocused

		public virtual AccessibleObject GetFocused()
		{
			return this.GetObjectWithState( AccessibleStates.Focused );
		}

		#endregion GetFocused

		#region GetHelpTopic

		public virtual int GetHelpTopic( out string fileName )
		{
			fileName = null;
			return -1;
		}

		#endregion GetHelpTopic

		#region GetSelected

		public virtual AccessibleObject GetSelected()
		{
			return this.GetObjectWithState( AccessibleStates.Selected );
		}

		#endregion GetSelected

		#region HitTest

		/// <summary>
		/// Returns the first child in index order whose screen bounds contain the point, so where
		/// children overlap, the lower index wins. Otherwise it returns this object when its own
		/// bounds contain the point, or null. Rectangle.Contains leaves out the right and bottom
		/// edges: (0,0,10,10) contains (9,9) but not (10,10). The default Bounds is Empty and
		/// contains no point.
		/// </summary>
		public virtual AccessibleObject HitTest( int x, int y )
		{
			int childCount = this.GetChildCount();

			for ( int i = 0; i < childCount; i++ )
			{
				AccessibleObject child = this.GetChild( i );

				if ( null != child )
				{
					Rectangle bounds = child.Bounds;
					if ( bounds.Contains( x, y ) )
						return child;
				}
			}

			Rectangle r = this.Bounds;
			return ( r.Contains( x, y ) ) ? this.AccessibleObject : null;
		}

		#endregion HitTest

		#region Navigate

		/// <summary>
		/// Only FirstChild and LastChild are resolved, both through the child count. With 3
		/// children, LastChild returns GetChild(2); with 0 or -1 children, both give null. Every
		/// other direction gives null.
		/// </summary>
		public virtual AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			AccessibleNavigation navigate = navdir;
			switch ( navigate )
			{
				case AccessibleNavigation.FirstChild:

					if ( this.GetChildCount() > 0 )
						return this.GetChild( 0 );
					return null;


				case AccessibleNavigation.LastChild:
					int nChildren = this.GetChildCount();

					if ( nChildren > 0 )
						return this.GetChild( nChildren - 1 );
					return null;

				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Up:
				default:
					return null;
			}
		}

		#endregion Navigate

		#region Select

		public virtual void Select( AccessibleSelection flags )
		{
		}

		#endregion Select

		#endregion Methods

		#region Accessible Properties

		#region Bounds

		public virtual Rectangle Bounds
		{
			get
			{
				return Rectangle.Empty;
			}
		}

		#endregion Bounds

		#region Description

		public virtual string Description
		{
			get
			{
				return null;
			}
		}

		#endregion Description

		#region Help

		public virtual string Help
		{
			get
			{
				return null;
			}
		}

		#endregion Help

		#region DefaultAction

		public virtual string DefaultAction
		{
			get
			{
				return null;
			}
		}

		#endregion DefaultAction

		#region KeyboardShortcut

		public virtual string KeyboardShortcut
		{
			get
			{
				return null;
			}
		}

		#endregion KeyboardShortcut

		#region Name

		/// <summary>
		/// Backed by a field that stays null until it is set, either directly or through the
		/// marshalled setter.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				this.accessibleName = value;
			}
		}

		#endregion Name

		#region Parent

		public virtual AccessibleObject Parent
		{
			get
			{
				return null;
			}
		}

		#endregion Parent

		#region Role

		public virtual AccessibleRole Role
		{
			get
			{
				return AccessibleRole.None;
			}
		}

		#endregion Role

		#region State

		public virtual AccessibleStates State
		{
			get
			{
				return AccessibleStates.None;
			}
		}

		#endregion State

		#region Value

		public virtual string Value
		{
			get
			{
				return this.accessibleValue;
			}
			set
			{
				this.accessibleValue = value;
			}
		}

		#endregion Value

		#endregion Accessible Properties

		#region FromAccessibleObject

		/// <summary>
		/// Returns the AccessibleObjectWrapper based on the input AccessibleObject.
		/// </summary>
		/// <param name="accessibleObject">AccessibleObject for which to locate AccessibleObjectWrapper.</param>
		/// <returns>The AccessibleObjectWrapper based on the input AccessibleObject.</returns>
		public static AccessibleObjectWrapper FromAccessibleObject( AccessibleObject accessibleObject )
		{
			// Only UltraAccessibleObject instances carry a wrapper; any other AccessibleObject, or
			// null, gives null.
			if ( accessibleObject is UltraAccessibleObject )
				return ((UltraAccessibleObject)accessibleObject).Wrapper;
				
			return null;
		}

		#endregion FromAccessibleObject
	}


}

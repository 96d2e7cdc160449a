/*
 * Adapts a UIElement to the accessibility wrapper. Children are the element's non-null child
 * elements that report IsAccessibleElement. Bounds are the element's rectangle converted to screen
 * coordinates, and Parent is the parent element's resolved accessibility instance. State is built
 * from visibility, Enabled and the selectable item. HitTest and Navigate are handed to the element
 * itself. The marshalling control is the element's control, or else the one found by walking up
 * the parent wrappers.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	[ComVisible(true)]


			
	public class UIElementAccessibleObject : AccessibleObjectWrapper
	{
		#region Fields

		/// <summary>
		/// Most members use element without a null check, so it must be non-null; only HitTest and
		/// Navigate check it before falling back to the base.
		/// </summary>
		private	UIElement			element;
		private string 				defaultName;
		private string 				defaultDescription;
		private AccessibleRole		role = AccessibleRole.Default;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Every shorter constructor chains here, passing AccessibleRole.Default and null for any
		/// name or description it leaves out.
		/// </summary>
		public UIElementAccessibleObject( UIElement element, 
												AccessibleRole role, 
												string defaultName, 
												string defaultDescription )
		{	
			this.element = element;
			this.role = role;
            this.defaultName = defaultName;
            this.defaultDescription = defaultDescription;
		}

		public UIElementAccessibleObject( UIElement element, AccessibleRole role, string defaultName ) : this( element, role, defaultName, null ) 
		{
		}

		public UIElementAccessibleObject( UIElement element, string defaultName, string defaultDescription ) : this( element, AccessibleRole.Default, defaultName, defaultDescription ) 
		{
		}

		public UIElementAccessibleObject( UIElement element, string defaultName ) : this( element, AccessibleRole.Default, defaultName, null ) 
		{
		}

		public UIElementAccessibleObject( UIElement element, AccessibleRole role ) : this( element, role, null, null ) 
		{
		}

		public UIElementAccessibleObject( UIElement element ) : this( element, AccessibleRole.Default, null, null ) 
		{
		}

		#endregion Constructors

		#region Properties

		#region MarshallingControl

		protected override Control GetMarshallingControl()
		{
			// Fall back to the marshalling control of the parent when the
			// element has no control of its own.
			// 
			Control ctrl = element.Control;
			if ( null != ctrl )
				return ctrl;
			
			// Asking the parent wrapper for its MarshallingControl runs the parent's
			// GetMarshallingControl in turn. The search therefore climbs until it reaches an
			// element with a control, or one whose Parent does not map back to a wrapper.
			AccessibleObjectWrapper parentWrapper = AccessibleObjectWrapper.FromAccessibleObject( this.Parent );
			if ( null != parentWrapper )
				return parentWrapper.MarshallingControl;

			return null;
		}

		#endregion MarshallingControl

		#endregion Properties

		#region Methods

		#region HitTest

		public override AccessibleObject HitTest( int x, int y )
		{
			if ( null != this.element )
				return this.element.HitTest( x, y );
			return base.HitTest( x, y );
		}

		#endregion HitTest

		#region Navigate

		public override AccessibleObject Navigate( AccessibleNavigation navdir )
		{	
			if ( null != this.element )
				return this.element.Navigate( navdir );
			return base.Navigate( navdir );
		}
		#endregion Navigate

		#endregion Methods

		#region Accessible Properties

		#region Bounds

		public override Rectangle Bounds
		{
			get
			{	
				// An invisible element reports Empty, which contains no point, so hit tests by a
				// parent pass over it.
				if ( false == this.IsVisible )
					return Rectangle.Empty;

				Control ctrl = this.element.Control;
				if ( null != ctrl && false == ctrl.IsDisposed && 
					false == ctrl.Disposing )
				{
					// element.Rect is in the control's client coordinates. For example, if the
					// client origin is at screen (100,200), a Rect of (5,5,20,10) becomes
					// (105,205,20,10).
					return ctrl.RectangleToScreen( this.element.Rect );
				}

				return Rectangle.Empty; 
			}
		}

		#endregion Bounds

		#region Parent

		public override AccessibleObject Parent
		{
			get
			{
				UIElement parent = this.element.Parent;
				if ( null != parent )
					return parent.AccessibilityInstanceResolved ;
				return null;
			}
		}

		#endregion Parent

		#region Role

		public override AccessibleRole Role
		{
			get
			{
				// AccessibleRole.Default, the value the constructors use when no role is given, is
				// reported as None.
				if ( this.role == AccessibleRole.Default )
					return AccessibleRole.None;
				return this.role;
			}
		}

		#endregion Role

		#region State

		public override AccessibleStates State
		{
			get
			{
				AccessibleStates states = AccessibleStates.None;

				bool visible = this.IsVisible;

				if ( false == visible )
				{
					states |= AccessibleStates.Invisible;
				}

				// Invisible also means Unavailable, so the base CanPerformDefaultAction is false
				// for hidden elements as well as disabled ones.
				if ( false == visible || false == this.element.Enabled )
				{
					states |= AccessibleStates.Unavailable;
				}

				ISelectableItem selectable = this.element.SelectableItem;
				if ( null != selectable )
				{
					// An element whose parent has the same selectable item is not
					// marked as selectable.
					// 
					if ( this.element.Parent == null || this.element.Parent.SelectableItem != selectable )
						states |= AccessibleStates.Selectable;
				}

				return states;
			}
		}

		#endregion State

		#region Name

		public override string Name
		{
			get
			{
				// Call the base class' Name first.
				// 
				string ret = base.Name;
				// A name that has been set wins over defaultName. When both are null, the getter
				// returns null.
				if ( null != ret )
					return ret;

				if ( null != this.defaultName )
					return this.defaultName;

				return ret;
			}
			
			set
			{
				base.Name = value;
			}
		}

		#endregion Name

		#region Object getters

		#region GetChild



		
		/// <summary>
		/// The index counts only non-null accessible children, the same ones GetChildCount counts.
		/// For example, with children A (accessible), B (not accessible) and C (accessible), index
		/// 1 returns C. An index out of range falls through to the base, which returns null.
		/// </summary>
		public override AccessibleObject GetChild( int index )
		{
			if ( this.element.HasChildElements )
			{
				int i = 0;
				using ( UIElementsCollection.UIElementEnumerator enumerator = this.element.ChildElements.GetEnumerator() )
				{
					while ( enumerator.MoveNext() )
					{
						UIElement child = enumerator.Current;

						if ( null != child && child.IsAccessibleElement )
						{
							if ( i == index )
							{
								return child.AccessibilityInstance;
							}

							i++;
						}
					}
				}
			}

			return base.GetChild( index );
		}
	
		#endregion GetChild

		#region GetChildCount



		
		/// <summary>
		/// Unlike the base's -1, this returns 0 when there are no accessible children, so Navigate
		/// gives null for FirstChild and LastChild.
		/// </summary>
		public override int GetChildCount()
		{
			int count = 0;

			if ( this.element.HasChildElements )
			{
				using ( UIElementsCollection.UIElementEnumerator enumerator = this.element.ChildElements.GetEnumerator() )
				{
					while ( enumerator.MoveNext() )
					{
						UIElement child = enumerator.Current;

						if ( null != child && child.IsAccessibleElement )
						{
							count++;
						}
					}
				}
			}
			
			return count;
		}

		#endregion GetChildCount

		#region GetDescription



		
		public override string Description
		{
			get
			{
				return this.defaultDescription;
			}
		}

		#endregion GetDescription

		#endregion Object getters

		#region UIElement

		public UIElement UIElement
		{
			get
			{
				return this.element;
			}
		}

		#endregion UIElement

		#endregion Accessible Properties

		#region Helper methods

		#region IsVisible

		protected virtual bool IsVisible
		{
			get
			{
				// False when the clip size is empty. Otherwise it climbs to the root, failing if
				// any parent no longer lists the current element among its children. It is visible
				// only when that root is a ControlUIElementBase whose Control is Visible.
				Rectangle clipRect = element.ClipRect;

				if ( clipRect.Size.IsEmpty )
					return false;

				UIElement current = element;
				UIElement parent = current.Parent;

				while ( null != parent )
				{
					if ( ! parent.ChildElements.Contains( current ) )
						return false;

					current = parent;
					parent = current.Parent;
				}

				if ( current is ControlUIElementBase )
					return ((ControlUIElementBase)current).Control.Visible;

				return false;
			}
		}

		#endregion IsVisible	

		#endregion Helper methods
	}
}

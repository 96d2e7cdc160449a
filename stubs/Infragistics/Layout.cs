// Stand-in for the missing core of the control library: the layout engines and the layout-manager component base. Plain: they hold settings and lay nothing out.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Layout
{
	public interface ILayoutItem
	{
		bool IsVisible { get; }
		Size MinimumSize { get; }
		Size PreferredSize { get; }
	}

	public interface ILayoutContainer
	{
		Rectangle GetBounds( object containerContext );
		void PositionItem( ILayoutItem item, Rectangle rect, object containerContext );
	}

	public interface IGridPositionLayoutConstraint
	{
		int Column { get; }
		int Row { get; }
	}

	public enum FlowLayoutAlignment { Near, Center, Far, Justified }

	public enum DefaultableFlowLayoutAlignment { Default, Near, Center, Far, Justified }

	public enum RowColumnFill { None, Horizontal, Vertical, Both }

	public enum LayoutPropertyIds { Fill = 1, OriginX, OriginY, SpanX, SpanY, WeightX, WeightY, Insets, Anchor }

	/// <summary>The items a layout manager lays out, each with its constraint.</summary>
	public class LayoutItemsCollection : IEnumerable
	{
		private readonly Hashtable constraints = new Hashtable();

		public bool Contains( ILayoutItem item )
		{
			return item != null && this.constraints.ContainsKey( item );
		}

		public void Add( ILayoutItem item, object constraint )
		{
			this.constraints[ item ] = constraint;
		}

		public void Remove( ILayoutItem item )
		{
			this.constraints.Remove( item );
		}

		public void SetConstraint( ILayoutItem item, object constraint )
		{
			this.constraints[ item ] = constraint;
		}

		public IEnumerator GetEnumerator()
		{
			return this.constraints.Keys.GetEnumerator();
		}
	}

	public abstract class LayoutManagerBase
	{
		private readonly LayoutItemsCollection layoutItems = new LayoutItemsCollection();

		public LayoutItemsCollection LayoutItems { get { return this.layoutItems; } }
	}

	public class FlowLayoutManager : LayoutManagerBase
	{
		public bool Vertical { get; set; }
		public int HorizontalGap { get; set; }
		public int VerticalGap { get; set; }
		public FlowLayoutAlignment Alignment { get; set; }
		public bool WrapItems { get; set; }
		public DefaultableFlowLayoutAlignment HorizontalAlignment { get; set; }
		public DefaultableFlowLayoutAlignment VerticalAlignment { get; set; }
		public DefaultableFlowLayoutAlignment HorizontalAlignmentResolved { get { return this.HorizontalAlignment; } }
		public DefaultableFlowLayoutAlignment VerticalAlignmentResolved { get { return this.VerticalAlignment; } }

		public Size CalculatePreferredSize( ILayoutContainer container, Control containerControl, int maximumExtent )
		{
			return containerControl == null ? Size.Empty : containerControl.Size;
		}
	}

	public class GridBagLayoutManager : LayoutManagerBase
	{
		public bool ExpandToFitWidth { get; set; }
		public bool ExpandToFitHeight { get; set; }
	}

	/// <summary>Where an item sits in a grid-bag layout and how it fills its cells.</summary>
	public class GridBagConstraint : SubObjectBase
	{
		private RowColumnFill fill;

		public RowColumnFill Fill
		{
			get { return this.fill; }
			set
			{
				this.fill = value;
				this.NotifyPropChange( LayoutPropertyIds.Fill );
			}
		}

		public bool ShouldSerialize()
		{
			return this.fill != RowColumnFill.None;
		}

		public void Reset()
		{
			this.Fill = RowColumnFill.None;
		}
	}
}

namespace Infragistics.Win.Misc
{
	using Infragistics.Win.Layout;

	public enum ControlLayoutManagerPropertyIds
	{
		Orientation = 1, HorizontalGap, VerticalGap, Alignment, WrapItems, HorizontalAlignment, VerticalAlignment, ExpandToFitWidth,
		ExpandToFitHeight, ContainerControl
	}

	/// <summary>A control laid out by a layout manager, with its constraint.</summary>
	public class ControlLayoutItem : ILayoutItem
	{
		private readonly Control control;
		private Size preferredSize;

		public ControlLayoutItem( Control control )
		{
			this.control = control;
		}

		public Control Control { get { return this.control; } }
		public object Constraint { get; set; }
		public bool IsVisible { get { return this.control.Visible; } }
		public Size MinimumSize { get { return this.control.MinimumSize; } }
		public Size PreferredSize { get { return this.preferredSize.IsEmpty ? this.control.Size : this.preferredSize; } set { this.preferredSize = value; } }

		public bool ShouldSerializePreferredSize()
		{
			return !this.preferredSize.IsEmpty;
		}
	}

	/// <summary>Base of the components that lay out the child controls of a container control.</summary>
	public abstract class ControlLayoutManagerBase : Component, ILayoutContainer, ISupportInitialize
	{
		private readonly Hashtable items = new Hashtable();
		private LayoutManagerBase layoutManager;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private int initializing;

		protected ControlLayoutManagerBase()
		{
		}

		protected ControlLayoutManagerBase( IContainer container )
		{
			if ( container != null )
				container.Add( this );
		}

		public Control ContainerControl { get; set; }

		public bool IsInitializing { get { return this.initializing > 0; } }

		protected LayoutManagerBase LayoutManager
		{
			get
			{
				if ( this.layoutManager == null )
					this.layoutManager = this.CreateLayoutManager();
				return this.layoutManager;
			}
		}

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeHandler;
			}
		}

		public void BeginInit()
		{
			this.initializing++;
		}

		public void EndInit()
		{
			if ( this.initializing > 0 )
				this.initializing--;
		}

		protected abstract LayoutManagerBase CreateLayoutManager();

		protected virtual void InitializeConstraint( ControlLayoutItem cli )
		{
		}

		protected virtual void OnControlLayoutItemRemoved( ControlLayoutItem layoutItem )
		{
		}

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
		}

		protected ControlLayoutItem GetControlLayoutItem( Control control, bool create )
		{
			ControlLayoutItem item = (ControlLayoutItem)this.items[ control ];
			if ( item == null && create && control != null )
			{
				item = new ControlLayoutItem( control );
				this.items[ control ] = item;
				this.InitializeConstraint( item );
			}
			return item;
		}

		public bool IsValidControlContainer( Control control, bool throwException )
		{
			return control != null;
		}

		protected void NotifyPropChange( object propId )
		{
		}

		public void PerformLayout( bool forceLayout )
		{
			this.PerformLayout( forceLayout, false );
		}

		public void PerformLayout( bool forceLayout, bool synchronous )
		{
		}

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return this.ContainerControl == null ? Rectangle.Empty : this.ContainerControl.DisplayRectangle;
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			ControlLayoutItem cli = item as ControlLayoutItem;
			if ( cli != null )
				cli.Control.Bounds = rect;
		}
	}
}

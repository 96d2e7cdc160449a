// Stand-in for the missing core of the control library: the DataGridView column and cell bases the editor columns derive from. A column holds its editor and owner and copies its settings into clones; its cells show their values as text.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>A DataGridView cell edited by its column's editor.</summary>
	public class UltraDataGridViewCell : DataGridViewTextBoxCell
	{
		public bool EditorIsInEditMode
		{
			get
			{
				UltraColumnBase column = this.OwningColumn as UltraColumnBase;
				return column != null && column.Editor.IsInEditMode;
			}
		}
	}

	/// <summary>Base of the DataGridView columns whose cells an embeddable editor shows and edits.</summary>
	public abstract class UltraColumnBase : DataGridViewColumn
	{
		protected bool shouldEnterEditMode;
		protected EmbeddableEditorBase lastEditorInEditMode;
		private EmbeddableEditorBase editor;
		private ColumnOwner owner;
		private SubObjectPropChangeEventHandler subObjectPropChangeEventHandler;
		private readonly EventHandlerList events = new EventHandlerList();

		protected UltraColumnBase()
			: base( new UltraDataGridViewCell() )
		{
		}

		protected UltraColumnBase( IContainer container )
			: this()
		{
			if ( container != null )
				container.Add( this );
		}

		/// <summary>The editor of the column's cells, made and initialized on first use.</summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				if ( this.editor == null )
				{
					this.editor = this.CreateEditor();
					this.InitializeEditor();
				}
				return this.editor;
			}
		}

		protected internal ColumnOwner Owner
		{
			get
			{
				if ( this.owner == null )
					this.owner = this.CreateOwner();
				return this.owner;
			}
		}

		/// <summary>The handlers of the column's own events.</summary>
		protected EventHandlerList Events { get { return this.events; } }

		/// <summary>The element holding the cells' editor elements; the column stands for it.</summary>
		protected UltraColumnBase ControlUIElement { get { return this; } }

		protected bool ShouldEnterEditModeResolved { get { return this.shouldEnterEditMode; } }

		protected SubObjectPropChangeEventHandler SubObjectPropChangeEventHandler
		{
			get
			{
				if ( this.subObjectPropChangeEventHandler == null )
					this.subObjectPropChangeEventHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeEventHandler;
			}
		}

		protected abstract EmbeddableEditorBase CreateEditor();

		protected virtual ColumnOwner CreateOwner()
		{
			return new ColumnOwner( this );
		}

		protected virtual void InitializeEditor()
		{
		}

		/// <summary>Copies the source column's settings; clones are initialized from the column they are cloned from.</summary>
		protected virtual void InitializeFrom( UltraColumnBase source )
		{
		}

		public override object Clone()
		{
			UltraColumnBase clone = (UltraColumnBase)base.Clone();
			clone.InitializeFrom( this );
			return clone;
		}

		protected virtual DataGridViewColumnSortMode DefaultSortMode { get { return DataGridViewColumnSortMode.Automatic; } }

		protected internal virtual Type FormattedValueType { get { return typeof( string ); } }

		protected internal virtual bool KeyEntersEditMode( KeyEventArgs e )
		{
			return e.KeyCode == Keys.F2;
		}

		protected internal virtual bool IsInputKey( Keys keyData, bool dataGridViewWantsInputKey )
		{
			return dataGridViewWantsInputKey;
		}

		protected internal virtual void OnCellKeyDown( KeyEventArgs e, int rowIndex )
		{
		}

		protected internal virtual void OnCellMouseDown( DataGridViewCellMouseEventArgs e )
		{
		}

		protected internal virtual void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
		}

		protected internal virtual void ResolveAppearancePhase( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase )
		{
		}

		protected internal static bool ShouldSetAppearanceProp( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop )
		{
			return ( requestedProps & prop ) != 0 && !appearance.HasPropertyBeenSet( prop );
		}

		protected internal UIElement GetElementFromCell( UltraDataGridViewCell cell )
		{
			return null;
		}

		protected void ProcessMouseDown( UltraDataGridViewCell cell )
		{
		}

		protected void ProcessMouseUp( UltraDataGridViewCell cell )
		{
		}

		/// <summary>Repaints the column's cells after a setting changed.</summary>
		protected void SafeDirtyChildElements()
		{
			if ( this.DataGridView != null && this.Index >= 0 )
				this.DataGridView.InvalidateColumn( this.Index );
		}

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.SafeDirtyChildElements();
		}

		public enum AppearancePhase { Default, Control, Editor }

		/// <summary>The owner the column gives its editor: the column answers for its cells.</summary>
		protected internal class ColumnOwner : EmbeddableEditorOwnerBase
		{
			private readonly UltraColumnBase column;

			public ColumnOwner( UltraColumnBase column )
			{
				this.column = column;
			}

			public UltraColumnBase Column { get { return this.column; } }

			internal void RaiseKeyDown( KeyEventArgs e )
			{
			}
		}
	}

	/// <summary>Base of the text editor columns.</summary>
	public abstract class UltraTextEditorColumnBase : UltraColumnBase
	{
		protected UltraTextEditorColumnBase()
		{
		}

		protected UltraTextEditorColumnBase( IContainer container )
			: base( container )
		{
		}

		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			public ColumnOwner( UltraTextEditorColumnBase column )
				: base( column )
			{
			}
		}
	}

	/// <summary>A column whose cells pick from a value list; the stand-in edits the value as text.</summary>
	public class UltraComboEditorColumn : UltraColumnBase
	{
		private ValueList valueList;

		public UltraComboEditorColumn()
		{
		}

		public UltraComboEditorColumn( IContainer container )
			: base( container )
		{
		}

		public virtual ValueList ValueList
		{
			get
			{
				if ( this.valueList == null )
					this.valueList = new ValueList();
				return this.valueList;
			}
			set { this.valueList = value; }
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return new EditorWithText( this.Owner );
		}

		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new ColumnOwner( this );
		}

		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			public ColumnOwner( UltraComboEditorColumn column )
				: base( column )
			{
			}

			public override IValueList GetValueList( object ownerContext )
			{
				return ( (UltraComboEditorColumn)this.Column ).ValueList;
			}
		}
	}

	/// <summary>Base of the masked editor columns.</summary>
	public abstract class UltraMaskEditorColumnBase : UltraColumnBase
	{
		private char promptChar = '_';

		protected UltraMaskEditorColumnBase()
		{
		}

		protected UltraMaskEditorColumnBase( IContainer container )
			: base( container )
		{
		}

		public char PromptChar { get { return this.promptChar; } set { this.promptChar = value; } }

		protected internal virtual Type DefaultValueType { get { return typeof( string ); } }

		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			public ColumnOwner( UltraMaskEditorColumnBase column )
				: base( column )
			{
			}

			public override Type GetDataType( object ownerContext )
			{
				return ( (UltraMaskEditorColumnBase)this.Column ).DefaultValueType;
			}
		}
	}
}

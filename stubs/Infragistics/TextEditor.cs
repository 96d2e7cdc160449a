// Stand-in for the missing core of the control library: the text editor control base and owner, the picture box, trackbar element and calculator parts the editor pieces use, and the editors' event data.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>Base of the text editing controls: the editor the control edits with, its owner and main element.</summary>
	public abstract class TextEditorControlBase : UltraControlBase
	{
		protected ControlUIElementBase mainElement;
		protected bool bypassMouseHandlingValue;
		private EditorWithText controlEditor, providedEditor;
		private EmbeddableEditorOwnerBase owner;
		private AppearanceBase appearance;

		public bool AlwaysInEditMode { get; set; }
		public bool BypassMouseHandling { get { return this.bypassMouseHandlingValue; } }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

		public EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get { return this.DisplayStyle == EmbeddableElementDisplayStyle.Default ? EmbeddableElementDisplayStyle.Standard : this.DisplayStyle; }
		}

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.appearance = AppearanceBase.Link( null, new Infragistics.Win.Appearance(), this.SubObjectPropChangeHandler );
				return this.appearance;
			}
		}

		/// <summary>The editor the control edits its own value with.</summary>
		public EditorWithText ControlEditor
		{
			get
			{
				if ( this.controlEditor == null )
					this.controlEditor = this.CreateEditorWithText();
				return this.controlEditor;
			}
		}

		internal EmbeddableEditorBase InternalEditor { get { return this.ControlEditor; } }

		/// <summary>The editor the control hands to others, made on first use.</summary>
		internal EditorWithText ProvidedEditor
		{
			get
			{
				if ( this.providedEditor == null )
					this.providedEditor = this.CreateEditorWithText( this.Owner );
				return this.providedEditor;
			}
		}

		internal bool HasExternalEditor { get { return this.providedEditor != null; } }

		public EmbeddableEditorOwnerBase Owner
		{
			get
			{
				if ( this.owner == null )
					this.owner = this.CreateOwner();
				return this.owner;
			}
		}

		protected abstract EditorWithText CreateEditorWithText();

		protected abstract EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner );

		protected abstract EmbeddableEditorOwnerBase CreateOwner();

		internal virtual bool GetAcceptsTab()
		{
			return false;
		}

		protected internal virtual bool IsMultiline { get { return false; } }

		protected internal virtual int SpellCheckerErrorMarkerHeight { get { return 0; } }

		protected internal virtual void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>Resolves the control's appearance: its own appearance, then its control defaults.</summary>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveControlAppearance( ref appData, ref requestedProps );
		}

		protected void MergeAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.appearance != null )
				this.appearance.MergeData( ref appData, ref requestedProps );
		}

		/// <summary>Sizes a single-line editor to its font; false when the control does not size itself.</summary>
		protected bool AutoSizeControl()
		{
			if ( !this.AutoSize || this.IsMultiline )
				return false;
			this.Height = this.Font.Height + 7 + this.SpellCheckerErrorMarkerHeight;
			return true;
		}

		internal bool InternalIsInputKey( Keys keyData )
		{
			return this.IsInputKey( keyData );
		}

		internal void HookIntoEditorMouseEvents( EmbeddableUIElementBase element )
		{
		}

		internal static Form GetParentForm( Control control )
		{
			return control == null ? null : control.FindForm();
		}
	}

	/// <summary>The owner a text editor control gives its editor.</summary>
	public abstract class TextEditorControlOwnerBase : EmbeddableEditorOwnerBase
	{
		private readonly Control control;

		protected TextEditorControlOwnerBase( Control control )
		{
			this.control = control;
		}

		protected bool DesignMode { get { return this.control != null && this.control.Site != null && this.control.Site.DesignMode; } }
	}

	/// <summary>The component role of the editor controls.</summary>
	public class WinEditorsControlRole : UltraControlRole
	{
		private readonly StyleUtils.ComponentType componentType;

		internal WinEditorsControlRole( UltraControlBase control, StyleUtils.ComponentType componentType )
			: base( control, componentType.ToString() )
		{
			this.componentType = componentType;
		}

		internal StyleUtils.ComponentType ComponentType { get { return this.componentType; } }
	}

	/// <summary>A picture box: it shows its image through an image renderer.</summary>
	public class UltraPictureBox : UltraControlBase
	{
		private EmbeddableImageRenderer imageRenderer;
		private EmbeddableEditorOwnerBase editorOwner;

		public EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{
				if ( this.editorOwner == null )
					this.editorOwner = new PictureBoxOwner();
				return this.editorOwner;
			}
		}

		public EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if ( this.imageRenderer == null )
					this.imageRenderer = new EmbeddableImageRenderer( this.EditorOwner );
				return this.imageRenderer;
			}
		}

		private class PictureBoxOwner : EmbeddableEditorOwnerBase
		{
		}
	}

	/// <summary>A trackbar editor.</summary>
	public class TrackBarEditor : EmbeddableEditorBase
	{
		public TrackBarEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public Orientation Orientation { get; set; }
		public TrackBarViewStyle ViewStyle { get; set; }
		public TrackBarViewStyle ViewStyleResolved { get { return this.ViewStyle == TrackBarViewStyle.Default ? TrackBarViewStyle.Standard : this.ViewStyle; } }
	}

	/// <summary>The element of a trackbar editor: its track, and the thumb moved by a press on the track.</summary>
	public class TrackBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		private readonly TrackBarEditor editor;

		public TrackBarEmbeddableUIElement( UIElement parent, TrackBarEditor editor )
			: base( parent )
		{
			this.editor = editor;
		}

		public TrackBarEditor TrackBarEditor { get { return this.editor; } }
		public Rectangle TrackRect { get; set; }

		internal void OnTrackMouseDown( Point location )
		{
		}

		internal void ResolveTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role )
		{
			if ( role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}
	}

	public class EditorButtonEventArgs : EventArgs { }
	public class BeforeEditorButtonDropDownEventArgs : CancelEventArgs { }
	public class CancelableEditorButtonEventArgs : CancelEventArgs { }
	public class BeforeCheckStateChangedEventArgs : CancelEventArgs { }
	public class InitializeCheckStateEventArgs : EventArgs { }
	public class SpinButtonClickEventArgs : EventArgs { }
	public class TimeSpanEditorValidationErrorEventArgs : EventArgs { }
}

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>A calculator button.</summary>
	public class CalculatorButton
	{
	}

	/// <summary>A calculator, with the events of its buttons and calculations.</summary>
	public class UltraCalculator : UltraControlBase
	{
		private readonly UltraCalculatorDropDown dropDown;

		public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate;
		public event BeforeCalculatePendingEventHandler BeforeCalculatePending;
		public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail;
		public event EventHandler AfterCalculateImmediate;
		public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed;
		public event EventHandler AfterCalculatePending;
		public event EventHandler AfterActionButtonPressed;
		public event EventHandler AfterCalculationComplete;
		public event BeforeButtonClickedEventHandler BeforeButtonClicked;
		public event CalculatorButtonEventHandler AfterButtonClicked;

		public UltraCalculator( UltraCalculatorDropDown dropDown )
		{
			this.dropDown = dropDown;
		}

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
	}

	/// <summary>The drop-down calculator component whose calculator a host shows.</summary>
	public class UltraCalculatorDropDown : Component
	{
		public DefaultableBoolean UseOsThemes { get; set; }

		internal void OnAfterActionButtonPressed( object sender, EventArgs e ) { }
		internal void OnAfterCalculateImmediate( object sender, EventArgs e ) { }
		internal void OnAfterCalculatePending( object sender, EventArgs e ) { }
		internal void OnAfterCalculationComplete( object sender, EventArgs e ) { }
		internal void OnBeforeActionButtonPressed( object sender, OnCalculateImmediateEventArgs e ) { }
		internal void OnBeforeButtonClicked( object sender, OnBeforeButtonClickedEventArgs e ) { }
		internal void OnBeforeCalculateImmediate( object sender, OnCalculateImmediateEventArgs e ) { }
		internal void OnBeforeCalculatePending( object sender, OnCalculatePendingEventArgs e ) { }
		internal void OnDefaultCalculationFail( OnDefaultCalculationFailEventArgs e ) { }
		internal void OnAfterButtonClicked( CalculatorButtonEventArgs e ) { }
	}

	/// <summary>The editor that drops the calculator down and closes it up.</summary>
	public class CalcDropDownEditor : EmbeddableEditorBase
	{
		public CalcDropDownEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public void CloseUp()
		{
			this.ExitEditMode();
		}
	}
}

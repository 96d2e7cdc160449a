/*
 * Exposes an editor-based control to UI Automation by forwarding its provider calls to a provider
 * that the editor creates. That provider is built on first use by passing this object twice, the
 * editor owner, and the control as owner context, and is then reused. The control reports the
 * editor's provider as its single child.
 */
using System;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Drawing;
using Infragistics.Win.Editors;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation.Stubs
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class EditorControlUIAProviderStub : UltraControlBase.UltraControlUIAProviderStub
	{
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase editorOwner;
		private object editorOwnerContext;

		private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorUIAProviderStub;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:EditorControlUIAProviderStub"/> class.
		/// </summary>
		protected EditorControlUIAProviderStub( UltraControlBase ultraControl, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner ) : base( ultraControl )
		{
			// Both checks run before any provider exists, so the lazy property can use editor and
			// editorOwner without null checks.
			if ( editor == null ) throw new ArgumentNullException( "editor" );
			if ( editorOwner == null ) throw new ArgumentNullException( "editorOwner" );

			this.editor = editor;
			this.editorOwner = editorOwner;

			this.editorOwnerContext = this.UltraControl;
		}

		private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
		{
			get
			{
				// If creation returns null, the field stays null and the next access calls
				// CreateUIAutomationProvider again.
				if ( this.editorUIAProviderStub == null )
					this.editorUIAProviderStub = this.editor.CreateUIAutomationProvider( this, this, this.editorOwner, this.editorOwnerContext );

				return this.editorUIAProviderStub;
			}
		}

		public override IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
		{
			return this.EditorUIAProviderStub.ElementProviderFromPoint( clientPoint );
		}

		public override ControlType GetControlType()
		{
			return this.EditorUIAProviderStub.GetControlType();
		}

		public override IRawElementProviderFragment GetFirstChild()
		{
			// First and last child return the same provider, so it is the control's only child.
			return this.EditorUIAProviderStub.Provider;
		}

		public override IRawElementProviderFragment GetLastChild()
		{
			return this.EditorUIAProviderStub.Provider;
		}

		public override bool GetIsPassword()
		{
			return this.EditorUIAProviderStub.GetIsPassword( );
		}

		public override object GetPatternProvider( AutomationPatternIds patternId )
		{
			return this.EditorUIAProviderStub.GetPatternProvider( patternId );
		}
	}
}

// Stand-in for the missing core of the control library: the UI Automation provider stubs of controls and editors. Windows only: Mono has no UI Automation assemblies, and nothing on a job's path creates these.
using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation.Stubs
{
	/// <summary>Stands for one UI Automation fragment: the object it describes, and its parent.</summary>
	public abstract class FragmentUIAProviderStub
	{
		private readonly object context;

		protected FragmentUIAProviderStub( object context )
		{
			this.context = context;
		}

		public object Context { get { return this.context; } }

		/// <summary>The provider UI Automation talks to; the stand-in makes none.</summary>
		public virtual IRawElementProviderFragment Provider { get { return null; } }

		protected internal virtual FragmentUIAProviderStub GetParentStub()
		{
			return null;
		}

		public virtual IRawElementProviderFragment GetParent()
		{
			FragmentUIAProviderStub parent = this.GetParentStub();
			return parent == null ? null : parent.Provider;
		}
	}
}

namespace Infragistics.Win
{
	public abstract partial class UltraControlBase
	{
		/// <summary>The UI Automation stub of a control.</summary>
		public abstract class UltraControlUIAProviderStub : FragmentUIAProviderStub
		{
			protected UltraControlUIAProviderStub( UltraControlBase ultraControl )
				: base( ultraControl )
			{
			}

			public UltraControlBase UltraControl { get { return (UltraControlBase)this.Context; } }

			public virtual ControlType GetControlType() { return ControlType.Custom; }
			public virtual IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint ) { return null; }
			public virtual IRawElementProviderFragment GetFirstChild() { return null; }
			public virtual IRawElementProviderFragment GetLastChild() { return null; }
			public virtual bool GetIsPassword() { return false; }
			public virtual object GetPatternProvider( AutomationPatternIds patternId ) { return null; }
		}
	}

	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>The UI Automation stub of an editor shown for an owner.</summary>
		public class EmbeddableEditorUIAProviderStub : FragmentUIAProviderStub
		{
			private readonly FragmentUIAProviderStub parentStub;

			public EmbeddableEditorUIAProviderStub( FragmentUIAProviderStub parentStub, object ownerContext )
				: base( ownerContext )
			{
				this.parentStub = parentStub;
			}

			protected internal override FragmentUIAProviderStub GetParentStub() { return this.parentStub; }

			public virtual ControlType GetControlType() { return ControlType.Edit; }
			public virtual IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint ) { return this.Provider; }
			public virtual bool GetIsPassword() { return false; }
			public virtual object GetPatternProvider( AutomationPatternIds patternId ) { return null; }
		}

		public virtual EmbeddableEditorUIAProviderStub CreateUIAutomationProvider( FragmentUIAProviderStub parentStub, object context,
			EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EmbeddableEditorUIAProviderStub( parentStub, ownerContext );
		}
	}
}

#region Imports

using System;
using System.Windows.Forms;
using Infragistics.Win.Accessibility;
using System.Security.Permissions;
using System.ComponentModel;

using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion //Imports

namespace Infragistics.Win
{
	/// <summary>
	/// Provides event and property management for controls that derive from UltraControlManagerBase.
	/// </summary>
	/// <remarks>UltraControlManagerBase allows the user to create derived controls that can provide support
	/// for complex user interface scenarios (providing access to the Infragistics UI object model and allowing
	/// the user to provide multiple child controls).</remarks>
	[Designer("Infragistics.Win.Design.UltraComponentManagerDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[ComVisible(true)]
	public abstract class UltraComponentControlManagerBase : UltraStylableComponent, IUltraControl
	{
		#region Member Variables

		/// <summary>
		/// Sentinel meaning "not yet resolved" for the cached resolved values. It must differ from
		/// every DefaultableBoolean value cast to byte. When a cache holds this value, the next
		/// read of UseFlatModeResolved or UseOsThemesResolved recomputes it.
		/// </summary>
		private const byte ResolvedValueUnset = 255;

		private IUIElementDrawFilter drawFilter;
		private IUIElementCursorFilter cursorFilter;
		private IUIElementCreationFilter creationFilter;
		private DefaultableBoolean useOsThemes;
		private DefaultableBoolean useFlatMode;
		private bool updating;

		private byte useOsThemesResolved = ResolvedValueUnset;
		private byte useFlatModeResolved = ResolvedValueUnset;

		private bool alphaBlendEnabled = true;

		private bool visible = true;

		private System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursors.Default;

		private bool enabled = true;

		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraComponentControlManagerBase"/> class.
		/// </summary>
		protected UltraComponentControlManagerBase()
		{
		}
		#endregion Constructor

		#region Events

		#region MouseEnterElement Event

		/// <summary>
		/// Event raised when the mouse moves into an element whose EnableInBackground is set to true.
		/// </summary>
		/// <remarks>
		/// Use this event to implement 'Hot Tracking' which highlights elements when the user positions the
		/// mouse over them.
		/// </remarks>
        [LocalizedDescriptionAttribute("LD_UltraComponentControlManagerBase_E_MouseEnterElement")]
        [LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseEnterElement 
		{
			add 
			{				
				Events.AddHandler( EVENT_MOUSEENTERELEMENT, value );
			}
			remove 
			{
				Events.RemoveHandler( EVENT_MOUSEENTERELEMENT, value );
			}
		}

		/// <summary>
		/// Invoked when the mouse moves into an element whose <see cref="UIElement.EnableInBackground"/> property is set to true.
		/// </summary>
		/// <param name="e">A <see cref="UIElementEventArgs"/> that contains information about the event.</param>
		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			// Handlers are kept in the component's Events list under a static key, so no field
			// exists per event. When nothing is subscribed, the lookup returns null and no handler
			// is called.
			UIElementEventHandler handler = (UIElementEventHandler)Events[EVENT_MOUSEENTERELEMENT];

			if (null != handler)
				handler(this, e);
		}

		#endregion // MouseEnterElement Event

		#region MouseLeaveElement Event

		/// <summary>
		/// Event raised when the mouse moves out of an element.
		/// </summary>
        [LocalizedDescriptionAttribute("LD_UltraComponentControlManagerBase_E_MouseLeaveElement")]
		[LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseLeaveElement
		{
			add
			{
				this.Events.AddHandler(EVENT_MOUSELEAVEELEMENT, value);
			}

			remove
			{
				this.Events.RemoveHandler(EVENT_MOUSELEAVEELEMENT, value);
			}
		}

        /// <summary>
        /// Called when the element that the mouse hovered over loses the mouse.
        /// </summary>
        /// <param name="e">The event arguments</param>
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
        {
            UIElementEventHandler handler = (UIElementEventHandler)this.Events[EVENT_MOUSELEAVEELEMENT];

            if (null != handler)
                handler(this, e);
        }
        #endregion // MouseLeaveElement Event
		#endregion // Events

		#region Methods

		#region BeginUpdate

		/// <summary>
		/// Stops repainting of the control until EndUpdate() is called
		/// </summary>
		public virtual void BeginUpdate()
		{
			// Nothing here counts nested calls. A single EndUpdate resumes painting however many
			// times BeginUpdate was called.
			this.updating = true;
		} 

		#endregion // BeginUpdate

		#region EndUpdate

		/// <summary>
		/// Resumes painting the control after painting is suspended by using the <see cref="UltraComponentControlManagerBase.BeginUpdate"/> method.
		/// Equivalent to EndUpdate(true).
		/// </summary>
		/// <seealso cref="UltraComponentControlManagerBase.EndUpdate(bool)"/>
		/// <seealso cref="UltraComponentControlManagerBase.BeginUpdate"/>
		public void EndUpdate()
		{
			this.EndUpdate(true);
		}

		/// <summary>
		/// Same as <see cref="UltraComponentControlManagerBase.EndUpdate()"/> except 
		/// you have control over invalidation.
		/// </summary>
		/// <param name="invalidate">If true and if it was previously true, 
		/// updating of the control will
		/// be resumed and the control repainted.</param>
		/// <seealso cref="UltraComponentControlManagerBase.EndUpdate()"/>
		virtual public void EndUpdate( bool invalidate )
		{
			// even though updating will be set to false eventually, we don't want the
			// InvalidateControls to get into an infinite loop if the control(s) call 
			// BeginUpdate from GetElementsToInvalidate (which they shouldn't)
			//
			this.updating = false;

			// With invalidate false, updating still ends, but nothing is repainted until the next
			// invalidation from elsewhere.
			if ( invalidate )
				this.InvalidateControls();
		}
		#endregion // EndUpdate

		#region InvalidateControls
		/// <summary>
		/// When implemented by a derived class should invalid the controls.
		/// </summary>
		protected abstract void InvalidateControls();

		#endregion //InvalidateControls

		#region DirtyChildElements
		/// <summary>
		/// When implemented by a derived class should dirty the child elements.
		/// </summary>
		protected abstract void DirtyChildElements();

		#endregion //DirtyChildElements

		#region ChangeControlsVisibleState
		/// <summary>
		/// When implemented by a derived class should change the visible state of the associatd control(s).
		/// </summary>
		protected abstract void ChangeControlsVisibleState();

		#endregion //ChangeControlsVisibleState

		#region ChangeControlsEnabledState
		/// <summary>
		/// When implemented by a derived class should change the enabled state of the associatd control(s).
		/// </summary>
		protected abstract void ChangeControlsEnabledState();

		#endregion //ChangeControlsEnabledState

		#region GetSelectionManager

		/// <summary>
		/// Returns the selection manager associated with the control.
		/// </summary>
		protected virtual ISelectionManager GetSelectionManager()
		{
			// Derived classes that implement ISelectionManager themselves get it returned without
			// overriding this method. Otherwise there is no selection manager.
			if (this is ISelectionManager)
				return (ISelectionManager)this;
			else
				return null;
		}
		#endregion GetSelectionManager

		#region ManagedControlInitialized
		/// <summary>
		/// Called by managed controls after they initialize all their needed components.
		/// </summary>
		/// <param name="control">Control that is being initialized..</param>
		protected internal virtual void ManagedControlInitialized(System.Windows.Forms.Control control)
		{
		}

		#endregion // ManagedControlInitialized

		#region OnAppStyleChanged
		/// <summary>
		/// App styling can change the role's UseFlatMode and UseOsThemes without touching the local
		/// properties. Both caches must be reset before repainting, or InvalidateControls would
		/// draw with the stale resolved values.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			// clear cached values
			this.useFlatModeResolved = ResolvedValueUnset;
			this.useOsThemesResolved = ResolvedValueUnset;

			this.InvalidateControls();
		}
		#endregion //OnAppStyleChanged

		#endregion // Methods

		#region Properties

		#region IsUpdating

		/// <summary>
		/// Read only property indicating the control is painted by using the <see cref="UltraComponentControlManagerBase.BeginUpdate"/> method.
		/// </summary>
		/// <seealso cref="UltraComponentControlManagerBase.EndUpdate()"/>
		/// <seealso cref="UltraComponentControlManagerBase.BeginUpdate"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsUpdating
		{
			get
			{
				return this.updating;
			}
		}

		#endregion //UpdatingProp

		#region FlatMode
        /// <summary>
        /// Gets or sets whether the control uses flat mode.
        /// </summary>
        [LocalizedDescription("LD_UltraComponentControlManagerBase_P_FlatMode")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("The 'FlatMode' property has been deprecated to support application styling. Use the 'UseFlatMode' property instead.")]
        [Browsable(false)]
        public bool FlatMode
		{
			get
			{
				// This reads the unresolved field, so Default reports false. That matches
				// UseFlatModeResolved's fallback of False when no role overrides it.
				return this.useFlatMode == DefaultableBoolean.True;
			}
			set
			{
				this.UseFlatMode = value ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}
		#endregion //FlatMode

		#region Try Adding Support For Themes

		#region SupportThemes
		
        /// <summary>
        /// Gets or sets whether the OS provides theme support.
        /// </summary>
        [LocalizedDescription("LD_UltraControlBase_P_SupportThemes")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("The 'SupportThemes' property has been deprecated to support application styling. Use the 'UseOsThemes' property instead.")]
        [Browsable(false)]
        public bool SupportThemes
		{
			get
			{
				// This reads the unresolved property. Default counts as true here, which matches
				// UseOsThemesResolved's fallback of True, so an untouched control reports
				// SupportThemes == true.
				return this.UseOsThemes != DefaultableBoolean.False;
			}
			set
			{
				this.UseOsThemes = value ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}
		#endregion //SupportThemes

		#endregion //Try Adding Support For Themes

		#region Cursor
		/// <summary>
		/// The cursor to be displayed when the mouse hovers over the control.
		/// </summary>
        [LocalizedDescription("LD_UltraComponentControlManagerBase_P_Cursor")]
		[LocalizedCategory("LC_Appearance")]
		public System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return this.cursor;
			}
			set
			{
				// Any cursor, including null, is stored without notification or invalidation. It
				// is returned through IUltraControl.DefaultCursor.
				this.cursor = value;
			}
		}

		/// <summary>
		/// Returns true if the Cursor property is not set to the default.
		/// </summary>
		protected bool ShouldSerializeCursor()
		{
			// This is a reference comparison against Cursors.Default, so only that exact instance
			// counts as the default.
			return this.cursor != System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Rests the Cursor property to the default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCursor()
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		#endregion // Cursor

		#region AlphaBlendEnabled

        /// <summary>
        /// Gets or sets the value indicating whether AlphaBlending is enabled for images drawn with transparency.
        /// </summary>
		[Obsolete("The 'AlphaBlendEnabled' property has been deprecated. The 'AlphaBlendMode' property should be used instead.")] 
		[ DefaultValue( true ) ]
        [LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendEnabled")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public virtual bool AlphaBlendEnabled
		{
			get
			{
				return this.alphaBlendEnabled;
			}
			set
			{
				if ( this.alphaBlendEnabled != value )
				{
					this.alphaBlendEnabled = value;

					// This keeps AlphaBlendMode in step with the deprecated boolean: true maps to
					// Optimized and false to Disabled. The reverse isn't done; setting
					// AlphaBlendMode doesn't update alphaBlendEnabled.
					if (value)
						this.alphaBlendMode = AlphaBlendMode.Optimized;
					else
						this.alphaBlendMode = AlphaBlendMode.Disabled;

					this.InvalidateControls( );
					this.NotifyPropChange( UltraControlPropIds.AlphaBlendEnabled );
				}
			}
		}
		#endregion // AlphaBlendEnabled

		#region AlphaBlendMode

		/// <summary>
		/// Gets or sets the mode in which alpha blending is applied
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <see cref="Infragistics.Win.AlphaBlendMode"/> .
		/// </para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendMode")]
		[DefaultValue(AlphaBlendMode.Optimized)]
		public AlphaBlendMode AlphaBlendMode
		{																		
			get
			{
				return this.alphaBlendMode;
			}

			set
			{
				// Returning early on an unchanged value avoids a redundant repaint and prop change
				// notification.
				if ( this.alphaBlendMode == value )
					return;

				this.alphaBlendMode = value;		
			
				this.InvalidateControls();

				this.NotifyPropChange( UltraControlPropIds.AlphaBlendMode );
			}
		}
		#endregion // AlphaBlendMode

		#region Visible

		/// <summary>
		/// Returns or sets whether the object is visible.
		/// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_UltraComponentControlManagerBase_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		public virtual bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (value == this.visible)
					return;

				this.visible = value;

				// The field is updated before ChangeControlsVisibleState, because derived classes
				// read Visible to apply the new state to their controls.
				this.ChangeControlsVisibleState();

				this.NotifyPropChange(UltraComponentPropIds.Visible);

			}
		}
		#endregion // Visible

		#region Enabled

		/// <summary>
		/// Returns or sets whether the control is enabled. Additionally modifies
		/// the appearance of the control based on the value assigned.
		/// </summary>
        [LocalizedDescription("LD_UltraComponentControlManagerBase_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set 
			{
				if (value == this.enabled)
					return;

				this.enabled = value;

				// As with Visible, the field is set first so ChangeControlsEnabledState sees the
				// new value.
				this.ChangeControlsEnabledState();

				this.NotifyPropChange( UltraComponentPropIds.Enabled );
			}
		}
		#endregion // Enabled

		#region TextRenderingMode

		TextRenderingMode textRenderingMode = TextRenderingMode.Default;

		/// <summary>
		/// Returns or sets the text rendering mode used by the grid.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_TextRenderingMode")]
		[DefaultValue(TextRenderingMode.Default)]
		public TextRenderingMode TextRenderingMode
		{
			get
			{
				return this.textRenderingMode;
			}
			set
			{
				if ( this.textRenderingMode != value )
				{
					// The check only runs on an actual change. An undefined value cast to the enum
					// is rejected before it is stored, so the field always holds a defined member.
					// No invalidation is done here; repainting is left to whoever handles the prop
					// change notification.
					if ( !Enum.IsDefined( typeof( TextRenderingMode ), value ) )
						throw new InvalidEnumArgumentException( "TextRenderingMode", (int)value, typeof( TextRenderingMode ) );

					this.textRenderingMode = value;					
					this.NotifyPropChange( UltraControlPropIds.TextRenderingMode );
				}
			}
		}
		#endregion // TextRenderingMode

		#region DrawFilter

		/// <summary>
		/// Used to supply an instance implementing the IUIElementDrawFilter interface.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;
			}
			set
			{
				if ( value != this.drawFilter )
				{
					this.drawFilter = value;
					// Elements are repainted so the new filter, or the removal of the old one,
					// takes effect at once. Null is accepted and clears the filter.
					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.DrawFilter );
				}
			}
		}
		#endregion // DrawFilter

		#region CreationFilter

		/// <summary>
		/// Used to supply an instance implementing the <see cref="IUIElementCreationFilter"/> interface.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}
			set
			{
				if ( value != this.creationFilter )
				{
					this.creationFilter = value;
					// A new creation filter only applies when elements are next created or
					// positioned, so the controls are invalidated to trigger that.
					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.CreationFilter );
				}
			}
		}
		#endregion // CreationFilter

		#region CursorFilter

		/// <summary>
		/// Used to supply an instance implementing the IUIElementCursorFilter interface.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCursorFilter CursorFilter
		{
			get
			{
				return this.cursorFilter;
			}
			set
			{
				if ( value != this.cursorFilter )
				{
					this.cursorFilter = value;
					// Unlike the draw and creation filters, this doesn't invalidate the controls.
					// A cursor filter affects only the cursor chosen on mouse movement, not what
					// is drawn.
					this.NotifyPropChange( UltraControlPropIds.CursorFilter );
				}
			}
		}
		#endregion // CursorFilter

		#region UseFlatMode

        /// <summary>
        /// Gets or sets whether the control uses flat mode.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_P_UseFlatMode")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode
		{
			get
			{
				return this.useFlatMode;
			}
			set
			{
				if (value != this.useFlatMode)
				{
					// Validation only runs when the value differs from the current one. Assigning
					// an invalid value that equals the stored one is a no-op rather than an error.
					Utilities.VerifyEnumIsValid(value, "UseFlatMode");

					this.useFlatMode = value;
					// The cache is reset before DirtyChildElements so that elements rebuilt from
					// it read the new value. Child elements are dirtied rather than only
					// invalidated, presumably because flat mode affects element layout and not
					// just painting.
					this.useFlatModeResolved = ResolvedValueUnset;
					this.DirtyChildElements();
					this.NotifyPropChange( UltraControlPropIds.UseFlatMode );
					// FlatMode is the deprecated alias over the same field. Both property ids are
					// raised so listeners on either name see the change.
					this.NotifyPropChange( UltraControlPropIds.FlatMode );
				}
			}
		}

		#endregion // UseFlatMode

		#region UseFlatModeResolved

		/// <summary>
		/// Indicates if we are using flat mode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseFlatModeResolved
		{
			get
			{
				// The cache is cleared by the UseFlatMode setter and by OnAppStyleChanged. A role
				// change that doesn't go through either of those leaves a stale value here.
				if (ResolvedValueUnset == this.useFlatModeResolved)
				{
					ComponentRole role = this.ComponentRole;

					// The result is cached as a byte so the ResolvedValueUnset sentinel can live
					// in the same field. The role's resolution order decides whether the role's
					// UseFlatMode or this.useFlatMode wins. If both resolve to Default, the
					// fallback is False, so flat mode is off unless something asks for it.
					this.useFlatModeResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
						role != null ? role.ResolutionOrder : ResolutionOrder.Default,
						role != null ? role.UseFlatMode : DefaultableBoolean.Default,
						this.useFlatMode,
						DefaultableBoolean.Default,
						DefaultableBoolean.False);
				}

				return this.useFlatModeResolved == (byte)DefaultableBoolean.True;
			}
		}

		#endregion // UseFlatModeResolved

		#region UseOsThemes

        /// <summary>
        /// Gets or sets whether the control uses the themes provided by the OS.
        /// </summary>
		[LocalizedDescription("LD_UltraControlBase_P_UseOsThemes")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean UseOsThemes
		{
			get
			{
				return this.useOsThemes;
			}
			set
			{
				if ( value != this.useOsThemes )
				{
					// As with UseFlatMode, validation is skipped when the value is unchanged.
					Utilities.VerifyEnumIsValid( value, "UseOsThemes" );

					this.useOsThemes = value;
					this.useOsThemesResolved = ResolvedValueUnset;
					this.InvalidateControls( );
					this.NotifyPropChange( UltraControlPropIds.UseOsThemes );
					// SupportThemes is the deprecated alias over UseOsThemes. Both ids are raised
					// so listeners on either name are notified.
					this.NotifyPropChange( UltraControlPropIds.SupportThemes );
				}
			}
		}

		#endregion // UseOsThemes

		#region UseOsThemesResolved

		/// <summary>
		/// Indicates if we are using themes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseOsThemesResolved
		{
			get
			{
				if (ResolvedValueUnset == this.useOsThemesResolved)
				{
					ComponentRole role = this.ComponentRole;

					// This is the same pattern as UseFlatModeResolved, but the final fallback is
					// True. OS themes are on unless the role or the property turns them off.
					this.useOsThemesResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
						role != null ? role.ResolutionOrder : ResolutionOrder.Default,
						role != null ? role.UseOsThemes : DefaultableBoolean.Default,
						this.useOsThemes,
						DefaultableBoolean.Default,
						DefaultableBoolean.True);
				}

				return this.useOsThemesResolved == (byte)DefaultableBoolean.True;
			}
		}

		#endregion // UseOsThemesResolved

		#region IUIElementDrawFilter interface implmentation

		IUIElementDrawFilter IUltraControl.DrawFilter { get { return this.DrawFilter; } }

		#endregion // IUIElementDrawFilter interface implmentation

		#region IUIElementCreationFilter interface implmentation

		/// <summary>
		/// Exposes the object used as an UIElementCreationFilter
		/// </summary>
		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get
			{
				return this.CreationFilter;
			}
		}

		#endregion // IUIElementCreationFilter interface implmentation

		#region IUltraControl interface implementation

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get
			{
				return this.CursorFilter;
			}
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get
			{
				return this.GetSelectionManager();
			}
		}

		bool IUltraControl.IsFlatMode
		{
			get
			{
				// Consumers see the resolved value, which takes role and app styling into account,
				// rather than the raw UseFlatMode setting.
				return this.UseFlatModeResolved;
			}
		}

		bool IUltraControl.SupportThemes
		{
			get
			{
				// Consumers see the resolved value, where Default means themes on.
				return this.UseOsThemesResolved;
			}
		}

		Cursor IUltraControl.DefaultCursor
		{
			get
			{
				return this.Cursor;
			}
		}

		void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
		{
			this.OnMouseEnterElement(e);
		}

		void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
		{
			this.OnMouseLeaveElement(e);
		}

		/// <summary>
		/// Returns the resolved role (if any) applied to the usc.
		/// </summary>		
		ComponentRole IUltraControl.ComponentRole { get { return this.ComponentRole; } }

		#endregion // IUltraControl interface implementation

		#endregion // Properties

		#region Constants

		/// <summary>
		/// These are unique reference-identity keys for the Events handler list. They must stay
		/// distinct objects, or the two events would share handlers.
		/// </summary>
		static readonly object EVENT_MOUSEENTERELEMENT = new object();
		static readonly object EVENT_MOUSELEAVEELEMENT = new object();

		#endregion // Constants
	}
}

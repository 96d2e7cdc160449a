using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;			// UltraLicense
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolTip;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A class that represents a text box that's integrated into Ultra's UI element model.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraTextEditor"/> offers built-in spell-checking support and allows you to specify a spell-checker by setting the <see cref="SpellChecker"/> property.</p>
	/// </remarks>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultProperty("Text")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraTextEditorDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraTextEditor.png")]
	[AssemblyRef("UltraTextEditor")]
	[LocalizedDescription("LD_UltraTextEditor")]
	[DefaultBindingProperty("Value")]
	[DefaultEvent("ValueChanged")]
	[ComVisible(true)]
	public class UltraTextEditor : TextEditorControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{

        // Defaults for scrollbars and acceptstab.
        //
        private const UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;
        private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
        private const bool defaultAcceptsTab = false;
        private const bool defaultAcceptsReturn = false;
		private const bool defaultAutoSize = true;
		private const CharacterCasing defaultCharacterCasing = CharacterCasing.Normal;
		private const bool defaultHideSelection = true;
		private const int defaultMaxLength = 32767;
		private const bool defaultMultiline = false;
		internal const char defaultPasswordChar = '\0';
		private const bool defaultReadOnly = false;
		private const ScrollBars defaultScrollbars = ScrollBars.None;
		private const bool defaultWordWrap = true;
		private const bool defaultAlwaysInEditMode = false;
		private const bool defaultNullable = false;

        private UltraLicense license;
        private EditorWithTextOwner		embeddableOwner;
        private ScrollBars				scrollBars;
        private bool autoSize = true;
        private bool multiline;
        private char passwordChar;
        private bool wordWrap = true;
        private Color transparentColor = Color.Transparent;
        private IUltraSpellChecker spellChecker;

        private EditorWithText editor;
		private EditorWithText editorCopy;	

		/// <summary>
		/// Returns an object that can be used to retrieve the control's user interface element.
		/// </summary>
		[Browsable(false)]
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTextEditorUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as UltraTextEditorUIElement;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditor"/> class.
		/// </summary>
		public UltraTextEditor()
		{
            try
            {
                // A missing license file is tolerated and leaves the license null; any other
                // validation failure still propagates out of the constructor.
                this.license = LicenseManager.Validate(typeof(UltraTextEditor), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

			// The UI element is created before the owner because the owner reads ControlEditor,
			// which is reached through this control.
			this.mainElement = new UltraTextEditorUIElement(this);
            this.embeddableOwner = new EditorWithTextOwner(this);
		}

        /// <summary>
        /// Returns a reference to a <see cref="UltraTextEditorUIElement"/>.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                return (UltraTextEditorUIElement)this.mainElement;
            }
        }


        #region PasswordChar

		/// <summary>
		/// Specifies whether controls should display the specified character instead of the text's own characters.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets the character that is to appear in place of text within the control.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_PasswordChar")]
		public virtual char PasswordChar
		{
			get
			{
				return this.passwordChar;
			}
			set
			{
				if (value != this.passwordChar)
				{
					this.passwordChar = value;
					// Notify before touching the editor so listeners see the new value even if the
					// text box update below throws.
					this.NotifyPropChange(PropertyID.PasswordChar);

                    // The Password Char is set on the editor when its in edit mode.
					if (this.ControlEditor.IsInEditMode)
					{
						this.ControlEditor.TextBox.PasswordChar = value;
					}
					else
					{
                        this.UIElement.DirtyChildElements();
					}
				}
			}
		}
		#endregion //PasswordChar

		#region Multiline

		/// <summary>
		/// Gets or sets whether multiple lines can appear in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default this property is set to <b>false</b>.  This instructs the editor to not display line feeds and carriage returns.  To display text on multiple lines, set this property to <b>true</b>.</p>
		/// </remarks>
		[Localizable(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_Multiline")]
		public virtual bool Multiline
		{
			get
			{
				return this.multiline;
			}
			set
			{
				if (value != this.multiline)
				{
					this.multiline = value;

					// Call the AutoSizeControl method if not multiline since multiline
					// shouldn't get autosized.
					// 
					if ( !value && this.autoSize )
						this.AutoSizeControl( );

					this.NotifyPropChange(PropertyID.Multiline);

                    // The Multiline is set on the editor when its in edit mode.
					if (this.ControlEditor.IsInEditMode)
					{
						this.ControlEditor.TextBox.Multiline = value;
					}
					else
					{
                        this.UIElement.DirtyChildElements();
					}
				}
			}
		}
		#endregion //Multiline

        #region WordWrap

        /// <summary>
        /// Specifies whether wrap text in a multi-line textbox.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default this property is set to <b>true</b>. To cause long lines not to be wrapped, set the WordWrap property of the control to <b>false</b>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraTextEditor_P_WordWrap")]
        public virtual bool WordWrap
        {
            get
            {
                return this.wordWrap;
            }
            set
            {
                if (value != this.wordWrap)
                {
                    this.wordWrap = value;

                    this.NotifyPropChange(PropertyID.WordWrap);

                    // Out of edit mode nothing is dirtied here; the owner's WrapText reports the
                    // new value when the element is next drawn.
                    if (this.ControlEditor.IsInEditMode)
                        this.ControlEditor.TextBox.WordWrap = value;
                }
            }
        }
        #endregion

		#region Implementation of IProvidesEmbeddableEditor

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
                return this.ProvidedEditor;
			}
		}

		#endregion //Implementation of IProvidesEmbeddableEditor

		#region IsInputKey

		/// <summary>Determines if key is regular input or a command key.</summary>
		/// <param name="keyData">Value indicating the key to test.</param>
		protected override bool IsInputKey(Keys keyData)
		{
			// Tab and the Shift+Tab combination are always claimed as input so the control sees
			// them before form navigation does; anything else is left to the editor.
			if (	keyData == Keys.Tab || 
				keyData == (Keys.LButton | Keys.Back | Keys.Shift)
				)
			{
				return true;
			}

			// Allow all keys to be input keys when in edit mode.
			// 
			return this.ControlEditor.IsInputKey( keyData );
			
		}

		/// <summary>
		/// Determines if character is regular input.
		/// </summary>
		/// <param name="charCode">Value indicating the key to test.</param>
		protected override bool IsInputChar( char charCode )
		{
			// Ignore alt presses because they are for menu mnemonics.
			//
			if ( ( Keys.Alt == ( Control.ModifierKeys & Keys.Alt ) ) )
				return false;

			return true;
		}
		#endregion // IsInputKey

		#region New ScrollToCaret
		/// <summary>
		/// Scrolls the edit contents to the position of the caret.
		/// </summary>
		public void ScrollToCaret()
		{
			this.ControlEditor.TextBox.ScrollToCaret();	
		}
		#endregion //New ScrollToCaret

        // Implementation of the GetAcceptsTab method on TextEditorControlBase.
        //
        internal override bool GetAcceptsTab()
        {
            return this.AcceptsTab;
        }

		#region SpellChecker

		/// <summary>
		/// Returns a reference to the instance of IUltraSpellChecker used for spell checking.
		/// </summary>
		/// <remarks>
		/// <p class="body">To disable spell checking, assign the property a value of <b>null</b>. By default this property is set to null.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_P_SpellChecker")]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(null)]
		[LocalizedCategory("LC_Behavior")]
		public virtual IUltraSpellChecker SpellChecker
		{
			get
			{
				return this.spellChecker;
			}
			set
			{
				if ( value != this.spellChecker )
				{
                    this.spellChecker = value;

					// When AutoSizeControl returns false and AutoSize is still on, the height is
					// corrected by hand: 3 pixels are added for the spell checker error marker
					// when a checker is assigned and removed when it is cleared, matching
					// SpellCheckerErrorMarkerHeight.
					if ( this.autoSize && ! this.AutoSizeControl( ) 
						&& this.AutoSize )
					{
						int newHeight = this.Height;
						
						// Initial height of the spell checker indicator is 3. Take that 
						// into account.
						//
						if ( null != this.spellChecker )
						{
							newHeight = newHeight + 3;
						}
						else
						{
							newHeight = newHeight - 3;
						}

						this.SetBounds( this.Left, this.Top, this.Width, newHeight, BoundsSpecified.Height );
					}

					// A checker assigned in the middle of an edit session is attached to that
					// session straight away; otherwise it would only start working on the next
					// entry into edit mode.
					if ( null != this.spellChecker && null != this.ControlEditor && this.ControlEditor.IsInEditMode )
						this.spellChecker.OnEnterEditMode( this.ControlEditor );

					this.NotifyPropChange( PropertyID.SpellChecker );
				}
			}
		}
		#endregion // SpellChecker

		#region AcceptsReturn

		/// <summary>
		/// Specifies whether pressing the ENTER key in a multi-line text control creates a new line of text in the control or activates the default button for the form.
		/// </summary>
		/// <remarks>
		/// <p class="body">AcceptsReturn property only affects multi-line editing.  By default the AcceptsReturn property is set to <b>false</b>. Set this property to <b>true</b> to allow the enter keypress to create a new line of text within the editor.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_AcceptsReturn")]		
		public virtual bool AcceptsReturn
		{
			get
			{
				return this.ControlEditor.AcceptsReturn;
			}
			set
			{
				if ( value != this.ControlEditor.AcceptsReturn )
				{
					this.ControlEditor.AcceptsReturn = value;

					// Update the flag on the external editor too because the text box control gets
					// its value for the AcceptsReturn from the external editor even when its in edit mode.
					// 
					if ( this.HasExternalEditor )
						this.ProvidedEditor.AcceptsReturn = value;

					this.NotifyPropChange( PropertyID.AcceptsReturn );
				}
			}
		}

		#endregion // AcceptsReturn

		#region AcceptsTab

		/// <summary>
		/// Specifies whether users can insert tabs in a multi-line editing control.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default this property is set to <b>false</b>. To allow pressing tab to insert a tab into the text, set this property to <b>true</b>.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_AcceptsTab")]		
		public virtual bool AcceptsTab
		{
			get
			{
				return this.ControlEditor.AcceptsTab;
			}
			set
			{
				if ( value != this.ControlEditor.AcceptsTab )
				{
					this.ControlEditor.AcceptsTab = value;

					// Update the flag on the external editor too because the text box control gets
					// its value for the AcceptsTab from the external editor even when its in edit mode.
					// 
					if ( this.HasExternalEditor )
						this.ProvidedEditor.AcceptsTab = value;

                    this.NotifyPropChange(PropertyID.AcceptsTab);
                }				
			}
		}

		#endregion // AcceptsTab
		
		#region Scrollbars

		/// <summary>
		/// Gets or sets which scroll bars should appear in a multiline UltraTextEditor control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_Scrollbars")]		
		public virtual ScrollBars Scrollbars
		{
			get
			{
				return this.scrollBars;
			}
			set
			{
				if (value != this.scrollBars)
				{
					this.scrollBars = value;

                    // Before the internal editor exists the value is only stored; the owner's
                    // GetTextBoxScrollBars supplies it later.
                    if(this.InternalEditor != null)
                        ((EditorWithText)this.InternalEditor).ScrollBars = this.scrollBars;

					this.NotifyPropChange(PropertyID.Scrollbars);
				}
			}
		}
		#endregion //Scrollbars

		#region EditorWithTextElement

        // Retrieves the embeddable ui element for the editor.
        //				
        internal EditorWithTextUIElement EditorWithTextElement
        {
            get
            {
                return this.mainElement.GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;
            }
        }
		
		#endregion //EditorWithTextElement

		#region Reset/Should Methods


		/// <summary>
		/// Restores the <see cref="AcceptsTab"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAcceptsTab()
		{
			this.AcceptsTab = false;
		}
		
		/// <summary>
		/// Restores the <see cref="AcceptsReturn"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAcceptsReturn()
		{
			this.AcceptsReturn = false;
		}


		/// <summary>
		/// Resets the <see cref="Multiline"/> property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMultiline()
		{
			this.Multiline = false;

			// Forces a relayout even when the value was already false and the setter did nothing.
			this.mainElement.DirtyChildElements();
		}

        /// <summary>
        /// Resets the <see cref="WordWrap"/> property to its initial value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetWordWrap()
        {
            this.WordWrap = true;
            this.mainElement.DirtyChildElements();
        }

		/// <summary>
		/// Resets the <see cref="PasswordChar"/> property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPasswordChar()
		{
			this.PasswordChar = '\0';

			this.mainElement.DirtyChildElements();
		}


		/// <summary>
		/// Resets the <see cref="Scrollbars"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollbars()
		{
			this.Scrollbars = ScrollBars.None;

			this.mainElement.DirtyChildElements();
		}

		protected bool ShouldSerializeAcceptsReturn()
		{
			return this.AcceptsReturn;
		}

		protected bool ShouldSerializeAcceptsTab()
		{
			return this.AcceptsTab;
		}

		protected bool ShouldSerializeMultiline()
		{
			return this.Multiline;
		}

		protected bool ShouldSerializePasswordChar()
		{
			// The null character means no masking, so only a real mask character is written by the
			// designer.
			return this.PasswordChar != '\0';
		}

		protected bool ShouldSerializeScrollbars()
		{
			return this.scrollBars != ScrollBars.None;
		}

        protected bool ShouldSerializeWordWrap()
        {
            // WordWrap defaults to true, so only false needs to be serialized.
            return !WordWrap;
        }

		#endregion // Reset/Should Methods



        // Synchronizes the editor properties with the copy of the editor.
        // 
        internal void SynchronizeEditorProperties()
        {
            // Nothing is copied until both editors exist.
            if ( null == this.editor || null == this.editorCopy )
                return;

            this.editorCopy.AcceptsReturn = this.editor.AcceptsReturn;
            this.editorCopy.AcceptsTab = this.editor.AcceptsTab;
            this.editorCopy.ScrollBars = this.editor.ScrollBars;
        }


        /// <summary>
        /// Indicates whether the text editing control accepts multiple lines
        /// of text.
        /// </summary>
        protected internal override bool IsMultiline
        {
            get
            {
                return this.Multiline;
            }
        }

    

		#region ResolveControlAppearance
		/// <summary>
		/// Initializes an AppearanceData structure with the appropriate appearance properties.
		/// </summary>
		/// <param name="appData">Reference to an uninitialized appearance data</param>
		/// <param name="requestedProps">Structure specifying the appearance properties being requested/returned</param>
		protected internal override void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.MergeAppearance( ref appData, ref requestedProps );

			// Each block below fills a requested property only when no appearance has set it, then
			// clears its flag so later resolution in the chain does not overwrite it.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				// With no explicit border color the border is drawn in the text color.
				appData.BorderColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

            // Image background for the text editor.
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackground ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				// An image already present in the data is kept; the control's BackgroundImage is
				// only a fallback.
				if ( null == appData.ImageBackground )
					appData.ImageBackground = this.BackgroundImage;
				requestedProps &= ~AppearancePropFlags.ImageBackground;				
			}
            
            if ( 0 != ( requestedProps & AppearancePropFlags.Cursor ) 
                && appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
            {
                if ( null == appData.Cursor )
                    appData.Cursor = this.Cursor;
                requestedProps &= ~AppearancePropFlags.Cursor;
            }			
		}
		#endregion ResolveControlAppearance
		
		#region Private Methods

		#region OnEditorMouseDown

		/// <summary>
		/// Called when an embeddable editor element receives a MouseDown event.
		/// </summary>
		private void OnEditorMouseDown(object sender, EmbeddableMouseDownEventArgs e)
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
			
		}

		#endregion //OnEditorMouseDown

		#region OnEditorMouseUp

		/// <summary>
		/// Called when an embeddable editor element receives a MouseUp event.
		/// </summary>
		private void OnEditorMouseUp(object sender, EmbeddableMouseEventArgs e)
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}

		#endregion //OnEditorMouseUp

		#endregion //Private Methods

		#region About

		/// <summary>
		/// Displays the About dialog when the user clicks on the About button in the Properties window.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraTextEditor_P_About")]		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[DesignOnly(true)]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion // About

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

        #region CreateEditorWithText
        /// <summary>
        /// Creates the editor.
        /// </summary>
        /// <returns>EditorWithText</returns>
        protected override EditorWithText CreateEditorWithText( )
        {
            return new EditorWithText( );
        }

        /// <summary>
        /// Creates the editor with the specified owner.
        /// </summary>
        /// <param name="owner">Owner of the editor which supplies format information</param>
        /// <returns>EditorWithText</returns>
        protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner )
        {
            return new EditorWithText( owner );
        }
        #endregion //CreateEditorWithText

        #region CreateOwner
        /// <summary>
        /// Returns the owner object for the control.
        /// </summary>
        /// <returns>EmbeddableEditorOwnerBase</returns>
        protected override EmbeddableEditorOwnerBase CreateOwner( )
        {
            return new EditorWithTextOwner( this );
        }
        #endregion //CreateOwner

		#region CreateComponentRole

        /// <summary>
        /// Returns a new instance of an editors component role.  This is pulled out into a virtual method
        /// so that it can overriden in derived controls with a different ComponentType.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraTextEditor );
        }

		#endregion //CreateComponentRole

        /// <summary>
        /// Height of the spell checker error marker to account for when calculating the preferred height.
        /// </summary>
        protected internal override int SpellCheckerErrorMarkerHeight
        {
            get
            {
                if ( null == this.SpellChecker )
                    return 0;

                return 3;
            }
        }

        #region OnSubObjectPropChanged
        /// <summary>
        /// Invoked when a subobject's property changes. All objects contained
        /// within an infrastructure object are expected to call this when any of
        /// their property change to notify the owner of the property change.
        /// </summary>
        /// <param name="propChangeInfo">Property change information. The PropChangeInfo that got propagated
        /// contains the <b>Trigger</b>. The PropChangeInfo is a linked list and it contains the previous
		///  PropChangeInfo with the previous Trigger and so on.</param>
        protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
        {
			base.OnSubObjectPropChanged( propChangeInfo );
        }
        #endregion //OnSubObjectPropChanged
    }

	#region EditorWithTextOwner class

	/// <summary>
	/// Editor with text owner.
	/// </summary>
	[ComVisible(true)]
	public class EditorWithTextOwner : TextEditorControlOwnerBase
	{
		#region private members

		private UltraTextEditor control;

		private EditorWithText editor;

		#endregion //private members	
	
		#region EditorWithTextOwner

		/// <summary>
		/// Initializes a new <see cref="EditorWithTextOwner"/>.
		/// </summary>
		/// <param name="control">Control</param>
		public EditorWithTextOwner( UltraTextEditor control ) : base( control )
		{
			if(control == null)
				throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));

			this.control = control;

			this.editor = ( EditorWithText )control.ControlEditor;
		}

		#endregion //EditorWithTextOwner

        #region Base Class Overrides

        #region GetPasswordChar
        /// <summary>
        /// Returns the password character that should be used in the associated text box control.
        /// </summary>
        /// <param name="ownerContext">OwnerContext the value was requested in</param>
        /// <param name="passwordChar">reference to the password character</param>
        public override bool GetPasswordChar(object ownerContext, out char passwordChar)
        {
            passwordChar = this.control.PasswordChar;
            return true;
        }
        #endregion // End GetPasswordChar

        #region GetSpellChecker

        /// <summary>
        /// Returns the spell checker instance to use for spell checking.
        /// </summary>
        public override IUltraSpellChecker GetSpellChecker( object ownerContext )
        {
            return this.control.SpellChecker;
        }
        #endregion // GetSpellChecker

        #region WrapText
        /// <summary>
        /// Determines whether text should wrap or not.
        /// </summary>
        /// <param name="ownerContext">OwnerContext the value was requested in</param>
        /// <returns>Bool indicating whether text should wrap.</returns>
        public override bool WrapText(object ownerContext)
        {
            return this.control.WordWrap;
        }
        #endregion // WrapText

		#region DrawAsActive

		/// <summary>
		/// Gets whether to draw the embeddable element as if it's active or not ( based on
		/// focus ).
		/// </summary>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			// In the designer the editor is always drawn active so it looks the same as at run
			// time.
			if ( this.DesignMode )
				return DefaultableBoolean.True;

			// If the control is not enabled then draw the embeddable editor inactive.
			//
			if ( !control.Enabled )
				return DefaultableBoolean.False;

			// In a non-standard display style with AlwaysInEditMode, focus or hot tracking decides
			// the active look, without checking whether the form is active.
			if (control.AlwaysInEditMode && EmbeddableElementDisplayStyle.Standard != control.DisplayStyleResolved)
			{
				if (control.ContainsFocus)
					return DefaultableBoolean.True;

				UltraTextEditorUIElement editorUIElement = control.UIElement;						
				if (null != editorUIElement)
				{
					if (editorUIElement.IsMouseOverElement)
						return DefaultableBoolean.True;

					return DefaultableBoolean.False;
				}
			}

            Form parentForm = TextEditorControlBase.GetParentForm( control );
            // Standard display style is left to the default rules even on an inactive form.
            if ( ( EmbeddableElementDisplayStyle.Standard != control.DisplayStyleResolved ) && ! Utilities.IsControlOnActiveForm( control ) )
			{
				// If the parent form is not active, then we need to draw the text box inactive.
				// 
				return DefaultableBoolean.False;
			}

			return DefaultableBoolean.Default;
        }
		#endregion //DrawAsActive

        #region GetTextBoxScrollBars

        /// <summary>
        /// Returns the scrollbars to use in the text box.
        /// </summary>
        /// <param name="ownerContext">Context</param>
        /// <returns>scrollbars</returns>
        public override ScrollBars GetTextBoxScrollBars(object ownerContext)
        {
            return this.control.Scrollbars;
        }

        #endregion //GetTextBoxScrollBars

        #region IsKeyMapped
        /// <summary>
        /// This function returns a boolean indicating whether a certain key needs to be a input key.
        /// Those keys can be editor specific keys.
        /// </summary>
        /// <param name="keyData">KeyData</param>
        /// <param name="element">Element</param>
        /// <returns>Boolean</returns>
        public override bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
        {
            // If the control is multiline and accepts tabs then the tab key can be processed
            // fully by the editor so return false.
            //
            if ( keyData == Keys.Tab && control.AcceptsTab && control.Multiline )
                return false;

            
			if (	keyData == Keys.Tab || 
					keyData == (Keys.LButton | Keys.Back | Keys.Shift)
				)
			{
				return true;
			}

            // If the control is multiline and the AcceptsReturn property is set to true,
            // then return false signifying we don't want return key to be an input key.
            //
			if ( keyData == Keys.Return && control.Multiline && control.AcceptsReturn )
				return false;

			// We don't need to make space bar an input key.
			//
			if ( ( keyData & Keys.KeyCode ) == Keys.Space )
				return false;

			return this.control.InternalIsInputKey( keyData );

        }
        #endregion //IsKeyMapped		

		#endregion //Base Class Overrides
	}

	#endregion //EditorWithTextOwner class

    #region UltraTextEditorUIElement
    /// <summary>
    /// A class that represents the user interface element for the UltraTextEditor.
    /// </summary>
	[ComVisible(true)]
    public class UltraTextEditorUIElement : ControlUIElementBase
    {
    #region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditorUIElement"/> class.
		/// </summary>
		/// <param name="ultraTextEditor">UltraTextEditor</param>
		public UltraTextEditorUIElement( UltraTextEditor ultraTextEditor ) : base( ultraTextEditor, ultraTextEditor )
		{
		}
	#endregion //Constructor

		#region PositionChildElements

		/// <summary>
		/// Carries out positioning any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            UltraTextEditor control = this.Control as UltraTextEditor;
            UIElementsCollection oldChildren = this.childElementsCollection;
            // The old children are detached so the existing editor element can be pulled out and
            // reused instead of rebuilt.
            if ( null != this.childElementsCollection )
                this.childElementsCollection = null;

            EditorWithTextUIElement editorEl = (EditorWithTextUIElement)UIElement.ExtractExistingElement( oldChildren, typeof( EditorWithTextUIElement ), true );
            // Mouse handlers are hooked only when a new editor element is created, so reused
            // elements are never subscribed twice.
            bool addMouseEvents = null == editorEl;

            EditorWithTextUIElement newEditorEl = control.ControlEditor.GetEmbeddableElement
                (
                this, control.Owner, control,
                true, true, true,
                editorEl
                ) as EditorWithTextUIElement;

            newEditorEl.Rect = this.RectInsideBorders;

            this.ChildElements.Add( newEditorEl );

            if ( addMouseEvents )
            {
                control.HookIntoEditorMouseEvents( newEditorEl );
            }
		}
		
		#endregion //PositionChildElements


		#region InitAppearance

		/// <summary>
		/// Intializes the appearance for this element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			UltraTextEditor textEditor = (UltraTextEditor) this.Control;

			textEditor.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

        #region OnPreMouseDown

        /// <summary>
        /// Called when the mouse is pressed in the associated control and the current context 
        /// doesn't support dragging or sizing. Note: This method will only be called if IsMouseSensitive 
        /// is overriden to return true.
        /// </summary>
        /// <param name="msgInfo"></param>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
            UltraTextEditor editor = (UltraTextEditor)this.Control;
            // When bypass is requested the press is reported as handled and the base processing
            // does not run.
            if ( null != editor && editor.BypassMouseHandling )
            {
                return true;
            }

			return base.OnPreMouseDown( ref msgInfo );
		}

        #endregion //OnPreMouseDown

        #region OnMouseUp
        /// <summary>
        /// Processes a mouse up event for the element. Returning true will indicate
        /// that the event has been fully handled and any further processing should
        /// not occur including bubbling up the event to the element's parents.
        /// </summary>
        /// <param name="e"></param>
        protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            // Bypass mouse processing when the control asks for it.
            //
            UltraTextEditor editor = (UltraTextEditor)this.Control;
            if ( null != editor && editor.BypassMouseHandling )
                return true;

            return base.OnMouseUp( e );
        }
        #endregion //OnMouseUp

        #region BorderSides

        /// <summary>
        /// Returns the sides of the element on which borders are drawn.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }

        #endregion //BorderSides

        #region OnMouseEnter

        private bool mouseOver = false;
		/// <summary>
		/// Called when the mouse pointer enters the bounding rectangle of the element.
		/// </summary>
		protected internal override void OnMouseEnter( )
		{
            this.mouseOver = true;

			UltraTextEditor ultaEditor = this.Control as UltraTextEditor;

			// In always-in-edit-mode the active look depends on hot tracking, so the children are
			// redrawn when the mouse enters or leaves.
			if (ultaEditor.AlwaysInEditMode)
				this.DirtyChildElements();         

			base.OnMouseEnter();
		}

        #endregion OnMouseEnter

        #region OnMouseLeave
        /// <summary>
        /// Called when the mouse pointer leaves the bounding rectangle of the element.
        /// </summary>
        protected internal override void OnMouseLeave( )
		{
            this.mouseOver = false;

			UltraTextEditor ultaEditor = this.Control as UltraTextEditor;

			if (ultaEditor.AlwaysInEditMode)
				this.DirtyChildElements();

			base.OnMouseLeave ();
		}
        #endregion OnMouseLeave

        #region IsMouseOverElement

        internal bool IsMouseOverElement
        {
            get
            {
                EmbeddableUIElementBase editorElement = this.EmbeddableElement;

                // If there is an embeddable editor, base the mouse over state
                // on the embeddable editor UIElement.
                // 
                if ( null != editorElement )
                    return editorElement.IsHotTracking;

                return this.mouseOver;
            }
        }
        #endregion // IsMouseOverElement

        #region EmbeddableElement
        
        internal EmbeddableUIElementBase EmbeddableElement
        {
            get
            {
                return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
            }
        }
        #endregion // EmbeddableElement

		#region UIRole

		/// <summary>
		/// Returns the UI role associated with this element. A UI role specifies the appearance
		/// of an element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
                // Specify ultra text editor role.
                WinEditorsControlRole role = this.GetComponentRole( ) as WinEditorsControlRole;
                // Without an editors role the base role is used; with one, the main role for its
                // component type is chosen so derived controls get their own styling.
                if ( null != role )
                    return StyleUtils.GetRole( this.GetComponentRole( ), StyleUtils.GetMainRole( role.ComponentType ) );
                else
				    return base.UIRole;
			}
		}

		#endregion // UIRole
		
		#region DrawBackColor
		/// <summary>
		/// Draws no back color for this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{

		}
		#endregion //DrawBackColor
    }
    #endregion //UltraTextEditorUIElement
}

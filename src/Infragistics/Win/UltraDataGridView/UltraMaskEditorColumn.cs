using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraDataGridView
{
	#region UltraMaskEditorColumn








	[ToolboxBitmap(typeof(Infragistics.Win.UltraControlBase), "ToolboxBitmaps.CLR2.UltraMaskedEdit.png")]
    [ComVisible(true)]
	public class UltraMaskEditorColumn : UltraMaskEditorColumnBase
	{
		#region Private Vars


        private char padChar = ' ';
		
		private AppearanceHolder maskLiteralsAppearanceHolder;
		private AppearanceHolder promptCharAppearanceHolder;
        #endregion //Private Vars

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <b>UltraMaskEditorColumn</b> class 
        /// </summary>
        public UltraMaskEditorColumn() : base() { }

        /// <summary>
        /// Initializes a new instance of the <b>UltraMaskEditorColumn</b> class 
        /// </summary>
        public UltraMaskEditorColumn( System.ComponentModel.IContainer container ) : base( container ) { }
		#endregion Constructors

		#region Base Class Overrides



		/// <summary>
		/// Creates the editor
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			// The editor is bound to this column's owner, which supplies the pad and prompt
			// characters.
			EditorWithMask editor = new EditorWithMask( (EmbeddableEditorOwnerBase)this.Owner );
			return editor;
		}

        /// <summary>
        /// Initializes the editor
        /// </summary>
        protected override void InitializeEditor()
        {
			base.InitializeEditor();
        }

		/// <summary>
		/// Creates new instance of the ColumnOwner helper object.
		/// </summary>
		/// <returns></returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			return new ColumnOwner( this );
		}

		#region ColumnOwner Class

		/// <summary>
		/// ColumnOwner object.
		/// </summary>
		protected class ColumnOwner : UltraMaskEditorColumnBase.ColumnOwner
		{
			

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="column"></param>
			public ColumnOwner( UltraMaskEditorColumn column ) : base(column)
			{
				
				
			}

            /// <summary>
            /// Column
            /// </summary>
            private UltraMaskEditorColumn UltraMaskEditorColumn
            {
                get
                {
                    return this.Column as UltraMaskEditorColumn ;
                }
            }

			/// <summary>
			/// GetPadChar Owner method.
			/// </summary>
			/// <param name="ownerContext"></param>
			/// <param name="padChar"></param>
			/// <returns></returns>
			public override bool GetPadChar(object ownerContext, out char padChar)
			{
                // Returning true tells the editor the column supplies the pad character itself.
                padChar = this.UltraMaskEditorColumn.padChar;

                return true;
            }

			/// <summary>
			/// GetPromptChar Owner method.
			/// </summary>
			/// <param name="ownerContext"></param>
			/// <param name="promptChar"></param>
			/// <returns></returns>
			public override bool GetPromptChar(object ownerContext, out char promptChar)
			{
                // The prompt character comes from the column, and returning true marks it as
                // supplied.
                promptChar = this.UltraMaskEditorColumn.PromptChar;

                return true;
            }
		}

		#endregion //ColumnOwner Class




		/// <summary>
		/// Disposes of object resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Unhook both appearance holders before base disposal; the change handler would
			// otherwise keep this column reachable from the holder.
			if ( null != this.promptCharAppearanceHolder )
			{
				this.promptCharAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.promptCharAppearanceHolder = null;
			}
			if ( null != this.maskLiteralsAppearanceHolder )
			{
				this.maskLiteralsAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.maskLiteralsAppearanceHolder = null;
			}

			base.Dispose( disposing );
		}
		/// <summary>
		/// InitializeFrom
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			// Call the base class so that any changes made there are applied.
			//
			base.InitializeFrom( source );

			// Cache the source so we don't have to make a string of casts as we reference it
			UltraMaskEditorColumn src = source as UltraMaskEditorColumn;

			// Bail if the cast failed (this shouldn't happen since the source should
			// always be the same type
			if (src == null)
				return;

            this.padChar = src.padChar ;

			// The appearance is cloned so the two columns never share one object and an edit to
			// one does not restyle the other. If the source has none set, this column's own
			// setting is cleared so it matches the source.
			if ( src.HasMaskLiteralsAppearance )
				this.MaskLiteralsAppearance = src.MaskLiteralsAppearance.Clone( ) as AppearanceBase;
			else if ( this.HasMaskLiteralsAppearance )
				this.ResetMaskLiteralsAppearance( );

			if ( src.HasPromptCharAppearance )
				this.PromptCharAppearance = src.PromptCharAppearance.Clone() as AppearanceBase;
			else if ( this.HasPromptCharAppearance )
				this.ResetPromptCharAppearance( );
        }


		/// <summary>
		/// Resolves the appearance override for the specified area.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <param name="phase"></param>
		protected internal override void ResolveAppearancePhase( 
			object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, bool hotTracking, string customArea, 

			UltraColumnBase.AppearancePhase phase )
		{
			// Only the mask-literal or prompt area takes the column's own appearance, and it is
			// merged before the base phase runs. Other areas go straight to the base.
			if ( area == EmbeddableEditorArea.MaskLiterals && this.HasMaskLiteralsAppearance )
				this.MaskLiteralsAppearance.MergeData( ref appearance, ref requestedProps );
			else if ( area == EmbeddableEditorArea.Prompt && HasPromptCharAppearance )
				this.PromptCharAppearance.MergeData( ref appearance, ref requestedProps );

			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
		}

		/// <summary>
		/// The type the mask input is parsed into.
		/// </summary>
		protected internal override Type DefaultValueType
		{
			get
			{
				return typeof(string);
			}
		}
		#endregion //Base Class Overrides

		
		#region Public Properties


        #region PadChar

        /// <summary>
		/// Returns or sets a character that is used to replace any unassigned characters in a value. The default value is a space.
		/// </summary>
		/// <exception cref="ArgumentException">If the value is a character that is not valid for this input mask, an error will be raised.</exception>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraMaskEditorColumn_P_PadChar")]
        [TypeConverter(typeof(Infragistics.Win.UltraWinMaskedEdit.CharTypeConverter))]
        [DefaultValue(' ')]
        public char PadChar
        {
			get
			{
				return this.padChar;
			}
			set
			{
				if ( value != this.padChar )
				{
					this.padChar = value;
				}
			}
		}
		#endregion //PadChar



		#region MaskLiteralsAppearance
		/// <summary>
		/// Returns or sets an <see cref="Appearance"/> object whose setting are used to render the Mask Literals.
		/// </summary>
		/// <remarks>
		/// <para class="body">The CellAppearance object is used to define the display settings for the Mask Literals.  The following properties of the Appearance object shall be supported: Picture, Image, BorderColor, and BackColor.  The default value is null indicating that the <see cref="Infragistics.Win.UltraWinGrid.UltraGridCell.Appearance"/> is used.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskEditorColumn_P_MaskLiteralsAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase MaskLiteralsAppearance
		{
			get
			{
				// The holder is created lazily and subscribed so that changes to sub-properties of
				// the appearance repaint the column.
				if ( null == this.maskLiteralsAppearanceHolder )
				{
					this.maskLiteralsAppearanceHolder = new AppearanceHolder( );
					this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.maskLiteralsAppearanceHolder.Appearance;
			}
			set
			{
				// The value is assigned even when it equals the current one if no appearance is
				// set yet, so the first set always creates and fills the holder.
				if ( null == this.maskLiteralsAppearanceHolder || 
					!this.maskLiteralsAppearanceHolder.HasAppearance || value != this.maskLiteralsAppearanceHolder.Appearance )
				{
					if (null == this.maskLiteralsAppearanceHolder)
					{
						this.maskLiteralsAppearanceHolder = new AppearanceHolder( );
						this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.maskLiteralsAppearanceHolder.Appearance = value;
					// Cell elements must be redrawn for the new appearance to show.
					this.SafeDirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if the MaskLiteralsAppearance property has been set.
		/// </summary>
		/// <seealso cref="MaskLiteralsAppearance"/>
		/// <seealso cref="ShouldSerializeMaskLiteralsAppearance"/>
		/// <seealso cref="ResetMaskLiteralsAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool HasMaskLiteralsAppearance
		{
			get 
			{ 
				// Reading this never creates the holder, unlike the MaskLiteralsAppearance getter.
				return null != this.maskLiteralsAppearanceHolder ? this.maskLiteralsAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Indicates whether the MaskLiteralsAppearance property is set.
		/// </summary>
		/// <seealso cref="MaskLiteralsAppearance"/>
		/// <seealso cref="HasMaskLiteralsAppearance"/>
		/// <seealso cref="ResetMaskLiteralsAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeMaskLiteralsAppearance()
		{
			// Serialized only when an appearance is set and the holder reports changes.
			return this.HasMaskLiteralsAppearance ? this.maskLiteralsAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the MaskLiteralsAppearance property.
		/// </summary>
		/// <seealso cref="MaskLiteralsAppearance"/>
		/// <seealso cref="HasMaskLiteralsAppearance"/>
		/// <seealso cref="ShouldSerializeMaskLiteralsAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaskLiteralsAppearance()
		{
			if ( this.HasMaskLiteralsAppearance )
				this.maskLiteralsAppearanceHolder.Reset( );
		}
		#endregion // MaskLiteralsAppearance

		#region PromptCharAppearance
		/// <summary>
		/// Returns or sets an <see cref="Appearance"/> object whose setting are used to render the mask prompt char.
		/// </summary>
		/// <remarks>
		/// <para class="body">The CellAppearance object is used to define the display settings for the prompt char.  The following properties of the Appearance object shall be supported: Picture, Image, BorderColor, and BackColor.  The default value is null indicating that the <see cref="Infragistics.Win.UltraWinGrid.UltraGridCell.Appearance"/> is used.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMaskEditorColumn_P_PromptCharAppearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase PromptCharAppearance
		{
			get
			{
				// Created lazily and subscribed, like the mask-literal holder.
				if ( null == this.promptCharAppearanceHolder )
				{
					this.promptCharAppearanceHolder = new AppearanceHolder( );
					this.promptCharAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.promptCharAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as MaskLiteralsAppearance: the first set always assigns, later sets
				// only when the reference differs.
				if ( null == this.promptCharAppearanceHolder || 
					!this.promptCharAppearanceHolder.HasAppearance || value != this.promptCharAppearanceHolder.Appearance )
				{
					if (null == this.promptCharAppearanceHolder)
					{
						this.promptCharAppearanceHolder = new AppearanceHolder( );
						this.promptCharAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.promptCharAppearanceHolder.Appearance = value;
					this.SafeDirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if the PromptCharAppearance property has been set.
		/// </summary>
		/// <seealso cref="PromptCharAppearance"/>
		/// <seealso cref="ShouldSerializePromptCharAppearance"/>
		/// <seealso cref="ResetPromptCharAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool HasPromptCharAppearance
		{
			get 
			{ 
				return null != this.promptCharAppearanceHolder ? this.promptCharAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Indicates whether the PromptCharAppearance property is set.
		/// </summary>
		/// <seealso cref="PromptCharAppearance"/>
		/// <seealso cref="HasPromptCharAppearance"/>
		/// <seealso cref="ResetPromptCharAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializePromptCharAppearance()
		{
			return this.HasPromptCharAppearance ? this.promptCharAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the PromptCharAppearance property.
		/// </summary>
		/// <seealso cref="PromptCharAppearance"/>
		/// <seealso cref="HasPromptCharAppearance"/>
		/// <seealso cref="ShouldSerializePromptCharAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPromptCharAppearance()
		{
			if ( this.HasPromptCharAppearance )
				this.promptCharAppearanceHolder.Reset( );
		}
		#endregion // PromptCharAppearance


		#endregion //Public Properties
    }

    #endregion // UltraMaskEditorColumn

    #region UltraCurrencyEditorColumn





    [ToolboxBitmap(typeof(Infragistics.Win.UltraControlBase), "ToolboxBitmaps.CLR2.UltraCurrencyEditor.png")]
    [ComVisible(true)]
    public class UltraCurrencyEditorColumn : UltraMaskEditorColumn
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <b>UltraCurrencyEditorColumn</b> class 
        /// </summary>
        public UltraCurrencyEditorColumn() : base() { }

        /// <summary>
        /// Initializes a new instance of the <b>UltraCurrencyEditorColumn</b> class 
        /// </summary>
        public UltraCurrencyEditorColumn(System.ComponentModel.IContainer container) : base(container) { }

        #endregion Constructors

        #region Base Class Overries

        // Returns typeof( decimal ) so that the mask input is parsed into a decimal.
        protected internal override Type DefaultValueType
        {
            get
            {
                // A currency mask such as 12.50 is parsed into the decimal 12.50, not into a
                // string.
                return typeof(decimal);
            }
        }
        #endregion Base Class Overries
	}
	#endregion // UltraCurrencyEditorColumn

	#region UltraDateTimeEditorColumn






	[ToolboxBitmap(typeof(Infragistics.Win.UltraControlBase), "ToolboxBitmaps.CLR2.UltraDateTimeEditor.png")]
    [ComVisible(true)]
	public class UltraDateTimeEditorColumn : UltraMaskEditorColumnBase
	{
		#region Private Vars

		private AppearanceHolder dropDownAppearanceHolder;

		#endregion //Private Vars

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>UltraDateTimeEditorColumn</b> class 
        /// </summary>
        public UltraDateTimeEditorColumn() : base() { }

        /// <summary>
        /// Initializes a new instance of the <b>UltraDateTimeEditorColumn</b> class using a specified IContainer.
        /// </summary>
        /// <param name="container">The <b>IContainer</b> that represents the container for the component.</param>
        /// <remarks>
        /// <p class="body">The <b>UltraDateTimeEditorColumn</b> instance automatically registers itself with the designated container.</p>
		/// </remarks>
        public UltraDateTimeEditorColumn( System.ComponentModel.IContainer container ) : base( container ) { }
		#endregion Constructors

		#region Base Class Overrides



		/// <summary>
		/// Creates the editor
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			DateTimeEditor editor = new DateTimeEditor( (EmbeddableEditorOwnerBase)this.Owner );
			return editor;
		}
		/// <summary>
		/// Initializes the editor
		/// </summary>
		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			// The editor's drop-down events are re-raised as this column's events. Dispose removes
			// them.
			this.DateTimeEditor.AfterCloseUp += new EventHandler(this.EditorWithCombo_AfterCloseUp );
			this.DateTimeEditor.AfterDropDown += new EventHandler(this.EditorWithCombo_AfterDropDown );
			this.DateTimeEditor.BeforeDropDown += new CancelEventHandler( this.EditorWithCombo_BeforeDropDown );
		}

		/// <summary>
		/// Creates new instance of the ColumnOwner helper object.
		/// </summary>
        /// <returns></returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			return new ColumnOwner( this );
		}

		#region ColumnOwner Class

		/// <summary>
		/// ColumnOwner object.
		/// </summary>
		protected class ColumnOwner : UltraMaskEditorColumnBase.ColumnOwner
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="column"></param>
            public ColumnOwner(UltraDateTimeEditorColumn column)
                : base(column)
			{
			}

			/// <summary>
			/// GetDataType Owner method.
			/// </summary>
			/// <param name="ownerContext"></param>
			/// <returns></returns>
            public override Type GetDataType(object ownerContext)
			{
				// The calendar editor always works on DateTime, whatever the bound data type is.
				return typeof( System.DateTime );
			}
		}

		#endregion //ColumnOwner Class


		/// <summary>
		/// Disposes of object resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Removing with new delegate instances still detaches the handlers from
			// InitializeEditor, because delegates compare equal by target and method.
			this.DateTimeEditor.AfterCloseUp -= new EventHandler(this.EditorWithCombo_AfterCloseUp );
			this.DateTimeEditor.AfterDropDown -= new EventHandler(this.EditorWithCombo_AfterDropDown );
			this.DateTimeEditor.BeforeDropDown -= new CancelEventHandler( this.EditorWithCombo_BeforeDropDown );

			// Detach from the holder before dropping it, so later changes to a shared appearance
			// no longer call back into a disposed column.
			if (null != this.dropDownAppearanceHolder)
			{
				this.dropDownAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.dropDownAppearanceHolder = null;
			}

			// The base class runs last so the editor is still reachable while the handlers above
			// are removed.
			base.Dispose (disposing);
		}

		/// <summary>
		/// InitializeFrom
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			// Call the base class so that any changes made there are applied.
			//
			base.InitializeFrom( source );

			// Cache the source so we don't have to make a string of casts as we reference it
			UltraDateTimeEditorColumn src = source as UltraDateTimeEditorColumn;

			// Bail if the cast failed (this shouldn't happen since the source should
			// always be the same type
			if ( src == null )
				return;

			// The alignment is kept only on the editor, so it is copied through the property and
			// not through a field.
			this.DropDownCalendarAlignment = src.DropDownCalendarAlignment;

			// Cloned for the same reason as in the mask column; a target with its own setting is
			// reset when the source has none.
			if ( src.HasDropDownAppearance )
				this.DropDownAppearance = src.DropDownAppearance.Clone() as AppearanceBase;
			else if ( this.HasDropDownAppearance )
				this.ResetDropDownAppearance();
        }



		#region DropDown

		/// <summary>
		/// Drops down the date picker calendar.
		/// </summary>
		/// <returns>True if the calendar was dropped down and false otherwise.</returns>
		public bool DropDown( )
		{
			// Focus moves to the grid first. The calendar drops down only when the editor is in
			// edit mode; otherwise this returns false and nothing opens.
			this.DataGridView.Focus( );

			if ( ! this.DateTimeEditor.IsInEditMode )
				return false;

			return this.DateTimeEditor.DropDown( );
		}

		#endregion // DropDown

		#region OnAfterCloseUp

		/// <summary>
		/// Raises the <b>AfterCloseUp</b> event.
		/// </summary>
		/// <param name="e">EventArgs instance which includes event data.</param>
		/// <seealso cref="AfterCloseUp"/>
		protected virtual void OnAfterCloseUp( System.EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP ];

			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnAfterCloseUp

		#region OnAfterDropDown

		/// <summary>
		/// Raises the <b>AfterDropDown</b> event.
		/// </summary>
		/// <param name="e">EventArgs instance which contains the event data.</param>
		/// <seealso cref="AfterDropDown"/>
		protected virtual void OnAfterDropDown( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN ];

			if ( eventHandler != null )
				eventHandler( this, e );
		}
		#endregion // OnAfterDropDown

		#region OnBeforeDropDown

		/// <summary>
		/// Raises the <b>BeforeDropDown</b> event.
		/// </summary>
		/// <param name="e">CancelEventArgs instance which contains the event data.</param>
		/// <seealso cref="BeforeDropDown"/>
		protected virtual void OnBeforeDropDown( System.EventArgs e )
		{
			CancelEventHandler eventHandler = this.Events[ UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN ] as CancelEventHandler;

			if ( eventHandler != null )
				eventHandler( this, e as CancelEventArgs ?? new CancelEventArgs( ) );
		}
		#endregion // OnBeforeDropDown

		#endregion //Base Class Overrides

		

		#region Public Properties

		#region DropDownAppearance

		/// <summary>
		/// <p class="body">Returns or sets an <see cref="Appearance"/> object ('Appearance' in VB) whose setting are used to render the dropped-down <see cref="MonthCalendarBase"/>.</p>
		/// <p class="body">If a theme is being applied (<seealso cref="UltraGridBase.UseOsThemes"/> is set to <i>Enabled</i>) then all or some of the resolved appearance settings will be used to 'theme' the dropped-down MonthCalendarBase.</p>
		/// </summary>
		/// <remarks>
		/// <para class="body">The DropDownAppearance object is used to define the display settings for the dropped-down calendar.  The following properties of the Appearance object shall be supported: Picture, Image, BorderColor, and BackColor.  The default value is null indicating that the <see cref="Infragistics.Win.UltraWinGrid.UltraGridCell.Appearance"/> is used.</para>
		/// <p class="body"><seealso cref="UseOsThemes"/> for more information on theming.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDateTimeEditorColumn_P_DropDownAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase DropDownAppearance
		{
			get
			{
				// Created lazily and subscribed, like the mask-column holders.
				if ( null == this.dropDownAppearanceHolder )
				{
					this.dropDownAppearanceHolder = new AppearanceHolder( );
					this.dropDownAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.dropDownAppearanceHolder.Appearance;
			}
			set
			{
				// The first set always assigns. After that only a different reference replaces the
				// appearance and redraws the cells.
				if ( null == this.dropDownAppearanceHolder || !this.dropDownAppearanceHolder.HasAppearance || value != this.dropDownAppearanceHolder.Appearance )
				{
					if (null == this.dropDownAppearanceHolder)
					{
						this.dropDownAppearanceHolder = new AppearanceHolder( );
						this.dropDownAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.dropDownAppearanceHolder.Appearance = value;
					this.SafeDirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if the DropDownAppearance property has been set.
		/// </summary>
		/// <seealso cref="DropDownAppearance"/>
		/// <seealso cref="ShouldSerializeDropDownAppearance"/>
		/// <seealso cref="ResetDropDownAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool HasDropDownAppearance
		{
			get 
			{ 
				return null != this.dropDownAppearanceHolder ? this.dropDownAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Indicates whether the DropDownAppearance property is set.
		/// </summary>
		/// <seealso cref="DropDownAppearance"/>
		/// <seealso cref="HasDropDownAppearance"/>
		/// <seealso cref="ResetDropDownAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeDropDownAppearance()
		{
			return this.HasDropDownAppearance ? this.dropDownAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the DropDownAppearance property.
		/// </summary>
		/// <seealso cref="DropDownAppearance"/>
		/// <seealso cref="HasDropDownAppearance"/>
		/// <seealso cref="ShouldSerializeDropDownAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDropDownAppearance()
		{
			if ( this.HasDropDownAppearance )
				this.dropDownAppearanceHolder.Reset( );
		}
		#endregion // DropDownAppearance

		#region DropDownCalendarAlignment

		/// <summary>
		/// Returns or sets the alignment which is used to align the dropped-down calendar with the corresponding cell.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_P_DropDownCalendarAlignment") ]
		public Infragistics.Win.DropDownListAlignment DropDownCalendarAlignment
		{
			get
			{
				return this.DateTimeEditor.DropDownListAlignment;
			}
			set
			{
				if ( this.DateTimeEditor.DropDownListAlignment != value )
				{
					this.DateTimeEditor.DropDownListAlignment = value;
				}
			}
		}

		#endregion // DropDownCalendarAlignment

		#region AfterDropDown, AfterCloseUp, BeforeDropDown

		#region AfterDropDown

		/// <summary>
		/// Occurs after the drop down calendar is dropped down.
		/// </summary>
		/// <remarks>
		/// <para class="body">The control does not fire this event if dropping down is suppressed from the BeforeCalendarDropDown event.</para>
		/// </remarks>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_E_AfterDropDown") ]
		public event EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
		}

		#endregion // AfterDropDown

		#region AfterCloseUp

		/// <summary>
		/// Occurs after the drop down calendar has been closed up.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_E_AfterCloseUp") ]
		public event EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
		}

		#endregion // AfterCloseUp

		#region BeforeDropDown

		/// <summary>
		/// Occurs before the drop down calendar is dropped down.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired when the user tries to drop down the associated drop-down calendar of the UltraDateTimeEditor.</p>
		/// <p class="body">Setting the 'Cancel' member of the event arguments to true suppresses the drop-down.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_E_BeforeDropDown") ]
		public event CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
		}

		#endregion // BeforeDropDown

		private void EditorWithCombo_AfterCloseUp( object sender, EventArgs e )
		{
			this.OnAfterCloseUp( e );
		}

		private void EditorWithCombo_AfterDropDown( object sender, EventArgs e )
		{
			this.OnAfterDropDown( e );
		}

		/// <summary>
		/// Forwards the editor's CancelEventArgs unchanged, so Cancel set by a BeforeDropDown
		/// handler on this column reaches the editor.
		/// </summary>
		private void EditorWithCombo_BeforeDropDown( object sender, CancelEventArgs e )
		{
			this.OnBeforeDropDown( e );
		}

		private DateTimeEditor DateTimeEditor
		{
			get
			{
				return this.Editor as DateTimeEditor;
			}
		}

		/// <summary>
		/// Each key is a distinct object, so its handlers stay separate in the Events list.
		/// </summary>
		private static readonly object EVENT_AFTERCLOSEUP = new object( );
		private static readonly object EVENT_AFTERDROPDOWN = new object( );
		private static readonly object EVENT_BEFOREDROPDOWN = new object( );
		#endregion // AfterDropDown, AfterCloseUp, BeforeDropDown

		#endregion //Public Properties
	}
	#endregion // UltraDateTimeEditorColumn

	#region UltraFontNameEditorColumn






	[ToolboxBitmap(typeof(Infragistics.Win.UltraControlBase), "ToolboxBitmaps.CLR2.UltraFontNameEditor.png")]
    [ComVisible(true)]
	public class UltraFontNameEditorColumn : UltraComboEditorColumn
	{
		#region Infrastructure




		/// <summary>
		/// UltraFontNameEditorColumn constructor
		/// </summary>
		public UltraFontNameEditorColumn() 
		{
		}

		/// <summary>
		/// UltraFontNameEditorColumn constructor
		/// </summary>
		/// <param name="container"></param>
        public UltraFontNameEditorColumn(System.ComponentModel.IContainer container) : base(container) 
		{
		}

		/// <summary>
		/// Creates the Font Name editor
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			FontNameEditor editor = new FontNameEditor( (EmbeddableEditorOwnerBase)this.Owner );
			return editor;
		}

		#endregion // Infrastructure

		#region Base Class Overrides



		#region ValueList

		/// <summary>
		/// Serialization is handled by the ValueListsCollection
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override ValueList ValueList
		{
			get
			{
				return base.ValueList;
			}
			set
			{
				// Any assignment throws NotSupportedException; the font name list comes from the
				// editor, and the getter only passes the base list through.
				throw new NotSupportedException();
			}
		}

		#endregion // ValueList

		#region CreateOwner

		#region ColumnOwner Class

		/// <summary>
		/// ColumnOwner object.
		/// </summary>
		protected class ColumnOwner : UltraComboEditorColumn.ColumnOwner
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="column"></param>
            public ColumnOwner(UltraFontNameEditorColumn column)
                : base(column)
			{
			}

			
			
			
		}

		#endregion //ColumnOwner Class

		#endregion // CreateOwner

		/// <summary>
		/// InitializeFrom
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			// Call the base class so that any changes made there are applied.
			//
			base.InitializeFrom( source );

			// Cache the source so we don't have to make a string of casts as we reference it
			UltraFontNameEditorColumn src = source as UltraFontNameEditorColumn;

			// Bail if the cast failed (this shouldn't happen since the source should
			// always be the same type
			if ( src == null )
				return;

			// Both settings live on the FontNameEditor, so they are copied through the properties.
			this.ShowFontNamesInFont = src.ShowFontNamesInFont;
			this.ShowFontTypeIndicator = src.ShowFontTypeIndicator;

        }


		#endregion //Base Class Overrides

		#region Public Properties

		#region ShowFontNamesInFont

		/// <summary>
		/// Determines whether all the fonts in the list are displayed using their native font. (use this feature with caution because of the need to load all fonts to be drawn it can incur a performance penalty). Default is <b>true</b>.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraFontNameEditorColumn_P_ShowFontNamesInFont")]
        [DefaultValue(true)]
        public bool ShowFontNamesInFont
        {
			get 
			{
				return this.FontNameEditor.ShowFontNamesInFont;
			}
			set
			{
				if ( value != this.FontNameEditor.ShowFontNamesInFont )
				{
					this.FontNameEditor.ShowFontNamesInFont = value;
				}
			}
		}
		#endregion //ShowFontNamesInFont

		#region ShowFontTypeIndicator

		/// <summary>
		/// Determines whether the font type indicators (TrueType, Printer or Screen font) are displayed in the list. Default is <b>true</b>.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraFontNameEditorColumn_P_ShowFontTypeIndicator")]
        [DefaultValue(true)]
        public bool ShowFontTypeIndicator
        {
			get 
			{
				return this.FontNameEditor.ShowFontTypeIndicator;
			}
			set
			{
				if ( value != this.FontNameEditor.ShowFontTypeIndicator )
				{
					this.FontNameEditor.ShowFontTypeIndicator = value;
				}
			}
		}
		#endregion //ShowFontTypeIndicator

		#region Private Properties



		private FontNameEditor FontNameEditor
		{
			get
			{
				return this.Editor as FontNameEditor;
			}
		}
		#endregion //Private Properties


		#endregion //Public Properties
    }

    #endregion // UltraFontNameEditorColumn

    #region UltraImageRendererColumn







    [ToolboxBitmap(typeof(Infragistics.Win.UltraControlBase), "ToolboxBitmaps.CLR2.UltraPictureBox.png")]
    [ComVisible(true)]
	public class UltraImageRendererColumn : UltraColumnBase
	{
		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>UltraImageRendererColumn</b> class 
        /// </summary>
        public UltraImageRendererColumn() : base() { }

        /// <summary>
        /// Initializes a new instance of the <b>UltraImageRendererColumn</b> class using a specified IContainer.
        /// </summary>
		/// <param name="container">The <b>IContainer</b> that represents the container for the component.</param>
		/// <remarks>
		/// <p class="body">The <b>UltraImageRendererColumn</b> instance automatically registers itself with the designated container.</p>
		/// </remarks>
        public UltraImageRendererColumn( System.ComponentModel.IContainer container ) : base( container ) { }
		#endregion Constructors
		#region Base Class Overrides

		#region CreateEditor



		/// <summary>
		/// Creates the editor
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			Infragistics.Win.EmbeddableImageRenderer renderer = 
				new EmbeddableImageRenderer( (EmbeddableEditorOwnerBase)this.Owner );

			return renderer;
		}

		#endregion // CreateEditor

		#region DefaultSortMode



		/// <summary>
		/// Returns the default sort mode for this column type.
		/// </summary>
		protected override System.Windows.Forms.DataGridViewColumnSortMode DefaultSortMode
		{
			get
			{
				// Image cells have no order, so the column cannot be sorted by default.
				return DataGridViewColumnSortMode.NotSortable;
			}
		}

		#endregion // DefaultSortMode

		#region InitializeEditor



		/// <summary>
		/// Initializes the editor
		/// </summary>
		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			// Matches the DefaultValue(false) declared on DrawBorderShadow, so a new column and
			// its designer default agree.
			this.EmbeddableImageRenderer.DrawBorderShadow = false;
		}

		#endregion // InitializeEditor

		#region ColumnOwner

		/// <summary>
		/// Creates new instance of the ColumnOwner helper object.
		/// </summary>
		/// <returns></returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			return new ColumnOwner( this );
		}

		#region ColumnOwner Class

		/// <summary>
		/// ColumnOwner object.
		/// </summary>
		protected internal class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			
			
			
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="column"></param>
            public ColumnOwner(UltraImageRendererColumn column)
                : base(column)
            {
            }
        }

		
		#endregion //ColumnOwner Class

		#endregion //ColumnOwner
		#endregion //Base Class Overrides

		// Needed for Excel export to work. Otherwise the exporting logic will call
		// ToString on the exported values which for images results in no image
		// information getting exported.
		// 
		#region FormattedValueType

		/// <summary>
		/// The type of the formatted data.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			get
			{
				// Returning object keeps the image itself as the formatted value instead of the
				// result of ToString.
				return typeof( object );
			}
		}

		#endregion // FormattedValueType

			#region InitializeFrom

			/// <summary>
			/// InitializeFrom
			/// </summary>
			/// <param name="source"></param>
			protected override void InitializeFrom(UltraColumnBase source)
			{
				// Call the base class so that any changes made there are applied.
				//
				base.InitializeFrom( source );

				// Cache the source so we don't have to make a string of casts as we reference it
				UltraImageRendererColumn src = source as UltraImageRendererColumn;

				// Bail if the cast failed (this shouldn't happen since the source should
				// always be the same type
				if ( src == null )
					return;

				// Every setting is kept on the renderer, so each one is copied through its
				// property, and each set redraws the cells.
				this.BorderShadowColor = src.BorderShadowColor;
				this.BorderShadowDepth = src.BorderShadowDepth;
				this.DefaultImage = src.DefaultImage;
				this.DrawBorderShadow = src.DrawBorderShadow;
				this.MaintainAspectRatio = src.MaintainAspectRatio;
				this.ScaleImage = src.ScaleImage;
			}

			#endregion //InitializeFrom

		#region Private Properties

		private EmbeddableImageRenderer EmbeddableImageRenderer
		{
			get
			{
				return this.Editor as EmbeddableImageRenderer;
			}
		}

		#endregion // Private Properties

		#region Public Properties

		#region BorderShadowColor

		/// <summary>
		/// Returns or sets the foreground color for the border shadow.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraImageRendererColumn_P_BorderShadowColor") ]
        [DefaultValue(typeof(System.Drawing.Color), null)]
        public System.Drawing.Color BorderShadowColor
        {
			get { return this.EmbeddableImageRenderer.BorderShadowColor; }
			set 
			{
				this.EmbeddableImageRenderer.BorderShadowColor = value; 
				// The renderer holds the value, and the cells are redrawn to show it.
				this.SafeDirtyChildElements();
			}
		}
		#endregion // BorderShadowColor

		#region BorderShadowDepth

		/// <summary>
		/// Returns or sets the length in pixels of the border shadow.
		/// </summary>
        [DefaultValue((byte)5)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraImageRendererColumn_P_BorderShadowDepth")]
        public byte BorderShadowDepth
        {
			get { return this.EmbeddableImageRenderer.BorderShadowDepth; }
			set  
			{ 
				this.EmbeddableImageRenderer.BorderShadowDepth = value; 
				this.SafeDirtyChildElements();
			}
		}
		#endregion // BorderShadowDepth

		#region DefaultImage

		/// <summary>
		/// Returns or sets an image to be displayed when the column's corresponding cell does not contain any data.
		/// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_UltraImageRendererColumn_P_DefaultImage")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image DefaultImage
        {
			get { return this.EmbeddableImageRenderer.DefaultImage; }
			set 
			{
				this.EmbeddableImageRenderer.DefaultImage = value; 
				this.SafeDirtyChildElements();
			}
		}
		#endregion // DefaultImage

		#region DrawBorderShadow

		/// <summary>
		/// Indicates whether a border shadow should be drawn. Default is <b>false</b>.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraImageRendererColumn_P_DrawBorderShadow")]
        [DefaultValue(false)]
        public bool DrawBorderShadow
        {
			get { return this.EmbeddableImageRenderer.DrawBorderShadow; }
			set 
			{ 
				this.EmbeddableImageRenderer.DrawBorderShadow = value; 
				this.SafeDirtyChildElements();
			}
		}
		#endregion // DrawBorderShadow

		#region MaintainAspectRatio

		/// <summary>
		/// When scaling the image indicates whether the aspect ratio will be maintained. Default is <b>true</b>.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraImageRendererColumn_P_MaintainAspectRatio")]
        [DefaultValue(true)]
        public bool MaintainAspectRatio
        {
			get { return this.EmbeddableImageRenderer.MaintainAspectRatio; }
			set 
			{ 
				this.EmbeddableImageRenderer.MaintainAspectRatio = value; 
				this.SafeDirtyChildElements();
			}
		}
		#endregion // MaintainAspectRatio

		#region ScaleImage

		/// <summary>
		/// Indicates when to scale the image. Default is <b>OnlyWhenNeeded</b>.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraImageRendererColumn_P_ScaleImage")]
        [DefaultValue(Infragistics.Win.ScaleImage.OnlyWhenNeeded)]
        public Infragistics.Win.ScaleImage ScaleImage
        {
			get { return this.EmbeddableImageRenderer.ScaleImage; }
			set 
			{ 
				this.EmbeddableImageRenderer.ScaleImage = value; 
				this.SafeDirtyChildElements();
			}
		}
		#endregion // ScaleImage




		#endregion //Public Properties
	}
	#endregion // UltraImageRendererColumn

	#region UltraNumericEditorColumn





	[ToolboxBitmap(typeof(Infragistics.Win.UltraControlBase), "ToolboxBitmaps.CLR2.UltraNumericEditor.png")]
    [ComVisible(true)]
	public class UltraNumericEditorColumn : UltraMaskEditorColumn
	{
		#region Private Vars

		private Infragistics.Win.UltraWinEditors.NumericType numericType;

		#endregion // Private Vars

		#region Infrastructure




		/// <summary>
		/// UltraNumericEditorColumn constructor
		/// </summary>
        public UltraNumericEditorColumn() : base()
        {

        }

		/// <summary>
		/// UltraNumericEditorColumn constructor
		/// </summary>
		/// <param name="container"></param>
        public UltraNumericEditorColumn(System.ComponentModel.IContainer container) : base(container)
        {

        }
		#endregion // Infrastructure

		#region Properties

		#region NumericType

		/// <summary>
		/// Returns or sets the type of the numeric value. This property controls whether the numeric value can contain a decimal separator and a negative sign.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraNumericEditor_P_NumericType") ]
		[DefaultValue(Infragistics.Win.UltraWinEditors.NumericType.Integer)]
        [RefreshProperties(RefreshProperties.All)]
        public Infragistics.Win.UltraWinEditors.NumericType NumericType
		{
			get
			{
				return this.numericType;
			}
			set
			{
				// The field is only stored here, and DefaultValueType reads it each time it is
				// asked.
				if ( value != this.numericType )
				{
					this.numericType = value;
				}
			}
		}

		#endregion //NumericType

		#endregion Properties

		#region Base Class Overries

		#region DefaultValueType

        // Integer parses to int, Double to double and Decimal to decimal;
		// otherwise the base class type is used.
        protected internal override Type DefaultValueType
        {
            get
            {
				// NumericType.Integer parses to int, NumericType.Double to double and
				// NumericType.Decimal to decimal. Any other numeric type uses the base type,
				// which is string in the mask column.
				switch( this.numericType )
				{
					case Infragistics.Win.UltraWinEditors.NumericType.Integer:
						return typeof( int );

					case Infragistics.Win.UltraWinEditors.NumericType.Double:
						return typeof( double );

					case Infragistics.Win.UltraWinEditors.NumericType.Decimal:
						return typeof( decimal );

					default:
						return base.DefaultValueType;								
				}
            }
        }

		#endregion // DefaultValueType

		#endregion Base Class Overries
	}

    #endregion // UltraNumericEditorColumn
}

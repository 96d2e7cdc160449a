#region Using directives
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinMonthCalendar;
using Infragistics.Win.UltraWinMonthCalendarCombo;
using Infragistics.Win.UltraWinEditors;

using System;

using System.Windows.Forms;
using Orientation = System.Windows.Forms.Orientation;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UIAutomationProviders;
using Infragistics.Win.Design.UltraDataGridView;
#endregion // Using directives
namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// An <see cref="UltraDataGridView"/> column that hosts a <see cref="OptionSetEditor"/>
	/// control. This should be used whenever a radio button list editor is desired.
	/// </summary>
	/// <seealso cref="UltraOptionSetEditorColumn.ValueList"/>
	/// <seealso cref="OptionSetEditor"/>
	/// <seealso cref="RadioButtonElement"/>
	/// <seealso cref="ValueList"/>
	/// <seealso cref="ValueList.ItemMargin"/>
	/// <seealso cref="UltraOptionSetEditorColumn.ItemOrigin"/>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraOptionSet.png")]
	[ComVisible(true)]
	public class UltraOptionSetEditorColumn : UltraColumnBase
	{
		private ValueList valueList;

		/// <summary>
		/// Creates a new <see cref="UltraOptionSetEditorColumn"/>.
		/// </summary>
		public UltraOptionSetEditorColumn()
		{
		}

		/// <summary>
		/// Creates a new <see cref="UltraOptionSetEditorColumn"/> in the specified container.
		/// </summary>
		/// <param name="container">A <see cref="System.ComponentModel.IContainer"/> that represents the container for the column.</param>
		public UltraOptionSetEditorColumn(System.ComponentModel.IContainer container) : base(container)
		{
		}
		
		#region Base class overrides

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns>An <see cref="EmbeddableEditorBase"/> object that will be used as the type of editor for cells in this column.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return this.CreateEditorInternal();
		}

        /// <summary>
        /// Checks if the key pressed entered the object into edit mode
        /// </summary>
        /// <param name="e">The event data associated with a <see cref="Control.KeyDown" /> or <see cref="Control.KeyUp" /> event.</param>
        /// <returns>True if key pressed should put edit mode</returns>
        protected internal override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // True for keys that do not type a character: letters, top-row digits, the range from
            // NumPad0 through F24 (numeric keypad and function keys), the OEM punctuation keys and
            // Space without Shift all make it false. The name reads backwards, so keep the
            // negation in mind when editing the ranges.
            bool ifInputKey = !(
                ( e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z ) ||
                ( e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 ) ||
                ( e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.F24 ) ||
                ( e.KeyCode >= Keys.Oem1 && e.KeyCode <= Keys.Oem102 ||
                ( e.KeyCode == Keys.Space && !e.Shift ) ) );

            // A character key pressed without Alt or Control enters edit mode straight away. F1
            // and F10 fall inside the NumPad0..F24 range but are excluded because they have other
            // uses. Every other key is left to the base rule.
            if ( !ifInputKey &&
                // Following keys can be used for something else.
                // 
                e.KeyCode != Keys.F1 && e.KeyCode != Keys.F10 &&
                !e.Alt && !e.Control )
                return true;

            return base.KeyEntersEditMode(e);
        }

        /// <summary>
        /// Called when key is down. Will raise the KeyDown event.
        /// </summary>
        /// <param name="e">The event data</param>
        /// <param name="rowIndex">The index of the row that the cell on which the key was pressed exists in.</param>
        protected internal override void OnCellKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Raises the grid's KeyDown directly and never calls the base handler.
            Owner.RaiseKeyDown(e);
        }

        /// <summary>
        /// For internal use only. Called from the grid when a cell in this column is being
        /// prepared for edit.
        /// </summary>
        /// <param name="selectAll">If cell's editor is entering edit mode, this parameter indicates if the editor is to select all the text in it.</param>
        /// <param name="cell">Cell that the editor editing.</param>
        protected internal override void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
        {  
            // Runs only when edit mode is allowed and the cell's editor is not already editing.
            // Calling it again for a cell that is in edit mode does nothing, so the simulated
            // click below is not repeated.
            if (this.ShouldEnterEditModeResolved && !cell.EditorIsInEditMode)
            {
                // The cell is selected before the editor enters edit mode, so the editor starts on
                // a selected cell.
                if (!cell.Selected)
                    cell.Selected = true;

                // The editor is put into edit mode on the cell's own UI element, so the mouse
                // events that follow act on that cell.
                this.OptionSetEditor.EnterEditMode( ControlUIElement.GetElementFromCell( cell ) );
                
                // A mouse down followed by a mouse up stands in for a full click. This lets the
                // option under the pointer take effect in the same action that started editing.
                // The down must come before the up.
                this.ProcessMouseDown( cell );
                this.ProcessMouseUp( cell );

                // Records which editor is now editing, for use later when edit mode ends.
                this.lastEditorInEditMode = this.Editor;
            }
        }

		/// <summary>
		/// <para>Determines whether an input key should be used input or to manipulate the datagridview.</para>
		/// <para>Delete keys are always treated as input keys, this will cause the grid to remain in the editing mode and the delete would be sent to the editor.</para>
		/// <para>Left/Right arrows are treated as input keys if the selection start is not at the zero index for left and is not at the end of the value for right.</para>
		/// <para>This will cause the grid to leave the editing mode if you navigate to the edge of the text when using the left or right key.</para>
		/// <para>For all other keys the DataGridView.IsInputKey() is called if it returns false then this method returns false.</para>
		/// </summary>
		/// <param name="keyData">The key being pressed</param>
		/// <param name="dataGridViewWantsInputKey">Indicates if the grid wants the input key.</param>
		/// <returns>True if the key is likely to be an input key.</returns>
		protected internal override bool IsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{        
			// always perform a delete, don't navigate the grid
			if (keyData == Keys.Delete)
				return true;

			// With the caret at the start, Left is not kept as input, so the grid moves to the
			// previous cell.
			if (keyData == Keys.Left && this.Editor.IsInEditMode && this.Editor.SelectionStart == 0)
				return false;

			// With the caret at the end of the value's text, Right goes to the grid. For example,
			// a value "Red" has length 3, so a selection start of 3 hands the key back.
			if (keyData == Keys.Right && this.Editor.IsInEditMode && this.Editor.SelectionStart == Convert.ToString(this.Editor.Value).Length)
				return false;

			// Any key not handled above follows the base rule, which takes into account whether
			// the grid itself wants the key.
			return base.IsInputKey(keyData, dataGridViewWantsInputKey);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="ownerContext">Owner context from which the appearance and requestedProps params came from.</param>
		/// <param name="appearance">A reference to the appearance that is to be resolved.</param>
		/// <param name="requestedProps">Props being requested. Some bits may already be reset if the resolved value was resolved during previous phases.</param>
		/// <param name="area">Area for which the appearance is to be resolved.</param>
		/// <param name="hotTracking">True if the area requested is hot tracking over the element representing the embeddable editor in the grid.</param>
		/// <param name="customArea">Custom area name.</param>
		/// <param name="phase">Phase during which the appearance is being resolve.</param>
		protected internal override void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, UltraColumnBase.AppearancePhase phase)
		{
			// The items are drawn with a transparent back color.
			if (area == EmbeddableEditorArea.Custom || customArea == "ItemAppearance")
			{
				// The back color is set only if that property is still requested. Clearing its bit
				// afterwards stops later phases from overwriting the transparent color.
				if (UltraColumnBase.ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				// For item areas this returns without calling the base, so no other appearance
				// property is resolved here.
				return;
			}

			// All other areas resolve through the base phases as usual.
			base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
		}
		#endregion // Base class overrides	

		/// <summary>
		/// Each column builds its own editor, tied to this column's owner.
		/// </summary>
		private OptionSetEditor CreateEditorInternal()
		{
			OptionSetEditor editor = new OptionSetEditor( this.Owner );
			return editor;
		}

		private OptionSetEditor OptionSetEditor
		{
			// Null when the current editor is not an OptionSetEditor. The properties below read
			// through it without a check.
			get { return this.Editor as OptionSetEditor; }
		}

		#region Public Properties

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			// Cells hand their values to the editor as plain objects, not as text.
			get { return typeof(object); }
		}

        /// <summary>
        /// Called when the mouse goes down.
        /// </summary>
        /// <param name="e">Event data parameter of the <see cref="DataGridView.CellMouseDown" /> event.</param>
        protected internal override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // The flag is set before the base call so the base handling of this mouse down already
            // sees that edit mode should start.
            base.shouldEnterEditMode = true;

            base.OnCellMouseDown(e);
        }
        #endregion Public Properties	
		
        #region ItemOrigin

        /// <summary>
		/// Gets/sets the point in client coordinates relative to the column from where the editor's items are laid out. 
		/// </summary>
		/// <seealso cref="ItemSpacingHorizontal"/>
		/// <seealso cref="ItemSpacingVertical"/>
		/// <seealso cref="OptionSetEditor"/>
		[LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemOrigin")]
		[LocalizedCategory("LC_Appearance")]
		public Point ItemOrigin
		{
			get
			{
				// The value is stored only on the editor, so it lasts only as long as this
				// column's editor.
				return this.OptionSetEditor.ItemOrigin;
			}
			set
			{
				this.OptionSetEditor.ItemOrigin = value;
                // Changing the origin moves every item, so the cell elements are marked for
                // redraw.
                this.SafeDirtyChildElements();
			}
		}

		#endregion //ItemOrigin

		#region ItemSpacingHorizontal

		/// <summary>
		/// Gets/sets the number of pixels between the items in the horizontal alignment when the editor is displayed in Normal format.
		/// </summary>
		/// <seealso cref="ItemSpacingVertical"/>
		/// <seealso cref="ItemOrigin"/>
		/// <seealso cref="OptionSetEditor"/>
		[LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemSpacingHorizontal")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemSpacingHorizontal
		{
			get
			{
                // Reads and writes go straight through to the editor's HorizontalItemSpacing.
                return this.OptionSetEditor.HorizontalItemSpacing;
			}
			set
			{
                this.OptionSetEditor.HorizontalItemSpacing = value;
			}
		}

		#endregion //ItemSpacingHorizontal

		#region ItemSpacingVertical

		/// <summary>
		/// Gets/sets the number of pixels between the items in the vertical alignment when the editor is displayed in <see cref="FormatStyle.ColumnsFirst"/> format. 
		/// </summary>
		/// <seealso cref="ItemSpacingHorizontal"/>
		/// <seealso cref="ItemOrigin"/>
		/// <seealso cref="OptionSetEditor"/>
		[LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemSpacingVertical")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemSpacingVertical
		{
			get
			{
				return this.OptionSetEditor.VerticalItemSpacing;
			}
			set
			{
				this.OptionSetEditor.VerticalItemSpacing = value;
			}
		}

		#endregion //ItemSpacingVertical

		#region TextIndentation

		/// <summary>
		/// The distance between button and text
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSetEditorColumn_P_TextIndentation")]
		[LocalizedCategory("LC_Appearance")]
		public int TextIndentation
		{
			get
			{
				return this.OptionSetEditor.TextIndentation;
			}
			set
			{
				this.OptionSetEditor.TextIndentation = value;
			}
		}

		#endregion //TextIndentation

        #region ValueList

        /// <summary>
        /// A collection of items to use for the radio buttons.
        /// </summary>
        /// <remarks>
        /// <para>Allows you to specify a collection of <see cref="ValueListItem"/> objects as well as other attributes.</para>
        /// </remarks>
        /// <seealso cref="OptionSetEditor.ValueList"/>
        /// <seealso cref="UltraOptionSetEditorColumn.ItemOrigin"/>
        /// <seealso cref="ValueList"/>
        /// <seealso cref="ValueList.ItemMargin"/>
        /// <seealso cref="OptionSetEditor.ItemAppearance"/>
        [LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ValueList")]
        [LocalizedCategory("LC_Behavior")]
        public virtual ValueList ValueList
        {
            get
            {
                // Created lazily on first read. A new list is subscribed so that changes to its
                // items notify the column.
                if (this.valueList == null)
                {
                    this.valueList = new ValueList();
                    this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }
                return this.valueList;
            }
            set
            {
                // The handler is detached from the old list before it is replaced, so the old list
                // no longer notifies this column.
                if (this.valueList != null)
                    this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
                this.valueList = value;
                // Cells are redrawn because the set of radio items may have changed.
                this.SafeDirtyChildElements();
            }
        }

        #endregion //ValueList

        /// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="source"><see cref="UltraColumnBase"/> object containing the settings to initialize this object from.</param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			// Base settings are copied first. A source of any other column type contributes only
			// those base settings.
			base.InitializeFrom (source);

			UltraOptionSetEditorColumn sourceComboColumn = source as UltraOptionSetEditorColumn;
			if (sourceComboColumn == null)
				return;

			this.ItemOrigin = sourceComboColumn.ItemOrigin;
			this.ItemSpacingHorizontal = sourceComboColumn.ItemSpacingHorizontal;
			this.ItemSpacingVertical = sourceComboColumn.ItemSpacingVertical;
			this.TextIndentation = sourceComboColumn.TextIndentation;
			// This assigns a reference, so both columns end up sharing the same ValueList
			// instance.
			this.ValueList = sourceComboColumn.ValueList;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Detaches the handler so the list no longer calls back into this column.
			if (this.valueList != null)
				this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

			base.Dispose(disposing);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns>An <see cref="UltraColumnBase.ColumnOwner"/> object for this column.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new ColumnOwner( this );
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="column">Column object that is being wrapped.</param>
			public ColumnOwner( UltraOptionSetEditorColumn column ) : base( column ) { }

			private UltraOptionSetEditorColumn UltraOptionSetEditorColumn 
			{ 
				get
				{
					return this.Column as UltraOptionSetEditorColumn;
				}
			}

			/// <summary>
			/// Gets the valuelist for the editor.
			/// </summary>
			/// <param name="ownerContext">
			/// <para>Owner context will usually be of type UltraDataGridViewCell or UltraDataGridViewRow. Its useful because the same column can be in several bands in the same grid. In other cases the ownerContext parameter can be cast to the appropriate type.</para>
			/// <para>For internal use only.</para>
			/// </param>
			/// <returns>An IValueList object for the editor</returns>
			public override IValueList GetValueList( object ownerContext )
			{
				// Every cell in the column uses the column's single list, whatever owner context
				// is passed.
				return this.UltraOptionSetEditorColumn.ValueList;
			}
		}
	}

    #region UltraProgressBarEditorColumn

    /// <summary>
	/// An <see cref="UltraDataGridView"/> column that will render as an <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>.
	/// This is the default editor for <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>.
	/// </summary>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraProgressBar.png")]
	[ComVisible(true)]
	public class UltraProgressBarEditorColumn : UltraColumnBase
	{
        #region Private Variables

        private AppearanceHolder fillAppearanceHolder;
        private Orientation orientation;

        #endregion Private Variables

        #region Constructor

        /// <summary>
		/// Constructor
		/// </summary>
		public UltraProgressBarEditorColumn() 
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraProgressBarEditorColumn(System.ComponentModel.IContainer container) : base(container)
		{
		}

        #endregion

        #region Base Class Overrides

		#region CreateEditor
	
		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns>An <see cref="EmbeddableEditorBase"/> object that will be used as the type of editor for cells in this column.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return this.CreateEditorInternal();
		}
	
		#endregion // CreateEditor

		#region FormattedValueType

        /// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			get { return typeof( object ); }
		}

		#endregion // FormattedValueType

		#region InitializeFrom

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="source"><see cref="UltraColumnBase"/> object containing the settings to initialize this object from.</param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
            // Base settings are copied first. A source that is not a progress bar column
            // contributes nothing more.
            base.InitializeFrom(source);

            UltraProgressBarEditorColumn sourceColumn = source as UltraProgressBarEditorColumn;
            if (sourceColumn == null)
                return;

            // The source appearance is cloned so the two columns do not share one appearance
            // object. If the source has none, this column's own fill appearance is reset so it
            // matches.
            if (sourceColumn.HasFillAppearance)
                this.FillAppearance = sourceColumn.FillAppearance.Clone() as AppearanceBase;
            else if (this.HasFillAppearance)
                this.ResetFillAppearance();

            this.Maximum = sourceColumn.Maximum;
            this.Minimum = sourceColumn.Minimum;
            // The field is written directly, skipping the enum check and the redraw done by the
            // Orientation setter.
            this.orientation = sourceColumn.orientation;
            // Appends the source's settings to this column's existing collection.
            this.PercentSettings.CloneAndAppendContents(sourceColumn.PercentSettings);
            this.SegmentWidth = sourceColumn.SegmentWidth;
            this.Style = sourceColumn.Style;
            this.TextVisible = sourceColumn.TextVisible;
		}

		#endregion // InitializeFrom

		#region CreateOwner
	
		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns>An <see cref="UltraColumnBase.ColumnOwner"/> object for this column.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new ColumnOwner( this );
		}

		#endregion // CreateOwner

		#region ResolveAppearancePhase

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="ownerContext">Owner context from which the appearance and requestedProps params came from.</param>
		/// <param name="appearance">A reference to the appearance that is to be resolved.</param>
		/// <param name="requestedProps">Props being requested. Some bits may already be reset if the resolved value was resolved during previous phases.</param>
		/// <param name="area">Area for which the appearance is to be resolved.</param>
		/// <param name="hotTracking">True if the area requested is hot tracking over the element representing the embeddable editor in the grid.</param>
		/// <param name="customArea">Custom area name.</param>
		/// <param name="phase">Phase during which the appearance is being resolve.</param>
		protected internal override void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, UltraColumnBase.AppearancePhase phase)
		{
            // Only the fill area gets the progress bar's fill resolution. It runs before the base
            // phases, so it can clear flags that the base would otherwise resolve.
            if (area == EmbeddableEditorArea.Fill)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                // The as-casts give null when the context is not a cell or the element is not a
                // progress bar element.
                Infragistics.Win.UltraWinProgressBar.ProgressBarEmbeddableUIElement cellElement = GetElementFromCell(cell) as Infragistics.Win.UltraWinProgressBar.ProgressBarEmbeddableUIElement;
                Infragistics.Win.UltraWinProgressBar.UltraProgressBar.ResolveFillAppearance((Infragistics.Win.UltraWinProgressBar.IProgressBarInfo)cellElement, ref appearance, ref requestedProps);
            }
			// The base phases always run, for the fill area as well as every other area.
			base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
		}

		#endregion // ResolveAppearancePhase

		#endregion // Base Class Overrides	

		#region Methods
        
		#region CreateEditorInternal

		/// <summary>
		/// Each column builds its own progress bar editor, tied to this column's owner.
		/// </summary>
		private Infragistics.Win.UltraWinProgressBar.ProgressBarEditor CreateEditorInternal()
		{
            Infragistics.Win.UltraWinProgressBar.ProgressBarEditor editor = new Infragistics.Win.UltraWinProgressBar.ProgressBarEditor(this.Owner);
			return editor;
		}

		#endregion // CreateEditorInternal

		#endregion Methods

		#region Properties
			
            #region FillAppearance

        /// <summary>
        /// Returns or sets the appearance object that determines the formatting characteristics for the fill section of the progress bar.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_FillAppearance")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase FillAppearance
        {
            // The column's holder keeps the appearance, and the editor is handed the same one to
            // draw the fill with.
            get
            {
                if (null == this.fillAppearanceHolder)
                    this.fillAppearanceHolder = new AppearanceHolder();
                if (!this.fillAppearanceHolder.HasAppearance)
                    this.ProgressBarEditor.FillAppearance = this.fillAppearanceHolder.Appearance;
                return this.fillAppearanceHolder.Appearance;
            }
            set
            {
                if (null == this.fillAppearanceHolder)
                    this.fillAppearanceHolder = new AppearanceHolder();
                this.fillAppearanceHolder.Appearance = value;
                this.ProgressBarEditor.FillAppearance = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool HasFillAppearance
        {
            // False whenever no holder exists, so the members below never touch a null holder.
            get { return null != this.fillAppearanceHolder && this.fillAppearanceHolder.HasAppearance; }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeFillAppearance()
        {
            // Serialized only when an appearance exists and the holder reports that it needs
            // saving.
            return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFillAppearance()
        {
            // Does nothing when there is no appearance to reset.
            if (this.HasFillAppearance)
                this.fillAppearanceHolder.Reset();
        }

			#endregion FillAppearance

            #region Maximum

        /// <summary>
        /// Returns or sets the progress bar's maximum value.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Maximum")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(100)]
        [LocalizedCategory("LC_Behavior")]
        public int Maximum
        {
            get { return this.ProgressBarEditor.Maximum; }
            set
            {
                // An unchanged value is ignored, so assigning the same value does not touch the
                // editor.
                if (this.Maximum == value)
                    return;
                this.ProgressBarEditor.Maximum = value;
            }
        }

            #endregion Maximum

            #region Minimum

        /// <summary>
        /// Returns or sets the progress bar's minimum value.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Minimum")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0)]
        [LocalizedCategory("LC_Behavior")]
        public int Minimum
        {
            get { return this.ProgressBarEditor.Minimum; }
            set
            {
                // An unchanged value is ignored, so assigning the same value does not touch the
                // editor.
                if (this.Minimum == value)
                    return;
                this.ProgressBarEditor.Minimum = value;
            }
        }

            #endregion Minimum

            #region Orientation

        /// <summary>
        /// Returns or sets whether the progress bar is horizontal or vertical.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Orientation")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                // An unchanged value returns before validation and before the redraw.
                if (value == this.orientation)
                    return;
                // Values that are not defined in Orientation, such as (Orientation)5, are rejected
                // with the standard enum exception.
                if (!Enum.IsDefined(typeof(Orientation), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(Orientation));

                this.orientation = value;
                // Switching between horizontal and vertical changes how cells are laid out, so
                // they are marked for redraw.
                this.SafeDirtyChildElements();
            }
        }

            #endregion Orientation

            #region PercentSettings

        /// <summary>
        /// Returns a <see cref="Infragistics.Win.UltraWinProgressBar.PercentSettingsCollection"/> which stores <see cref="Infragistics.Win.UltraWinProgressBar.PercentSettings"/> instances for formatting the text that represents the percent value of the bar.
        /// </summary>
        /// <remarks>
        /// The first matching <see cref="Infragistics.Win.UltraWinProgressBar.PercentSettings"/> returned by the <see cref="Infragistics.Win.UltraWinProgressBar.PercentSettingsCollection"/> indicating range that the <see cref="Infragistics.Win.UltraWinProgressBar.ProgressBarEditor.PercentValue"/> is in will be applied to the text. If no settings match, the <see cref="Infragistics.Win.UltraWinProgressBar.ProgressBarEditor.FormatString"/> is applied.
        /// </remarks>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_PercentSettings")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Infragistics.Win.UltraWinProgressBar.PercentSettingsCollection PercentSettings
        {
            get { return this.ProgressBarEditor.PercentSettings; }
        }

        protected bool ShouldSerializePercentSettings()
        {
            // The collection is written by the designer only when it holds at least one entry.
            return this.PercentSettings.Count > 0;
        }

        /// <summary>
        /// Reset the collection back to empty.
        /// </summary>
        public void ResetPercentSettings()
        {
            // Clears the collection only when it has entries, so an empty collection is left
            // untouched.
            if (this.ShouldSerializePercentSettings())
                this.PercentSettings.Clear();
        }

            #endregion PercentSettings

            #region SegmentWidth

        /// <summary>
        /// Returns or sets the width of the segments used when the progress bar displays in segmented mode. Set to 0 to disable segmented appearance.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_SegmentWidth")]
        [DefaultValue(-1)]
        [LocalizedCategory("LC_Appearance")]
        public int SegmentWidth
        {
            get { return this.ProgressBarEditor.SegmentWidth; }
            set
            {
                // An unchanged value is ignored, so assigning the same value does not touch the
                // editor.
                if (this.SegmentWidth == value)
                    return;
                this.ProgressBarEditor.SegmentWidth = value;
            }
        }

            #endregion SegmentWidth

            #region Style

        /// <summary>
        /// Returns or sets the style of the progress bar. This property works in tandem with the <see cref="SegmentWidth"/>. If <see cref="Style"/> is set to <see cref="Sunken"/> and the <see cref="SegmentWidth"/> is set to 0, the progress bar will use the sunken look invented by Micorosoft in Windows XP, but will not be segmented.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Style")]
        [DefaultValue(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Default)]
        [LocalizedCategory("LC_Appearance")]
        public Infragistics.Win.UltraWinProgressBar.ProgressBarStyle Style
        {
            get { return this.ProgressBarEditor.Style; }
            set
            {
                // An unchanged value is ignored before any validation takes place.
                if (value == this.Style)
                    return;
                // Values not defined in ProgressBarStyle are rejected before they reach the
                // editor.
                if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle));

                this.ProgressBarEditor.Style = value;
            }
        }

            #endregion Style

            #region TextVisible

        /// <summary>
        /// Returns or sets whether the text is visible or hidden.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_TextVisible")]
        [DefaultValue(true)]
        [LocalizedCategory("LC_Appearance")]
        public bool TextVisible
        {
            get { return this.ProgressBarEditor.LabelVisible; }
            set
            {
                // An unchanged value is ignored, so assigning the same value does not touch the
                // editor.
                if (this.TextVisible == value)
                    return;
                this.ProgressBarEditor.LabelVisible = value;
            }
        }

            #endregion TextVisible

		#region ProgressBarEditor
			
		/// <summary>
		/// Null when the current editor is not a ProgressBarEditor.
		/// </summary>
		private Infragistics.Win.UltraWinProgressBar.ProgressBarEditor ProgressBarEditor { get { return this.Editor as Infragistics.Win.UltraWinProgressBar.ProgressBarEditor; } }

		#endregion // ProgressBarEditor

		#endregion Properties	
  
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="column">Column object that is being wrapped.</param>
			public ColumnOwner(UltraProgressBarEditorColumn column) : base(column) { }

			private UltraProgressBarEditorColumn UltraProgressBarEditorColumn  { get { return this.Column as UltraProgressBarEditorColumn; } }

			/// <summary>
			/// For internal use only.
			/// </summary>
			/// <param name="ownerContext">
			/// <para>Owner context will usually be of type UltraDataGridViewCell or UltraDataGridViewRow. Its useful because the same column can be in several bands in the same grid. In other cases the ownerContext parameter can be cast to the appropriate type.</para>
			/// <para>For internal use only.</para>
			/// </param>
			/// <param name="format">Format string to be applied for the display value.</param>
			/// <param name="provider">Culture info to be used for formatting.</param>
			public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
			{
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;

				// With no cell format set, "P0" shows the value as a whole percent. For example,
				// 0.456 displays as about 46 %, with the exact spacing depending on the culture.
				// This line assumes the owner context is a cell.
				if (string.IsNullOrEmpty(cell.InheritedStyle.Format))
					format = "P0";
				else
					format = cell.InheritedStyle.Format;

				// The culture always comes from the cell's inherited style, even when the default
				// format is used.
				provider = cell.InheritedStyle.FormatProvider;
			}

			/// <summary>
			/// For internal use only.
			/// </summary>
			/// <param name="ownerContext">
			/// <para>Owner context will usually be of type UltraDataGridViewCell or UltraDataGridViewRow. Its useful because the same column can be in several bands in the same grid. In other cases the ownerContext parameter can be cast to the appropriate type.</para>
			/// <para>For internal use only.</para>
			/// </param>
			/// <returns>A boolean indicating if the progress bar is vertical.</returns>
			public override bool IsVertical( object ownerContext )
			{
                // Reads the field, so only Vertical gives true and Horizontal gives false.
                return this.UltraProgressBarEditorColumn.orientation == Orientation.Vertical;
			}
		}
	}

	#endregion // UltraProgressBarEditorColumn

	/// <summary>
	/// An <see cref="UltraDataGridView"/> column that will render as a <see cref="EditorWithText"/>. This is the default editor type for String datatypes.
	/// </summary>
	/// <seealso cref="EditorWithText.ScrollBars"/>
	/// <seealso cref="EditorWithText.FlatModeAppearance"/>
	/// <seealso cref="EditorWithText.Multiline"/>
	/// <seealso cref="EditorWithText.PasswordChar"/>
	/// <seealso cref="EditorWithText"/>
	/// <seealso cref="EditorWithText.SelectedText"/>
	/// <seealso cref="EditorWithText.SelectionStart"/>
	/// <seealso cref="EditorWithText.SelectionLength"/>
	/// <seealso cref="EditorWithText.AcceptsReturn"/>
	/// <seealso cref="EditorWithText.AcceptsTab"/>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTextEditor.png")]
	[ComVisible(true)]
	public class UltraTextEditorColumn : UltraTextEditorColumnBase
	{
		/// <summary>
		/// '\0' is the default; it is the value the PasswordChar property declares as its default.
		/// </summary>
		private char passwordChar = '\0';
        /// <summary>
        /// New columns allow multiple lines unless this is changed.
        /// </summary>
        private bool multiLine = true;

		/// <summary>
		/// Creates a new <see cref="UltraTextEditorColumn"/>
		/// </summary>
		public UltraTextEditorColumn()
		{
		}

		/// <summary>
		/// Creates a new <see cref="UltraTextEditorColumn"/> in the specified container.
		/// </summary>
		/// <param name="container">A <see cref="System.ComponentModel.IContainer"/> that represents the container for the column.</param>
		public UltraTextEditorColumn(System.ComponentModel.IContainer container) : base (container)
		{
		}

		#region Base class overrides
		/// <summary>
		/// For internal use only. Override called to obtain the type of editor to use for cells in this column.
		/// </summary>
		/// <returns>An <see cref="EmbeddableEditorBase"/> object that will be used as the type of editor for cells in this column.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			// Each column builds its own text editor, tied to this column's owner.
			EditorWithText editor = new EditorWithText( this.Owner );
			return editor;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns>An <see cref="UltraColumnBase.ColumnOwner"/> object for this column.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new ColumnOwner( this );
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="source"><see cref="UltraColumnBase"/> object containing the settings to initialize this object from.</param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			base.InitializeFrom(source);

			UltraTextEditorColumn sourceColumn = source as UltraTextEditorColumn;
			if (sourceColumn == null)
				return;

			// The fields are copied directly, so no redraw happens here as it would through the
			// property setters.
			this.multiLine = sourceColumn.multiLine;
			this.passwordChar = sourceColumn.passwordChar;
			// ScrollBars lives on the editor, so it is copied through the property.
			this.ScrollBars = sourceColumn.ScrollBars;
		}
		#endregion // Base class overrides	

		private EditorWithText EditorWithText
		{
			get
			{
				return this.Editor as EditorWithText;
			}
		}
			
		#region Public Properties

			#region MultiLine
		/// <summary>
		/// <para>Return/Set a value indicating whether a text box control can accept and display multiple lines of text.</para>
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditorColumn_P_MultiLine")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Appearance")]
		public bool MultiLine
		{
			get
			{
				return this.multiLine;
			}
			set
			{
				this.multiLine = value;
				// The line mode changes how text is laid out, so the cells are marked for redraw.
				this.SafeDirtyChildElements();
			}
		}
			#endregion MultiLine

			#region PasswordChar
		/// <summary>
		/// <para>Gets or sets the character used to mask characters of a password in a single-line <see cref="UltraTextEditor"/> control. The actual caracter it was set to will be ignored and
		/// the characters will be hidden.</para>
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditorColumn_P_PasswordChar")]
		[DefaultValue('\0')]
		[LocalizedCategory("LC_Appearance")]
		public char PasswordChar 
		{
			get 
			{
				return this.passwordChar;
			}
			set 
			{
				this.passwordChar = value;
				// Cells are redrawn so the new masking takes effect on the text already shown.
				this.SafeDirtyChildElements();
			}
		}

			#endregion PasswordChar

			#region ScrollBars
		/// <summary>
		/// Gets or sets which scroll bars should appear on the multiline text in the <see cref="UltraTextEditor"/> control.
		/// </summary>
        [LocalizedDescription("LD_UltraTextEditorColumn_P_ScrollBars")]
		[DefaultValue(ScrollBars.None)]
        [LocalizedCategory("LC_Appearance")]
		public ScrollBars ScrollBars 
		{
			get 
			{
				// The setting is stored only on the editor, not in a field of the column.
				return this.EditorWithText.ScrollBars;
			}
			set 
			{
				this.EditorWithText.ScrollBars = value;
			}
		}

			#endregion ScrollBars

		#endregion Public Properties	

		#region ColumnOwner

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="column">Column object that is being wrapped.</param>
			public ColumnOwner( UltraTextEditorColumn column ) : base( column ) { }

			private UltraTextEditorColumn UltraTextEditorColumnBase
			{ 
				get
				{
					return this.Column as UltraTextEditorColumn;
				}
			}

			/// <summary>
			/// Returns the password character for the editor
			/// </summary>
			/// <param name="ownerContext">
			/// <para>Owner context will usually be of type UltraDataGridViewCell or UltraDataGridViewRow. Its useful because the same column can be in several bands in the same grid. In other cases the ownerContext parameter can be cast to the appropriate type.</para>
			/// <para>For internal use only.</para>
			/// </param>
			/// <param name="passwordChar">Password char</param>
			public override bool GetPasswordChar(object ownerContext, out char passwordChar)
			{
				// Always reports true, so the column's character is passed to the editor even when
				// it is '\0'.
				passwordChar = this.UltraTextEditorColumnBase.PasswordChar;
				return true;
			}

			/// <summary>
			/// For internal use only.
			/// </summary>
			/// <param name="ownerContext">
			/// <para>Owner context will usually be of type UltraDataGridViewCell or UltraDataGridViewRow. Its useful because the same column can be in several bands in the same grid. In other cases the ownerContext parameter can be cast to the appropriate type.</para>
			/// <para>For internal use only.</para>
			/// </param>
			/// <returns>
			/// A boolean flag indicating if the editor should allow multiline.
			/// </returns>
			public override bool IsMultiLine( object ownerContext)
			{
				// The same setting applies to every cell, whatever owner context is passed.
				return this.UltraTextEditorColumnBase.MultiLine;
			}

			/// <summary>
			/// For internal use only.
			/// </summary>
			/// <param name="ownerContext">
			/// <para>Owner context will usually be of type UltraDataGridViewCell or UltraDataGridViewRow. Its useful because the same column can be in several bands in the same grid. In other cases the ownerContext parameter can be cast to the appropriate type.</para>
			/// <para>For internal use only.</para>
			/// </param>
			/// <returns>The appropriate ScrollBars value</returns>
			public override ScrollBars GetTextBoxScrollBars( object ownerContext )
			{
				// The same setting applies to every cell, whatever owner context is passed.
				return this.UltraTextEditorColumnBase.ScrollBars;
			}
		}

		#endregion ColumnOwner
	}

	/// <summary>
	/// An <see cref="UltraDataGridView"/> column that will render as an <see cref="Infragistics.Win.UltraWinSchedule.UltraTimeZoneEditor"/>. This is the default editor for columns typed as TimeZoneInfo.
	/// </summary>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTimeZoneEditor.png")]
	[ComVisible(true)]
	public class UltraTimeZoneEditorColumn : UltraComboEditorColumn
	{
        #region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public UltraTimeZoneEditorColumn() 
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraTimeZoneEditorColumn(System.ComponentModel.IContainer container) : base(container)
		{
		}
        #endregion
        
		#region CreateEditor
		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns>An <see cref="EmbeddableEditorBase"/> object that will be used as the type of editor for cells in this column.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
            // A time zone editor takes the place of the combo editor the base column would create.
            TimeZoneEditor editor = new TimeZoneEditor(this.Owner);
			return editor;
		}
		#endregion // CreateEditor

        #region ValueList

        /// <summary>
        /// This property is meaningless for the editor. It is always null. 
        /// Setting this property will throw a NotSupportedException. For 
        /// example, would be null for the editor, even if you set it 
        /// explicitly in code. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ValueList ValueList
        {
            get
            {
                // Reads are passed to the combo column's own ValueList.
                return base.ValueList;
            }
            set
            {
                // Any assignment throws, including one that tries to set the current value again.
                throw new NotSupportedException();
            }
        }

        #endregion //ValueList


		#region ColumnOwner

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected class ColumnOwner : UltraComboEditorColumn.ColumnOwner
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="column">Column object that is being wrapped.</param>
			public ColumnOwner( UltraTimeZoneEditorColumn column ) : base( column ) { }
		}

		#endregion ColumnOwner
	}
}

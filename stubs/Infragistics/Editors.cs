// Stand-in for the missing core of the control library: value-list items and the check, option-set, combo and formatted-text editors, shown through WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>One entry of a value list: the value it stands for and the text shown for it.</summary>
	public class ValueListItem : SubObjectBase
	{
		private object dataValue;
		private string displayText;
		private AppearanceBase appearance;
		private CheckState checkState;

		public ValueListItem()
		{
		}

		public ValueListItem( object dataValue )
			: this( dataValue, null )
		{
		}

		public ValueListItem( object dataValue, string displayText )
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		public object DataValue { get { return this.dataValue; } set { this.dataValue = value; this.NotifyPropChange( "DataValue" ); } }

		/// <summary>The text shown; without one, the data value's text.</summary>
		public string DisplayText
		{
			get { return this.displayText ?? ( this.dataValue == null ? string.Empty : this.dataValue.ToString() ); }
			set { this.displayText = value; this.NotifyPropChange( "DisplayText" ); }
		}

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Link( this.appearance, value, this.SubObjectPropChangeHandler );
				this.NotifyPropChange( "Appearance" );
			}
		}

		internal bool HasAppearance { get { return this.appearance != null; } }

		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if ( this.checkState == value )
					return;
				this.checkState = value;
				this.NotifyPropChange( "CheckState" );
			}
		}

		/// <summary>Sets the check state without telling the owner; used by the owner itself.</summary>
		internal void SetCheckState( CheckState value )
		{
			this.checkState = value;
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( "Appearance", propChange );
		}

		public override string ToString()
		{
			return this.DisplayText;
		}
	}

	/// <summary>The items of a value list, in order. Reports every change of the list or of an item.</summary>
	public class ValueListItemsCollection : SubObjectBase, IEnumerable<ValueListItem>
	{
		private readonly List<ValueListItem> items = new List<ValueListItem>();

		public ValueListItem this[ int index ] { get { return this.items[ index ]; } }

		public int Count { get { return this.items.Count; } }

		public ValueListItem Add( ValueListItem item )
		{
			this.Insert( item );
			this.NotifyPropChange( "Items" );
			return item;
		}

		public ValueListItem Add( object dataValue, string displayText )
		{
			return this.Add( new ValueListItem( dataValue, displayText ) );
		}

		public void AddRange( ValueListItem[] items )
		{
			foreach ( ValueListItem item in items )
				this.Insert( item );
			this.NotifyPropChange( "Items" );
		}

		public void Remove( ValueListItem item )
		{
			if ( !this.items.Remove( item ) )
				return;
			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.NotifyPropChange( "Items" );
		}

		public void Clear()
		{
			foreach ( ValueListItem item in this.items )
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.items.Clear();
			this.NotifyPropChange( "Items" );
		}

		public int IndexOf( ValueListItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>Index of the first item whose data value equals the value, once the value is converted to the item value's type; -1 if none.</summary>
		public int IndexOfDataValue( object value )
		{
			for ( int i = 0; i < this.items.Count; i++ )
			{
				object dataValue = this.items[ i ].DataValue;
				if ( object.Equals( dataValue, value ) )
					return i;
				if ( dataValue is IConvertible && value is IConvertible )
				{
					try
					{
						if ( object.Equals( dataValue, Convert.ChangeType( value, dataValue.GetType() ) ) )
							return i;
					}
					catch ( Exception ex ) when ( ex is InvalidCastException || ex is FormatException || ex is OverflowException )
					{
					}
				}
			}
			return -1;
		}

		public IEnumerator<ValueListItem> GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( "Item", propChange );
		}

		private void Insert( ValueListItem item )
		{
			this.items.Add( item );
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A check box whose appearance sets its font and colours; the indeterminate appearance applies while it is indeterminate.</summary>
	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		private AppearanceBase appearance, indeterminateAppearance;
		private GlyphInfoBase glyphInfo;
		private DefaultableBoolean useOsThemes;
		private Color imageTransparentColor = Color.Empty;
		private bool useAppStyling = true;

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Link( this.appearance, value, this.OnAppearanceChanged );
				this.OnAppearanceChanged( null );
			}
		}

		public AppearanceBase IndeterminateAppearance
		{
			get
			{
				if ( this.indeterminateAppearance == null )
					this.IndeterminateAppearance = new Infragistics.Win.Appearance();
				return this.indeterminateAppearance;
			}
			set
			{
				this.indeterminateAppearance = AppearanceBase.Link( this.indeterminateAppearance, value, this.OnAppearanceChanged );
				this.OnAppearanceChanged( null );
			}
		}

		/// <summary>Clears the appearance: the check box shows the control's own font and colours again.</summary>
		public void ResetAppearance()
		{
			this.Appearance = null;
		}

		public Color BackColorInternal { get { return base.BackColor; } set { base.BackColor = value; } }
		public GlyphInfoBase GlyphInfo { get { return this.glyphInfo; } set { this.glyphInfo = value; this.Invalidate(); } }
		public Color ImageTransparentColor { get { return this.imageTransparentColor; } set { this.imageTransparentColor = value; } }
		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }
		public DefaultableBoolean UseOsThemes { get { return this.useOsThemes; } set { this.useOsThemes = value; } }

		private AppearanceBase Current
		{
			get { return this.CheckState == CheckState.Indeterminate && this.indeterminateAppearance != null ? this.indeterminateAppearance : this.appearance; }
		}

		public override Font Font
		{
			get { return AppearanceBase.ResolveFont( this.Current, AppearanceBase.ResolveFont( this.appearance, base.Font ) ); }
			set { base.Font = value; }
		}

		public override Color ForeColor
		{
			get { return AppearanceBase.ResolveForeColor( this.Current, AppearanceBase.ResolveForeColor( this.appearance, base.ForeColor ) ); }
			set { base.ForeColor = value; }
		}

		public override Color BackColor
		{
			get { return AppearanceBase.ResolveBackColor( this.appearance, base.BackColor ); }
			set { base.BackColor = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnCheckStateChanged( EventArgs e )
		{
			base.OnCheckStateChanged( e );
			if ( this.indeterminateAppearance != null )
				this.OnAppearanceChanged( null );
		}

		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			this.OnFontChanged( EventArgs.Empty );
			this.Invalidate();
		}
	}

	/// <summary>A set of radio buttons, one per item; Value is the data value of the checked item.</summary>
	public class UltraOptionSet : FlowLayoutPanel, ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private AppearanceBase appearance;
		private UIElementBorderStyle borderStyle;
		private int checkedIndex = -1;
		private bool syncing, useAppStyling = true;

		public event EventHandler ValueChanged;

		public UltraOptionSet()
		{
			this.FlowDirection = FlowDirection.TopDown;
			this.items.SubObjectPropChanged += this.OnItemsChanged;
		}

		public ValueListItemsCollection Items { get { return this.items; } }

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Link( this.appearance, value, this.OnItemsChanged );
				this.OnItemsChanged( null );
			}
		}

		public UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; this.Invalidate(); } }
		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }

		/// <summary>Index of the checked item; -1 when none is checked.</summary>
		public int CheckedIndex
		{
			get { return this.checkedIndex; }
			set
			{
				if ( value < -1 || value >= this.items.Count )
					throw new ArgumentOutOfRangeException( "value" );
				if ( this.checkedIndex == value )
					return;
				this.checkedIndex = value;
				this.SyncItems();
				EventHandler handler = this.ValueChanged;
				if ( handler != null )
					handler( this, EventArgs.Empty );
			}
		}

		public ValueListItem CheckedItem { get { return this.checkedIndex < 0 ? null : this.items[ this.checkedIndex ]; } }

		/// <summary>The data value of the checked item. Setting it checks the item whose data value equals it, or none.</summary>
		public object Value
		{
			get { return this.checkedIndex < 0 ? null : this.items[ this.checkedIndex ].DataValue; }
			set { this.CheckedIndex = this.items.IndexOfDataValue( value ); }
		}

		public override Font Font
		{
			get { return AppearanceBase.ResolveFont( this.appearance, base.Font ); }
			set { base.Font = value; }
		}

		public override Color ForeColor
		{
			get { return AppearanceBase.ResolveForeColor( this.appearance, base.ForeColor ); }
			set { base.ForeColor = value; }
		}

		public override Color BackColor
		{
			get { return AppearanceBase.ResolveBackColor( this.appearance, base.BackColor ); }
			set { base.BackColor = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public override void Refresh()
		{
			this.SyncItems();
			base.Refresh();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			AppearanceBase.DrawBorder( e.Graphics, this.ClientRectangle, this.borderStyle, this.appearance != null ? this.appearance.BorderColor : Color.Empty );
		}

		private void OnItemsChanged( PropChangeInfo propChange )
		{
			if ( this.syncing )
				return;
			// An item checked through its CheckState becomes the checked item.
			PropChangeInfo itemChange = propChange != null ? propChange.Trigger : null;
			ValueListItem item = itemChange != null ? itemChange.Source as ValueListItem : null;
			if ( item != null && "CheckState".Equals( itemChange.PropId ) )
			{
				int index = this.items.IndexOf( item );
				if ( item.CheckState == CheckState.Checked )
				{
					this.CheckedIndex = index;
					return;
				}
				if ( index == this.checkedIndex )
				{
					this.CheckedIndex = -1;
					return;
				}
			}
			if ( this.checkedIndex >= this.items.Count )
				this.CheckedIndex = -1;
			else
				this.SyncItems();
		}

		/// <summary>Makes the radio buttons match the items: one per item, with its text, font and check.</summary>
		private void SyncItems()
		{
			this.syncing = true;
			try
			{
				this.SuspendLayout();
				while ( this.Controls.Count > this.items.Count )
					this.Controls[ this.Controls.Count - 1 ].Dispose();
				while ( this.Controls.Count < this.items.Count )
				{
					RadioButton radio = new RadioButton();
					radio.AutoSize = true;
					radio.Margin = new Padding( 0, 0, 6, 1 );
					radio.AutoCheck = false;
					radio.Click += this.OnRadioClick;
					this.Controls.Add( radio );
				}
				for ( int i = 0; i < this.items.Count; i++ )
				{
					ValueListItem item = this.items[ i ];
					RadioButton radio = (RadioButton)this.Controls[ i ];
					radio.Text = item.DisplayText;
					radio.Font = item.HasAppearance ? AppearanceBase.ResolveFont( item.Appearance, this.Font ) : this.Font;
					radio.ForeColor = item.HasAppearance ? AppearanceBase.ResolveForeColor( item.Appearance, this.ForeColor ) : this.ForeColor;
					radio.Checked = i == this.checkedIndex;
					item.SetCheckState( i == this.checkedIndex ? CheckState.Checked : CheckState.Unchecked );
				}
				this.ResumeLayout( true );
			}
			finally
			{
				this.syncing = false;
			}
		}

		private void OnRadioClick( object sender, EventArgs e )
		{
			this.CheckedIndex = this.Controls.IndexOf( (Control)sender );
		}
	}

	/// <summary>A combo box listing value-list items; Value is the data value of the selected item.</summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private AppearanceBase appearance;
		private object value;
		private bool useAppStyling = true;

		public event EventHandler ValueChanged;

		public UltraComboEditor()
		{
			this.items.SubObjectPropChanged += this.OnItemsChanged;
		}

		public new ValueListItemsCollection Items { get { return this.items; } }

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Link( this.appearance, value, this.OnAppearanceChanged );
				this.OnAppearanceChanged( null );
			}
		}

		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }

		public new ValueListItem SelectedItem
		{
			get { return this.SelectedIndex < 0 ? null : this.items[ this.SelectedIndex ]; }
			set { this.SelectedIndex = value == null ? -1 : this.items.IndexOf( value ); }
		}

		/// <summary>The data value of the selected item. Setting it selects the item whose data value equals it; a value no item holds is shown as text.</summary>
		public object Value
		{
			get { return this.SelectedIndex >= 0 ? this.items[ this.SelectedIndex ].DataValue : this.value; }
			set
			{
				this.value = value;
				int index = this.items.IndexOfDataValue( value );
				this.SelectedIndex = index;
				if ( index < 0 )
					this.Text = value == null ? string.Empty : value.ToString();
			}
		}

		public override Font Font
		{
			get { return AppearanceBase.ResolveFont( this.appearance, base.Font ); }
			set { base.Font = value; }
		}

		public override Color ForeColor
		{
			get { return AppearanceBase.ResolveForeColor( this.appearance, base.ForeColor ); }
			set { base.ForeColor = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnSelectedIndexChanged( EventArgs e )
		{
			base.OnSelectedIndexChanged( e );
			EventHandler handler = this.ValueChanged;
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		private void OnItemsChanged( PropChangeInfo propChange )
		{
			// The shown list still holds the items from before the change.
			ValueListItem selected = base.SelectedItem as ValueListItem;
			this.BeginUpdate();
			base.Items.Clear();
			foreach ( ValueListItem item in this.items )
				base.Items.Add( item );
			this.EndUpdate();
			int index = selected == null ? -1 : this.items.IndexOf( selected );
			if ( index >= 0 )
				this.SelectedIndex = index;
		}

		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			this.OnFontChanged( EventArgs.Empty );
			this.Invalidate();
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>Shows formatted text: line breaks are kept, other markup tags are left out.</summary>
	public class UltraFormattedTextEditor : Label, ISupportInitialize
	{
		private static readonly Regex lineBreak = new Regex( @"<br\s*/?>|</p>", RegexOptions.IgnoreCase );
		private static readonly Regex tag = new Regex( @"<[^>]*>" );
		private object value;
		private bool readOnly, useAppStyling = true, wrapText = true;

		public UltraFormattedTextEditor()
		{
			this.UseMnemonic = false;
		}

		/// <summary>The formatted text.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				string text = value == null ? string.Empty : value.ToString();
				this.Text = WebUtility.HtmlDecode( tag.Replace( lineBreak.Replace( text, "\n" ), string.Empty ) );
			}
		}

		public bool ReadOnly { get { return this.readOnly; } set { this.readOnly = value; } }
		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }
		public bool WrapText { get { return this.wrapText; } set { this.wrapText = value; } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

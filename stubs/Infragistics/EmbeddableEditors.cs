// Stand-in for the missing core of the control library: the embeddable editors (text, mask, date, option set, font name, time zone, image, progress bar), their owners and elements. An editor keeps its settings; it draws and edits nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win
{
	public enum EmbeddableEditorArea { Default, Fill, Custom, MaskLiterals, Prompt }

	public enum EmbeddableElementDisplayStyle { Default, Standard }

	public enum ScaleImage { Always, OnlyWhenNeeded }

	public enum DropDownListAlignment { Default }

	/// <summary>A value list an owner offers an editor.</summary>
	public interface IValueList
	{
	}

	/// <summary>A list of values to choose from.</summary>
	public class ValueList : SubObjectBase, IValueList
	{
	}

	/// <summary>A control that hands its editor to others.</summary>
	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}

	/// <summary>Base of an embeddable editor's elements.</summary>
	public class EmbeddableUIElementBase : UIElement
	{
		public EmbeddableUIElementBase( UIElement parent )
			: base( parent )
		{
		}

		public bool IsHotTracking { get; set; }
	}

	/// <summary>The element of a text editor.</summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		public EditorWithTextUIElement( UIElement parent )
			: base( parent )
		{
		}
	}

	public class EmbeddableMouseEventArgs : EventArgs { }

	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs { }

	public partial class EmbeddableEditorBase
	{
		private readonly EmbeddableEditorOwnerBase defaultOwner;
		private bool isInEditMode;
		private object value;

		protected EmbeddableEditorBase()
		{
		}

		protected EmbeddableEditorBase( EmbeddableEditorOwnerBase defaultOwner )
		{
			this.defaultOwner = defaultOwner;
		}

		public EmbeddableEditorOwnerBase DefaultOwner { get { return this.defaultOwner; } }
		public bool IsInEditMode { get { return this.isInEditMode; } }
		public object Value { get { return this.value; } set { this.value = value; } }
		public virtual int SelectionStart { get { return 0; } }

		/// <summary>Puts the editor into edit mode on the element.</summary>
		public bool EnterEditMode( UIElement element )
		{
			this.isInEditMode = element != null;
			return this.isInEditMode;
		}

		public void ExitEditMode()
		{
			this.isInEditMode = false;
		}

		/// <summary>The element the editor shows itself in for the owner: the previous one when there is one, else a new one.</summary>
		public virtual EmbeddableUIElementBase GetEmbeddableElement( UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement )
		{
			return previousElement ?? new EmbeddableUIElementBase( parent );
		}
	}

	public abstract partial class EmbeddableEditorOwnerBase
	{
		public virtual bool GetPasswordChar( object ownerContext, out char passwordChar )
		{
			passwordChar = '\0';
			return false;
		}

		public virtual bool IsMultiLine( object ownerContext ) { return false; }
		public virtual bool WrapText( object ownerContext ) { return true; }
		public virtual bool IsVertical( object ownerContext ) { return false; }
		public virtual ScrollBars GetTextBoxScrollBars( object ownerContext ) { return ScrollBars.None; }
		public virtual IValueList GetValueList( object ownerContext ) { return null; }
		public virtual Type GetDataType( object ownerContext ) { return typeof( string ); }
		public virtual DefaultableBoolean DrawAsActive( object ownerContext ) { return DefaultableBoolean.Default; }
		public virtual IUltraSpellChecker GetSpellChecker( object ownerContext ) { return null; }
		public virtual bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element ) { return false; }

		public virtual void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = null;
			provider = null;
		}

		public virtual bool GetPadChar( object ownerContext, out char padChar )
		{
			padChar = ' ';
			return false;
		}

		public virtual bool GetPromptChar( object ownerContext, out char promptChar )
		{
			promptChar = '_';
			return false;
		}
	}

	/// <summary>Edits text; while in edit mode it edits through a TextBox.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		private readonly TextBox textBox = new TextBox();

		public EditorWithText()
		{
		}

		public EditorWithText( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public bool AcceptsReturn { get; set; }
		public bool AcceptsTab { get; set; }
		public ScrollBars ScrollBars { get; set; }
		public TextBox TextBox { get { return this.textBox; } }

		public bool IsInputKey( Keys keyData )
		{
			return ( keyData == Keys.Return && this.AcceptsReturn ) || ( keyData == Keys.Tab && this.AcceptsTab );
		}

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement )
		{
			return previousElement as EditorWithTextUIElement ?? new EditorWithTextUIElement( parent );
		}
	}

	/// <summary>A set of option buttons.</summary>
	public class OptionSetEditor : EmbeddableEditorBase
	{
		public OptionSetEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public Point ItemOrigin { get; set; }
		public int HorizontalItemSpacing { get; set; }
		public int VerticalItemSpacing { get; set; }
		public int TextIndentation { get; set; }
	}

	/// <summary>Edits a date, with a drop-down calendar.</summary>
	public class DateTimeEditor : EmbeddableEditorBase
	{
		public event EventHandler AfterCloseUp;
		public event EventHandler AfterDropDown;
		public event CancelEventHandler BeforeDropDown;

		public DateTimeEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public DropDownListAlignment DropDownListAlignment { get; set; }

		/// <summary>Drops the calendar down, unless a BeforeDropDown handler cancels.</summary>
		public bool DropDown()
		{
			CancelEventArgs e = new CancelEventArgs();
			CancelEventHandler before = this.BeforeDropDown;
			if ( before != null )
				before( this, e );
			if ( e.Cancel )
				return false;
			EventHandler after = this.AfterDropDown;
			if ( after != null )
				after( this, EventArgs.Empty );
			return true;
		}

		public void CloseUp()
		{
			EventHandler handler = this.AfterCloseUp;
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}
	}

	/// <summary>Picks a font name.</summary>
	public class FontNameEditor : EmbeddableEditorBase
	{
		public FontNameEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public bool ShowFontNamesInFont { get; set; }
		public bool ShowFontTypeIndicator { get; set; }
	}

	/// <summary>Picks a time zone.</summary>
	public class TimeZoneEditor : EmbeddableEditorBase
	{
		public TimeZoneEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}
	}

	/// <summary>Shows an image.</summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		public EmbeddableImageRenderer( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public Color BorderShadowColor { get; set; }
		public byte BorderShadowDepth { get; set; }
		public Image DefaultImage { get; set; }
		public bool DrawBorderShadow { get; set; }
		public bool MaintainAspectRatio { get; set; }
		public ScaleImage ScaleImage { get; set; }

		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parent, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, previousElement );
		}
	}
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>Edits text through an input mask.</summary>
	public class EditorWithMask : EmbeddableEditorBase
	{
		public EditorWithMask( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}
	}

	/// <summary>Converts a mask character to and from its text.</summary>
	public class CharTypeConverter : CharConverter
	{
	}
}

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>Colour and appearance settings by percentage of a progress bar.</summary>
	public class PercentSettingsCollection : System.Collections.CollectionBase
	{
		/// <summary>Appends a copy of the other collection's items.</summary>
		public void CloneAndAppendContents( PercentSettingsCollection source )
		{
			foreach ( object item in source )
				this.List.Add( item );
		}
	}

	/// <summary>Shows a value as a progress bar.</summary>
	public class ProgressBarEditor : EmbeddableEditorBase
	{
		private readonly PercentSettingsCollection percentSettings = new PercentSettingsCollection();
		private readonly AppearanceHolder fillAppearanceHolder = new AppearanceHolder();

		public ProgressBarEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
			this.Maximum = 100;
			this.SegmentWidth = -1;
			this.LabelVisible = true;
		}

		public AppearanceBase FillAppearance { get { return this.fillAppearanceHolder.Appearance; } set { this.fillAppearanceHolder.Appearance = value; } }
		public int Maximum { get; set; }
		public int Minimum { get; set; }
		public int SegmentWidth { get; set; }
		public bool LabelVisible { get; set; }
		public ProgressBarStyle Style { get; set; }
		public PercentSettingsCollection PercentSettings { get { return this.percentSettings; } }
	}

	/// <summary>The element of a progress bar editor.</summary>
	public class ProgressBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		public ProgressBarEmbeddableUIElement( UIElement parent )
			: base( parent )
		{
		}
	}

	public static class UltraProgressBar
	{
		/// <summary>Resolves the fill appearance of a progress bar element.</summary>
		public static void ResolveFillAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( info != null )
				info.ResolveFillAppearance( ref appearance, ref requestedProps );
		}
	}
}

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>A spell checker an editor checks its text with.</summary>
	public interface IUltraSpellChecker
	{
		void OnEnterEditMode( EmbeddableEditorBase editor );
	}
}

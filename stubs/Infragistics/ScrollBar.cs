// Stand-in for the missing core of the control library: the scroll bar control, its scroll state, look and elements, and the other elements gestures leave alone.
using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The position of a scroll bar.</summary>
	public class ScrollBarInfo
	{
		public int Value { get; set; }
	}

	/// <summary>How a scroll bar looks; the stand-in holds no settings, so there is nothing to serialize or reset.</summary>
	public class ScrollBarLook : SubObjectBase
	{
		public bool ShouldSerialize()
		{
			return false;
		}

		public void Reset()
		{
		}
	}

	/// <summary>A scroll bar control.</summary>
	public class UltraScrollBar : UltraControlBase
	{
		private readonly ScrollBarInfo scrollBarInfo = new ScrollBarInfo();

		public ScrollBarInfo ScrollBarInfo { get { return this.scrollBarInfo; } }

		/// <summary>The stand-in maps no keys.</summary>
		public KeyActionMappingsBase KeyActionMappings { get { return null; } }

		public ScrollBarState CurrentState { get { return ScrollBarState.Vertical; } }

		internal bool InternalPerformKeyAction( ScrollBarAction action, bool shift, bool control, bool fromKeyboard )
		{
			return false;
		}
	}

	/// <summary>The element of a scroll bar, bound to its scroll state.</summary>
	public class ScrollBarUIElement : UIElement
	{
		private readonly ScrollBarInfo scrollBarInfo;
		private bool disposed;

		public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollBarInfo )
			: base( parent )
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		public ScrollBarInfo ScrollBarInfo { get { return this.scrollBarInfo; } }
		public bool Disposed { get { return this.disposed; } }

		public override void Dispose()
		{
			base.Dispose();
			this.disposed = true;
		}
	}

	/// <summary>An arrow button of a scroll bar.</summary>
	public class ScrollButtonUIElement : UIElement
	{
		public ScrollButtonUIElement( UIElement parent )
			: base( parent )
		{
		}
	}

	/// <summary>The thumb of a scroll bar.</summary>
	public class ScrollThumbUIElement : UIElement
	{
		public ScrollThumbUIElement( UIElement parent )
			: base( parent )
		{
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>The square where a vertical and a horizontal scroll bar meet.</summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
		public ScrollbarIntersectionUIElement( UIElement parent )
			: base( parent )
		{
		}
	}

	/// <summary>A range of scroll positions.</summary>
	public struct ScrollRange
	{
		public static readonly ScrollRange Empty = new ScrollRange();

		public int Minimum;
		public int Maximum;
	}

	/// <summary>Base of the button elements.</summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		protected ButtonUIElementBase( UIElement parent )
			: base( parent )
		{
		}
	}

	/// <summary>Base of the header elements.</summary>
	public abstract class HeaderUIElementBase : UIElement
	{
		protected HeaderUIElementBase( UIElement parent )
			: base( parent )
		{
		}
	}

	/// <summary>A bar that resizes the areas beside it.</summary>
	public class SplitterUIElement : UIElement
	{
		public SplitterUIElement( UIElement parent )
			: base( parent )
		{
		}
	}
}

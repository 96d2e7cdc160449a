using System.Drawing;

using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// UIElement for the ruler area of the PreviewOnlyRulerArea.
	/// </summary>
	[ComVisible(true)]
	public class PreviewRulerAreaUIElement : UIElement
	{
		#region Private Members

		private PreviewPageRulerUIElement previewPageRulerElement = null;

		/// <summary>
		/// Fixed at construction. The ruler element reads it through IsVertical and inverts it.
		/// </summary>
		bool isVertical;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Infrstucutre. Initializes a new <see cref="PreviewRulerAreaUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="isVertical">Set if this element is to represent the vertical ruler area.</param>
		public PreviewRulerAreaUIElement(UltraPrintPreviewControlUIElement parent, bool isVertical) : base(parent)
		{
			this.isVertical = isVertical;
		}
		#endregion // Constructor

		#region Private Properties

		#region CurrentPageRulerElement

		/// <summary>
		/// Returns the ruler element for the current page, creating it if needed.
		/// </summary>
		private PreviewPageRulerUIElement CurrentPageRulerElement
		{
			get
			{
				if ( null == this.previewPageRulerElement )
					this.previewPageRulerElement = new PreviewPageRulerUIElement( this );

				return this.previewPageRulerElement;
			}
		}
		#endregion // CurrentPageRulerElement
		
		#endregion // Private Properties

		#region IsVertical
		internal bool IsVertical
		{
			get
			{
				return this.isVertical;
			}
		}
		#endregion // IsVertical

		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion PreviewControl

		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for the element.
		/// </summary>
		/// <param name="appearance"><see cref="Infragistics.Win.AppearanceData"/> to populate with appearance properties.</param>
		/// <param name="requestedProps">Indentifies the unresolved appearance properties.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraPrintPreviewControl control = this.Control as UltraPrintPreviewControl;
			if (control != null)
				control.ResolveRulerAreaAppearance(ref appearance, ref requestedProps, false);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Override of PositionChildElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// always recalc since we need to add these each time
			this.ChildElements.Clear();

			Rectangle pageBounds = this.RectInsideBorders;

			if (pageBounds.Width > 0 && pageBounds.Height > 0)
			{
				UltraPrintPreviewControlBase control = this.PreviewControl;

				if (control != null && control.PageCount>0)
				{
					Rectangle pageRect = control.Metrics.GetCurrentPageRect(false);

					// The ruler follows the current page rectangle along its length and fills the
					// strip across it, leaving 3 pixels on each side. With an area height of 30,
					// for example, the ruler spans Y+3 with a height of 24.
					bool isMsVertical = !this.IsVertical;
					if (isMsVertical)
					{
						pageRect.Y = this.Rect.Y + 3;
						pageRect.Height = this.Rect.Height - 6;
					}
					else
					{
						pageRect.X = this.Rect.X + 3;
						pageRect.Width = this.Rect.Width - 6;
					}

					this.CurrentPageRulerElement.Rect = pageRect;

					this.ChildElements.Add(this.CurrentPageRulerElement);
				}
			}
		}
		#endregion PositionChildElements

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{ 
				return Infragistics.Win.Misc.StyleUtils.GetRole( this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRulerArea );
			}
		}
		#endregion // UIRole
	}
}

using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// UIElement for the ruler area of the PreviewOnlyRulerArea.
	/// </summary>
	[ComVisible(true)]
	public class PreviewRulerAreaIntersectionUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Infrstructure.
		/// </summary>
		/// <param name="parent">Parent element. Must be <see cref="UltraPrintPreviewControlUIElement" />.</param>
		public PreviewRulerAreaIntersectionUIElement(UltraPrintPreviewControlUIElement parent)
			: base(parent)
		{
		}
		#endregion // Constructor

		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for the row print preview element.
		/// </summary>
		/// <param name="appearance">AppearanceData object passed by reference to be populated with resolved appearances.</param>
		/// <param name="requestedProps">Flags identifying what appearance properties are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraPrintPreviewControl control = this.Control as UltraPrintPreviewControl;

			if (control != null)
				control.ResolveRulerAreaAppearance(ref appearance, ref requestedProps, true);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{ 
				return Infragistics.Win.Misc.StyleUtils.GetRole( this.Control as Infragistics.Win.UltraControlBase, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRulerAreaIntersection );
			}
		}
		#endregion // UIRole
	}
}

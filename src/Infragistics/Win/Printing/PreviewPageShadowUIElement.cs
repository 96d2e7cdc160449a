/*
 * Paints a page shadow under a preview page frame, taking its appearance from the print preview
 * page shadow style role and defaulting the back color to black when nothing else has set it.
 */
using System.Runtime.InteropServices;

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	#region PreviewPageShadowUIElement
	[ComVisible(true)]
	public class PreviewPageShadowUIElement : UIElement
	{
		#region Constructor
		public PreviewPageShadowUIElement(PreviewPageFrameUIElement parent)
			: base(parent)
		{
		}
		#endregion // Constructor

		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion // PreviewControl

		#region InitAppearance
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraPrintPreviewControlBase control = this.PreviewControl;

			Infragistics.Win.AppStyling.ResolutionOrderInfo roi = Infragistics.Win.Misc.StyleUtils.GetResolutionOrder( control );
			Infragistics.Win.AppStyling.UIRole role = this.UIRole;

			// The style role is consulted only when a role exists and the control's resolution
			// order uses app styling before or after its own settings.
			if ( ( roi.UseStyleBefore || roi.UseStyleAfter ) && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// Black is applied only if BackColor is still requested, and the flag is cleared so
			// the base resolution does not override it.
			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{	
				appearance.BackColor = System.Drawing.Color.Black;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.Misc.StyleUtils.GetRole( this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPageShadow );
			}
		}
		#endregion // UIRole
	}
	#endregion // PreviewPageShadowUIElement
}

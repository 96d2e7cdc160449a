#region Using directives

using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Misc;

using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An UltraNavigationBar sub-Element used to draw a picture.
	/// </summary>
	[ComVisible(true)]
	public class NavigationBarImageUIElement : ImageUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NavigationBarImageUIElement( UIElement parentElement, Image image, Size imageSize )
			: base(parentElement, image)
		{
			// Initialize is virtual, so an override runs before any derived constructor body has
			// set its fields.
			this.Initialize(image, imageSize);
		}

		#region NavigationBar

		/// <summary>
		/// Returns the associated UltraNavigationBar instance.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get
			{
				return this.Control as UltraNavigationBar;
			}
		}

		#endregion NavigationBar

		#region Methods
		public virtual void Initialize(Image image, Size imageSize)
		{
			// Call this, so that the image element gets the image set on it
			this.InitImageElement(image);

			// We need to determine whether or not the bitmap needs to
			// be stretched
			//
			Size imageNaturalSize = image.Size;
			// Scaling is switched on when either dimension differs; for example a 32x32 image
			// drawn at 16x16 is scaled, while 16x16 drawn at 16x16 is not.
			bool scaled =
				imageNaturalSize.Width != imageSize.Width ||
				imageNaturalSize.Height != imageSize.Height;

			this.Scaled = scaled;
			// Colour maps are cleared so that no earlier colour remapping carries over onto this
			// picture.
			this.ColorMaps = null;
			// The picture is always centred inside the element's bounds.
			this.CenterImage = true;
		}
		#endregion Methods
	} // NavigationBarImageUIElement	
} // End namespace Infragistics.Win.Misc

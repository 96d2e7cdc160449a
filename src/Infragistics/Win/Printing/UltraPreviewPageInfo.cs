using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A class representing information about a previewed page.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UltraPreviewPageInfo : SubObjectBase
	{

		/// <summary>
		/// Stays null until InitializePreviewPageInfo runs; this object owns the image and disposes
		/// it.
		/// </summary>
		private System.Drawing.Image image;
		private int pageNumber;
		private Size physicalSize;
		private Rectangle marginBounds;

		/// <summary>
		/// The image and physical size are filled in later, by InitializePreviewPageInfo.
		/// </summary>
		internal UltraPreviewPageInfo( int pageNumber, Rectangle marginBounds )
		{
			this.pageNumber = pageNumber;
			this.marginBounds = marginBounds;
		}

		/// <summary>
		/// The image of the prview page.
		/// </summary>
		public Image Image
		{
			get { return this.image; }
		}

		/// <summary>
		/// The size of the entire page in 100ths of an inch.
		/// </summary>
		public Size PhysicalSize
		{
			get { return this.physicalSize; }
		}

		/// <summary>
		/// The printable region of the page.
		/// </summary>
		public Rectangle MarginBounds
		{
			get { return this.marginBounds; }
		}

		/// <summary>
		/// The 1-based page number.
		/// </summary>
		public int PageNumber
		{
			get { return this.pageNumber; }
		}

		/// <summary>
		/// Replaces the image reference without disposing any earlier image.
		/// </summary>
		internal void InitializePreviewPageInfo( Image image, Size physicalSize )
		{
			this.image = image;
			this.physicalSize = physicalSize;
		}


		/// <summary>
		/// Called when being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Disposes the owned image once and clears the field, so a later dispose does nothing
			// to it.
			if ( null != this.image )
			{
				this.image.Dispose();
				this.image = null;
			}

			base.OnDispose ();
		}
	}
}

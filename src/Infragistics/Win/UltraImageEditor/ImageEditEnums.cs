using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Specifies the shape of the brush.
	/// </summary>
	[ComVisible(true)]
	public enum BrushType
	{
		/// <summary>
		/// Circle is zero, the default brush shape.
		/// </summary>
		Circle,
		Square,
	}

	/// <summary>
	/// How a color value is being changed; None comes last, so it is not the zero default.
	/// </summary>
	internal enum ChangeStyle
	{
		MouseMove,
		RGB,
		HSV,
		None,
	}

	/// <summary>
	/// Specifies which color of the image editor is meant.
	/// </summary>
	[ComVisible(true)]
	public enum ImageEditColorType
	{
		/// <summary>
		/// BackColor is zero, the default color type.
		/// </summary>
		BackColor,
		ForeColor,
	}

	/// <summary>
	/// Specifies the editing mode of the image editor.
	/// </summary>
	[ComVisible(true)]
	public enum ImageEditMode
	{
		/// <summary>
		/// Values follow declaration order, so inserting a mode renumbers every later mode.
		/// </summary>
		ChooseHotSpot,
		ColorSelect,
		DrawAirbrush,
		DrawArc,
		DrawBrush,
		DrawEllipseOutline,
		DrawFilledEllipse,
		DrawFilledEllipseWithOutline,
		DrawFilledRectangle,
		DrawFilledRectangleWithOutline,
		DrawLine,
		DrawPoint,
		DrawRectangleOutline,
		DrawText,
		Erase,
		EraseColor,
		Fill,
		SelectRectangle,
	}
}

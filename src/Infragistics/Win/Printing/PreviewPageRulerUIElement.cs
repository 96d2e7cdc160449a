/*
 * Paints the ruler strip for the current preview page. It draws numeric labels at each major ruler
 * unit and short tick lines between them, reading spacing and label text from the control's
 * Metrics and its RulerInfo. The parent ruler area decides the orientation and sets this element's
 * Rect. DrawForeground does all the work in one pass: it first picks how many labels to skip so
 * they don't overlap, then draws each label and cuts it out of the clip, then draws the ticks,
 * which the cut-out regions keep off the text. The clip and each label's transform change are put
 * back before the method returns.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Win;

using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	#region PreviewPageRulerUIElement
	[ComVisible(true)]
	public class PreviewPageRulerUIElement : UIElement
	{
		#region Constructor
		public PreviewPageRulerUIElement(PreviewRulerAreaUIElement parent)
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
			UltraPrintPreviewControl control = this.PreviewControl as UltraPrintPreviewControl;
			if (control != null)
				control.ResolveRulerAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region DrawForeground
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraPrintPreviewControlBase control = drawParams.ControlElement.Control as UltraPrintPreviewControlBase;
			if (control == null)
				return;

			// Orientation is the inverse of the parent's IsVertical. When ms_vertical is true,
			// labels and ticks advance along X and ticks are vertical lines; otherwise they
			// advance along Y and labels are rotated.
			bool ms_vertical = !((PreviewRulerAreaUIElement)this.Parent).IsVertical;
			int marginExtentPoints1 = control.Metrics.GetMarginExtent(ms_vertical, true);
			int marginExtentPoints2 = control.Metrics.GetMarginExtent(ms_vertical, false);
			int pageExtentPoints = control.Metrics.GetVisiblePageExtent(ms_vertical);

			System.Drawing.Color lineColor = drawParams.AppearanceData.BorderColor;
			if (lineColor.IsEmpty)
				lineColor = System.Drawing.Color.Black;

			RectangleF rectf = this.RectInsideBorders;
			// This is only the part of the ruler that needs repainting, and labels and ticks
			// outside it are skipped.
			RectangleF intersectedRect = RectangleF.Intersect(rectf, drawParams.InvalidRect);
			System.Drawing.Graphics g = drawParams.Graphics;

			Font font = drawParams.Font;
			SolidBrush fontBrush = Utilities.CreateSolidBrush(lineColor);

			int pageExtentInHundredthsOfAnInch = control.Metrics.GetRulerPageExtentInHundredthsOfAnInch(ms_vertical);
			// Nothing is drawn for a zero or negative ruler page extent.
			if (pageExtentInHundredthsOfAnInch <= 0)
				return;

			RulerInfo ri = control.Metrics.RulerInfo;

			// Text sizes are measured into RulerInfo once, so the label extents used below are filled in.
			if (!ri.IsTextSizeCalculated)
				ri.CalculateTextSizes(font, g);

			// Graphics.Clip hands back a copy, so the label exclusions below can be undone at the
			// end.
			Region savedClip = g.Clip;

			RulerTextMarker[] textMarkerInfoArray = ms_vertical ? ri.TextMarkersHorz : ri.TextMarkersVert;
			RulerLineMarker lineMarkerInfo = ri.GetLineMarkerInfo(ms_vertical);

			// The first label is centred one marker extent from the ruler start along the running
			// axis and halfway across the ruler.
			float textBaseXPosHorz = rectf.X;
			float textBaseYPosHorz = rectf.Y;
			if (ms_vertical)
			{
				textBaseXPosHorz += lineMarkerInfo.SingleMarkerExtent;
				textBaseYPosHorz += rectf.Height / 2;
			}
			else
			{
				textBaseYPosHorz += lineMarkerInfo.SingleMarkerExtent;
				textBaseXPosHorz += rectf.Width / 2;
			}

			// A copy of the shared generic format gets the flags for measuring the label ranges.
			// The finally block disposes it.
			StringFormat format = (StringFormat)StringFormat.GenericDefault.Clone();

			format.FormatFlags &= ~StringFormatFlags.FitBlackBox;
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			format.FormatFlags |= StringFormatFlags.NoClip;

			// idxLastText caches the text length last passed to SetMeasurableCharacterRanges, so
			// the format is only updated when the length changes.
			int idxLastText = 0;
			int numTextMarkersToSkip = 0;
			
			// The label step rises from 1 until every shown label (index i with i+1 divisible by
			// the step) fits within step marker extents plus 3. For example, with extent 10 a
			// 15-wide label fails at step 1 (15 > 13) and passes at step 2 (15 <= 23), so labels
			// 1, 3, 5 and so on show. The loop ends once the step passes the array length, because
			// then no label is checked.
			bool foundFit;
			do
			{
				foundFit = true;
				numTextMarkersToSkip++;

				for (int i = 0; i < textMarkerInfoArray.Length; i++)
				{
					if ((((i + 1) % numTextMarkersToSkip) == 0))
					{
						SizeF textSize = textMarkerInfoArray[i].TextSize;
						// TextSize.Width is the label's length along the ruler in both
						// orientations, since the other orientation rotates the text.
						float height = textSize.Width;

						if (height > lineMarkerInfo.SingleMarkerExtent * numTextMarkersToSkip + 3)
						{
							foundFit = false;
							break;
						}
					}
				}
			}
			while (!foundFit);


			try
			{
				for (int i = 0; i < textMarkerInfoArray.Length; i++)
				{
					
					if ((((i + 1) % numTextMarkersToSkip) == 0))
					{
						SizeF textSize = textMarkerInfoArray[i].TextSize;
						float width = textSize.Width;
						float height = textSize.Height;

						float xTextAlignAdjust = textBaseXPosHorz - (width / 2.0f);
						float yTextAlignAdjust = textBaseYPosHorz - (height / 2.0f);

						string text = textMarkerInfoArray[i].Text;
						RectangleF textRect = new RectangleF(xTextAlignAdjust, yTextAlignAdjust, width, height);
						// For the rotated label, the occupied box swaps width and height around
						// the same centre.
						RectangleF textRectForIntersect = ms_vertical
							? textRect
							: new RectangleF(textBaseXPosHorz - height / 2, textBaseYPosHorz - width / 2, height, width);

						// if rect isnt fully within margins dont't draw text centered at tick.
						// must have whole text underlying ruler to paint
						if (rectf.Contains(textRectForIntersect) && intersectedRect.IntersectsWith(textRectForIntersect))
						{
							// Graphics.Transform returns a copy, so these are two separate
							// matrices: one kept for restoring and one rotated 270 degrees about
							// the label centre.
							Matrix matrixSaved = ms_vertical ? null : g.Transform;
							Matrix matrix = ms_vertical ? null : g.Transform;
							if (!ms_vertical)
							{
								matrix.RotateAt(270, new PointF(xTextAlignAdjust + width / 2,
									yTextAlignAdjust + height / 2), MatrixOrder.Prepend);
								g.Transform = matrix;
							}


							DrawUtility.DrawString(g, text, font, fontBrush, xTextAlignAdjust, yTextAlignAdjust, DrawUtility.GetGdiDrawStringFlags(this));

							if (text.Length != idxLastText)
							{
								format.SetMeasurableCharacterRanges(new CharacterRange[1] { new CharacterRange(0, text.Length) });
								idxLastText = text.Length;
							}

							// The measured label area is cut out of the clip while the rotation
							// still applies, so the tick lines drawn later leave the text intact.
							Region[] rgnsToExclude = g.MeasureCharacterRanges(text, font, textRect, format);

							foreach (Region rgn in rgnsToExclude)
							{
								g.ExcludeClip(rgn);
								rgn.Dispose();
							}

							if (matrixSaved != null)
							{
								g.Transform = matrixSaved;
								matrixSaved.Dispose();
							}

							if (matrix != null)
								matrix.Dispose();
						}
					
					}

					// The position advances for every marker, drawn or skipped, so label i stays
					// at i+1 marker extents from the start.
					if (ms_vertical)
						textBaseXPosHorz += lineMarkerInfo.SingleMarkerExtent;
					else
						textBaseYPosHorz += lineMarkerInfo.SingleMarkerExtent;
				}
			}
			finally
			{
				if (format != null)
					format.Dispose();
			}

			// Each major unit is split into Lines.Length equal steps, and all ticks are skipped
			// when a step is 3 units or less.
			int textCnt = ri.GetMarkersCount(ms_vertical, pageExtentInHundredthsOfAnInch);
			PointF pfStart = new PointF(rectf.X, rectf.Y);
			PointF pfEnd = ms_vertical ? new PointF(pfStart.X, rectf.Bottom) : new PointF(rectf.Right, pfStart.Y);
			float markerBetweenExtent = lineMarkerInfo.SingleMarkerExtent / lineMarkerInfo.Lines.Length;

			System.Drawing.Pen pen = Pens.Black;
			System.Drawing.Pen pen2 = Pens.Black;

			// Ticks are centred across the ruler. A thickness of 20 gives offset1 8 and offset2 9,
			// so long ticks run 4 units and short ones 2.
			float offset1 = ((ms_vertical ? rectf.Height : rectf.Width) - 4f) / 2f;
			float offset2 = ((ms_vertical ? rectf.Height : rectf.Width) - 2) / 2f;

			if (markerBetweenExtent > 3f)
			{
				for (int i = 0; i < textCnt; i++)
				{
					PointF ptMarkerStart = pfStart;
					PointF ptMarkerEnd = pfEnd;

					if (ms_vertical)
						ptMarkerEnd.X = ptMarkerStart.X = pfStart.X + i * lineMarkerInfo.SingleMarkerExtent;
					else
						ptMarkerEnd.Y = ptMarkerStart.Y = pfStart.Y + i * lineMarkerInfo.SingleMarkerExtent;

					for (int j = 0; j < lineMarkerInfo.Lines.Length; j++)
					{
						bool isLongerMarker = lineMarkerInfo.Lines[j];
						float offset = isLongerMarker ? offset1 : offset2;

						if (ms_vertical)
						{
							ptMarkerStart.X = ptMarkerEnd.X = ptMarkerStart.X + markerBetweenExtent;

							ptMarkerStart.Y = pfStart.Y + offset;
							ptMarkerEnd.Y = pfEnd.Y - offset;
						}
						else
						{
							ptMarkerStart.Y = ptMarkerEnd.Y = ptMarkerStart.Y + markerBetweenExtent;

							ptMarkerStart.X = pfStart.X + offset;
							ptMarkerEnd.X = pfEnd.X - offset;
						}

						// A tick is drawn only when it lies wholly inside the repaint rectangle.
						if (intersectedRect.Contains(RectangleF.FromLTRB(ptMarkerStart.X, ptMarkerStart.Y, ptMarkerEnd.X, ptMarkerEnd.Y)))
							g.DrawLine(isLongerMarker ? pen : pen2, ptMarkerStart.X, ptMarkerStart.Y, ptMarkerEnd.X, ptMarkerEnd.Y);
					}
				}
			}

			if (fontBrush != null)
				fontBrush.Dispose();

			// restore the clip to whatever it was previously
			if (savedClip != null)
			{
				g.Clip = savedClip;
				savedClip.Dispose();
			}
		}
		#endregion // DrawForeground

		#region ClipSelf
		protected override bool ClipSelf
		{
			get { return true; }
		}
		#endregion // ClipSelf

		#region Region
		/// <summary>
		/// Region is built fresh from ClipRect on each call.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get { return new Region(this.ClipRect); }
		}
		#endregion // Region

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.Misc.StyleUtils.GetRole( this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRuler );
			}
		}
		#endregion // UIRole
	}
	#endregion // PreviewPageRulerUIElement
}

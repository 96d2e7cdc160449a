/*
 * Sits between a track bar's embeddable element and its track: left-button presses go up to the
 * parent's track handler, and each layout pass places one TrackUIElement at the parent's
 * TrackRect.
 */
namespace Infragistics.Win.UltraWinEditors
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Infragistics;
    using Infragistics.Shared;
    using Infragistics.Win;

    [ComVisible(true)]
    public class TrackAreaUIElement : UIElement
    {
        public TrackAreaUIElement(TrackBarEmbeddableUIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Left empty, so this element paints no background of its own.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Only the left button reaches the parent's track handler; base processing runs for
            // every button.
            if (e.Button == MouseButtons.Left)
            {
                this.EmbeddableElement.OnTrackMouseDown(e.Location);
            }
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;
            // A track child found among the old children is reused; otherwise a new one is
            // created.
            TrackUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(TrackUIElement), true) as TrackUIElement;
            if (element == null)
            {
                element = new TrackUIElement(this);
            }
            element.Rect = this.EmbeddableElement.TrackRect;
            this.ChildElements.Add(element);
        }

        internal TrackBarEmbeddableUIElement EmbeddableElement
        {
            get
            {
                // The constructor only accepts a TrackBarEmbeddableUIElement parent, which makes
                // this cast hold.
                return (TrackBarEmbeddableUIElement) base.Parent;
            }
        }
    }
}

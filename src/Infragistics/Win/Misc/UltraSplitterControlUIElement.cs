using System.Windows.Forms;
using Infragistics.Win;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Control UI Element for the <see cref="UltraSplitter"/>.
	/// </summary>
	[ComVisible(true)]
	public class UltraSplitterControlUIElement : ControlUIElementBase
    {
        private UltraSplitterUIElement ultraSplitterUIElement;

        internal UltraSplitterControlUIElement(UltraSplitter splitter, IUltraControl ultraControl) : base(splitter, ultraControl)
        {
			// When we resolve the appearance we need to know we're getting it for the 
			// context of the control element.
			//
			this.PrimaryContext = splitter;
        }

        /// <summary>
        /// Returns the owning control as an UltraSplitter; the constructor only receives an
        /// UltraSplitter, so the cast holds.
        /// </summary>
        public UltraSplitter Splitter
        {
            get { return (UltraSplitter)this.Control; }
        }

        /// <summary>
        /// The <see cref="UIElement"/> corresponding to the <see cref="UltraSplitter"/> drawing area.
        /// </summary>
        public UltraSplitterUIElement UltraSplitterUIElement
        {
            get
            {
                // The splitter element is created lazily on first use and then reused for every
                // layout pass, so its state survives repositioning.
                if (null == ultraSplitterUIElement)
                {
                    ultraSplitterUIElement = new UltraSplitterUIElement(this, this.Splitter);
                }

                return ultraSplitterUIElement;
            }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                // The back color of the control element is not drawn, so it is
                // resolved as transparent and stripped off the requested properties.
                // 
                appearance.BackColor = Color.Transparent;
                // Removing the flag keeps the base class and later resolution steps from replacing
                // the transparent color with another back color.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void PositionChildElements()
        {
            // We don't have an childElementsCollection & want to save memory so we re-use
            // the existing UIElements
            base.PositionChildElements();
            // Clearing the collection makes the base rebuild it empty, so the single cached
            // splitter element can be added back without duplicates.
            this.childElementsCollection = null;

            // The splitter element always covers the whole control element; the size must be set
            // before it is added and drawn.
            this.UltraSplitterUIElement.Rect = this.Rect;
            this.ChildElements.Add(this.ultraSplitterUIElement);
        }
    }
}

using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A class that represents the user interface element for the UltraPictureBox.
    /// </summary>
    [ComVisible(true)]
    public class UltraPictureBoxControlUIElement : ControlUIElementBase
    {
        #region Member Variables
        private EmbeddableUIElementBase imageRendererElement;
        #endregion // Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraPictureBoxControlUIElement"/> class.
        /// </summary>
        /// <param name="pictureBox">UltraPictureBox</param>
        public UltraPictureBoxControlUIElement(UltraPictureBox pictureBox)
            : base(pictureBox, pictureBox)
        {
        }
        #endregion // Constructor

        #region UltraPictureBox
        /// <summary>
        /// Gets the <see cref="UltraPictureBox"/>
        /// </summary>
        public UltraPictureBox PictureBox
        {
            get
            {
                // The constructor passes the picture box as the control, so this cast holds for
                // every instance built through it.
                return (UltraPictureBox)this.Control;
            }
        }
        #endregion // UltraPictureBox

        #region ImageRendererElement

        private EmbeddableUIElementBase ImageRendererElement
        {
            get
            {
                UltraPictureBox pictureBox = this.PictureBox;

                // Pass the element cached by the last call back in so the renderer can reuse it
                // rather than build a new child on every layout pass; the result is stored again
                // for the next call.
                this.imageRendererElement = pictureBox.ImageRenderer.GetEmbeddableElement(
                    this,
                    pictureBox.EditorOwner,
                    pictureBox,
                    true,
                    true,
                    true,
                    false,
                    this.imageRendererElement);

                return this.imageRendererElement;
            }
        }

        #endregion // ImageRendererElement

        #region PositionChildElements

        /// <summary>
        /// Carries out positioning any child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle bounds = this.RectInsideBorders;
            // Children are rebuilt from scratch on every layout pass, so the renderer element is
            // the only child once this method returns.
            this.ChildElements.Clear();

            UIElement element = this.ImageRendererElement;

            // The renderer fills the area inside the borders, so the borders drawn by this element
            // are never painted over by the image.
            element.Rect = this.RectInsideBorders;

            this.ChildElements.Add(element);
        }
        #endregion // PositionChildElements

        #region UIRole
        /// <summary>
        /// Returns the UI role associated with this element. A UI role specifies the appearance
        /// of an element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // The role is resolved against the component role first, so appearance set through
                // app styling for this control takes precedence over the generic picture box role.
                return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraPictureBox);
            }
        }
        #endregion
    }
}

#region Using directives

using System;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Util;
using Infragistics.Shared;

using Infragistics.Win;

using Infragistics.Win.UltraWinScrollBar;

#endregion // Using directives

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
	/// Display areas of a <see cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBar">UltraScrollBar</see>.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UltraScrollBarControlUIElement : ControlUIElementBase
    {
        #region Private Members

        // Reuse the scrollbar element if possible
        private ScrollBarUIElement scrollBarUIElement;

        #endregion // Private Members

        #region Constructor
        /// <summary>
		/// Initializes a new <see cref="UltraScrollBarControlUIElement"/>.
		/// </summary>
		/// <param name="owner">The <see cref="UltraScrollBar"/> with which this element is associated</param>
        public UltraScrollBarControlUIElement(UltraScrollBar owner)
            : base(owner, owner)
        {

        }
        #endregion // Constructor

        #region ControlUIElementBase Overrides
        /// <summary>
		/// Arranges child elements.
		/// </summary>
		protected override void PositionChildElements()
        {
            // Children are rebuilt on every layout pass, so clearing first keeps the single scroll
            // bar element from being added twice.
            this.ChildElements.Clear();

            // Reuse the scrollbar element if possible
            if (this.scrollBarUIElement == null || this.scrollBarUIElement.Disposed)
                this.scrollBarUIElement = new ScrollBarUIElement(this, this.UltraScrollBar.ScrollBarInfo);

            // The scroll bar fills the whole control area; its bounds follow this element's rect
            // each time layout runs.
            this.scrollBarUIElement.Rect = this.Rect;

            // After this call the element has exactly one child, the scroll bar element.
            this.ChildElements.Add(this.scrollBarUIElement);            
        }

        /// <summary>
        /// Returns the <see cref="KeyActionMappingsBase"/> object which contains the key mapping data for the control.
        /// </summary>
        protected override KeyActionMappingsBase KeyActionMappings
        {
            get { return this.UltraScrollBar.KeyActionMappings; }
        }

        /// <summary>
        /// Returns a <see cref="Int64"/> value specifying the current state of the control.
        /// </summary>
        protected override long CurrentState
        {
            // The control's state is widened to long because the base class compares states as
            // Int64 values.
            get { return (long)this.UltraScrollBar.CurrentState; }
        }

        /// <summary>
        /// Performs the requested key action.
        /// </summary>
        /// <param name="actionCode">The key action (<see cref="ScrollBarAction"/>)</param>
        /// <param name="shift">True if the shift key was pressed</param>
        /// <param name="control">True if the control key was pressed</param>
        /// <returns>True if the action was performed.</returns>
        protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
        {
            // The action code is cast straight to ScrollBarAction, so the mappings must only yield
            // values of that enum; the final false is passed through unchanged.
            return this.UltraScrollBar.InternalPerformKeyAction((ScrollBarAction)actionCode, shift, control, false);
        }

        /// <summary>
        /// Called before the UltraScrollBarControlUIElement processes a MouseDown message.
        /// </summary>
        /// <param name="msgInfo">The <see cref="MouseMessageInfo"/> instance which describes the event.</param>
        /// <returns>True if message should not be passed on.</returns>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            // Focus is only requested when the control does not already have it and can take it,
            // so repeated clicks do not re-run the focus call.
            if (!this.Control.Focused && this.Control.CanSelect)
            {
                    // Focusing requires security permissions so encapsulate it in a try/catch so if it
                    // fails we don't get an exception.
                    try
                    {
						// Types that pass the public key check are focused through
						// Utilities.FocusControl; any other type falls back to the plain
						// Control.Focus call.
						if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.Control.GetType( ) ) )
							Utilities.FocusControl( this.Control );
                        else
                            this.Control.Focus();
                    }
                    catch
                    {
                        // ignore the error
                    }
            }

            // The base handler always runs, whether focusing succeeded, threw or was skipped.
            return base.OnPreMouseDown( ref msgInfo );
        }
        #endregion //ControlUIElementBase Overrides

        #region UltraScrollBar

        /// <summary>
        /// Returns the <see cref="UltraScrollBar"/> control
        /// </summary>
        public UltraScrollBar UltraScrollBar { get { return (UltraScrollBar)this.Control; } }

        #endregion //UltraScrollBar
    }
}

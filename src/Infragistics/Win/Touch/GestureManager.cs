/*
 * Gives a control a disposable gesture manager chosen by the operating system's touch support.
 * Create tries GestureManagerUnsafe.Create only when TouchSupportLevel is not None and swallows
 * any exception. Otherwise it falls back to a plain GestureManager that only holds the control.
 * The manager lazily builds a GestureElementStyleInfo from the control's component role. The
 * press-and-hold indicator and drag selection rectangle elements get their styling roles through
 * it.
 */
using System;

using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Touch
{
    internal class GestureManager : IDisposable
    {
        #region Member Variables

        private Control control;
        private GestureElementStyleInfo styleInfo;
        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// A null control throws ArgumentNullException, so every manager starts with a control, and
        /// only Dispose clears it.
        /// </summary>
        internal GestureManager(Control control)
        {
            // A control is required.
            if (null == control)
            {
                throw new ArgumentNullException("control");
            }

            this.control = control;
        }
        #endregion // Constructor

        #region Methods

        #region Internal Methods

        #region Create
        /// <summary>
        /// Creates a GestureManager object for the control.
        /// </summary>
        /// <param name="control">Control to receive gestures</param>
        /// <returns>A dervied GestureManager object or an instance for 
        /// the default GestureManager class.</returns>
        internal static GestureManager Create(Control control)
        {
            GestureManager manager = null;

            if (TouchSupportLevel.None != GestureManager.TouchSupportLevel)
            {
                try
                {
                    // Any exception from the touch-enabled path is caught, so creation does not
                    // fail, and the default manager is used instead.
                    manager = GestureManagerUnsafe.Create(control);
                }
                catch
                {
                    // catch any failures
                }
            }


            // Also reached when support is None or when the touch-enabled path returned null.
            if (null == manager)
            {
                manager = new GestureManager(control);
            }

            return manager;
        }
        #endregion // Create

        #endregion // Internal Methods
        #endregion // Methods

        #region Properties

        #region Internal Properties

        #region Control

        internal Control Control
        {
            get { return this.control; }
        }
        #endregion // Control

        #region Consumer

        /// <summary>
        /// Null when the control does not implement IGestureConsumer, and after Dispose.
        /// </summary>
        internal IGestureConsumer Consumer
        {
            get { return this.Control as IGestureConsumer; }
        }
        #endregion // Consumer

        #region StyleInfo

        /// <summary>
        /// Created on first access from the control's ComponentRole and reused afterwards. It stays
        /// null, and is tried again on the next access, while the control is not an IUltraControl.
        /// </summary>
        internal GestureElementStyleInfo StyleInfo
        {
            get
            {
                if (this.styleInfo == null)
                {
                    IUltraControl control = this.Control as IUltraControl;
                    if (control != null)
                        this.styleInfo = new GestureElementStyleInfo(control.ComponentRole);
                }

                return this.styleInfo;
            }
        }

        #endregion // StyleInfo

        #endregion // Internal Properties

        #endregion // Properties

        #region IDisposable Implementation

        /// <summary>
        /// Only drops the control reference. It is virtual so a derived manager can release more,
        /// and the explicit interface method forwards here so disposing through IDisposable also
        /// runs overrides.
        /// </summary>
        public virtual void Dispose()
        {
            this.control = null;
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        #endregion // IDisposable Implementation

        #region TouchSupportLevel

        internal static TouchSupportLevel TouchSupportLevel
        {
            get
            {
                // A major version below 6 gives None and above 6 gives Gestures. Version 6 gives
                // Flicks for minor 0 and Gestures for higher minors. For example, 6.1 gives
                // Gestures and 5.1 gives None.
                Version ver = Environment.OSVersion.Version;

                if (ver.Major < 6)
                    return TouchSupportLevel.None;

                if (ver.Major > 6)
                    return TouchSupportLevel.Gestures;

                // Vista == 6.0
                switch (ver.Minor)
                {
                    case 0: return TouchSupportLevel.Flicks;
                    default: return TouchSupportLevel.Gestures;
                }               
            }
        }
        #endregion // TouchSupportLevel
               
        #region PressAndHoldIndicatorRole

        /// <summary>
        /// Both role properties go through StyleInfo, which is null when the control is not an
        /// IUltraControl.
        /// </summary>
        internal UIRole PressAndHoldIndicatorRole
        {
            get
            {              
                return this.StyleInfo.GetRole(typeof(PressAndHoldIndicatorUIElement));
            }
        }
        #endregion // PressAndHoldIndicatorRole

        #region DragSelectionRectangleRole

        internal UIRole DragSelectionRectangleRole
        {
            get
            {
                return this.StyleInfo.GetRole(typeof(SelectionRectangleUIElement));
            }
        }
        #endregion // DragSelectionRectangleRole


        #region GetUltraControl
        /// <summary>
        /// Returns the control itself when it derives from UltraControlBase. Otherwise it returns
        /// the UltraControl of its main UI element when it implements IUltraControlElement, and
        /// null when it is neither.
        /// </summary>
        internal static UltraControlBase GetUltraControl(Control control)
        {
            UltraControlBase ultraControl = control as UltraControlBase;

            if (null != ultraControl)
                return ultraControl;

            IUltraControlElement controlElement = control as IUltraControlElement;

            if (null == controlElement)
                return null;

            return controlElement.MainUIElement.UltraControl as UltraControlBase;
        }
        #endregion // GetUltraControl

        #region Member Variables

        private static System.Nullable<int> maxInertia = default(System.Nullable<int>);
        #endregion // Member Variables
    }
}

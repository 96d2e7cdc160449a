/*
 * Wraps Windows gesture data into event argument objects for a control. Create reads the gesture
 * id from a GESTUREINFO and builds the matching subclass. It returns null for ids it does not
 * build and for two no-op inputs: inertial pans with no inertia, and press-and-tap gestures whose
 * low 32 argument bits are zero. Each subclass unpacks its own fields from the 64-bit ullArguments
 * by splitting it into 32-bit and then 16-bit halves. The base class converts the screen location
 * to client coordinates, which subclasses expose under gesture-specific names. Press-and-hold
 * arguments start from an already client-relative point, and separate query-status, starting and
 * completed arguments carry the location and gesture around processing.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Touch;

#endregion // Using directives

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Base class for the data of gesture events.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class GestureEventArgs : EventArgs
    {
        /// <summary>
        /// Each subclass returns its own fixed gesture, so callers can switch on it without type
        /// checks.
        /// </summary>
        public abstract Gesture Gesture
        {
            get;
        }

        #region Constructor

        /// <summary>
        /// Used when the point is already in client coordinates, so no conversion happens.
        /// </summary>
        internal GestureEventArgs(Point clientPos)
        {
            this._Location = clientPos;
        }

        /// <summary>
        /// Converts the gesture's location to the control's client coordinates through
        /// LocationFromGestureInfo.
        /// </summary>
        internal GestureEventArgs(Control control, ref TouchSupport.GESTUREINFO info)
        {
            this._Location = LocationFromGestureInfo(control, ref info);
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Handled

        /// <summary>
        /// Starts false; handlers can set it.
        /// </summary>
        public Boolean Handled { get; set; }

        #endregion // Handled

        #endregion // Public Properties

        #region Internal Properties

        /// <summary>
        /// Client-relative point shared by every subclass. Each subclass exposes it under its own
        /// name, such as Center, Pivot, PressLocation or Location1.
        /// </summary>
        internal Point _Location { get; private set; }

        #endregion // Internal Properties

        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #region Create

        /// <summary>
        /// A null result means no event should be raised. A non-inertial pan always yields
        /// arguments, because IsInertial is false there. The origin is used only for a two-finger
        /// tap, and PressAndHold and any unknown id fall through to null.
        /// </summary>
        internal static GestureEventArgs Create(Control control, ref TouchSupport.GESTUREINFO info, Point origin)
        {
            // dwID is cast straight to Gesture, so the enum values are expected to equal the raw
            // gesture ids.
            Gesture gesture = (Gesture)info.dwID;
            switch (gesture)
            {
                case Gesture.Zoom:            return new ZoomGestureEventArgs(control, ref info);

                case Gesture.Pan:
                    PanGestureEventArgs args = new PanGestureEventArgs(control, ref info);

                    // Ignore no-op inertia
                    if (args.IsInertial && args.HorizontalInertia == 0 && args.VerticalInertia == 0)
                    {
                        return null;
                    }
                    return args;

                case Gesture.Rotate:          return new RotateGestureEventArgs(control, ref info);
                case Gesture.TwoFingerTap:    return new TwoFingerTapGestureEventArgs(control, ref info, origin);

                case Gesture.PressAndTap:
                    // Masks the low 32 bits, which hold the press-to-tap offset. When both offsets
                    // are zero the gesture is dropped.
                    UInt32 distFromLastTap = (UInt32)(info.ullArguments & 0x00000000FFFFFFFF);
                    if (0 == distFromLastTap)
                        return null;

                    return new PressAndTapGestureEventArgs(control, ref info);
            }

            return null;
        }

        /// <summary>
        /// Same cast as Create, for callers that only need the gesture id.
        /// </summary>
        internal static Gesture GestureFromGestureInfo(ref TouchSupport.GESTUREINFO info)
        {
            Gesture gesture = (Gesture)info.dwID;
            return gesture;
        }

        /// <summary>
        /// ptsLocation holds screen coordinates, and PointToClient moves them into the control's
        /// client space. For example, screen point (500, 300) on a control whose client origin is
        /// at screen (400, 250) gives (100, 50). A null control keeps the raw screen point.
        /// </summary>
        internal static Point LocationFromGestureInfo(Control control, ref TouchSupport.GESTUREINFO info)
        {
            Point clientPos = new Point((int)info.ptsLocation.x, (int)info.ptsLocation.y);

            if (null != control)
            {
                clientPos = control.PointToClient(clientPos);
            }

            return clientPos;
        }
        #endregion // Create

        #region GetUIElement

        /// <summary>
        /// Hit-tests the main UI element at the client location. Returns null when the control has
        /// no main element yet.
        /// </summary>
        internal UIElement GetUIElement(IUltraControlElement controlElement)
        {
            if (null == controlElement.MainUIElement)
                return null;

            return controlElement.MainUIElement.ElementFromPoint(this._Location);
        }
        #endregion // GetUIElement

        #region ToEventId

        /// <summary>
        /// Also maps PressAndHold, even though Create never builds those arguments from a
        /// GESTUREINFO. Any other value maps to None.
        /// </summary>
        internal static GestureEventIds ToEventId(Gesture gesture)
        {
            switch (gesture)
            {
                case Gesture.Zoom:          return GestureEventIds.ZoomGesture;
                case Gesture.Pan:           return GestureEventIds.PanGesture;
                case Gesture.Rotate:        return GestureEventIds.RotateGesture;
                case Gesture.TwoFingerTap:  return GestureEventIds.TwoFingerTapGesture;
                case Gesture.PressAndTap:   return GestureEventIds.PressAndTapGesture;
                case Gesture.PressAndHold:  return GestureEventIds.PressAndHoldGesture;
            }

            return GestureEventIds.None;
        }
        #endregion // ToEventId

        #endregion // Methods
    }
    #region GestureQueryStatusEventArgs

    /// <summary>
    /// Provides data for the <see cref="UltraTouchProvider.GestureQueryStatus"/> event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GestureQueryStatusEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// PressAndHoldDelay starts at 2 * 1000 milliseconds, that is two seconds, and a handler
        /// may change it along with Mode.
        /// </summary>
        internal GestureQueryStatusEventArgs(Point clientPos, GestureModes mode)
        {
            this.Mode = mode;
            this.Location = clientPos;
            this.PressAndHoldDelay = 2 * 1000;
        }

        #endregion // Constructor

        #region Properties

        #region Location

        /// <summary>
        /// The caller's point, stored without conversion.
        /// </summary>
        public Point Location { get; private set; }

        #endregion // Location

        /// <summary>
        /// Gets or sets the current mode of the gesture.
        /// </summary>

        public GestureModes Mode { get; set; }

        /// <summary>
        /// Gets or sets the time (in milliseconds) the user must wait to start a press-and-hold gesture.
        /// </summary>

        public int PressAndHoldDelay { get; set; }


        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // GestureQueryStatusEventArgs

    #region GestureStartingEventArgs

    /// <summary>
    /// Provides data for the <see cref="UltraTouchProvider.GestureStarting"/> event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GestureStartingEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Constructor

        /// <summary>
        /// Inherits Cancel from CancelEventArgs, so a handler can set Cancel, which starts false.
        /// Location is stored as passed.
        /// </summary>
        internal GestureStartingEventArgs(Point clientPos, Gesture gesture)
        {
            this.Gesture = gesture;
            this.Location = clientPos;
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Location

        public Point Location { get; private set; }

        #endregion // Location

        #region Gesture

        /// <summary>
        /// Gets the gesture that has started gesture processing.
        /// </summary>

        public Gesture Gesture { get; private set; }

        #endregion // Gesture
        #endregion // Public Properties
        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // GestureStartingEventArgs

    #region GestureCompletedEventArgs

    /// <summary>
    /// Provides data for the <see cref="UltraTouchProvider.GestureCompleted"/> event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GestureCompletedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Stores the gesture and point as passed, with no conversion.
        /// </summary>
        internal GestureCompletedEventArgs(Point clientPos, Gesture gesture)
        {
            this.Gesture = gesture;
            this.Location = clientPos;
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Gesture

        /// <summary>
        /// Gets the gesture that has completed gesture processing.
        /// </summary>

        public Gesture Gesture
        {
            get;
            private set;
        }

        #endregion // Gesture

        #region Location

        public Point Location { get; private set; }

        #endregion // Location
        #endregion // Public Properties
        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // GestureCompletedEventArgs

    #region PanGestureEventArgs

    /// <summary>
    /// Provides data for a pan gesture.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PanGestureEventArgs : GestureEventArgs
    {
        #region Constructor

        /// <summary>
        /// Both inertia values start at 0 and are decoded only when the GF_INERTIA bit is set in
        /// dwFlags; otherwise IsInertial stays false.
        /// </summary>
        internal PanGestureEventArgs(Control control, ref TouchSupport.GESTUREINFO info)
            : base(control, ref info)
        {
            this.VerticalInertia = this.HorizontalInertia = 0;
            if ((info.dwFlags & (UInt32)TouchSupport.GF_INERTIA) == (UInt32)TouchSupport.GF_INERTIA)
            {
                this.IsInertial = true;

                int qLow = 0;
                int qHigh = 0;
                // Only the low 32-bit half is read. Its upper short becomes HorizontalInertia and
                // its lower short VerticalInertia, both sign-extended, so negative values occur.
                // For example, a low half of 0xFFEC000A gives horizontal -20 and vertical 10.
                TouchSupport.SplitInt64(info.ullArguments, out qLow, out qHigh);

                short lowPanDelta = 0;
                short highPanDelta = 0;

                TouchSupport.SplitInt32(qLow, out lowPanDelta, out highPanDelta);

                this.HorizontalInertia = highPanDelta;
                this.VerticalInertia = lowPanDelta;
            }
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Location

        public Point Location
        {
            get { return this._Location; }
        }

        #endregion // Location

        #region Gesture

        public override Gesture Gesture
        {
            get { return Gesture.Pan; }
        }

        #endregion // Gesture

        #region HorizontalInertia

        /// <summary>
        /// Signed value from the pan arguments, and 0 whenever IsInertial is false.
        /// </summary>
        public int HorizontalInertia { get; private set; }

        #endregion // HorizontalInertia

        #region IsInertial

        public Boolean IsInertial { get; private set; }

        #endregion // IsInertial

        #region VerticalInertia

        public int VerticalInertia { get; private set; }

        #endregion // VerticalInertia

        #endregion // Public Properties

        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // PanGestureEventArgs

    #region ZoomGestureEventArgs

    /// <summary>
    /// Provides data for a zoom gesture.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ZoomGestureEventArgs : GestureEventArgs
    {
        #region Constructor

        /// <summary>
        /// Distance is the upper short of the upper 32-bit half of ullArguments, sign-extended to
        /// int.
        /// </summary>
        internal ZoomGestureEventArgs(Control control, ref TouchSupport.GESTUREINFO info)
            : base(control, ref info)
        {
            int qLow = 0;
            int qHigh = 0;
            TouchSupport.SplitInt64(info.ullArguments, out qLow, out qHigh);

            short zoomDeltaLow = 0;
            short zoomDeltaHigh = 0;

            TouchSupport.SplitInt32(qHigh, out zoomDeltaLow, out zoomDeltaHigh);
            this.Distance = (int)zoomDeltaHigh;
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Center

        /// <summary>
        /// Zoom center in client coordinates.
        /// </summary>
        public Point Center
        {
            get { return this._Location; }
        }


        #endregion // Center

        #region Gesture

        /// <summary>
        /// Gets the zoom gesture.
        /// </summary>
        public override Gesture Gesture
        {
            get { return Gesture.Zoom; }
        }


        #endregion // Gesture

        #region Distance

        public int Distance { get; private set; }

        #endregion // Distance

        #endregion // Public Properties

        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // ZoomGestureEventArgs

    #region RotateGestureEventArgs

    /// <summary>
    /// Provides data for a rotate gesture.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class RotateGestureEventArgs : GestureEventArgs
    {
        #region Constructor

        /// <summary>
        /// Keeps the upper short of the upper 32-bit half as raw bits. The ushort cast reinterprets
        /// a negative short, so -1 becomes 65535.
        /// </summary>
        internal RotateGestureEventArgs(Control control, ref TouchSupport.GESTUREINFO info)
            : base(control, ref info)
        {
            int qLow = 0;
            int qHigh = 0;
            TouchSupport.SplitInt64(info.ullArguments, out qLow, out qHigh);

            short rotationDeltaLow = 0;
            short rotationDeltaHigh = 0;

            TouchSupport.SplitInt32(qHigh, out rotationDeltaLow, out rotationDeltaHigh);
            this.Rotation = (ushort)rotationDeltaHigh;
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Gesture

        /// <summary>
        /// Gets the rotate gesture.
        /// </summary>
        public override Gesture Gesture
        {
            get { return Gesture.Rotate; }
        }


        #endregion // Gesture

        #region Pivot

        public Point Pivot
        {
            get { return this._Location; }
        }

        #endregion // Pivot

        #region Angle

        /// <summary>
        /// Recomputed from the stored raw value on every read.
        /// </summary>
        public double Angle
        {
            get
            {
                return this.GetRotationAngle((ushort)this.Rotation);
            }
        }

        #endregion // Angle
        #endregion // Public Properties

        #region Private Properties

        private ushort Rotation { get; set; }

        #endregion // Private Properties

        #region Private Methods

        /// <summary>
        /// Maps 0..65535 linearly onto -2π..+2π radians, converts to degrees and rounds to two
        /// decimal places. For example, 0 gives -360 and 65535 gives 360. 32768 gives 0.01, because
        /// it is slightly more than half of 65535.
        /// </summary>
        private double GetRotationAngle(ushort value)
        {
            double PI = Math.PI;
            double angle = ((double)value) / ((double)UInt16.MaxValue) * (4 * PI) - 1.0 * 2 * PI;
            double angleDeg = angle * 180 / PI;
            return Math.Round(angleDeg, 2);
        }

        #endregion // Private Methods
        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // RotateGestureEventArgs

    #region PressAndTapGestureEventArgs

    /// <summary>
    /// Provides data for a press-and-tap gesture.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PressAndTapGestureEventArgs : GestureEventArgs
    {
        #region Constructor

        /// <summary>
        /// Offsets are signed 16-bit values, so the tap can lie left of or above the press point.
        /// SendMouseDown starts true.
        /// </summary>
        internal PressAndTapGestureEventArgs(Control control, ref TouchSupport.GESTUREINFO info)
            : base(control, ref info)
        {
            int lo;
            int hi;

            TouchSupport.SplitInt64(info.ullArguments, out lo, out hi);

            short low;
            short high;

            // The press-to-tap offset is in the low 32 bits: the high 16 bits give the X offset
            // and the low 16 bits the Y offset.
            TouchSupport.SplitInt32(lo, out low, out high);

            this.HorizontalDelta = high;
            this.VerticalDelta = low;
            this.SendMouseDown = true;
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Gesture

        public override Gesture Gesture
        {
            get { return Gesture.PressAndTap; }
        }

        #endregion // Gesture

        #region HorizontalDelta

        public int HorizontalDelta { get; private set; }

        #endregion // HorizontalDelta

        #region PressLocation

        public Point PressLocation
        {
            get { return this._Location; }
        }

        #endregion // PressLocation

        #region TapLocation

        /// <summary>
        /// Recomputed on each read as the press point plus both deltas. Point is a value type, so
        /// Offset changes only the local copy and PressLocation stays as it was. For example, press
        /// (100, 50) with deltas 20 and -10 gives (120, 40).
        /// </summary>
        public Point TapLocation
        {
            get
            {
                Point tapLocation = this.PressLocation;
                tapLocation.Offset(this.HorizontalDelta, this.VerticalDelta);

                return tapLocation;
            }
        }

        #endregion // TapLocation

        #region VerticalDelta

        public int VerticalDelta { get; private set; }

        #endregion // VerticalDelta

        #region SendMouseDown

        /// <summary>
        /// Starts true from the constructor, and handlers can change it.
        /// </summary>
        public Boolean SendMouseDown { get; set; }

        #endregion // SendMouseDown
        #endregion // Public Properties

        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // PressAndTapGestureEventArgs

    #region TwoFingerTapGestureEventArgs

    /// <summary>
    /// Provides data for a two-finger tap gesture.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TwoFingerTapGestureEventArgs : GestureEventArgs
    {
        #region Constructor

        /// <summary>
        /// origin is stored as given, with no client conversion, while Location1 comes from the
        /// converted gesture location.
        /// </summary>
        internal TwoFingerTapGestureEventArgs(Control control, ref TouchSupport.GESTUREINFO info, Point origin)
            : base(control, ref info)
        {
            this.Location2 = origin;
        }

        #endregion // Constructor

        #region Properties

        #region Public Properties

        #region Gesture

        public override Gesture Gesture
        {
            get { return Gesture.TwoFingerTap; }
        }

        #endregion // Gesture

        #region Location1

        public Point Location1
        {
            get { return this._Location; }
        }

        #endregion // Location1

        #region Location2

        /// <summary>
        /// Gets Location2.
        /// </summary>
        public Point Location2
        {
            get;
            private set;
        }

        #endregion // Location2
        #endregion // Public Properties
        #endregion // Properties
    }
    #endregion // TwoFingerTapGestureEventArgs

    #region PressAndHoldGestureEventArgs

    /// <summary>
    /// Built from a client point and an elapsed time instead of a GESTUREINFO. ShowIndicator starts
    /// true and SendMouseDown takes the caller's value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PressAndHoldGestureEventArgs : GestureEventArgs
    {
        #region Constructors

        internal PressAndHoldGestureEventArgs(Point clientPos, int timeElapsed, bool sendMouseDown)
            : base(clientPos)
        {
            this.TimeElapsed = timeElapsed;
            this.ShowIndicator = true;
            this.SendMouseDown = sendMouseDown;
        }

        #endregion // Constructors

        #region Properties

        #region Public Properties

        #region Gesture

        public override Gesture Gesture
        {
            get { return Gesture.PressAndHold; }
        }

        #endregion // Gesture

        #region Location

        public Point Location
        {
            get { return this._Location; }
        }

        #endregion // Location

        #region TimeElapsed

        /// <summary>
        /// Gets the currently elapsed system time since the gesture was initiated.
        /// </summary>
        public int TimeElapsed { get; private set; }

        #endregion // TimeElapsed

        #region ShowIndicator

        /// <summary>
        /// Starts true; a handler can set it to false.
        /// </summary>
        public Boolean ShowIndicator { get; set; }

        #endregion // ShowIndicator

        #region SendMouseDown

        public Boolean SendMouseDown { get; set; }

        #endregion // SendMouseDown
        #endregion // Public Properties

        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Methods
    }
    #endregion // PressAndHoldGestureEventArgs
}

/*
 * Runs timed animations of tile controls on an UltraTilePanel. Animations are queued with
 * AddAnimation. StartAnimation then starts a stopwatch and hooks the panel's shared
 * TimerForAnimations. Each tick turns elapsed time into a progress fraction and has every queued
 * animation step to it, with layout suspended on the panel and its tile containers. When progress
 * reaches 1, or StopAnimatingControl removes the last animation, EndAnimation stops the stopwatch,
 * unhooks the timer, snaps every animation to its end, calls the end callback and fires the
 * deferred tile events. BoundsAnimation moves a control's bounds linearly from start to end and
 * can be retargeted mid-run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.Misc
{
#region AnimationManager Class

    internal class AnimationManager : IDisposable
    {
        #region Private Variables

        /// <summary>
        /// Length of a run in milliseconds; elapsed milliseconds are divided by it to get progress.
        /// </summary>
        private int animationDuration;
        private AnimationType animationType;
        private List<ControlAnimationBase> animations;
        /// <summary>
        /// Tile events held back until the run ends; may be null, in which case nothing extra
        /// fires.
        /// </summary>
        private TileEventGroup delayedEvents;
        /// <summary>
        /// Invoked at the end of a run with this manager as sender, before the deferred events
        /// fire.
        /// </summary>
        private EventHandler endAnimationCallback;
        /// <summary>
        /// Also serves as the running flag: IsRunning, the tick handler and several methods check
        /// it before doing anything.
        /// </summary>
        private Stopwatch stopwatch;
        private UltraTilePanel tilePanel;

        #endregion Private Variables

        #region Constructor

        public AnimationManager(UltraTilePanel tilePanel, int animationDuration, AnimationType animationType, EventHandler endAnimationCallback)
        {
            this.animationDuration = animationDuration;
            this.animationType = animationType;
            this.endAnimationCallback = endAnimationCallback;

            this.animations = new List<ControlAnimationBase>();
            this.stopwatch = new Stopwatch();
            this.tilePanel = tilePanel;
        }

        #endregion Constructor

        #region Interface Implementation

        #region IDisposable

        public void Dispose()
        {
        }

        #endregion IDisposable

        #endregion Interface Implementation

        #region Public Methods

        /// <summary>
        /// Animations offered while a run is in progress are ignored, so the set is fixed from
        /// StartAnimation until the run ends.
        /// </summary>
        public void AddAnimation(ControlAnimationBase animation)
        {
            if (this.stopwatch.IsRunning)
                return;

            this.animations.Add(animation);
        }

        /// <summary>
        /// Lazily yields each queued animation's control, once per animation, so a control added
        /// twice appears twice.
        /// </summary>
        public IEnumerable<Control> GetControls()
        {
            foreach (ControlAnimationBase animation in this.animations)
            {
                yield return animation.AnimationControl;
            }
        }

        /// <summary>
        /// Reports false whenever no run is in progress, even if the control has a queued
        /// animation; otherwise returns the first animation found for the control.
        /// </summary>
        public bool IsBeingAnimated(Control control, out ControlAnimationBase animation)
        {
            animation = null;

            if (this.stopwatch.IsRunning == false)
                return false;

            for (int i = 0; i < this.animations.Count; i++)
            {
                ControlAnimationBase animationControl = this.animations[i];
                if (animationControl.AnimationControl == control)
                {
                    animation = animationControl;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shifts the start and end of every animation by the same amount, then redraws at the
        /// current progress so controls move onto the shifted path at once; the redraw does nothing
        /// when not running.
        /// </summary>
        public void OffsetAnimations(Point offset)
        {
            for (int i = 0; i < this.animations.Count; i++)
            {
                this.animations[i].Offset(offset);
            }

            this.PerformAnimationStep();
        }

        /// <summary>
        /// Animations must be queued before this call, since AddAnimation refuses them once the
        /// stopwatch runs; progress is measured from here.
        /// </summary>
        public void StartAnimation(TileEventGroup delayedEvents)
        {
            this.delayedEvents = delayedEvents;
            this.stopwatch.Start();

            this.tilePanel.TimerForAnimations.Tick += new EventHandler(this.OnTimerTick);
        }

        public void StopAnimatingControl(Control control)
        {
            // Walks backwards so RemoveAt does not skip the next item; every animation for the
            // control is removed, not just the first.
            for (int i = this.animations.Count - 1; 0 <= i; i--)
            {
                if (this.animations[i].AnimationControl == control)
                {
                    this.animations.RemoveAt(i);
                }
            }

            // Removing the last animation ends the run immediately so the end callback and
            // deferred events still fire.
            if (this.stopwatch.IsRunning == true &&
                this.animations.Count == 0)
            {
                this.EndAnimation();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The stopwatch is stopped first so any tick arriving during the rest of this method
        /// returns at once.
        /// </summary>
        private void EndAnimation()
        {
            this.stopwatch.Stop();

            this.tilePanel.TimerForAnimations.Tick -= new EventHandler(this.OnTimerTick);

            // A final step at exactly 1.0 puts each control on its end rectangle, since at full
            // progress the truncated interpolation adds the whole delta.
            this.PerformAnimationStep(1.0);

            this.endAnimationCallback(this, EventArgs.Empty);

            if (this.delayedEvents != null)
            {
                this.delayedEvents.FireEvents();
            }
        }

        private void PerformAnimationStep()
        {
            if (this.stopwatch.IsRunning == false)
                return;

            // Example: duration 300 and 150 ms elapsed give 0.5; 320 ms elapsed gives about 1.07,
            // which ends the run instead of overshooting.
            double currentProgress = (double)this.stopwatch.ElapsedMilliseconds / this.animationDuration;

            if (1.0 <= currentProgress)
            {
                this.EndAnimation();
                return;
            }

            this.PerformAnimationStep(currentProgress);
        }

        private void PerformAnimationStep(double currentProgress)
        {
            // Suspends the panel, the normal container and, in large mode, the large container so
            // moving many controls does not lay out after each change; the finally block resumes
            // them inner-first even if a step throws.
            this.tilePanel.SuspendLayout();
            this.tilePanel.TileContainerNormal.SuspendLayout();
            
            if (this.tilePanel.IsInLargeMode == true)
            {
                this.tilePanel.TileContainerLarge.SuspendLayout();
            }

            try
            {
                foreach (ControlAnimationBase animation in this.animations)
                    animation.PerformAnimationStep(currentProgress);
            }
            finally
            {
                this.tilePanel.TileContainerNormal.ResumeLayout();
                if (this.tilePanel.IsInLargeMode == true)
                {
                    this.tilePanel.TileContainerLarge.ResumeLayout();
                }

                this.tilePanel.ResumeLayout();
            }
        }

        #endregion Private Methods

        #region Private Event Handlers

        /// <summary>
        /// Guards against a tick that arrives after the run has ended.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (this.stopwatch.IsRunning == false)
                return;

            this.PerformAnimationStep();
        }

        #endregion Private Event Handlers

        #region Properties

        public AnimationType AnimationType
        {
            get { return this.animationType; }
        }

        public bool IsRunning
        {
            get { return this.stopwatch.IsRunning; }
        }

        #endregion Properties
    }

#endregion AnimationManager Class

#region ControlAnimationBase Class

    /// <summary>
    /// Base for one control's animation: Offset shifts its path and PerformAnimationStep places the
    /// control for a progress from 0 up to 1.
    /// </summary>
    internal abstract class ControlAnimationBase
    {
        #region Private Variables

        private Control animationControl;

        #endregion Private Variables

        #region Constructor

        protected ControlAnimationBase(Control animationControl)
        {
            this.animationControl = animationControl;
        }

        #endregion Constructor

        #region Public Methods

        public abstract void Offset(Point offset);

        public abstract void PerformAnimationStep(double currentProgress);

        #endregion Public Methods

        #region Properties

        public Control AnimationControl
        {
            get { return this.animationControl; }
        }

        #endregion Properties
    }

#endregion ControlAnimationBase Class

#region BoundsAnimation Class

    /// <summary>
    /// Interpolates a control's Bounds between its bounds at construction and a target rectangle.
    /// </summary>
    internal class BoundsAnimation : ControlAnimationBase
    {
        #region Private Variables

        private Rectangle animationEnd;
        private Rectangle animationStart;
        /// <summary>
        /// Last progress applied; SetEndBounds uses it to rebuild the start rectangle.
        /// </summary>
        private double previousAnimationProgress;

        #endregion Private Variables

        #region Constructor

        public BoundsAnimation(Control animationControl, Rectangle endBounds) : base(animationControl)
        {
            // The start is captured from the control's bounds when the animation is constructed,
            // not when the run begins.
            this.animationStart = animationControl.Bounds;
            this.animationEnd = endBounds;
        }

        #endregion Constructor
        
        #region Overrides

        public override void Offset(Point offset)
        {
            this.animationStart.Offset(offset);
            this.animationEnd.Offset(offset);
        }

        public override void PerformAnimationStep(double currentProgress)
        {
            int widthDelta = this.animationEnd.X - this.animationStart.X;
            int heightDelta = this.animationEnd.Y - this.animationStart.Y;
            int widthSizeDelta = this.animationEnd.Width - this.animationStart.Width;
            int heightSizeDelta = this.animationEnd.Height - this.animationStart.Height;

            // Each value is start plus progress times delta, truncated toward zero. Example: start
            // X 0, end X 200 and progress 0.5 give X 100; start width 100 and end width 50 give
            // width 75.
            int xValue = (int)(currentProgress * widthDelta) + this.animationStart.X;
            int yValue = (int)(currentProgress * heightDelta) + this.animationStart.Y;
            int widthValue = (int)(currentProgress * widthSizeDelta) + this.animationStart.Width;
            int heightValue = (int)(currentProgress * heightSizeDelta) + this.animationStart.Height;

            this.previousAnimationProgress = currentProgress;
            this.AnimationControl.Bounds = new Rectangle(xValue, yValue, widthValue, heightValue);
        }

        #endregion Overrides

        #region Internal Methods

        /// <summary>
        /// Retargets mid-run without a jump: the control stays where it is and a new start is
        /// chosen so that interpolation toward the new end, at the last progress, yields the
        /// current bounds.
        /// </summary>
        internal void SetEndBounds(Rectangle bounds)
        {
            if (this.animationEnd == bounds)
                return;

            var currentBounds = this.AnimationControl.Bounds;
            this.animationEnd = bounds;

            // reprocess the step that has been done so far with the new target coordinate
            int xDelta = currentBounds.X - this.animationEnd.X;
            int yDelta = currentBounds.Y - this.animationEnd.Y;
            int widthDelta = currentBounds.Width - this.animationEnd.Width;
            int heightDelta = currentBounds.Height - this.animationEnd.Height;

            double progressRemaining = 1d - this.previousAnimationProgress;
            // Example: last progress 0.5, current X 100 and new end X 300 give xDelta -200,
            // divided by 0.5 is -400, plus 300 gives start X -100; at 0.5 that yields -100 + 0.5 *
            // 400 = 100.
            int xValue = (int)(xDelta / progressRemaining) + this.animationEnd.X;
            int yValue = (int)(yDelta / progressRemaining) + this.animationEnd.Y;
            int widthValue = (int)(widthDelta / progressRemaining) + this.animationEnd.Width;
            int heightValue = (int)(heightDelta / progressRemaining) + this.animationEnd.Height;

            this.animationStart = new Rectangle(xValue, yValue, widthValue, heightValue);
        }

        #endregion Internal Methods
    }

#endregion BoundsAnimation Class

}

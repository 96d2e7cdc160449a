using System;
using System.ComponentModel;
using System.Timers;

namespace Tordarix.DetectorTools.Resources
{
    /// <summary>
    /// Runs a DoWork handler on a BackgroundWorker alongside a one-shot timeout timer. Every
    /// progress report restarts the timer, so it measures the time since the last report, not the
    /// total run time.
    /// </summary>
    public class CWorker
    {
        private System.Timers.Timer m_tTimer = null;
        private BackgroundWorker m_bwWorker = null;
        private bool m_blCancel = false;
        private bool m_blRunningTimer = false;
        private double m_dblInterval = 1000;
        private double m_dblSecond = 1000;
        private DoWorkEventHandler m_ehWork = null;
        private RunWorkerCompletedEventHandler m_ehComplete = null;
        private ProgressChangedEventHandler m_ehProgress = null;
        private int m_nAttempts = 0;
        private int m_nMaxAttempts = 0;

        public bool CancelOnElapse { get; set; }
        public object Argument { get; set; }

        /// <summary>
        /// Construct an instance of CWorker
        /// </summary>
        /// <param name="nTimerSeconds">Time in seconds used to start the timer</param>
        public CWorker(int nTimerSeconds)
        {
            //Initialize the worker
            m_bwWorker = new System.ComponentModel.BackgroundWorker();
            m_bwWorker.WorkerReportsProgress = true;
            m_bwWorker.WorkerSupportsCancellation = true;

            // The interval is in milliseconds, so 30 seconds gives 30000. A value of 0 or below
            // makes the Timer constructor throw.
            m_dblInterval = m_dblSecond * nTimerSeconds;
            m_blRunningTimer = false;

            //Initialize the timer
            m_tTimer = new Timer(m_dblInterval);
            m_tTimer.AutoReset = false; //Do not automatically restart timer.
            m_nAttempts = 0;
            m_nMaxAttempts = 0;
            m_ehWork = null;
            m_ehComplete = null;
            m_ehProgress = null;
            this.CancelOnElapse = false;
        }

        /// <summary>
        /// Initialize the background worker event handlers
        /// </summary>
        /// <param name="ehWork">Event triggered when worker thread is initialized</param>
        /// <param name="ehComplete">Event triggered when worker thread completes</param>
        /// <param name="ehProgress">Event triggered when processing more the 1%</param>
        /// <param name="ehTimer">Event handler for the timer thread that runs async</param>
        public void SetWorker(DoWorkEventHandler ehWork,
                              RunWorkerCompletedEventHandler ehComplete,
                              ProgressChangedEventHandler ehProgress,
                              ElapsedEventHandler ehTimer)
        {
            // The handlers are stored so ResetWorker can attach them to a new worker. Calling this
            // again adds handlers on top of the current ones, while ResetWorker reattaches only
            // the last set.
            if (ehWork != null)
            {
                m_ehWork = ehWork;
                m_bwWorker.DoWork += m_ehWork;
            }

            if (ehComplete != null)
            {
                this.m_ehComplete = ehComplete;
                m_bwWorker.RunWorkerCompleted += m_ehComplete;
            }

            if (ehProgress != null)
            {
                this.m_ehProgress = ehProgress;
                m_bwWorker.ProgressChanged += m_ehProgress;
            }


            if (ehTimer != null)
            {
                // This handler is attached to the timer, not the worker, so it survives
                // ResetWorker. Elapsed runs on a thread-pool thread, so any UI work in it must be
                // marshalled.
                m_tTimer.Elapsed += new ElapsedEventHandler(ehTimer.Invoke);
            }
        }

        /// <summary>
        /// Disposes and creates a new background worker, resetting the work event handler,
        /// complete event handler and the progress handler.
        /// </summary>
        public void ResetWorker()
        {
            //Dispose the worker
            m_bwWorker.Dispose();

            //Initialize the worker
            m_bwWorker = new System.ComponentModel.BackgroundWorker();
            m_bwWorker.WorkerReportsProgress = true;
            m_bwWorker.WorkerSupportsCancellation = true;

            if (m_ehWork != null)
            {
               m_bwWorker.DoWork += m_ehWork;
            }

            if (m_ehComplete != null)
            {
                m_bwWorker.RunWorkerCompleted += m_ehComplete;
            }

            if (m_ehProgress != null)
            {
                m_bwWorker.ProgressChanged += m_ehProgress;
            }
        }
        
        /// <summary>
        /// Run the background thread
        /// </summary>
        /// <param name="objArg">Task argument as an object, where it's expected to be cast to derived</param>
        public void RunWorker(object objArg)
        {
            this.Argument = objArg;
            // RunWorkerAsync throws if the worker is still busy. It runs first so that a rejected
            // start neither starts the timer nor counts as an attempt.
            m_bwWorker.RunWorkerAsync(this.Argument);
            this.StartTimer();
            m_blCancel = false;
            // ResetWorker does not reset this count, so attempts accumulate across resets.
            m_nAttempts++;
        }

        /// <summary>
        /// Set the progress of the task
        /// </summary>
        /// <param name="nProgress">Value 0 to 100 represented as an in for percent done</param>
        /// <param name="strState">Optional progress state description</param>
        public void SetProgress(int nProgress, string strState)
        {
            // Stop followed by Start restarts the full interval, so each report pushes the timeout
            // back.
            StopTimer();

            //Send a message
            if (String.IsNullOrEmpty(strState)) m_bwWorker.ReportProgress(nProgress);
            else m_bwWorker.ReportProgress(nProgress, strState);

            this.StartTimer();
        }

        /// <summary>
        /// Set the progress of the task
        /// </summary>
        /// <param name="nProgress">Value 0 to 100 represented as an in for percent done</param>
        public void SetProgress(int nProgress)
        {
            StopTimer();

            //Send a message
            m_bwWorker.ReportProgress(nProgress);

            this.StartTimer();
        }

        /// <summary>
        /// This cancels the attempt to write to the SD card and pauses or stops the timer
        /// </summary>
        public void CancelWorker()
        {
            this.StopTimer();

            if (this.m_bwWorker != null && this.m_bwWorker.IsBusy)
            {
                // CancelAsync only sets CancellationPending, and the DoWork handler has to poll it
                // and stop itself. If the worker is idle, only the timer is stopped.
                this.m_bwWorker.CancelAsync();
                this.m_blCancel = true;
            }
        }

        /// <summary>
        /// Closes the worker and frees resources
        /// </summary>
        public void Close()
        {
            if (m_bwWorker != null) m_bwWorker.Dispose();
            if (m_tTimer != null) m_tTimer.Dispose();
        }

        /// <summary>
        /// Pause the timer but don't stop it
        /// </summary>
        public void PauseTimer()
        {
            if (m_blRunningTimer == true)
            {
                // Stop discards the elapsed time, so ResumeTimer starts a full new interval rather
                // than the remainder.
                this.StopTimer();
            }
        }

        /// <summary>
        /// Resume a paused (stopped) timer
        /// </summary>
        public void ResumeTimer()
        {
            if (m_blRunningTimer == false)
            {
                this.StartTimer();
            }
        }

        /// <summary>
        /// Stop the internal background timer
        /// </summary>
        private void StopTimer()
        {
            if (m_tTimer != null)
            {
                m_tTimer.Stop();
                m_blRunningTimer = false;
            }
        }

        /// <summary>
        /// Start the internal background timer
        /// The timer should start when worker thread start and is cancelled at the end of the process.
        /// </summary>
        private void StartTimer()
        {
            if (m_tTimer != null)
            {
                m_tTimer.Start();
                m_blRunningTimer = true;
            }
        }

        /// <summary>
        /// Gets the busy running state of the background thread
        /// </summary>
        public bool BusyWorker { get { return m_bwWorker.IsBusy; } }

        /// <summary>
        /// Gets the cancelled state of the processed background thread
        /// </summary>
        public bool Cancelled { get { return m_bwWorker.CancellationPending; } }

        /// <summary>
        /// The count of attempts made
        /// </summary>
        public int Attempts { get { return m_nAttempts; } }

        /// <summary>
        /// The maximum number of attempts allowed
        /// </summary>
        public int MaxAttempts { get { return m_nMaxAttempts; } set { m_nMaxAttempts = value; } }
    }
}

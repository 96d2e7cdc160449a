using System;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Summary description for UltraScrollBarEventManager.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class UltraScrollBarEventManager : Infragistics.Shared.EventManagerBase
    {
        #region Private Members

        private UltraScrollBar owningControl;

        
		/// <summary>
		/// Shared by every instance; built lazily on first access and never changed afterwards.
		/// </summary>
		private static int[] beforeEventIndexes;

		
		private static int[] afterEventIndexes;


		#endregion // Private Members

		#region Constructors

        /// <summary>
        /// Family Constructor
        /// </summary>
        /// <param name="owningControl"></param>
        public UltraScrollBarEventManager(UltraScrollBar owningControl) : base(Enum.GetValues(typeof(UltraScrollBarEventIds)).Length)
        {
            // A manager without an owning control is rejected at construction, so UltraScrollBar
            // never returns null.
            if (owningControl == null)
            throw new ArgumentNullException();

            this.owningControl = owningControl;
		}

        #endregion  // Constructors

		#region Properties

		/// <summary>
		/// Returns the <see cref="UltraScrollBar"/> instance with which this EventManager is associated
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public UltraScrollBar UltraScrollBar
		{
			get { return this.owningControl; }
		}

		#endregion // Properties

		#region Methods

		#region Public Functions		

		/// <summary>
		/// Returns whether or not the specified event is currently being raised.
		/// </summary>
		/// <param name="eventid">The event in question</param>
		/// <returns>A boolean indicating whether or not the specified event is currently being raised</returns>
		public bool InProgress(UltraScrollBarEventIds eventid)
		{
			return base.InProgress((Int32)eventid);
		}

        /// <summary>
        /// Returns whether or not the specified event is currently enabled
        /// </summary>
        /// <param name="eventid">The event in question</param>
        /// <returns>A boolean indicating whether or not the event is enabled</returns>
        public bool IsEnabled(UltraScrollBarEventIds eventid)
        {
            return base.IsEnabled((int)eventid);
        }

        /// <summary>
        /// Enables or disables the specified event
        /// </summary>
        /// <param name="eventid">The event to be enabled or disabled</param>
        /// <param name="enabled">Indicates whether the event should be enabled or disabled</param>
        public void SetEnabled(UltraScrollBarEventIds eventid, bool enabled)
        {
            base.SetEnabled((Int32)eventid, enabled);
        }

        /// <summary>
        /// Returns whether or not all events in the specified group are currently enabled
        /// </summary>
        /// <param name="group">The group of events to check</param>
        /// <returns>A boolean value indicating whether or not all events in the specified group are currently enabled</returns>
        public bool IsEnabled(UltraScrollBarEventGroups group)
        {
			// Any group value outside the three handled cases reports false rather than throwing.
			switch ((UltraScrollBarEventGroups)group)
			{
				case UltraScrollBarEventGroups.AllEvents:
					// The AllEvents group reads the base-wide switch, not the individual per-event
					// flags.
					return this.AllEventsEnabled;
				
				case UltraScrollBarEventGroups.BeforeEvents:
					// True only when every index in the before-group array is enabled.
					return this.IsEnabled(this.BeforeEventIndexes);
				
				case UltraScrollBarEventGroups.AfterEvents:
					return this.IsEnabled(this.AfterEventIndexes);

				default:
					return false;
			}
           
        }

        /// <summary>
        /// Enables or disables all of the events in the specified group
        /// </summary>
        /// <param name="group">The group of events to set</param>
        /// <param name="enabled">Indicates whether all events in the group should be enabled or disabled</param>
        public void SetEnabled(UltraScrollBarEventGroups group, bool enabled)
        {

            // A group value outside the three handled cases changes nothing.
            switch ((UltraScrollBarEventGroups)group)
            {
                case UltraScrollBarEventGroups.AllEvents:
                    // Setting AllEvents flips the base-wide switch and leaves the per-event flags
                    // as they were.
                    this.AllEventsEnabled = enabled;
                    break;
				
                case UltraScrollBarEventGroups.BeforeEvents:
                    this.SetEnabled(this.BeforeEventIndexes, enabled);
                    break;
				
				case UltraScrollBarEventGroups.AfterEvents:
					this.SetEnabled(this.AfterEventIndexes, enabled);
					break;

            }
        }

        
        #endregion // Public Functions

        #region Protected Functions

        #region AfterEvents

		/// <summary>
		/// Returns the array of indexes for the AfterControlEvents events
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				// Lazy creation without a lock: two threads may each build an array, but both
				// arrays hold the same values, so either result works.
				if (UltraScrollBarEventManager.afterEventIndexes == null)
				{
					
					// The after group holds exactly two ids, ScrollBegun and ScrollEnded.
					UltraScrollBarEventManager.afterEventIndexes = new int[]
																  {
																	  (int)UltraScrollBarEventIds.ScrollBegun,

																	  (int)UltraScrollBarEventIds.ScrollEnded,
																	  
																  };

				}
				
				return UltraScrollBarEventManager.afterEventIndexes;
			}
		}

		#endregion //AfterEvents

		#region BeforeEvents

		/// <summary>
		/// Returns the array of indexes for the BeforeControlEvents events
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if (UltraScrollBarEventManager.beforeEventIndexes == null)
				{

					// The before group holds the single index 0, whichever event id that value
					// maps to in UltraScrollBarEventIds.
					UltraScrollBarEventManager.beforeEventIndexes = new int[] { 0 };
				}

				return UltraScrollBarEventManager.beforeEventIndexes;

			}
		}

		#endregion //BeforeEvents

		#endregion // Protected Functions

		#region Internal Functions

        //Kept around to be consistent with other controls
        internal void IncrementInProgress(UltraScrollBarEventIds eventid)
        {
            // Calls must pair with DecrementInProgress so that InProgress reports false once
            // raising the event has finished.
            base.IncrementInProgress((Int32)eventid);
        }

        internal void DecrementInProgress(UltraScrollBarEventIds eventid)
        {
            base.DecrementInProgress((Int32)eventid);
        }

		#endregion // Internal Functions

		#region Public Functions

		/// <summary>
		/// Returns whether or not the specified event can be raised.
		/// </summary>
		/// <param name="eventid">The event in question</param>
		/// <returns>A boolean indicating whether or not the specified event is currently enabled.</returns>
		public bool CanFireEvent( UltraScrollBarEventIds eventid )
		{
			// Raising is allowed exactly when the event is enabled; the in-progress state is not
			// checked here.
			return this.IsEnabled( eventid );
		}

		#endregion // Public Functions

		#endregion // Methods
	}
}

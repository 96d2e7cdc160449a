namespace Infragistics.Win.UltraWinEditors
{
    using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents the arguments to a track bar's value changing event.
	/// </summary>
    [ComVisible(true)]
    public class TrackBarValueChangingEventArgs : EventArgs
    {
		#region Private members

        /// <summary>
        /// Held as object, so no type or range check happens here; a handler may store null or any
        /// value.
        /// </summary>
        private object newValue;
        private object oldValue;
        private TrackBarActionSource source;

		#endregion // Private members

		#region Constructor

		/// <summary>
		/// Initializes a new TrackBarValueChangingEventArgs
		/// </summary>
		/// <param name="newValue">The value being set</param>
		/// <param name="oldValue">Current value of the property</param>
        /// <param name="source">The value specifying why the track bar's value is being changed</param>
		public TrackBarValueChangingEventArgs( 
            object newValue,  
            object oldValue,
            TrackBarActionSource source )
		{ 
			// The three fields are stored as given, with no validation, so null values are kept as
			// they are passed in.
			this.newValue = newValue;
			this.oldValue = oldValue;
			this.source = source;
		}

		#endregion // Constructor
        
        	#region Public Methods

		/// <summary>
		/// Gets or sets the new value
		/// </summary>
		public object NewValue
		{ 
			get
			{ 
				return this.newValue;
			}

            // Only NewValue has a setter, so a handler can replace the proposed value, while
            // OldValue and Source stay as captured at construction.
            set
            {
                this.newValue = value;
            }
		}

        /// <summary>
        /// Gets the old value
        /// </summary>
		public object OldValue
		{ 
			get
			{ 
				return this.oldValue;
			}
		}

		/// <summary>
		/// Gets the value that indicates why the track bar's value is being changed
		/// </summary>
		public TrackBarActionSource Source
		{ 
			get
			{ 
				return this.source;
			}
		}
      		#endregion // Public Methods
	}
}

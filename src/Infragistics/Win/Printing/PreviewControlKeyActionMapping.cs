using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	/// <summary>
    /// Key action mapping for the <see cref="UltraPrintPreviewControlBase"/> control
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PreviewControlKeyActionMapping : KeyActionMappingBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="actionCode"></param>
        /// <param name="stateDisallowed"></param>
        /// <param name="stateRequired"></param>
        /// <param name="specialKeysDisallowed"></param>
        /// <param name="specialKeysRequired"></param>
        public PreviewControlKeyActionMapping(
            System.Windows.Forms.Keys keyCode,
            UltraPrintPreviewControlAction actionCode,
            UltraPrintPreviewControlStates stateDisallowed,
            UltraPrintPreviewControlStates stateRequired,
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired)
            : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired,
                   specialKeysDisallowed, specialKeysRequired)
        {
        }

        /// <summary>
        /// Gets/sets the <see cref="UltraPrintPreviewControlAction"/> associated with the <see cref="PreviewControlKeyActionMapping"/>.
        /// </summary>
        public UltraPrintPreviewControlAction ActionCode
        {
            // Stored as the base class's untyped action and cast back to the preview action enum
            // on read.
            get { return (UltraPrintPreviewControlAction)base.ActionCode; }

            set
            {
				// Rejects values outside the preview action enum before they are stored.
				Misc.Utilities.VerifyIsValidEnum(	typeof(UltraPrintPreviewControlAction), (int)value);

                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Gets/sets the <see cref="UltraPrintPreviewControlStates"/> disallowed for the <see cref="PreviewControlKeyActionMapping"/>.
        /// </summary>
        public UltraPrintPreviewControlStates StateDisallowed
        {
            get { return (UltraPrintPreviewControlStates)base.StateDisallowed; }

            // States are kept as a long flag mask in the base; this is a typed view of it.
            set { base.StateDisallowed = (long)value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="UltraPrintPreviewControlStates"/> required for the <see cref="PreviewControlKeyActionMapping"/>.
        /// </summary>
        public UltraPrintPreviewControlStates StateRequired
        {
            get { return (UltraPrintPreviewControlStates)base.StateRequired; }

            set { base.StateRequired = (long)value; }
        }
    }
}

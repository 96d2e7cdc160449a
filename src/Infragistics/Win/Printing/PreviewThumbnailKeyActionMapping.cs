using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Key action mapping for the PageThumbnail control
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PreviewThumbnailKeyActionMapping : KeyActionMappingBase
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
        public PreviewThumbnailKeyActionMapping(
            System.Windows.Forms.Keys keyCode,
            UltraPrintPreviewThumbnailAction actionCode,
            UltraPrintPreviewThumbnailStates stateDisallowed,
            UltraPrintPreviewThumbnailStates stateRequired,
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired)
            : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired,
                    specialKeysDisallowed, specialKeysRequired)
        {
        }

        /// <summary>
        /// Gets/sets the <see cref="UltraPrintPreviewThumbnailAction"/> associated with the <see cref="PreviewThumbnailKeyActionMapping"/>.
        /// </summary>
        public UltraPrintPreviewThumbnailAction ActionCode
        {
            // Stored as the base class's untyped action and cast back to the thumbnail action enum
            // on read.
            get { return (UltraPrintPreviewThumbnailAction)base.ActionCode; }

            set
            {
				// Rejects values outside the thumbnail action enum before they are stored.
				Misc.Utilities.VerifyIsValidEnum(	typeof(UltraPrintPreviewThumbnailAction), (int)value);

                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Gets/sets the <see cref="UltraPrintPreviewThumbnailStates"/> disallowed for the <see cref="PreviewThumbnailKeyActionMapping"/>.
        /// </summary>
        public UltraPrintPreviewThumbnailStates StateDisallowed
        {
            get { return (UltraPrintPreviewThumbnailStates)base.StateDisallowed; }

            // States are kept as a long flag mask in the base; this is a typed view of it.
            set { base.StateDisallowed = (long)value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="UltraPrintPreviewThumbnailStates"/> required for the <see cref="PreviewThumbnailKeyActionMapping"/>.
        /// </summary>
        public UltraPrintPreviewThumbnailStates StateRequired
        {
            get { return (UltraPrintPreviewThumbnailStates)base.StateRequired; }

            set { base.StateRequired = (long)value; }
        }
    }

}

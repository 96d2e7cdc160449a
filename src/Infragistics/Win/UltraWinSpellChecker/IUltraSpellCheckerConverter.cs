using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Converts the <see cref="IUltraSpellChecker"/> reference to the control or component that it's contained in.
    /// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class IUltraSpellCheckerConverter : ReferenceConverter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IUltraSpellCheckerConverter()
			:
            base( typeof( IUltraSpellChecker ) )
        {
        }
    }
}

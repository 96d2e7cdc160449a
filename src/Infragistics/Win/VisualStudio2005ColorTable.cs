/*
 * Exposes one lazily created shared color table through Colors, and maps the Aero theme to the
 * BLUE_THEME index while leaving every other theme to the base class.
 */
namespace Infragistics.Win
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class VisualStudio2005ColorTable : VisualStudioBaseColorTable
    {
        internal static readonly int BLUE_THEME;
        private static VisualStudio2005ColorTable colors;

        /// <summary>
        /// Being private, this constructor leaves Colors as the only way to get an instance.
        /// </summary>
        private VisualStudio2005ColorTable()
        {
        }

        public static VisualStudio2005ColorTable Colors
        {
            get
            {
                // The first read creates the instance, and later reads return that same object.
                if (colors == null)
                {
                    colors = new VisualStudio2005ColorTable();
                }
                return colors;
            }
        }

        internal override int GetThemeIndex(MsTheme theme)
        {
            if (theme == MsTheme.Aero)
            {
                return BLUE_THEME;
            }
            return base.GetThemeIndex(theme);
        }
    }
}

/*
 * Supplies color-table values whose per-scheme colors can be blended toward a custom color, and
 * forces the resolved values to refresh when a system color change flips high-contrast mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.Win;

public sealed partial class Office2007ColorTable : MicrosoftColorTable
{
    public static event EventHandler ColorSchemeChanged
    {
        add
        {
            colorSchemeChanged.AddHandler(value);
        }
        remove
        {
            colorSchemeChanged.RemoveHandler(value);
        }
    }

    private Office2007ColorTable()
    {
    }

    private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
    {
        // Sets the high-contrast refresh flag on any color change, but forces a refresh only when
        // the mode actually differs from the last one seen.
        if (e.Category == UserPreferenceCategory.Color)
        {
            Utilities.NeedRefreshHighContrast = true;
            if (Utilities.IsHighContrast != lastIsHighContrast)
            {
                lastIsHighContrast = Utilities.IsHighContrast;
                isNonThemeRefreshNeeded = true;
                UpdateResolvedValues(isVisualStyleChanged: true, force: true);
            }
        }
    }

    internal static Color AdjustColor(Color[] colorArray)
    {
        // The resolved scheme is one-based, so scheme 1 reads element 0.
        Color color = colorArray[(int)(colorSchemeResolved - 1)];
        Color blendColor = customBlendColorResolved;
        if (blendColor.IsEmpty)
        {
            return color;
        }

        int red = AdjustColor(color.R, blendColor.R);
        int green = AdjustColor(color.G, blendColor.G);
        int blue = AdjustColor(color.B, blendColor.B);

        return Color.FromArgb(color.A, red & 0xFF, green & 0xFF, blue & 0xFF);
    }

    internal static int AdjustColor(int startValue, int baseValue)
    {
        int product = startValue * baseValue / 255;

        // Integer blend, for example start 128 with base 255: product is 128, the inner term
        // 255-0-128 is 127, and 128*127/255 adds 63, giving 191.
        return product + startValue * (255 - (255 - startValue) * (255 - baseValue) / 255 - product) / 255;
    }
}

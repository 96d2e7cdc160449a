/*
 * Exposes a static color scheme changed event, re-resolves values when a Windows color preference
 * change flips high contrast mode, and blends colors from a per-scheme array with an optional
 * custom blend color. The array entry is picked by the resolved scheme. Each channel is blended by
 * the Office 2007 table's routine.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public sealed partial class Office2010ColorTable : MicrosoftColorTable
	{

		#region Events

		public static event EventHandler ColorSchemeChanged
		{
			add						{ Office2010ColorTable.colorSchemeChanged.AddHandler(value); }
			remove					{ Office2010ColorTable.colorSchemeChanged.RemoveHandler(value); }
		}

		#endregion Events

		#region OnUserPreferenceChanged

		private static void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			if ( e.Category == UserPreferenceCategory.Color )
			{
				Utilities.NeedRefreshHighContrast = true;

				// Only a change in high contrast state triggers re-resolution; other color changes
				// just flag the high contrast check for refresh.
				if ( Utilities.IsHighContrast != Office2010ColorTable.lastIsHighContrast )
				{
					lastIsHighContrast = Utilities.IsHighContrast;

					Office2010ColorTable.isNonThemeRefreshNeeded = true;

					UpdateResolvedValues( true, true );
				}
			}
		}

		#endregion OnUserPreferenceChanged

		#region AdjustColor

		private static Color AdjustColor( Color[] colorArray )
		{
			// Scheme values are treated as one-based, so scheme 1 selects index 0.
			Color baseColor = colorArray[(int)colorSchemeResolved - 1];

			Color customBlend = Office2010ColorTable.customBlendColorResolved;

			// if it hasn't been set then just return the base color
			if ( customBlend.IsEmpty )
				return baseColor;

			int red   = AdjustColor(baseColor.R, customBlend.R);
			int green = AdjustColor(baseColor.G, customBlend.G);
			int blue  = AdjustColor(baseColor.B, customBlend.B);

			// Alpha is kept from the base color, and each channel is masked to its low 8 bits, so
			// 256 would become 0.
			return Color.FromArgb(baseColor.A, red & 0xff, green & 0xff, blue & 0xff);
		}

		private static int AdjustColor(int startValue, int baseValue)
		{
			return Office2007ColorTable.AdjustColor( startValue, baseValue );
		}
		#endregion // AdjustColor

	}
}

using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Custom color class.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[System.Runtime.InteropServices.ComVisible(true)]
    public class CustomColor
    {
        private Color color = System.Drawing.Color.Empty;
        //ctor
        public CustomColor(Color color)
        {
            index = -1;
            this.color = color;

        }
        //ctor
        public CustomColor(int index)
        {
            this.index = index;
            // An index-only instance starts opaque white, so its color begins at white.
            color = Color.FromArgb(255, 255, 255);
        }

        //ctor
        public CustomColor(Color color, int index)
        {
            this.index = index;
            this.color = color;
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Minus one marks a color with no palette slot; the color-only constructor sets it
        /// explicitly too.
        /// </summary>
        private int index =- 1;
        internal int Index
        {
            get { return index; }
            set { index = value; }
        }

        internal void Reset()
        {
            color = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        internal bool ColorShouldSerialize
        {
            get
            {
                // Drives whether Color is saved; any value that differs from the opaque white that
                // Reset and the index-only constructor assign counts as changed.
                bool result = Color != Color.FromArgb(255, 255, 255);
                return result;
            }
        }
    }
}

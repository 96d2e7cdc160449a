using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The expandable group box's own expand/collapse logic and header appearance, on the stand-in group box.</summary>
    public class GroupBoxTests
    {
        [Fact]
        public void CollapsingShrinksToTheHeaderAndExpandingRestoresTheSize()
        {
            using (var box = new UltraExpandableGroupBox { Text = "Bands", Size = new Size(300, 200) })
            {
                string events = "";
                box.ExpandedStateChanging += (s, e) => events += "changing;";
                box.ExpandedStateChanged += (s, e) => events += "changed;";

                box.Expanded = false;
                Assert.Equal("changing;changed;", events);
                Assert.InRange(box.Height, box.UIElement.Header.Rect.Height + 1, 40);
                Assert.Equal(new Size(300, 200), box.ExpandedSize);

                box.Expanded = true;
                Assert.Equal(new Size(300, 200), box.Size);
            }
        }

        [Fact]
        public void CancellingExpandedStateChangingKeepsTheBoxExpanded()
        {
            using (var box = new UltraExpandableGroupBox { Size = new Size(300, 200) })
            {
                bool changed = false;
                box.ExpandedStateChanging += (s, e) => e.Cancel = true;
                box.ExpandedStateChanged += (s, e) => changed = true;

                box.Expanded = false;
                Assert.True(box.Expanded);
                Assert.False(changed);
                Assert.Equal(200, box.Height);
            }
        }

        [Fact]
        public void HeaderAppearanceFollowsTheExpansionState()
        {
            using (var box = new UltraExpandableGroupBox())
            {
                box.HeaderExpandedAppearance.ForeColor = Color.Green;
                box.HeaderCollapsedAppearance.ForeColor = Color.Red;
                box.HeaderAppearance.ForeColor = Color.Blue;
                box.HeaderAppearance.BackColor = Color.White;

                var data = new AppearanceData();
                var props = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor;
                box.ResolveHeaderAppearance(ref data, ref props);
                Assert.Equal(Color.Green, data.ForeColor);
                Assert.Equal(Color.White, data.BackColor);

                box.Expanded = false;
                data = new AppearanceData();
                props = AppearancePropFlags.ForeColor;
                box.ResolveHeaderAppearance(ref data, ref props);
                Assert.Equal(Color.Red, data.ForeColor);
            }
        }
    }
}

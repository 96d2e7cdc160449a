using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The pieces' own logic that runs without a licence: appearance managers, settings objects, tile events and animation, helpers.</summary>
    public class MiscComponentTests
    {
        [Fact]
        public void NavigationBarAppearanceManagerResolvesStateThenControlThenDefaults()
        {
            using (var bar = new UltraNavigationBar())
            {
                bar.Appearance.BackColor = Color.Blue;
                bar.HotTrackAppearance.BackColor = Color.Red;
                var manager = new NavigationBarAppearanceManager(bar);

                var data = new AppearanceData();
                var props = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
                manager.ResolveControlAppearance(ref data, ref props, ControlUIState.HotTracked);
                Assert.Equal(Color.Red, data.BackColor);
                Assert.Equal(SystemColors.WindowText, data.ForeColor);
                Assert.Equal((AppearancePropFlags)0, props);

                data = new AppearanceData();
                props = AppearancePropFlags.BackColor;
                manager.ResolveControlAppearance(ref data, ref props, ControlUIState.Normal);
                Assert.Equal(Color.Blue, data.BackColor);
            }
        }

        [Fact]
        public void DesktopAlertButtonAppearanceTakesTheButtonsOwnBeforeTheAlertsAndDefaults()
        {
            var alert = new UltraDesktopAlert();
            alert.ButtonAppearance.ForeColor = Color.Blue;
            alert.ButtonAppearance.BackColor = Color.Yellow;
            var button = new UltraDesktopAlertButton();
            button.Appearance.ForeColor = Color.Green;
            var manager = new DesktopAlertAppearanceManager(alert);

            var data = new AppearanceData();
            var props = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor;
            manager.ResolveAlertButtonAppearance(button, ref data, ref props, ButtonUIState.Normal);
            Assert.Equal(Color.Green, data.ForeColor);
            Assert.Equal(Color.Yellow, data.BackColor);
            Assert.Equal(Color.Transparent, data.BorderColor);
        }

        [Fact]
        public void NavigationBarSettingsReportTheirChangesAndCheckTheirLimits()
        {
            using (var bar = new UltraNavigationBar())
            {
                UltraNavigationBarLocationSettings settings = bar.LocationSettings;
                var ids = new System.Collections.Generic.List<object>();
                settings.SubObjectPropChanged += p => ids.Add(p.PropId);

                settings.ActiveAppearance.ForeColor = Color.Red;
                settings.MaximumDropDownItems = 5;
                Assert.Equal(new object[] { NavigationBarPropertyIds.ActiveAppearance, NavigationBarPropertyIds.MaximumDropDownItems }, ids);
                Assert.Throws<ArgumentOutOfRangeException>(() => settings.MaximumDropDownItems = -2);
                Assert.Throws<NotSupportedException>(() => bar.RootLocation.Settings.DropDownButtonVisible = DropDownButtonVisible.Never);
            }
        }

        [Fact]
        public void TileSettingsReportAnAppearanceChangeUnderItsPropertyId()
        {
            var settings = new UltraTileSettings(null);
            PropChangeInfo change = null;
            settings.SubObjectPropChanged += p => change = p;

            settings.HeaderAppearance.BackColor = Color.Red;
            Assert.Equal(TilePanelPropertyIds.HeaderAppearance, change.PropId);
            Assert.True(settings.HasHeaderAppearance);
            Assert.False(settings.HasAppearance);
        }

        [Fact]
        public void TileEventsAndBoundsAnimation()
        {
            using (var fixedTile = new UltraTile { AllowMoving = DefaultableBoolean.False })
            using (var tile = new UltraTile())
            using (var control = new Control { Bounds = new Rectangle(0, 0, 100, 100) })
            {
                var args = new TileDragOverPositionEventArgs(tile, new Point(1, 0), fixedTile);
                Assert.Throws<InvalidOperationException>(() => args.AllowDrop = true);

                var animation = new BoundsAnimation(control, new Rectangle(100, 50, 200, 100));
                animation.PerformAnimationStep(0.5);
                Assert.Equal(new Rectangle(50, 25, 150, 100), control.Bounds);
            }
        }

        [Fact]
        public void ScrollPropertiesHandOnToTheScrollBarAndReportTheChange()
        {
            using (var panel = new UltraPanel())
            {
                var scroll = new Infragistics.Win.Misc.ScrollProperties(panel, panel.VerticalScroll);
                object id = null;
                scroll.SubObjectPropChanged += p => id = p.PropId;

                scroll.Maximum = 500;
                Assert.Equal(500, panel.VerticalScroll.Maximum);
                Assert.Equal(PanelPropertyIds.Maximum, id);
            }
        }

        [Fact]
        public void BinderMapsTheMiscAssemblyNameToThisAssembly()
        {
            var binder = new Infragistics.Win.Misc.Serialization.Binder();
            Type type = binder.BindToType("Infragistics4.Win.Misc.v13.1, Version=13.1.20131.1001", typeof(UltraTileSettings).FullName);
            Assert.Equal(typeof(UltraTileSettings), type);
        }

        [Fact]
        public void StyleInfoListsEachComponentUnderItsOwnTypeAndEveryRoleOnce()
        {
            var info = new MiscAssemblyStyleInfo();
            Assert.All(info.GetComponents(), c => Assert.Equal(c.Name, c.ComponentType.Name));
            var names = Array.ConvertAll(info.GetRoles(), r => r.Name);
            Assert.Equal(names.Length, new System.Collections.Generic.HashSet<string>(names).Count);
        }

        [Fact]
        public void ColourHelpersBlendAlphaAndCustomTints()
        {
            Assert.Equal(100, DrawUtility.GetAlphaBlendColor(Color.FromArgb(200, 10, 20, 30), 128).A);
            Assert.Equal(128, DrawUtility.GetAlphaBlendColor(Color.Red, 128).A);
            Assert.Equal(255, Office2007ColorTable.AdjustColor(255, 90));
            Assert.Equal(0, Office2007ColorTable.AdjustColor(0, 90));
        }
    }
}

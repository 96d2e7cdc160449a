using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraDataGridView;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The own logic of the Win/ pieces beyond Misc: key maps, settings, gestures, columns, the calculator host, event switches.</summary>
    public class WinPiecesTests
    {
        [Fact]
        public void PreviewKeyMapPicksTheActionForTheKeyFromTheControlsState()
        {
            var maps = new PreviewControlKeyActionMappingsCollection();
            long pages = (long)UltraPrintPreviewControlStates.Pages;

            Assert.Equal(UltraPrintPreviewControlAction.ScrollPageDown, maps.FindMapping(Keys.Next, pages, SpecialKeys.None).ActionCode);
            Assert.Equal(UltraPrintPreviewControlAction.ScrollToBottom, maps.FindMapping(Keys.Next, pages, SpecialKeys.ShiftCtrl).ActionCode);
            Assert.Null(maps.FindMapping(Keys.Next, 0, SpecialKeys.None));
            Assert.Null(maps.FindMapping(Keys.Space, pages, SpecialKeys.None));
            Assert.Equal(UltraPrintPreviewControlAction.ScrollPageDown,
                maps.FindMapping(Keys.Space, pages | (long)UltraPrintPreviewControlStates.MouseActionHand, SpecialKeys.None).ActionCode);
            Assert.False(maps.IsActionAllowed(UltraPrintPreviewControlAction.PreviousView, UltraPrintPreviewControlStates.Pages));
            Assert.True(maps.IsActionAllowed(UltraPrintPreviewControlAction.PreviousView,
                UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.HasPreviousView));
            // On the first page only the moves forward are allowed.
            var firstPage = UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.HasNextPage;
            Assert.False(maps.IsActionAllowed(UltraPrintPreviewControlAction.ScrollToPreviousPage, firstPage));
            Assert.True(maps.IsActionAllowed(UltraPrintPreviewControlAction.ScrollToNextPage, firstPage));

            // The preview element of a thumbnail asks the thumbnail for its mappings and state.
            using (var thumbnail = new UltraPrintPreviewThumbnail())
                Assert.False(new UltraPrintPreviewControlUIElement(thumbnail).ProcessKeyDown(new KeyEventArgs(Keys.Next)));
        }

        [Fact]
        public void AnUntouchedCustomColorIsNotSaved()
        {
            var color = new CustomColor(3);
            Assert.False(color.ColorShouldSerialize);
            color.Color = Color.Red;
            Assert.True(color.ColorShouldSerialize);
        }

        [Fact]
        public void PreviewSettingsCheckTheirValuesAndReportChanges()
        {
            using (var preview = new UltraPrintPreviewControl())
            {
                PreviewSettings settings = preview.Settings;
                var ids = new List<object>();
                settings.SubObjectPropChanged += p => ids.Add(p.PropId);

                settings.Zoom = 2;
                settings.Rows = 3;
                settings.PageAppearance.BackColor = Color.Red;
                Assert.Throws<ArgumentOutOfRangeException>(() => settings.Columns = -1);
                Assert.Equal(new object[] { UltraPrintPreviewControlPropertyIds.Zoom, UltraPrintPreviewControlPropertyIds.Rows,
                    UltraPrintPreviewControlPropertyIds.PageAppearance }, ids);
                Assert.True(settings.ShouldSerialize());

                settings.Reset();
                Assert.Equal(1.0, settings.Zoom);
                Assert.Equal(0, settings.Rows);
            }
        }

        [Fact]
        public void TabSettingsResolveTheCaptionFromTheTabLocationAndReportChanges()
        {
            var settings = new TabSettings();
            var ids = new List<object>();
            settings.SubObjectPropChanged += p => ids.Add(p.PropId);

            settings.TabLocation = TabLocation.Left;
            Assert.Equal(CaptionOrientation.HorizontalPlus270, settings.CaptionOrientationResolved);
            settings.CaptionOrientation = CaptionOrientation.DefaultPlus90;
            Assert.Equal(CaptionOrientation.Horizontal, settings.CaptionOrientationResolved);
            Assert.False(settings.IsVerticalCaption);

            settings.TabAreaAppearance.BackColor = Color.Red;
            settings.TabAppearance.ForeColor = Color.Blue;
            Assert.Throws<ArgumentOutOfRangeException>(() => settings.TabWidth = -2);
            Assert.Equal(new object[] { TabPropertyIds.TabLocation, TabPropertyIds.CaptionOrientation,
                TabPropertyIds.TabAreaAppearance, TabPropertyIds.TabAppearance }, ids);
        }

        [Fact]
        public void GestureArgsDecodeTheGestureMessage()
        {
            var pan = new TouchSupport.GESTUREINFO { dwID = (uint)Gesture.Pan, dwFlags = TouchSupport.GF_INERTIA, ullArguments = 0xFFFD0005 };
            pan.ptsLocation.x = 10;
            pan.ptsLocation.y = 20;
            var args = (PanGestureEventArgs)GestureEventArgs.Create(null, ref pan, Point.Empty);
            Assert.Equal(new Point(10, 20), args.Location);
            Assert.Equal(-3, args.HorizontalInertia);
            Assert.Equal(5, args.VerticalInertia);

            var zoom = new TouchSupport.GESTUREINFO { dwID = (uint)Gesture.Zoom, ullArguments = 0x0040000000000000 };
            Assert.Equal(64, ((ZoomGestureEventArgs)GestureEventArgs.Create(null, ref zoom, Point.Empty)).Distance);

            var idle = new TouchSupport.GESTUREINFO { dwID = (uint)Gesture.Pan, dwFlags = TouchSupport.GF_INERTIA };
            Assert.Null(GestureEventArgs.Create(null, ref idle, Point.Empty));
        }

        [Fact]
        public void EditorColumnInADataGridViewCarriesItsSettingsIntoClones()
        {
            using (var grid = new DataGridView())
            {
                var column = new UltraTextEditorColumn { PasswordChar = '*', MultiLine = false, ScrollBars = ScrollBars.Vertical };
                grid.Columns.Add(column);
                grid.Rows.Add();
                Assert.IsType<UltraDataGridViewCell>(grid.Rows[0].Cells[0]);

                var copy = (UltraTextEditorColumn)column.Clone();
                Assert.Equal('*', copy.PasswordChar);
                Assert.False(copy.MultiLine);
                Assert.Equal(ScrollBars.Vertical, copy.ScrollBars);
                char passwordChar;
                Assert.True(copy.Owner.GetPasswordChar(null, out passwordChar));
                Assert.Equal('*', passwordChar);

                var progress = new UltraProgressBarEditorColumn();
                progress.FillAppearance.BackColor = Color.Green;
                Assert.True(progress.ShouldSerializeFillAppearance());
                Assert.Same(progress.FillAppearance, ((Infragistics.Win.UltraWinProgressBar.ProgressBarEditor)progress.Editor).FillAppearance);
                Assert.Equal(Color.Green, ((UltraProgressBarEditorColumn)progress.Clone()).FillAppearance.BackColor);
                progress.ResetFillAppearance();
                Assert.False(progress.ShouldSerializeFillAppearance());
            }
        }

        [Fact]
        public void CalculatorHostLaysOutTheCalculatorAndButtonsAndCommitsOnOk()
        {
            using (var host = new CalcDropDownHost(new UltraCalculatorDropDown()))
            {
                host.Size = new Size(200, 250);
                Assert.Equal(new Rectangle(3, 2, 196, 216), host.UltraCalculator.Bounds);

                var element = new CalcDropDownHostUIElement(host);
                element.VerifyChildElements();
                var ok = (CalcDropDownHostButtonUIElement)element.ChildElements[0];
                Assert.Equal(34, ok.Rect.X);
                Assert.Equal(119, element.ChildElements[1].Rect.X);

                host.AttachToCalcDropDownEditor(new CalcDropDownEditor(null));
                host.CancelButtonPressed(null, null);
                Assert.False(host.ShouldCommitControlValue());
                var click = new MouseEventArgs(MouseButtons.Left, 1, ok.Rect.X + 1, ok.Rect.Y + 1, 0);
                ok.OnMouseUp(click);
                Assert.True(host.ShouldCommitControlValue());
            }
        }

        [Fact]
        public void ScrollBarEventManagerSwitchesEventsByGroupAndCountsThoseInProgress()
        {
            using (var bar = new UltraScrollBar())
            {
                var events = new UltraScrollBarEventManager(bar);
                events.SetEnabled(UltraScrollBarEventGroups.AfterEvents, false);
                Assert.False(events.IsEnabled(UltraScrollBarEventIds.ScrollBegun));
                Assert.False(events.IsEnabled(UltraScrollBarEventIds.ScrollEnded));
                Assert.True(events.CanFireEvent(UltraScrollBarEventIds.ValueChanged));

                events.SetEnabled(UltraScrollBarEventGroups.AllEvents, false);
                Assert.False(events.CanFireEvent(UltraScrollBarEventIds.ValueChanged));

                events.IncrementInProgress(UltraScrollBarEventIds.Scroll);
                Assert.True(events.InProgress(UltraScrollBarEventIds.Scroll));
                events.DecrementInProgress(UltraScrollBarEventIds.Scroll);
                Assert.False(events.InProgress(UltraScrollBarEventIds.Scroll));
                Assert.Throws<ArgumentNullException>(() => new UltraScrollBarEventManager(null));
            }
        }
    }
}

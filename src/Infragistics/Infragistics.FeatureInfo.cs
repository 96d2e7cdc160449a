/*
 * Declares string constants that pair release labels from "9.2" to "13.1" with the feature and
 * sub-feature names grouped under each label. It also declares the public interfaces, enums and
 * delegates of the Infragistics.Shared namespace. FeatureInfo and FeatureInfo2 through
 * FeatureInfo5 each hold the same 58 names with the same values, region by region. No method reads
 * these constants in this file, so any use is a compile-time reference to a const field. The
 * Shared types describe keyed sub-objects, selectable items, sparse-array items, licensed
 * components, license status and option flags, and property-change and disposal notifications.
 */
namespace Infragistics
{
	using System;
    using System.Reflection.Emit;
	using System.Resources;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
    using System.Security.Permissions;


	/// <summary>
	/// Holds only const String fields, so each value is compiled into every piece of code that
	/// references it. A changed value takes effect only where that code is rebuilt. Being internal,
	/// the fields are reachable only inside this assembly. Every region opens with a Version_
	/// constant, followed by the names grouped under that label; the grouping exists only in the
	/// region and field names, not in the values.
	/// </summary>
	internal static class FeatureInfo
	{
		#region 9.2
		/// <summary>
		/// Release labels are text, not numbers, so they don't sort numerically. An ordinal
		/// comparison places "10.1" before "9.2", because after the first character '1' is compared
		/// with '9' and '1' is lower. Ordering releases correctly means parsing the labels into
		/// numbers first. The tabs before the '=' are layout only and don't alter the value.
		/// </summary>
		internal const String Version_9_2			 = "9.2";
		/// <summary>
		/// Values in this region are the field name minus its FeatureName_ prefix, in PascalCase
		/// with no spaces. That pattern doesn't hold file-wide: later regions use spaced text such
		/// as "WinGrid Asynchronous Exporting", so a value can't be rebuilt from its field name.
		/// </summary>
		internal const String FeatureName_ColumnMovingIndicators				 = "ColumnMovingIndicators";
		/// <summary>
		/// Exact text "ControlContainerEditor"; a comparison with a differently cased string such
		/// as "controlcontainereditor" fails unless the caller chooses a case-insensitive
		/// comparison.
		/// </summary>
		internal const String FeatureName_ControlContainerEditor = "ControlContainerEditor";
		/// <summary>
		/// Value keeps the full compound name, with no separators between the words.
		/// </summary>
		internal const String FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		/// <summary>
		/// "UltraTilePanel" shares its leading "Ultra" with several other values. A prefix test on
		/// "Ultra" would therefore match more than this one feature.
		/// </summary>
		internal const String FeatureName_UltraTilePanel = "UltraTilePanel";
		/// <summary>
		/// Value is "UltraTimeLineView", with a capital L in the middle; equality is case-sensitive
		/// unless the caller says otherwise.
		/// </summary>
		internal const String FeatureName_UltraTimeLineView = "UltraTimeLineView";
		/// <summary>
		/// Last feature of the 9.2 group; the next region starts a new label.
		/// </summary>
		internal const String FeatureName_CellActiveAppearance = "CellActiveAppearance";
		#endregion //9.2

		#region 10.1
		/// <summary>
		/// Second release label. Compared as text, it still ranks correctly against "10.2" and
		/// "10.3": both strings share "10." and are then decided by the digit that follows, for
		/// example '1' &lt; '2'.
		/// </summary>
		internal const String Version_10_1			 = "10.1";
		/// <summary>
		/// Value equals the field-name suffix, following the 9.2 pattern.
		/// </summary>
		internal const String FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		/// <summary>
		/// Parent of SubFeatureName_UltraGanttView_TaskSettings, declared four lines below. Only
		/// the field name and the shared region tie the two together.
		/// </summary>
		internal const String FeatureName_UltraGanttView = "UltraGanttView";
		/// <summary>
		/// Plain PascalCase value, equal to the field-name suffix.
		/// </summary>
		internal const String FeatureName_UltraSplitter = "UltraSplitter";
		/// <summary>
		/// Value "ActivityIndicator", with no "Ultra" prefix, unlike its neighbors on either side.
		/// </summary>
		internal const String FeatureName_ActivityIndicator = "ActivityIndicator";
		/// <summary>
		/// Value "UltraMessageBox" matches the field-name suffix.
		/// </summary>
		internal const String FeatureName_UltraMessageBox = "UltraMessageBox";
		/// <summary>
		/// The value "TaskSettings" doesn't repeat the parent's "UltraGanttView". On its own it
		/// doesn't say which feature it belongs to, so a caller that needs the parent must pair it
		/// with FeatureName_UltraGanttView itself.
		/// </summary>
		internal const String SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";
		#endregion //10.1

		#region 10.2
		/// <summary>
		/// The tab characters before and after the semicolon are whitespace outside the literal, so
		/// the value is exactly the four characters "10.2".
		/// </summary>
		internal const String Version_10_2			 = "10.2";		
		/// <summary>
		/// Keeps the underscore from its field name in the value,
		/// "UltraGanttView_TaskWorkingHourMode". The spaced values used from 11.2 onward separate
		/// words differently, so the two styles don't compare equal.
		/// </summary>
		internal const String FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
		/// <summary>
		/// The value is the string "UltraGridWordWriter", and that exact text is what any
		/// comparison through this field sees.
		/// </summary>
		internal const String FeatureName_UltraFormManager = "UltraGridWordWriter";
		/// <summary>
		/// Value equals the field-name suffix, "RuntimeDialogRestyling".
		/// </summary>
		internal const String FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		/// <summary>
		/// Value "TimeSpanEditor"; last entry of the 10.2 group.
		/// </summary>
		internal const String FeatureName_TimeSpanEditor = "TimeSpanEditor";
		#endregion //10.2

		#region 10.3
		/// <summary>
		/// The label "10.3" sorts after "10.2" and before "11.1" under ordinal comparison, since
		/// the strings differ first at the third and second characters respectively.
		/// </summary>
		internal const String Version_10_3			 = "10.3";		
		/// <summary>
		/// Value "Office2010BackStage" has a capital S, which a case-sensitive match must
		/// reproduce.
		/// </summary>
		internal const String FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const String FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const String FeatureName_Office2010Ribbon = "Office2010Ribbon";
		#endregion //10.3

		#region 11.1
		/// <summary>
		/// From this region on, the constants have single spaces before '=' instead of tabs; only
		/// the layout differs, not the values.
		/// </summary>
		internal const String Version_11_1 = "11.1";
		internal const String FeatureName_IGWord = "IGWord";
		internal const String FeatureName_WinGridWordWriter = "WinGridWordWriter";
		/// <summary>
		/// Referencing code must use the field name as spelled here, RibbonCustomizaton; the value
		/// it yields is "RibbonCustomization".
		/// </summary>
		internal const String FeatureName_RibbonCustomizaton = "RibbonCustomization";
		/// <summary>
		/// Value equals the field-name suffix, "FormattedTextWordWriter".
		/// </summary>
		internal const String FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const String FeatureName_IGWordDOM = "IGWordDOM";
		#endregion //11.1

		#region 11.2
		/// <summary>
		/// The label "11.2" sorts after "11.1", since they differ only in their final digit.
		/// </summary>
		internal const String Version_11_2 = "11.2";
		/// <summary>
		/// First value in the file that contains spaces. An exact match needs them: "WinGrid
		/// Asynchronous Exporting" doesn't equal "WinGridAsynchronousExporting".
		/// </summary>
		internal const String FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		/// <summary>
		/// PascalCase value with no spaces, although spaced values sit beside it in this region.
		/// </summary>
		internal const String FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const String FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const String FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		/// <summary>
		/// Value "IGGrammar" begins with "IG" like the 11.1 word-processing entries. A prefix test
		/// on "IGWord" doesn't match it, but one on "IG" does.
		/// </summary>
		internal const String FeatureName_IGGrammar = "IGGrammar";
		internal const String SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";
		#endregion //11.2

		#region 12.1
		/// <summary>
		/// The 12.1 label compares above every 11.x label ordinally, since '2' &gt; '1' at the
		/// second character.
		/// </summary>
		internal const String Version_12_1 = "12.1";
		/// <summary>
		/// Value begins "UltraGanttView", while the GanttView names in 11.2 and 13.1 begin
		/// "GanttView". A StartsWith("GanttView") test misses this one, because its first character
		/// is 'U'.
		/// </summary>
		internal const String FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		/// <summary>
		/// Spaced value; all four words must match exactly, including the capital letters.
		/// </summary>
		internal const String FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		/// <summary>
		/// Value "ExcelTables", with no spaces, although spaced WinGrid values sit beside it in
		/// this region.
		/// </summary>
		internal const String FeatureName_ExcelTables = "ExcelTables";
		/// <summary>
		/// Value "ExcelCellFormats"; part of the "Excel" prefix family.
		/// </summary>
		internal const String FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const String FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const String FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const String FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		#endregion //12.1

		#region 12.2
		/// <summary>
		/// The 12.2 region holds a single feature after its label, the smallest group in the class.
		/// </summary>
		internal const String Version_12_2 = "12.2";
		/// <summary>
		/// Longest value in the class, "Set ScrollBar Height and Width Implementation", with
		/// lowercase "and"; a match must reproduce the exact casing and single spaces.
		/// </summary>
		internal const String FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		#endregion //12.2

		#region 13.1
		/// <summary>
		/// The 13.1 region is the largest group: eleven names follow the label, two of them
		/// sub-features.
		/// </summary>
		internal const String Version_13_1 = "13.1";
		/// <summary>
		/// Parent of the two SubFeatureName_TouchSupport_ entries that follow; the link is by field
		/// name and position only.
		/// </summary>
		internal const String FeatureName_TouchSupport = "Touch Support";
		/// <summary>
		/// The value "Touch Friendly Metrics" doesn't contain "Touch Support" or the "Windows" part
		/// of its field name. A search keyed on the parent's text or on "Windows" therefore won't
		/// find it.
		/// </summary>
		internal const String SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		/// <summary>
		/// Value "Panning" names no parent; like TaskSettings, it relies on the caller to supply
		/// the owning feature.
		/// </summary>
		internal const String SubFeatureName_TouchSupport_Panning = "Panning";
		/// <summary>
		/// The space after the semicolon is outside the literal; the value ends at "HotTracking".
		/// </summary>
		internal const String FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking"; 
		/// <summary>
		/// Spaced value "WinGrid EmptyRow Alternate Appearance", which mixes a compound word with
		/// separate words.
		/// </summary>
		internal const String FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const String FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		/// <summary>
		/// Underscore-style value identical to the field-name suffix.
		/// </summary>
		internal const String FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		/// <summary>
		/// Lowercase string is the C# alias for System.String, so this field has the same type as
		/// its neighbors declared with String.
		/// </summary>
		internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		/// <summary>
		/// Underscore-style value "WinGrid_DataErrorInfo". It doesn't equal a spaced "WinGrid
		/// DataErrorInfo", and a StartsWith("WinGrid ") test with a trailing space misses it.
		/// </summary>
		internal const String FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		/// <summary>
		/// Underscore between "ValueList" and the rest; the value equals the field-name suffix.
		/// </summary>
		internal const String FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		/// <summary>
		/// Spaced value "Label AutoEllipsis"; last name in the class.
		/// </summary>
		internal const String FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		#endregion //13.1
	}
}
namespace Infragistics
{
	using System;

	/// <summary>
	/// Declares the same 58 constants with the same values as FeatureInfo, grouped under the same
	/// regions. String literals are interned by the runtime, so FeatureInfo.Version_9_2 and
	/// FeatureInfo2.Version_9_2 are equal text and, when read at run time, the same string
	/// instance.
	/// </summary>
	internal static class FeatureInfo2
	{
		#region 9.2
		/// <summary>
		/// All fields here use String and single-space layout. The values still match FeatureInfo
		/// character for character, including the spaced and underscore forms.
		/// </summary>
		internal const String Version_9_2 = "9.2";
		internal const String FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
		internal const String FeatureName_ControlContainerEditor = "ControlContainerEditor";
		internal const String FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		internal const String FeatureName_UltraTilePanel = "UltraTilePanel";
		internal const String FeatureName_UltraTimeLineView = "UltraTimeLineView";
		internal const String FeatureName_CellActiveAppearance = "CellActiveAppearance";
		#endregion //9.2

		#region 10.1
		internal const String Version_10_1 = "10.1";
		internal const String FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		internal const String FeatureName_UltraGanttView = "UltraGanttView";
		internal const String FeatureName_UltraSplitter = "UltraSplitter";
		internal const String FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const String FeatureName_UltraMessageBox = "UltraMessageBox";
		internal const String SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";
		#endregion //10.1

		#region 10.2
		internal const String Version_10_2 = "10.2";
		internal const String FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
		/// <summary>
		/// As in FeatureInfo, the value is "UltraGridWordWriter".
		/// </summary>
		internal const String FeatureName_UltraFormManager = "UltraGridWordWriter";
		internal const String FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const String FeatureName_TimeSpanEditor = "TimeSpanEditor";
		#endregion //10.2

		#region 10.3
		internal const String Version_10_3 = "10.3";
		internal const String FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const String FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const String FeatureName_Office2010Ribbon = "Office2010Ribbon";
		#endregion //10.3

		#region 11.1
		internal const String Version_11_1 = "11.1";
		internal const String FeatureName_IGWord = "IGWord";
		internal const String FeatureName_WinGridWordWriter = "WinGridWordWriter";
		/// <summary>
		/// Referenced as RibbonCustomizaton, yielding "RibbonCustomization", the same as the
		/// FeatureInfo field.
		/// </summary>
		internal const String FeatureName_RibbonCustomizaton = "RibbonCustomization";
		internal const String FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const String FeatureName_IGWordDOM = "IGWordDOM";
		#endregion //11.1

		#region 11.2
		internal const String Version_11_2 = "11.2";
		internal const String FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const String FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const String FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const String FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const String FeatureName_IGGrammar = "IGGrammar";
		internal const String SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";
		#endregion //11.2

		#region 12.1
		internal const String Version_12_1 = "12.1";
		internal const String FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const String FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const String FeatureName_ExcelTables = "ExcelTables";
		internal const String FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const String FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const String FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const String FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		#endregion //12.1

		#region 12.2
		internal const String Version_12_2 = "12.2";
		internal const String FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		#endregion //12.2

		#region 13.1
		internal const String Version_13_1 = "13.1";
		internal const String FeatureName_TouchSupport = "Touch Support";
		internal const String SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const String SubFeatureName_TouchSupport_Panning = "Panning";
		internal const String FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const String FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const String FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const String FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		/// <summary>
		/// Declared with String where FeatureInfo uses string; the type is the same either way.
		/// </summary>
		internal const String FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const String FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const String FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		internal const String FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		#endregion //13.1
	}

	/// <summary>
	/// A third copy with the same 58 names and values. Code comparing a value from FeatureInfo3
	/// against one from any sibling class gets equality for every matching field name.
	/// </summary>
	internal static class FeatureInfo3
	{
		#region 9.2
		internal const String Version_9_2 = "9.2";
		internal const String FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
		internal const String FeatureName_ControlContainerEditor = "ControlContainerEditor";
		internal const String FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		internal const String FeatureName_UltraTilePanel = "UltraTilePanel";
		internal const String FeatureName_UltraTimeLineView = "UltraTimeLineView";
		internal const String FeatureName_CellActiveAppearance = "CellActiveAppearance";
		#endregion //9.2

		#region 10.1
		internal const String Version_10_1 = "10.1";
		internal const String FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		internal const String FeatureName_UltraGanttView = "UltraGanttView";
		internal const String FeatureName_UltraSplitter = "UltraSplitter";
		internal const String FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const String FeatureName_UltraMessageBox = "UltraMessageBox";
		internal const String SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";
		#endregion //10.1

		#region 10.2
		internal const String Version_10_2 = "10.2";
		internal const String FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
		internal const String FeatureName_UltraFormManager = "UltraGridWordWriter";
		internal const String FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const String FeatureName_TimeSpanEditor = "TimeSpanEditor";
		#endregion //10.2

		#region 10.3
		internal const String Version_10_3 = "10.3";
		internal const String FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const String FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const String FeatureName_Office2010Ribbon = "Office2010Ribbon";
		#endregion //10.3

		#region 11.1
		internal const String Version_11_1 = "11.1";
		internal const String FeatureName_IGWord = "IGWord";
		internal const String FeatureName_WinGridWordWriter = "WinGridWordWriter";
		internal const String FeatureName_RibbonCustomizaton = "RibbonCustomization";
		internal const String FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const String FeatureName_IGWordDOM = "IGWordDOM";
		#endregion //11.1

		#region 11.2
		internal const String Version_11_2 = "11.2";
		internal const String FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const String FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const String FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const String FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const String FeatureName_IGGrammar = "IGGrammar";
		internal const String SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";
		#endregion //11.2

		#region 12.1
		internal const String Version_12_1 = "12.1";
		internal const String FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const String FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const String FeatureName_ExcelTables = "ExcelTables";
		internal const String FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const String FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const String FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const String FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		#endregion //12.1

		#region 12.2
		internal const String Version_12_2 = "12.2";
		internal const String FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		#endregion //12.2

		#region 13.1
		internal const String Version_13_1 = "13.1";
		internal const String FeatureName_TouchSupport = "Touch Support";
		internal const String SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const String SubFeatureName_TouchSupport_Panning = "Panning";
		internal const String FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const String FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const String FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const String FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		internal const String FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const String FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const String FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		internal const String FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		#endregion //13.1
	}

	/// <summary>
	/// Same constant set again. Each of FeatureInfo through FeatureInfo5 is an independent static
	/// class, so a value changed in one leaves the other four unchanged.
	/// </summary>
	internal static class FeatureInfo4
	{
		#region 9.2
		internal const String Version_9_2 = "9.2";
		internal const String FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
		internal const String FeatureName_ControlContainerEditor = "ControlContainerEditor";
		internal const String FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		internal const String FeatureName_UltraTilePanel = "UltraTilePanel";
		internal const String FeatureName_UltraTimeLineView = "UltraTimeLineView";
		internal const String FeatureName_CellActiveAppearance = "CellActiveAppearance";
		#endregion //9.2

		#region 10.1
		internal const String Version_10_1 = "10.1";
		internal const String FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		internal const String FeatureName_UltraGanttView = "UltraGanttView";
		internal const String FeatureName_UltraSplitter = "UltraSplitter";
		internal const String FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const String FeatureName_UltraMessageBox = "UltraMessageBox";
		internal const String SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";
		#endregion //10.1

		#region 10.2
		internal const String Version_10_2 = "10.2";
		internal const String FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
		internal const String FeatureName_UltraFormManager = "UltraGridWordWriter";
		internal const String FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const String FeatureName_TimeSpanEditor = "TimeSpanEditor";
		#endregion //10.2

		#region 10.3
		internal const String Version_10_3 = "10.3";
		internal const String FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const String FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const String FeatureName_Office2010Ribbon = "Office2010Ribbon";
		#endregion //10.3

		#region 11.1
		internal const String Version_11_1 = "11.1";
		internal const String FeatureName_IGWord = "IGWord";
		internal const String FeatureName_WinGridWordWriter = "WinGridWordWriter";
		internal const String FeatureName_RibbonCustomizaton = "RibbonCustomization";
		internal const String FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const String FeatureName_IGWordDOM = "IGWordDOM";
		#endregion //11.1

		#region 11.2
		internal const String Version_11_2 = "11.2";
		internal const String FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const String FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const String FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const String FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const String FeatureName_IGGrammar = "IGGrammar";
		internal const String SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";
		#endregion //11.2

		#region 12.1
		internal const String Version_12_1 = "12.1";
		internal const String FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const String FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const String FeatureName_ExcelTables = "ExcelTables";
		internal const String FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const String FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const String FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const String FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		#endregion //12.1

		#region 12.2
		internal const String Version_12_2 = "12.2";
		internal const String FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		#endregion //12.2

		#region 13.1
		internal const String Version_13_1 = "13.1";
		internal const String FeatureName_TouchSupport = "Touch Support";
		internal const String SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const String SubFeatureName_TouchSupport_Panning = "Panning";
		internal const String FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const String FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const String FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const String FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		internal const String FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const String FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const String FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		internal const String FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		#endregion //13.1
	}

	/// <summary>
	/// Fifth copy of the same names and values. Being internal and holding only consts, it has no
	/// state and no initialization order to respect.
	/// </summary>
	internal static class FeatureInfo5
	{
		#region 9.2
		internal const String Version_9_2 = "9.2";
		internal const String FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
		internal const String FeatureName_ControlContainerEditor = "ControlContainerEditor";
		internal const String FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		internal const String FeatureName_UltraTilePanel = "UltraTilePanel";
		internal const String FeatureName_UltraTimeLineView = "UltraTimeLineView";
		internal const String FeatureName_CellActiveAppearance = "CellActiveAppearance";
		#endregion //9.2

		#region 10.1
		internal const String Version_10_1 = "10.1";
		internal const String FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		internal const String FeatureName_UltraGanttView = "UltraGanttView";
		internal const String FeatureName_UltraSplitter = "UltraSplitter";
		internal const String FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const String FeatureName_UltraMessageBox = "UltraMessageBox";
		internal const String SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";
		#endregion //10.1

		#region 10.2
		internal const String Version_10_2 = "10.2";
		internal const String FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
		internal const String FeatureName_UltraFormManager = "UltraGridWordWriter";
		internal const String FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const String FeatureName_TimeSpanEditor = "TimeSpanEditor";
		#endregion //10.2

		#region 10.3
		internal const String Version_10_3 = "10.3";
		internal const String FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const String FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const String FeatureName_Office2010Ribbon = "Office2010Ribbon";
		#endregion //10.3

		#region 11.1
		internal const String Version_11_1 = "11.1";
		internal const String FeatureName_IGWord = "IGWord";
		internal const String FeatureName_WinGridWordWriter = "WinGridWordWriter";
		internal const String FeatureName_RibbonCustomizaton = "RibbonCustomization";
		internal const String FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const String FeatureName_IGWordDOM = "IGWordDOM";
		#endregion //11.1

		#region 11.2
		internal const String Version_11_2 = "11.2";
		internal const String FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const String FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const String FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const String FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const String FeatureName_IGGrammar = "IGGrammar";
		internal const String SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";
		#endregion //11.2

		#region 12.1
		internal const String Version_12_1 = "12.1";
		internal const String FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const String FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const String FeatureName_ExcelTables = "ExcelTables";
		internal const String FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const String FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const String FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const String FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		#endregion //12.1

		#region 12.2
		internal const String Version_12_2 = "12.2";
		internal const String FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		#endregion //12.2

		#region 13.1
		internal const String Version_13_1 = "13.1";
		internal const String FeatureName_TouchSupport = "Touch Support";
		internal const String SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const String SubFeatureName_TouchSupport_Panning = "Panning";
		internal const String FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const String FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const String FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const String FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		internal const String FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const String FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const String FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		internal const String FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		#endregion //13.1
	}
}
namespace Infragistics.Shared
{
    /// <summary>
    /// An interface defining the method used by <see cref="SparseArray"/> to create items for un-occupied indexes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface ICreateItemCallback
    {
        /// <summary>
        /// Called to create an item for references.
        /// </summary>
        /// <param name="array">The sparse array on behalf of whom the method is being called.</param>
        /// <param name="relativeIndex">The index into the array relative to the first occupied index.</param>
        /// <returns></returns>
        object CreateItem( SparseArray array, int relativeIndex );
    }
}

namespace Infragistics.Shared
{
    using System;

    /// <summary>
    /// Interface describing objects that are aware of their keys.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface IKeyedSubObject
    {
        /// <summary>
        /// Gets/sets the key.
        /// </summary>
        /// <value>The key.</value>
        string Key
        {
            // Key is readable, with no rule in the interface on null or empty values; any such
            // checks belong to the implementer or the owning collection.
            get;
            // Key is also writable, so an item can be renamed after creation. Nothing in the
            // interface informs the collection of that change.
            set;
        }

        /// <summary>
        /// Called when the sub object is removed from a collection.
        /// </summary>
        /// <param name="primaryCollection">The primary collection from which it was removed.</param>
        void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection );

        /// <summary>
        /// Counterpart of OnRemovedFromCollection; it receives the KeyedSubObjectsCollectionBase
        /// the object has just joined. The interface itself doesn't prevent a second add call
        /// without a removal in between.
        /// </summary>
        void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection );
    }

    /// <summary>
    /// Additional interface describing objects that can provide their interned key for optimized searches.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface IKeyedSubObjectEx : IKeyedSubObject 
    {
        /// <summary>
        /// Get-only and declared apart from Key. Nothing in the interface links the two values, so
        /// an implementer that lets Key change must also keep what this returns in step with it.
        /// </summary>
        string KeyLowercaseInterned { get; }
    }
}

namespace Infragistics.Shared
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// ISelectableItem implementations represent visual items that can be selected
    /// and/or dragged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface ISelectableItem 
    {
        /// <summary>
        /// Gets a value indicating if the item is selected
        /// </summary>
        bool IsSelected { get; }

        /// <summary>
        /// Gets a value indicating if the item can be selected
        /// </summary>
        bool IsSelectable { get; }

        /// <summary>
        /// Gets a value indicating if the item can be dragged
        /// </summary>
        bool IsDraggable { get; }

        /// <summary>
        /// Gets a value indicating whether the item can be navigated to via the keyboard.
        /// </summary>
        bool IsTabStop { get; }
        
    }
}

namespace Infragistics.Shared
{
    using System;

    /// <summary>
    /// Interface for SparseArray items that know their scroll count.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface ISparseArrayMultiItem : ISparseArrayItem
    {
        
        /// <summary>
        /// Should return the scroll count of the item.
        /// </summary>
        int ScrollCount { get; }

        /// <summary>
        /// Returns an item corresponding to a sub-index.
        /// </summary>
        /// <param name="scrollIndex">The sub-index whose item to retrieve.</param>
        /// <returns>Item object corresponding to the sub-index.</returns>
        object GetItemAtScrollIndex( int scrollIndex );
    }

    /// <summary>
    /// Interface for SparseArray items that need to be aware of their owner.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface ISparseArrayItem
    {
        /// <summary>
        /// Should return the owner object if set, or null.
        /// </summary>
        /// <param name="context">The SparseArray that this method is being called on behalf of.</param>
        object GetOwnerData( SparseArray context );

        /// <summary>
        /// Should store the owner justly supplied.
        /// </summary>
        /// <param name="ownerData">The owner data to store.</param>
        /// <param name="context">The SparseArray that this method is being called on behalf of.</param>
        void SetOwnerData( object ownerData, SparseArray context );
    }
}

namespace Infragistics.Shared
{
    using System;

    /// <summary>
    /// Interface for UltraComponentBaseWin descendant classes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public interface IUltraComponent
    {
        /// <summary>
        /// Gets or sets whether designer change notifications are enabled. Read/write.
        /// </summary>
        bool DesignerChangeNotificationsEnabled
        {
            // Reads the current state of the designer notification switch declared on this
            // interface.
            get;
            // The setter lets callers turn designer change notifications on or off. The interface
            // says nothing about pairing or restoring the value.
            set;
        }
    }
}

namespace Infragistics.Shared
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// IUltraLicensedComponent provides access to the UltraLicense that belongs to
    /// an Ultra* component.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public interface IUltraLicensedComponent
    {
        /// <summary>
        /// Gets the license object of the component.
        /// </summary>
        UltraLicense License { get; }
    }
}

namespace Infragistics.Shared
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

	/// <summary>
	/// Enum holding the general status after an attempt was made to find a license
	/// </summary>
	/// <example>
	/// Because a member of this enumeration is returned from the Status property of UltraLicense
	/// class, checking for a member looks just like you would expect: 
	/// <code>
	/// if ( myUltraLicense.Status == LicenseStatus.CDKeyValid )
	/// {
	///		// valid CDKey was found!
	/// }
	/// </code>
	/// </example>
	[System.Runtime.InteropServices.ComVisible( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum LicenseStatus
	{
		/// <summary>Value is Unchecked, states no license tests have been performed on UltraLicense object</summary>
		Unchecked,

		/// <summary>Value indicates that license assembly could not be accessed</summary>
		UnableToLocateLicenseAssembly,

		/// <summary>Value indicates the caller does not have sufficient code access permission to use Ultra* component</summary>
		InsufficientSecurityPermissions,
		
		/// <summary>Value indicates the Key to access registry/license file was not found</summary>
		RegKeyNotFound,
		
		/// <summary>Value indicates the found CDKey was found to be invalid</summary>
		CDKeyInvalid,

		/// <summary>Value indicates Beta Expired status</summary>
		BetaExpired,

		/// <summary>Value indicates Beta Valid status</summary>
		BetaValid,

		/// <summary>Value indicates Trial Expired status</summary>
		TrialExpired,

		/// <summary>Value indicates Activation Grace Period Expired status</summary>
		ActivationGracePeriodExpired,
		
		/// <summary>Value indicates CDKey Valid status</summary>
		CDKeyValid,

		/// <summary>Value indicates Trial Valid status</summary>
		TrialValid,
		
		/// <summary>Value indicates Activation Grace Period Valid status</summary>
		ActivationGracePeriodValid ,

		/// <summary>Value indicates Licensed status</summary>
		Licensed
	}

	/// <summary>
	/// The kind of product a component belongs to.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum ProductType
	{
		/// <summary>
		/// Value for WinForms
		/// </summary>
		[SuppressMessage( "Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Nothing we can do about this name.  It comes from an external API.")]
		WinFormsComponent = 0,
		/// <summary>
		/// Value for Web
		/// </summary>
		WebFormsComponent = 1,
		/// <summary>
		/// Value for Wpf
		/// </summary>
		WpfComponent = 2
	}
}

#pragma warning disable 1591

namespace Infragistics.Shared
{
    using System;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// Options to tell what LicenseOptions are running.
    /// </summary>
    /// <remarks>
    /// The options may be OR'ed together to create a combination of 
    /// <see cref="LicenseOptions"/> instances.  For example: <b>LicenseOptions.All | LicenseOptions.Office2007UI</b>.
    /// </remarks>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible( true )]
    [Flags]
    public enum LicenseOptions
    {
        /// <summary>
        /// No license options specified.
        /// </summary>
        None = 0x00000000,

        #region Obsolete
        /// <summary>
        /// This enumeration value indicates that the Office2007UI licensing options have been enabled.
        /// </summary>
        /// <remarks>
        /// <note type="note">
        /// This constant has been deprecated. Office 2007 user interface 
        /// features are no longer bound by licensing.</note>
        /// </remarks>
        [ Obsolete( "This constant has been deprecated; Office2007 user interface features are no longer bound by licensing." ) ]
        Office2007UI = 0x00000001,
        #endregion //Obsolete

        /// <summary>
        /// This option validates that you are running an Infragistics licensed component (Ultra*).
        /// </summary>
        All = 0x7fffffff
         
    }

#pragma warning restore 1591
}

namespace Infragistics.Shared
{
    using System;


    /// <summary>
    /// A notification delegate called when the properties of a <see cref="SubObjectBase"/> change.
    /// </summary>
    /// <param name="propChange">The <see cref="PropChangeInfo"/>.</param>
    [System.Runtime.InteropServices.ComVisible( true )]
    public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

    /// <summary>
    /// Defines a method that handles the disposal of <see cref="SubObjectBase"/> objects for a <see cref="KeyedSubObjectsCollectionBase"/>.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    public delegate void SubObjectDisposedEventHandler( SubObjectBase notifier );

}

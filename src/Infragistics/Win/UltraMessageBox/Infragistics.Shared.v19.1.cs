/*
 * Declares enumerations, event-handler delegates and small read-only interfaces that are shared
 * across the message box, docking, editor, calculator, form, grid, masked edit, progress bar,
 * scroll bar and spell checker namespaces. No type here holds logic. Every public type carries
 * ComVisible(true), which exposes it to COM, while the internal ones stay inside the assembly.
 * Members without an explicit value take their integer from declaration order, so inserting or
 * reordering them changes the numbers that other code compares. Several enums use explicit,
 * non-contiguous values or start at 1, so the enum's default of 0 does not always name a member.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Infragistics.Win.UltraMessageBox {
	/// <summary>
	/// Members are numbered 0 through 5 in declaration order, so inserting a member before Button
	/// changes Button's value from 5.
	/// </summary>
	internal enum MessageBoxElement {
		Base,
		HeaderArea,
		ContentArea,
		ButtonArea,
		FooterArea,
		Button
	}
	/// <summary>
	/// Default is 0, so an uninitialized field of this type reads as Default rather than Standard
	/// or Vista.
	/// </summary>
	[ComVisible(true)]
	public enum MessageBoxStyle {
		Default,
		Standard,
		Vista
	}
	/// <summary>
	/// Values are explicit and listed out of numeric order: MaximumWidth (2) follows MinimumWidth
	/// (3), and the block 5 through 11 comes after ids 12 through 26. No member has the value 1 or
	/// 4, and the last two ids continue at 27 and 28. A new id therefore needs an unused number,
	/// since its position in the list does not set its value.
	/// </summary>
	[ComVisible(true)]
	public enum MessageBoxPropertyIds {
		Style = 0,
		MinimumWidth = 3,
		MaximumWidth = 2,
		Owner = 12,
		Text = 13,
		HeaderFormatted = 16,
		FooterFormatted = 18,
		TextFormatted = 14,
		Header = 15,
		Footer = 17,
		Caption = 19,
		Buttons = 20,
		Icon = 21,
		DefaultButton = 22,
		ShowHelpButton = 23,
		HelpInfo = 24,
		ButtonAlignment = 25,
		EnableSounds = 26,
		Appearances = 5,
		Appearance = 6,
		HeaderAppearance = 7,
		ContentAreaAppearance = 8,
		ButtonAreaAppearance = 9,
		ButtonAppearance = 10,
		FooterAppearance = 11,
		ButtonPressedAppearance = 27,
		ButtonHotTrackAppearance = 28,
	}
}
namespace Infragistics.Win.UltraWinDataSource {
	using System.ComponentModel;
	/// <summary>
	/// Exposes a single read-only flag. The implementer alone decides whether DBNull is accepted.
	/// </summary>
	[ComVisible(true)]
	public interface IUltraDataColumn {
		bool AllowDBNull { get; }
	}
}
namespace Infragistics.Win.UltraWinDock {
	using Infragistics.Win;

	/// <summary>
	/// Back is 0, so it is the default position.
	/// </summary>
	[ComVisible(true)]
	public enum DockingAreaPosition {
		Back,
		Front
	}
	[ComVisible(true)]
	public interface IDockableControl {
		bool AllowDocking { get; }
	}
	[ComVisible(true)]
	public interface IDockingArea {
		int PriorityLevel { get; }
	}
	/// <summary>
	/// Because this extends IDockingArea, an implementer must supply both PriorityLevel and
	/// Position, and any instance can be used wherever IDockingArea is expected.
	/// </summary>
	[ComVisible(true)]
	public interface IDockingAreaEx : IDockingArea {
		DockingAreaPosition Position { get; }
	}
}
namespace Infragistics.Win.UltraWinEditors {
	/// <summary>
	/// Each handler delegate below uses the sender-plus-typed-arguments event signature, so any
	/// method with that shape can subscribe to events declared with it.
	/// </summary>
	[ComVisible(true)]
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
	[ComVisible(true)]
	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);
	[ComVisible(true)]
	public delegate void CancelableEditorButtonEventHandler(object sender, CancelableEditorButtonEventArgs e);
	[ComVisible(true)]
	public delegate void BeforeCheckStateChangedEventHandler(object sender, BeforeCheckStateChangedEventArgs e);
	[ComVisible(true)]
	public delegate void InitializeCheckStateEventHandler(object sender, InitializeCheckStateEventArgs e);
	/// <summary>
	/// Integer is 0, so an unset numeric type is Integer.
	/// </summary>
	[ComVisible(true)]
	public enum NumericType {
		Integer,
		Double,
		Decimal
	}
	[ComVisible(true)]
	public enum SpinButtonItem {
		PreviousItem,
		NextItem,
		PreviousPage,
		NextPage,
		First,
		Last
	}
	[ComVisible(true)]
	public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);
	/// <summary>
	/// Implicitly numbered 0 through 28, from Appearance to DropDownResizeHandleAppearance. Adding
	/// ids at the end leaves every existing value unchanged.
	/// </summary>
	[ComVisible(true)]
	public enum EditorButtonPropertyId {
		Appearance,
		Appearances,
		Enabled,
		Width,
		Visible,
		PressedAppearance,
		Text,
		ButtonStyle,
		EditorButton,
		InitialDelay,
		Interval,
		CheckState,
		DisplayStyle,
		RightAlignDropDown,
		Control,
		CanSpinNextItem,
		CanSpinPreviousItem,
		CanSpinNextPage,
		CanSpinPreviousPage,
		CanSpinFirst,
		CanSpinLast,
		Orientation,
		SpinButtonType,
		ButtonsLeft,
		ButtonsRight,
		AccessibleName,
		AccessibleDescription,
		DropDownResizeHandleStyle,
		DropDownResizeHandleAppearance
	}
	/// <summary>
	/// The tri-state variants are separate members rather than a flag. A value is exactly one of
	/// five styles, and CheckBox (0) is the default.
	/// </summary>
	[ComVisible(true)]
	public enum StateButtonDisplayStyle {
		CheckBox,
		CheckBoxTriState,
		RadioButton,
		StateButton,
		StateButtonTriState
	}
	[ComVisible(true)]
	public enum ControlContainerPropertyIds {
		ApplyOwnerAppearanceToEditingControl,
		ApplyOwnerAppearanceToRenderingControl,
		EditingControl,
		EditingControlPropertyName,
		RenderingControl,
		RenderingControlPropertyName,
		EnterEditModeMouseBehavior
	}
	[ComVisible(true)]
	public enum EnterEditModeMouseBehavior {
		EnterEditModeOnly,
		EnterEditModeAndClick
	}
	/// <summary>
	/// Numbering starts at 1, so default(InvalidTextBehavior) is 0, which names no member, and
	/// Enum.IsDefined returns false for it.
	/// </summary>
	[ComVisible(true)]
	public enum InvalidTextBehavior {
		RevertToLastValidValue = 1,
		RevertToOriginalValue,
		PreserveWhileInEditMode
	}
	/// <summary>
	/// A value type whose three flags all start false. Assigning it to a local or passing it by
	/// value copies the flags, so a change made on the copy is not seen in the original field.
	/// </summary>
	internal struct MethodInProgressFlags {
		public bool inOnEnter;
		public bool inOnLeave;
		public bool inTextPropertySet;
	}
	/// <summary>
	/// Implicitly numbered from Button = 0 up to DropDownResizeHandleStyle = 120. For example, Text
	/// is the twentieth member, so its value is 19.
	/// </summary>
	[ComVisible(true)]
	public enum PropertyID {
		Button,
		Buttons,
		DisplayStyle,
		AcceptsReturn,
		AcceptsTab,
		AutoSize,
		BorderStyle,
		CharacterCasing,
		HideSelection,
		Lines,
		MaxLength,
		Modified,
		Multiline,
		PasswordChar,
		ReadOnly,
		Scrollbars,
		SelectedText,
		SelectionStart,
		SelectionLength,
		Text,
		WordWrap,
		NullText,
		ContextMenu,
		SelectedItem,
		SelectedIndex,
		ButtonAlignment,
		ButtonStyle,
		ButtonWidth,
		DropDownListAlignment,
		DropDownListWidth,
		DropDownStyle,
		HasMRUList,
		MaxDropDownLines,
		MaxDropDownItems,
		MaxMRUItems,
		SortStyle,
		MRUList,
		ShowFontTypeIndicator,
		ShowFontNamesInFont,
		FontSizeInPoints,
		MinDate,
		MaxDate,
		DateTime,
		MaskInput,
		DataMode,
		DisplayMode,
		ClipMode,
		FormatProvider,
		FormatString,
		DropDownCalendarAlignment,
		DropDownButtonAlignment,
		SpinButtonAlignment,
		DropDownButtonDisplayStyle,
		SpinButtonDisplayStyle,
		Value,
		MinValue,
		MaxValue,
		NumericType,
		Appearance,
		ImageList,
		AlwaysInEditMode,
		ImageTransparentColor,
		AutoComplete,
		Nullable,
		PromptChar,
		CalculatorStyle,
		Format,
		ShowMemoryButtons,
		Visible,
		ShowCustomButtons,
		KeyCode,
		KeyCodeAlternate,
		ValueObject,
		UseMnemonics,
		FocusedIndex,
		CheckedValue,
		TabNavigation,
		SpinWrap,
		LimitToList,
		ShowOverflowIndicator,
		OverflowIndicatorImage,
		NullTextAppearance,
		DataSource,
		DataMember,
		DisplayMember,
		ValueMember,
		SpellChecker,
		InvalidTextBehavior,
		GlyphStyle,
		AutoCompleteMode,
		GlyphInfo,
		ThreeState,
		CheckState,
		Checked,
		CheckAlign,
		Style,
		HotTrackingAppearance,
		CheckedAppearance,
		IndeterminateAppearance,
		DataFilter,
		CheckedItem,
		CheckedIndex,
		ValueList,
		ItemAppearance,
		ItemSpacingHorizontal,
		ItemSpacingVertical,
		TextIndentation,
		ItemOrigin,
		MinColumnWidth,
		MaxColumnWidth,
		DroppedDown,
		ButtonAppearance,
		SyncWithCurrencyManager,
		CheckBoxStyle,
		CheckBoxAlignment,
		CheckedListSettings,
		AutoSuggestFilterMode,
		FormatInfo,
		TimeSpan,
		SpinButtonVisible,
		DropDownResizeHandleStyle
	}
	/// <summary>
	/// Same six names in the same order as ScrollBarAction, so both enums hold 0 to 5. Casting one
	/// to the other by integer maps First to First and LargeDecrement to LargeDecrement.
	/// </summary>
	[ComVisible(true)]
	public enum TrackBarAction {
		First,
		Last,
		SmallIncrement,
		SmallDecrement,
		LargeIncrement,
		LargeDecrement
	}
	/// <summary>
	/// Powers of two, so states combine with bitwise OR: ThumbDrag | Horizontal is 5. No member is
	/// 0, so ToString of an empty state gives "0".
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum TrackBarState {
		ThumbDrag = 1,
		Vertical = 2,
		Horizontal = 4,
		NullValue = 8
	}
	[ComVisible(true)]
	public enum TrackBarButtonLocation {
		Default,
		Near,
		Far,
		Split
	}
	[ComVisible(true)]
	public enum TrackBarButtonType {
		Decrement,
		Increment,
		Minimum,
		Maximum
	}
	/// <summary>
	/// Members are in alphabetical order and numbered implicitly from 0 to 47, with Value at 45.
	/// Inserting a new member alphabetically shifts every member after it.
	/// </summary>
	[ComVisible(true)]
	public enum TrackBarPropertyIds {
		Appearance,
		AutoSize,
		ButtonLocation,
		ButtonSettings,
		ButtonSize,
		ButtonSpacing,
		ButtonStyle,
		DecrementButtonAppearance,
		DecrementButtonHotTrackAppearance,
		DecrementButtonPressedAppearance,
		IncrementButtonAppearance,
		IncrementButtonHotTrackAppearance,
		IncrementButtonPressedAppearance,
		LargeChange,
		MaxButtonAppearance,
		MaxButtonHotTrackAppearance,
		MaxButtonPressedAppearance,
		MaxValue,
		MidpointSettings,
		MidpointValue,
		MinButtonAppearance,
		MinButtonHotTrackAppearance,
		MinButtonPressedAppearance,
		MinValue,
		Orientation,
		Padding,
		ShowIncrementButtons,
		ShowMinMaxButtons,
		SmallChange,
		ThumbAppearance,
		ThumbHotTrackAppearance,
		ThumbOffset,
		ThumbPressedAppearance,
		TickmarkAppearance,
		TickmarkExtent,
		TickmarkFrequency,
		TickmarkLocation,
		TickmarkSettingsMajor,
		TickmarkSettingsMinor,
		TickmarkThickness,
		TickmarkVisible,
		TrackAppearance,
		TrackClickAction,
		TrackOffset,
		TrackThickness,
		Value,
		ValueObject,
		ViewStyle
	}
	[ComVisible(true)]
	public enum TrackBarViewStyle {
		Default,
		Standard,
		Office2007,
		Vista
	}
	/// <summary>
	/// Default is 0, so an unset click action reads as Default.
	/// </summary>
	[ComVisible(true)]
	public enum TrackClickAction {
		Default,
		SetValue,
		UseLargeChange,
		UseSmallChange
	}
	/// <summary>
	/// Implicitly numbered 0 through 8. Manual is last, at 8.
	/// </summary>
	[ComVisible(true)]
	public enum TrackBarActionSource {
		DecrementButton,
		IncrementButton,
		MinimumButton,
		MaximumButton,
		Thumb,
		Track,
		Keyboard,
		MouseWheel,
		Manual
	}
	/// <summary>
	/// Default is 0. The remaining locations follow as 1 through 4, with Center at 4.
	/// </summary>
	[ComVisible(true)]
	public enum TickmarkLocation {
		Default,
		BottomOrRight,
		TopOrLeft,
		Both,
		Center
	}
	[ComVisible(true)]
	public enum TickmarkType {
		Major,
		Minor,
		Midpoint
	}
	[ComVisible(true)]
	public delegate void TrackBarValueChangingEventHandler(object sender, TrackBarValueChangingEventArgs e);
	[ComVisible(true)]
	public delegate void TimeSpanEditorValidationErrorHandler(object sender, TimeSpanEditorValidationErrorEventArgs e);
	/// <summary>
	/// Implicitly numbered 0 through 11, from Image to DefaultImage.
	/// </summary>
	[ComVisible(true)]
	public enum UltraPictureBoxPropertyIds {
		Image,
		Appearance,
		DrawBorderShadow,
		BorderStyle,
		BorderShadowColor,
		BorderShadowDepth,
		MaintainAspectRatio,
		ScaleImage,
		AutoSize,
		ImageTransparentColor,
		Padding,
		DefaultImage
	}
}
namespace Infragistics.Win.UltraWinEditors.UltraWinCalc {
	[ComVisible(true)]
	public delegate void BeforeCalculateImmediateEventHandler(object sender, OnCalculateImmediateEventArgs e);
	[ComVisible(true)]
	public delegate void BeforeCalculatePendingEventHandler(object sender, OnCalculatePendingEventArgs e);
	[ComVisible(true)]
	public delegate void BeforeDefaultCalculationFailEventHandler(object sender, OnDefaultCalculationFailEventArgs e);
	[ComVisible(true)]
	public delegate void BeforeButtonClickedEventHandler(object sender, OnBeforeButtonClickedEventArgs e);
	[ComVisible(true)]
	public delegate void CalculatorButtonEventHandler(object sender, CalculatorButtonEventArgs e);
	/// <summary>
	/// Implicitly numbered 0 through 5, with Numeric as the default.
	/// </summary>
	[ComVisible(true)]
	public enum CalculatorButtonType {
		Numeric,
		ActionButton,
		Operator,
		OperatorImmediateAction,
		OperatorPerformImmediateThenPendingCalculations,
		OperatorPerformPendingCalculations
	}
	/// <summary>
	/// Hidden from IntelliSense and from property browsing. It has the same member names and values
	/// as CalculatorDropDownStyle, so casting by integer maps ResetToZero to ResetToZero and
	/// KeepCurrentValue to KeepCurrentValue.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	[ComVisible(true)]
	public enum CaclulatorDropDownStyle {
		ResetToZero,
		KeepCurrentValue
	}
	[ComVisible(true)]
	public enum CalcDropDownHostButtonType {
		OK,
		Cancel
	}
	[ComVisible(true)]
	public enum CalculatorDropDownStyle {
		ResetToZero,
		KeepCurrentValue,
	}
	/// <summary>
	/// Only one member, Basic, exists, and it is 0, so every default instance is Basic.
	/// </summary>
	[ComVisible(true)]
	public enum CalculatorStyle {
		Basic
	}
}
namespace Infragistics.Win.UltraWinForm {
	using Infragistics.Win;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	/// <summary>
	/// Undefined is 0, so an unset id is Undefined rather than Appearance.
	/// </summary>
	[ComVisible(true)]
	public enum FormButtonPropertyIds {
		Undefined,
		Appearance,
		HotTrackAppearance,
		PressedAppearance,
		DefaultButtonAppearances,
		CloseButtonAppearances,
		ContextHelpButtonAppearances,
		MaximizeButtonAppearances,
		MinimizeButtonAppearances,
		RestoreButtonAppearances
	}
	/// <summary>
	/// None is declared last and so has the value 4. This means default(DockedPosition) is Top, not
	/// None.
	/// </summary>
	[ComVisible(true)]
	public enum DockedPosition {
		Top,
		Bottom,
		Left,
		Right,
		None
	}
	/// <summary>
	/// The first seven members are implicitly 0 through 6, then values jump to the explicit 84,
	/// 125, 276, 282 and 329.
	/// </summary>
	[ComVisible(true)]
	public enum FormStyleSettingsPropertyIds {
		CaptionAreaActiveAppearance,
		CaptionAreaAppearance,
		FormBorderAppearance,
		MaximizedMdiChildFormCaptionAreaAppearance,
		DefaultCaptionButtonsAppearances,
		CaptionButtonsAppearances,
		MaximizedMdiChildFormCaptionButtonsAppearances,
		Style = 84,
		Caption = 125,
		FormDisplayStyle = 276,
		CaptionInactive = 282,
		IsGlassSupported = 329
	}
	/// <summary>
	/// Explicit large values that are neither flags nor in numeric order. No member is 0, so the
	/// default value of this type names no button.
	/// </summary>
	internal enum SystemButtonId {
		Close = 61536,
		Minimize = 61472,
		Restore = 61728,
		Maximize = 61488,
		ContextHelp = 61824
	}
	internal enum RibbonStyle {
		Fluent,
		Scenic,
		Office2010
	}
	/// <summary>
	/// Explicit values with no member at 0. AccessibleDescription and FormStyleSettings are 330 and
	/// 331.
	/// </summary>
	[ComVisible(true)]
	public enum UltraFormManagerPropertyIds {
		ShowToolTips = 97,
		Appearances = 126,
		AccessibleDescription = 330,
		FormStyleSettings = 331
	}
	/// <summary>
	/// Flag values combine with OR: Close | Minimize | Maximize is 7. No zero member exists, so "no
	/// buttons" has no name.
	/// </summary>
	[Flags]
	internal enum FormCaptionButtons {
		Close = 1,
		Minimize = 2,
		Maximize = 4,
		Restore = 8,
		ContextHelp = 16
	}
	/// <summary>
	/// Default is explicitly 0 and the rest follow implicitly, ending with Office2010 at 8.
	/// </summary>
	[ComVisible(true)]
	public enum UltraFormStyle {
		Default = 0,
		Office2000,
		Office2003,
		VisualStudio2005,
		OfficeXP,
		Office2007,
		WindowsVista,
		ScenicRibbon,
		Office2010
	}
	/// <summary>
	/// Numbering starts at 2, so MinimizeButton is 3, MaximizeButton is 4 and CloseButton is 5. The
	/// values 0 and 1 name nothing.
	/// </summary>
	internal enum UltraformAccessibleChildItem {
		UltraFormCaption = 2,
		MinimizeButton,
		MaximizeButton,
		CloseButton,
	}
	/// <summary>
	/// An implementer must also satisfy IDesigner and IDisposable, because this interface extends
	/// both.
	/// </summary>
	internal interface IUltraFormManagerDesigner : IDesigner, IDisposable {
		bool IsInheritedReadOnly { get; }
		DialogResult ShowDialogInternal(Form form, IWin32Window owner);
		void VerifyDesignModeState();
	}
	/// <summary>
	/// Unlike the other flag enums here, this one has None = 0. Both events together give
	/// WM_NCPAINT | WM_ERASEBKGND = 3.
	/// </summary>
	[Flags]
	internal enum WmPaintEvents {
		None = 0,
		WM_NCPAINT = 1,
		WM_ERASEBKGND = 2
	}
}
namespace Infragistics.Win.UltraWinGrid {
	using Infragistics.Win;

	/// <summary>
	/// Default is 0, so an unset header style is Default.
	/// </summary>
	[ComVisible(true)]
	public enum RowSelectorHeaderStyle {
		Default,
		None,
		ExtendFirstColumn,
		SeparateElement,
		ColumnChooserButton,
		ColumnChooserButtonFixedSize
	}
}
namespace Infragistics.Win.UltraWinMaskedEdit {
	using System.Security.Permissions;
	/// <summary>
	/// Initial is 0, so a freshly declared State is Initial.
	/// </summary>
	internal enum State {
		Initial,
		LiteralEscape,
		Date,
		Time,
		Number,
		FractionPart
	}
	[ComVisible(true)]
	public enum AutoFillDate {
		None,
		Year,
		MonthAndYear
	}
	[ComVisible(true)]
	public enum AutoFillTime {
		None,
		CurrentTime,
		Midnight
	}
	[ComVisible(true)]
	public enum MaskMode {
		Raw,
		IncludeLiterals,
		IncludePromptChars,
		IncludeBoth,
		IncludeLiteralsWithPadding
	}
	/// <summary>
	/// Shares its name with System.Windows.Forms.Orientation. Code that imports both namespaces
	/// must qualify whichever one it means.
	/// </summary>
	[ComVisible(true)]
	public enum Orientation {
		LeftToRight,
		RightToLeft
	}
	/// <summary>
	/// Numbering starts at 1, so 0 names no member. Text is the twenty-first member with value 21,
	/// and NonAutoSizeHeight ends the list at 42.
	/// </summary>
	[ComVisible(true)]
	public enum PropertyIds {
		Appearance = 1,
		Appearances,
		DisplayChar,
		DisplayChars,
		Section,
		Sections,
		PadChar,
		PromptChar,
		AutoSize,
		InsertMode,
		InputMask,
		Nullable,
		SelectedTextBackColor,
		SelectedTextForeColor,
		BorderStyle,
		ClipMode,
		DataMode,
		DisplayMode,
		EditAs,
		Padding,
		Text,
		Value,
		SelectedText,
		SelectionStart,
		SelectionLength,
		MaskLiteralsAppearance,
		PromptCharacterAppearance,
		SpinButtonDisplayStyle,
		SpinButtonStyle,
		DisplayStyle,
		MaxValue,
		MinValue,
		ReadOnly,
		NullText,
		ImageTransparentColor,
		TabNavigation,
		SpinWrap,
		AllowShiftingAcrossSections,
		FormatString,
		SelectAllBehavior,
		SpinIncrement,
		NonAutoSizeHeight
	}
	[ComVisible(true)]
	public enum FilterType {
		Unchanged,
		LowerCase,
		UpperCase
	}
	[ComVisible(true)]
	public enum DisplayCharIncludeMethod {
		Default,
		Always,
		Never
	}
	/// <summary>
	/// The flag values skip 128, jumping from 64 to 256. As an example, FirstCharacter |
	/// FirstSection is 10. No member is 0.
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum MaskedEditState {
		Character = 1,
		FirstCharacter = 2,
		LastCharacter = 4,
		FirstSection = 8,
		LastSection = 16,
		FirstCharacterInSection = 32,
		LastCharacterInSection = 64,
		AfterLastCharacter = 256,
		Selected = 512,
		UnInitialized = 1024,
		FirstEditSection = 2048,
		LastEditSection = 4096,
		NotInEditMode = 8192,
		TabBySections = 16384,
		NextSectionFraction = 32768
	}
	[ComVisible(true)]
	public enum MaskedEditTabNavigation {
		NextControl,
		NextSection,
	}
	/// <summary>
	/// Numbering starts at 1 and ends at PrevControl = 18, so default(MaskedEditAction) names no
	/// action.
	/// </summary>
	[ComVisible(true)]
	public enum MaskedEditAction {
		NextCharacter = 1,
		PrevCharacter,
		FirstCharacter,
		AfterLastCharacter,
		NextSection,
		PrevSection,
		Delete,
		Backspace,
		Copy,
		Cut,
		Paste,
		ToggleInsertionMode,
		SetPivot,
		SelectSection,
		UpKeyAction,
		DownKeyAction,
		NextControl,
		PrevControl
	}
	internal enum SignDisplayType {
		None,
		ShowWhenNegative,
		ShowAlways
	}
	/// <summary>
	/// SelectAllCharacters is 0 and is the default.
	/// </summary>
	[ComVisible(true)]
	public enum MaskSelectAllBehavior {
		SelectAllCharacters,
		SelectEnteredCharacters,
	}
}
namespace Infragistics.Win.UltraWinProgressBar {
	using Infragistics.Win;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	/// <summary>
	/// Implicitly numbered 0 through 17, from BorderStyle to PercentSettings.
	/// </summary>
	[ComVisible(true)]
	public enum ProgressBarPropertyIds {
		BorderStyle,
		TextVisible,
		Orientation,
		Minimum,
		Maximum,
		Value,
		Appearance,
		FillAppearance,
		Appearances,
		Text,
		Step,
		PercentFormat,
		Style,
		FormatInfo,
		SegmentWidth,
		PercentSetting,
		Percent,
		PercentSettings
	}
	/// <summary>
	/// Default is explicitly -1 and Continuous takes 0. As a result, default(ProgressBarStyle) is
	/// Continuous, not Default.
	/// </summary>
	[ComVisible(true)]
	public enum ProgressBarStyle {
		Default = -1,
		Continuous,
		Segmented,
		SegmentedPartial,
		Office2007Continuous
	}
	/// <summary>
	/// Read-only view of a progress bar's range, value, label, appearances and styling roles.
	/// </summary>
	[ComVisible(true)]
	public interface IProgressBarInfo {
		AppearanceBase Appearance { get; }
		AppearanceBase FillAppearance { get; }
		int Minimum { get; }
		int Maximum { get; }
		int Value { get; }
		string Label { get; }
		string PercentFormat { get; }
		bool ShowLabel { get; }
		/// <summary>
		/// Fully qualified because this namespace block does not import System.Windows.Forms.
		/// </summary>
		System.Windows.Forms.Orientation Orientation { get; }
		UIElementBorderStyle BorderStyle { get; }
		ProgressBarStyle Style { get; }
		/// <summary>
		/// Both resolve methods take the appearance data and the requested-property flags by ref,
		/// so the implementer can fill in the first and update the second in the caller's
		/// variables.
		/// </summary>
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		IFormatProvider FormatInfo { get; }
		int SegmentWidth { get; }
		Infragistics.Win.AppStyling.UIRole UIRole { get; }
		Infragistics.Win.AppStyling.UIRole UIRoleFillArea { get; }
		Infragistics.Win.AppStyling.ResolutionOrder ResolutionOrder { get; }
	}
	/// <summary>
	/// Adds PercentSettings to the base contract, and an implementer must still supply every
	/// IProgressBarInfo member.
	/// </summary>
	[ComVisible(true)]
	public interface IProgressBarInfoEx : IProgressBarInfo {
		PercentSettingsCollection PercentSettings { get; }
	}
}
namespace Infragistics.Win.UltraWinScrollBar {
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.Serialization;
	/// <summary>
	/// Flags 1, 2 and 4, with no zero member. ThumbDrag | Vertical is 3.
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum ScrollBarState {
		ThumbDrag = 1,
		Vertical = 2,
		Horizontal = 4
	}
	[ComVisible(true)]
	public enum ScrollBarViewStyle {
		Default,
		Standard,
		Office2007,
		Outlook2007,
		WindowsVista,
		ScenicRibbon,
		Office2010
	}
	/// <summary>
	/// AllEvents is 0, so it is the default group.
	/// </summary>
	[ComVisible(true)]
	public enum UltraScrollBarEventGroups {
		AllEvents,
		BeforeEvents,
		AfterEvents
	}
	[ComVisible(true)]
	public enum UltraScrollBarEventIds {
		MouseEnterElement,
		MouseLeaveElement,
		ValueChanged,
		Scroll,
		ScrollBegun,
		ScrollEnded
	}
	/// <summary>
	/// OneAtEachEnd is declared second but holds 5, and the others run from 1 to 4. Declaration
	/// order therefore does not match numeric order.
	/// </summary>
	[ComVisible(true)]
	public enum ScrollBarArrowStyle {
		Default = 0,
		OneAtEachEnd = 5,
		BothAtLeftTop = 1,
		BothAtRightBottom = 2,
		BothAtEachEnd = 3,
		None = 4
	}
	[ComVisible(true)]
	public enum ScrollBarDisplayStyle {
		Automatic,
		Always,
		Never
	}
	/// <summary>
	/// Implicitly numbered 0 through 5, in the same order as TrackBarAction.
	/// </summary>
	[ComVisible(true)]
	public enum ScrollBarAction {
		First,
		Last,
		SmallIncrement,
		SmallDecrement,
		LargeIncrement,
		LargeDecrement
	}
	/// <summary>
	/// ScrollBarButton is implicitly 15 and Max is explicitly 15, so the two share a value and
	/// ToString may return either name. An item added after ScrollBarButton would be greater than
	/// Max unless Max is raised too.
	/// </summary>
	internal enum ScrollBarItem {
		ScrollBar,
		Thumb,
		Track,
		SubTrackUp,
		SubTrackDown,
		SubTrackLeft,
		SubTrackRight,
		ArrowUp,
		ArrowDown,
		ArrowLeft,
		ArrowRight,
		MinMaxUp,
		MinMaxDown,
		MinMaxLeft,
		MinMaxRight,
		ScrollBarButton,
		Max = 15
	}
	/// <summary>
	/// Implicitly numbered 0 through 46, from MinMaxButtonsVisible to VerticalScrollBarWidth.
	/// </summary>
	[ComVisible(true)]
	public enum ScrollBarPropertyIds {
		MinMaxButtonsVisible,
		Orientation,
		ScrollBarArrowStyle,
		Minimum,
		Maximum,
		Value,
		SmallChange,
		LargeChange,
		Appearance,
		NonAutoSize,
		AutoSize,
		ThumbAppearance,
		ButtonAppearance,
		TrackAppearance,
		ButtonStyle,
		UseDefaultContextMenu,
		Owner,
		ScrollBarLook,
		ScrollBarInfo,
		ScrollButtonSize,
		RightToLeft,
		Appearances,
		Enabled,
		ShowsFocus,
		Visible,
		ThumbReposition,
		AutoDisable,
		CancelScroll,
		AutoRepeatDelay,
		PriorityScrolling,
		ThumbRect,
		AppearanceHorizontal,
		AppearanceVertical,
		ThumbAppearanceHorizontal,
		ThumbAppearanceVertical,
		ButtonAppearanceHorizontal,
		ButtonAppearanceVertical,
		TrackAppearanceHorizontal,
		TrackAppearanceVertical,
		ShowMinMaxButtons,
		MinimumThumbWidth,
		MinimumThumbHeight,
		ViewStyle,
		HorizontalScrollBarArrowWidth,
		HorizontalScrollBarHeight,
		VerticalScrollBarArrowHeight,
		VerticalScrollBarWidth
	}
	/// <summary>
	/// Default is 0, so an unset scroll mode is Default.
	/// </summary>
	[ComVisible(true)]
	public enum ScrollMode {
		Default,
		Immediate,
		Deferred
	}
	[ComVisible(true)]
	public enum ScrollTipStyle {
		Default,
		Show,
		Hide
	}
}
namespace Infragistics.Win.UltraWinSpellChecker {
	using Infragistics.Win;
	using Infragistics.Win.UltraMessageBox;
	using Microsoft.Win32;

	using System.Security;
	using System.Windows.Forms;
	/// <summary>
	/// The only member is a read-only getter returning a TextBoxBase, so any implementer must
	/// expose one.
	/// </summary>
	[ComVisible(true)]
	public interface IProvideTextBox {
		TextBoxBase TextBox { get; }
	}
}

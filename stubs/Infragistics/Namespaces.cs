// Stand-in for the missing core of the control library: namespaces of its assemblies that the program's usings name.
namespace Infragistics.Win.UltraWinToolbars { }
namespace Infragistics.Win.UltraWinGrid { }
namespace Infragistics.Win.UltraWinStatusBar { }
namespace Infragistics.Win.UltraWinTabs { }
namespace Infragistics.Win.UltraWinComboDropDownButton { }
namespace Infragistics.Win.Printing { }
namespace Infragistics.Win.UltraWinProgressBar { }
namespace Infragistics.Util { }
namespace Infragistics.Win.Editors { }
namespace Infragistics.Win.Touch.Design { }
namespace Infragistics.Win.UIAutomationProviders { }
namespace Infragistics.Win.UltraWinMonthCalendar { }
namespace Infragistics.Win.UltraWinMonthCalendarCombo { }
namespace Infragistics.Win.UltraWinToolTip { }
namespace Infragistics.Win.Design.UltraDataGridView { }

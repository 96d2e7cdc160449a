/// <summary>
/// Holds compile-time string constants: the base resource name, this library's assembly name,
/// product and description, a build configuration label, and the fully qualified names of a design
/// assembly and a support-dialogs assembly, suitable for attribute arguments. The public
/// constructor does nothing.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinEditors.strings";
	internal const string AssemblyPrefix = "Infragistics4";
	public const string WinDesign = "Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string SupportDialogs = "Infragistics4.Win.SupportDialogs.v13.1, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string AssemblyName = "Infragistics4.Win.UltraWinEditors.v13.1";
	internal const string AssemblyProduct = "Infragistics4.Win.UltraWinEditors";
	internal const string AssemblyDescriptionBase = "Infragistics UltraWinEditors class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";

	public AssemblyRef()
	{
	}
}

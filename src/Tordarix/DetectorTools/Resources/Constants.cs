using System;
using System.IO;

namespace Tordarix.DetectorTools
{
  public static class Constants
  {
    // The keys of the update service's strings and files are not in the sources.
    public const string STRING_PASSWORD = "STRING_PASSWORD_PLACEHOLDER";
    public const string FIRMWARE_PASSWORD = "FIRMWARE_PASSWORD_PLACEHOLDER";

    /// <summary>
    /// Where the tool's dated log files go: a folder in the user's local application data.
    /// </summary>
    public static readonly string DETECTOR_TOOLS_LOG_DIRECTORY =
      Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Detector Tools", "Logs");
  }
}

namespace Detector_Tools.UpdatesWS {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    // The event data is the one DTUpdates client's, which IUpdateForm uses.
    using CheckForUpdatesCompletedEventArgs = Tordarix.DetectorTools.Resources.UpdateWS.CheckForUpdatesCompletedEventArgs;
    using GetUpdatesCompletedEventArgs = Tordarix.DetectorTools.Resources.UpdateWS.GetUpdatesCompletedEventArgs;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void CheckForUpdatesCompletedEventHandler(object sender, CheckForUpdatesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetUpdatesCompletedEventHandler(object sender, GetUpdatesCompletedEventArgs e);
}

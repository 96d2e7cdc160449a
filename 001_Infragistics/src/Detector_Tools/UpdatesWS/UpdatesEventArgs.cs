namespace Detector_Tools.UpdatesWS {
    // The DTUpdates results are those of the client in Tordarix.DetectorTools.Resources.UpdateWS,
    // which this namespace's delegates share.
    public class CheckForUpdatesCompletedEventArgs : Tordarix.DetectorTools.Resources.UpdateWS.CheckForUpdatesCompletedEventArgs {
        internal CheckForUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {
        }
    }

    public class GetUpdatesCompletedEventArgs : Tordarix.DetectorTools.Resources.UpdateWS.GetUpdatesCompletedEventArgs {
        internal GetUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {
        }
    }
}

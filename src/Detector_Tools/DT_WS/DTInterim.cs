namespace Detector_Tools.DT_WS {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DTInterimSoap", Namespace="http://localhost/DetectorToolsWS/DTInterim.asmx")]
    public class DTInterim : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ServiceVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssembledSoftwareFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributedSoftwareVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributedSoftwareFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNavdarSoftwareVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNavdarSoftwareFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNavdarSoftwareDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDatabaseFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDatabaseRMQFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDatabaseRMQFileVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDatabaseRMQInitFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateSerialNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRamCodeFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMACZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMACZipFileByPartsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationsVersionByTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributedSoftwareFilesByTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDistributedSoftwareVersionsByTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMasterVersionsByTypeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly = false;
        
        /// <remarks/>
        public DTInterim() {
            this.Url = global::Detector_Tools.Properties.Settings.Default.Detector_Tools_DT_WS_DTInterim;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ServiceVersionCompletedEventHandler ServiceVersionCompleted;

        /// <remarks/>
        public event GetAssembledSoftwareFileCompletedEventHandler GetAssembledSoftwareFileCompleted;
        
        /// <remarks/>
        public event GetDistributedSoftwareVersionsCompletedEventHandler GetDistributedSoftwareVersionsCompleted;
        
        /// <remarks/>
        public event GetDistributedSoftwareFilesCompletedEventHandler GetDistributedSoftwareFilesCompleted;
        
        /// <remarks/>
        public event GetNavdarSoftwareVersionsCompletedEventHandler GetNavdarSoftwareVersionsCompleted;
        
        /// <remarks/>
        public event GetNavdarSoftwareFilesCompletedEventHandler GetNavdarSoftwareFilesCompleted;
        
        /// <remarks/>
        public event GetNavdarSoftwareDirectoryCompletedEventHandler GetNavdarSoftwareDirectoryCompleted;
        
        /// <remarks/>
        public event GetDatabaseFileCompletedEventHandler GetDatabaseFileCompleted;
        
        /// <remarks/>
        public event GetDatabaseRMQFileCompletedEventHandler GetDatabaseRMQFileCompleted;
        
        /// <remarks/>
        public event GetDatabaseRMQFileVersionCompletedEventHandler GetDatabaseRMQFileVersionCompleted;
        
        /// <remarks/>
        public event GetDatabaseRMQInitFilesCompletedEventHandler GetDatabaseRMQInitFilesCompleted;
        
        /// <remarks/>
        public event ValidateSerialNumberCompletedEventHandler ValidateSerialNumberCompleted;
        
        /// <remarks/>
        public event UpdateVersionsCompletedEventHandler UpdateVersionsCompleted;
        
        /// <remarks/>
        public event GetRamCodeFileCompletedEventHandler GetRamCodeFileCompleted;
        
        /// <remarks/>
        public event GetMACZipFileCompletedEventHandler GetMACZipFileCompleted;
        
        /// <remarks/>
        public event GetMACZipFileByPartsCompletedEventHandler GetMACZipFileByPartsCompleted;
        
        /// <remarks/>
        public event GetLocationFileCompletedEventHandler GetLocationFileCompleted;
        
        /// <remarks/>
        public event GetLocationsVersionByTypeCompletedEventHandler GetLocationsVersionByTypeCompleted;
        
        /// <remarks/>
        public event GetDistributedSoftwareFilesByTypeCompletedEventHandler GetDistributedSoftwareFilesByTypeCompleted;
        
        /// <remarks/>
        public event GetDistributedSoftwareVersionsByTypeCompletedEventHandler GetDistributedSoftwareVersionsByTypeCompleted;
        
        /// <remarks/>
        public event GetMasterVersionsByTypeCompletedEventHandler GetMasterVersionsByTypeCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/ServiceVersion", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ServiceVersion() {
            object[] results = this.Invoke("ServiceVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ServiceVersionAsync() {
            this.ServiceVersionAsync(null);
        }
        
        /// <remarks/>
        public void ServiceVersionAsync(object userState) {
            if ((this.ServiceVersionOperationCompleted == null)) {
                this.ServiceVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnServiceVersionOperationCompleted);
            }
            this.InvokeAsync("ServiceVersion", new object[0], this.ServiceVersionOperationCompleted, userState);
        }
        
        private void OnServiceVersionOperationCompleted(object arg) {
            if ((this.ServiceVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ServiceVersionCompleted(this, new ServiceVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetAssembledSoftwareFile", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAssembledSoftwareFile(string strDeviceName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteFile) {
            object[] results = this.Invoke("GetAssembledSoftwareFile", new object[] {
                        strDeviceName,
                        byteFile});
            byteFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAssembledSoftwareFileAsync(string strDeviceName, byte[] byteFile) {
            this.GetAssembledSoftwareFileAsync(strDeviceName, byteFile, null);
        }
        
        /// <remarks/>
        public void GetAssembledSoftwareFileAsync(string strDeviceName, byte[] byteFile, object userState) {
            if ((this.GetAssembledSoftwareFileOperationCompleted == null)) {
                this.GetAssembledSoftwareFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssembledSoftwareFileOperationCompleted);
            }
            this.InvokeAsync("GetAssembledSoftwareFile", new object[] {
                        strDeviceName,
                        byteFile}, this.GetAssembledSoftwareFileOperationCompleted, userState);
        }
        
        private void OnGetAssembledSoftwareFileOperationCompleted(object arg) {
            if ((this.GetAssembledSoftwareFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssembledSoftwareFileCompleted(this, new GetAssembledSoftwareFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDistributedSoftwareVersions", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDistributedSoftwareVersions(string strDeviceName, ref string strCSVVersions) {
            object[] results = this.Invoke("GetDistributedSoftwareVersions", new object[] {
                        strDeviceName,
                        strCSVVersions});
            strCSVVersions = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareVersionsAsync(string strDeviceName, string strCSVVersions) {
            this.GetDistributedSoftwareVersionsAsync(strDeviceName, strCSVVersions, null);
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareVersionsAsync(string strDeviceName, string strCSVVersions, object userState) {
            if ((this.GetDistributedSoftwareVersionsOperationCompleted == null)) {
                this.GetDistributedSoftwareVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributedSoftwareVersionsOperationCompleted);
            }
            this.InvokeAsync("GetDistributedSoftwareVersions", new object[] {
                        strDeviceName,
                        strCSVVersions}, this.GetDistributedSoftwareVersionsOperationCompleted, userState);
        }
        
        private void OnGetDistributedSoftwareVersionsOperationCompleted(object arg) {
            if ((this.GetDistributedSoftwareVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributedSoftwareVersionsCompleted(this, new GetDistributedSoftwareVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDistributedSoftwareFiles", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDistributedSoftwareFiles(string strDeviceName, string strType, byte bMajor, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetDistributedSoftwareFiles", new object[] {
                        strDeviceName,
                        strType,
                        bMajor,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareFilesAsync(string strDeviceName, string strType, byte bMajor, byte[] byteEncFile) {
            this.GetDistributedSoftwareFilesAsync(strDeviceName, strType, bMajor, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareFilesAsync(string strDeviceName, string strType, byte bMajor, byte[] byteEncFile, object userState) {
            if ((this.GetDistributedSoftwareFilesOperationCompleted == null)) {
                this.GetDistributedSoftwareFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributedSoftwareFilesOperationCompleted);
            }
            this.InvokeAsync("GetDistributedSoftwareFiles", new object[] {
                        strDeviceName,
                        strType,
                        bMajor,
                        byteEncFile}, this.GetDistributedSoftwareFilesOperationCompleted, userState);
        }
        
        private void OnGetDistributedSoftwareFilesOperationCompleted(object arg) {
            if ((this.GetDistributedSoftwareFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributedSoftwareFilesCompleted(this, new GetDistributedSoftwareFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetNavdarSoftwareVersions", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNavdarSoftwareVersions(ref string strCSVVersions) {
            object[] results = this.Invoke("GetNavdarSoftwareVersions", new object[] {
                        strCSVVersions});
            strCSVVersions = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetNavdarSoftwareVersionsAsync(string strCSVVersions) {
            this.GetNavdarSoftwareVersionsAsync(strCSVVersions, null);
        }
        
        /// <remarks/>
        public void GetNavdarSoftwareVersionsAsync(string strCSVVersions, object userState) {
            if ((this.GetNavdarSoftwareVersionsOperationCompleted == null)) {
                this.GetNavdarSoftwareVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNavdarSoftwareVersionsOperationCompleted);
            }
            this.InvokeAsync("GetNavdarSoftwareVersions", new object[] {
                        strCSVVersions}, this.GetNavdarSoftwareVersionsOperationCompleted, userState);
        }
        
        private void OnGetNavdarSoftwareVersionsOperationCompleted(object arg) {
            if ((this.GetNavdarSoftwareVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNavdarSoftwareVersionsCompleted(this, new GetNavdarSoftwareVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetNavdarSoftwareFiles", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNavdarSoftwareFiles(byte bFileType, byte bMajor, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetNavdarSoftwareFiles", new object[] {
                        bFileType,
                        bMajor,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetNavdarSoftwareFilesAsync(byte bFileType, byte bMajor, byte[] byteEncFile) {
            this.GetNavdarSoftwareFilesAsync(bFileType, bMajor, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetNavdarSoftwareFilesAsync(byte bFileType, byte bMajor, byte[] byteEncFile, object userState) {
            if ((this.GetNavdarSoftwareFilesOperationCompleted == null)) {
                this.GetNavdarSoftwareFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNavdarSoftwareFilesOperationCompleted);
            }
            this.InvokeAsync("GetNavdarSoftwareFiles", new object[] {
                        bFileType,
                        bMajor,
                        byteEncFile}, this.GetNavdarSoftwareFilesOperationCompleted, userState);
        }
        
        private void OnGetNavdarSoftwareFilesOperationCompleted(object arg) {
            if ((this.GetNavdarSoftwareFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNavdarSoftwareFilesCompleted(this, new GetNavdarSoftwareFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetNavdarSoftwareDirectory", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNavdarSoftwareDirectory(byte bFileType, byte bMajor, int nSection, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] baEncData) {
            object[] results = this.Invoke("GetNavdarSoftwareDirectory", new object[] {
                        bFileType,
                        bMajor,
                        nSection,
                        baEncData});
            baEncData = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetNavdarSoftwareDirectoryAsync(byte bFileType, byte bMajor, int nSection, byte[] baEncData) {
            this.GetNavdarSoftwareDirectoryAsync(bFileType, bMajor, nSection, baEncData, null);
        }
        
        /// <remarks/>
        public void GetNavdarSoftwareDirectoryAsync(byte bFileType, byte bMajor, int nSection, byte[] baEncData, object userState) {
            if ((this.GetNavdarSoftwareDirectoryOperationCompleted == null)) {
                this.GetNavdarSoftwareDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNavdarSoftwareDirectoryOperationCompleted);
            }
            this.InvokeAsync("GetNavdarSoftwareDirectory", new object[] {
                        bFileType,
                        bMajor,
                        nSection,
                        baEncData}, this.GetNavdarSoftwareDirectoryOperationCompleted, userState);
        }
        
        private void OnGetNavdarSoftwareDirectoryOperationCompleted(object arg) {
            if ((this.GetNavdarSoftwareDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNavdarSoftwareDirectoryCompleted(this, new GetNavdarSoftwareDirectoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDatabaseFile", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDatabaseFile(int nDBValidationType, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile, ref string strEncCurrentDBDate) {
            object[] results = this.Invoke("GetDatabaseFile", new object[] {
                        nDBValidationType,
                        byteEncFile,
                        strEncCurrentDBDate});
            byteEncFile = ((byte[])(results[1]));
            strEncCurrentDBDate = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDatabaseFileAsync(int nDBValidationType, byte[] byteEncFile, string strEncCurrentDBDate) {
            this.GetDatabaseFileAsync(nDBValidationType, byteEncFile, strEncCurrentDBDate, null);
        }
        
        /// <remarks/>
        public void GetDatabaseFileAsync(int nDBValidationType, byte[] byteEncFile, string strEncCurrentDBDate, object userState) {
            if ((this.GetDatabaseFileOperationCompleted == null)) {
                this.GetDatabaseFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseFileOperationCompleted);
            }
            this.InvokeAsync("GetDatabaseFile", new object[] {
                        nDBValidationType,
                        byteEncFile,
                        strEncCurrentDBDate}, this.GetDatabaseFileOperationCompleted, userState);
        }
        
        private void OnGetDatabaseFileOperationCompleted(object arg) {
            if ((this.GetDatabaseFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatabaseFileCompleted(this, new GetDatabaseFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDatabaseRMQFile", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDatabaseRMQFile(int nDBType, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetDatabaseRMQFile", new object[] {
                        nDBType,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDatabaseRMQFileAsync(int nDBType, byte[] byteEncFile) {
            this.GetDatabaseRMQFileAsync(nDBType, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetDatabaseRMQFileAsync(int nDBType, byte[] byteEncFile, object userState) {
            if ((this.GetDatabaseRMQFileOperationCompleted == null)) {
                this.GetDatabaseRMQFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseRMQFileOperationCompleted);
            }
            this.InvokeAsync("GetDatabaseRMQFile", new object[] {
                        nDBType,
                        byteEncFile}, this.GetDatabaseRMQFileOperationCompleted, userState);
        }
        
        private void OnGetDatabaseRMQFileOperationCompleted(object arg) {
            if ((this.GetDatabaseRMQFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatabaseRMQFileCompleted(this, new GetDatabaseRMQFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDatabaseRMQFileVersion", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDatabaseRMQFileVersion(int nDBType, ref string strEncVersion) {
            object[] results = this.Invoke("GetDatabaseRMQFileVersion", new object[] {
                        nDBType,
                        strEncVersion});
            strEncVersion = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDatabaseRMQFileVersionAsync(int nDBType, string strEncVersion) {
            this.GetDatabaseRMQFileVersionAsync(nDBType, strEncVersion, null);
        }
        
        /// <remarks/>
        public void GetDatabaseRMQFileVersionAsync(int nDBType, string strEncVersion, object userState) {
            if ((this.GetDatabaseRMQFileVersionOperationCompleted == null)) {
                this.GetDatabaseRMQFileVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseRMQFileVersionOperationCompleted);
            }
            this.InvokeAsync("GetDatabaseRMQFileVersion", new object[] {
                        nDBType,
                        strEncVersion}, this.GetDatabaseRMQFileVersionOperationCompleted, userState);
        }
        
        private void OnGetDatabaseRMQFileVersionOperationCompleted(object arg) {
            if ((this.GetDatabaseRMQFileVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatabaseRMQFileVersionCompleted(this, new GetDatabaseRMQFileVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDatabaseRMQInitFiles", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDatabaseRMQInitFiles(int nDBType, ref string strEncVersion, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncDBFile, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncInitFile) {
            object[] results = this.Invoke("GetDatabaseRMQInitFiles", new object[] {
                        nDBType,
                        strEncVersion,
                        byteEncDBFile,
                        byteEncInitFile});
            strEncVersion = ((string)(results[1]));
            byteEncDBFile = ((byte[])(results[2]));
            byteEncInitFile = ((byte[])(results[3]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDatabaseRMQInitFilesAsync(int nDBType, string strEncVersion, byte[] byteEncDBFile, byte[] byteEncInitFile) {
            this.GetDatabaseRMQInitFilesAsync(nDBType, strEncVersion, byteEncDBFile, byteEncInitFile, null);
        }
        
        /// <remarks/>
        public void GetDatabaseRMQInitFilesAsync(int nDBType, string strEncVersion, byte[] byteEncDBFile, byte[] byteEncInitFile, object userState) {
            if ((this.GetDatabaseRMQInitFilesOperationCompleted == null)) {
                this.GetDatabaseRMQInitFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseRMQInitFilesOperationCompleted);
            }
            this.InvokeAsync("GetDatabaseRMQInitFiles", new object[] {
                        nDBType,
                        strEncVersion,
                        byteEncDBFile,
                        byteEncInitFile}, this.GetDatabaseRMQInitFilesOperationCompleted, userState);
        }
        
        private void OnGetDatabaseRMQInitFilesOperationCompleted(object arg) {
            if ((this.GetDatabaseRMQInitFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatabaseRMQInitFilesCompleted(this, new GetDatabaseRMQInitFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/ValidateSerialNumber", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidateSerialNumber(string strEncSerialNum, ref int nDBType) {
            object[] results = this.Invoke("ValidateSerialNumber", new object[] {
                        strEncSerialNum,
                        nDBType});
            nDBType = ((int)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateSerialNumberAsync(string strEncSerialNum, int nDBType) {
            this.ValidateSerialNumberAsync(strEncSerialNum, nDBType, null);
        }
        
        /// <remarks/>
        public void ValidateSerialNumberAsync(string strEncSerialNum, int nDBType, object userState) {
            if ((this.ValidateSerialNumberOperationCompleted == null)) {
                this.ValidateSerialNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateSerialNumberOperationCompleted);
            }
            this.InvokeAsync("ValidateSerialNumber", new object[] {
                        strEncSerialNum,
                        nDBType}, this.ValidateSerialNumberOperationCompleted, userState);
        }
        
        private void OnValidateSerialNumberOperationCompleted(object arg) {
            if ((this.ValidateSerialNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateSerialNumberCompleted(this, new ValidateSerialNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/UpdateVersions", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateVersions(string strEncSerialNum, string strEncVersionType, string strEncVersion, ref int nRecords) {
            object[] results = this.Invoke("UpdateVersions", new object[] {
                        strEncSerialNum,
                        strEncVersionType,
                        strEncVersion,
                        nRecords});
            nRecords = ((int)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVersionsAsync(string strEncSerialNum, string strEncVersionType, string strEncVersion, int nRecords) {
            this.UpdateVersionsAsync(strEncSerialNum, strEncVersionType, strEncVersion, nRecords, null);
        }
        
        /// <remarks/>
        public void UpdateVersionsAsync(string strEncSerialNum, string strEncVersionType, string strEncVersion, int nRecords, object userState) {
            if ((this.UpdateVersionsOperationCompleted == null)) {
                this.UpdateVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVersionsOperationCompleted);
            }
            this.InvokeAsync("UpdateVersions", new object[] {
                        strEncSerialNum,
                        strEncVersionType,
                        strEncVersion,
                        nRecords}, this.UpdateVersionsOperationCompleted, userState);
        }
        
        private void OnUpdateVersionsOperationCompleted(object arg) {
            if ((this.UpdateVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVersionsCompleted(this, new UpdateVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetRamCodeFile", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRamCodeFile(string strDeviceName, string strBootVersion, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetRamCodeFile", new object[] {
                        strDeviceName,
                        strBootVersion,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetRamCodeFileAsync(string strDeviceName, string strBootVersion, byte[] byteEncFile) {
            this.GetRamCodeFileAsync(strDeviceName, strBootVersion, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetRamCodeFileAsync(string strDeviceName, string strBootVersion, byte[] byteEncFile, object userState) {
            if ((this.GetRamCodeFileOperationCompleted == null)) {
                this.GetRamCodeFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRamCodeFileOperationCompleted);
            }
            this.InvokeAsync("GetRamCodeFile", new object[] {
                        strDeviceName,
                        strBootVersion,
                        byteEncFile}, this.GetRamCodeFileOperationCompleted, userState);
        }
        
        private void OnGetRamCodeFileOperationCompleted(object arg) {
            if ((this.GetRamCodeFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRamCodeFileCompleted(this, new GetRamCodeFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetMACZipFile", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMACZipFile(string strType, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetMACZipFile", new object[] {
                        strType,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetMACZipFileAsync(string strType, byte[] byteEncFile) {
            this.GetMACZipFileAsync(strType, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetMACZipFileAsync(string strType, byte[] byteEncFile, object userState) {
            if ((this.GetMACZipFileOperationCompleted == null)) {
                this.GetMACZipFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMACZipFileOperationCompleted);
            }
            this.InvokeAsync("GetMACZipFile", new object[] {
                        strType,
                        byteEncFile}, this.GetMACZipFileOperationCompleted, userState);
        }
        
        private void OnGetMACZipFileOperationCompleted(object arg) {
            if ((this.GetMACZipFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMACZipFileCompleted(this, new GetMACZipFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetMACZipFileByParts", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMACZipFileByParts(string strType, int nPart, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetMACZipFileByParts", new object[] {
                        strType,
                        nPart,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetMACZipFileByPartsAsync(string strType, int nPart, byte[] byteEncFile) {
            this.GetMACZipFileByPartsAsync(strType, nPart, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetMACZipFileByPartsAsync(string strType, int nPart, byte[] byteEncFile, object userState) {
            if ((this.GetMACZipFileByPartsOperationCompleted == null)) {
                this.GetMACZipFileByPartsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMACZipFileByPartsOperationCompleted);
            }
            this.InvokeAsync("GetMACZipFileByParts", new object[] {
                        strType,
                        nPart,
                        byteEncFile}, this.GetMACZipFileByPartsOperationCompleted, userState);
        }
        
        private void OnGetMACZipFileByPartsOperationCompleted(object arg) {
            if ((this.GetMACZipFileByPartsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMACZipFileByPartsCompleted(this, new GetMACZipFileByPartsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetLocationFile", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLocationFile(string strEncName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetLocationFile", new object[] {
                        strEncName,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationFileAsync(string strEncName, byte[] byteEncFile) {
            this.GetLocationFileAsync(strEncName, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetLocationFileAsync(string strEncName, byte[] byteEncFile, object userState) {
            if ((this.GetLocationFileOperationCompleted == null)) {
                this.GetLocationFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationFileOperationCompleted);
            }
            this.InvokeAsync("GetLocationFile", new object[] {
                        strEncName,
                        byteEncFile}, this.GetLocationFileOperationCompleted, userState);
        }
        
        private void OnGetLocationFileOperationCompleted(object arg) {
            if ((this.GetLocationFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationFileCompleted(this, new GetLocationFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetLocationsVersionByType", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLocationsVersionByType(int nDBValidationType, int nDBFileType, ref string strEncVersion, ref string strEncName) {
            object[] results = this.Invoke("GetLocationsVersionByType", new object[] {
                        nDBValidationType,
                        nDBFileType,
                        strEncVersion,
                        strEncName});
            strEncVersion = ((string)(results[1]));
            strEncName = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationsVersionByTypeAsync(int nDBValidationType, int nDBFileType, string strEncVersion, string strEncName) {
            this.GetLocationsVersionByTypeAsync(nDBValidationType, nDBFileType, strEncVersion, strEncName, null);
        }
        
        /// <remarks/>
        public void GetLocationsVersionByTypeAsync(int nDBValidationType, int nDBFileType, string strEncVersion, string strEncName, object userState) {
            if ((this.GetLocationsVersionByTypeOperationCompleted == null)) {
                this.GetLocationsVersionByTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationsVersionByTypeOperationCompleted);
            }
            this.InvokeAsync("GetLocationsVersionByType", new object[] {
                        nDBValidationType,
                        nDBFileType,
                        strEncVersion,
                        strEncName}, this.GetLocationsVersionByTypeOperationCompleted, userState);
        }
        
        private void OnGetLocationsVersionByTypeOperationCompleted(object arg) {
            if ((this.GetLocationsVersionByTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationsVersionByTypeCompleted(this, new GetLocationsVersionByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDistributedSoftwareFilesByType", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDistributedSoftwareFilesByType(int nDeviceType, string strType, byte bMajor, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] byteEncFile) {
            object[] results = this.Invoke("GetDistributedSoftwareFilesByType", new object[] {
                        nDeviceType,
                        strType,
                        bMajor,
                        byteEncFile});
            byteEncFile = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareFilesByTypeAsync(int nDeviceType, string strType, byte bMajor, byte[] byteEncFile) {
            this.GetDistributedSoftwareFilesByTypeAsync(nDeviceType, strType, bMajor, byteEncFile, null);
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareFilesByTypeAsync(int nDeviceType, string strType, byte bMajor, byte[] byteEncFile, object userState) {
            if ((this.GetDistributedSoftwareFilesByTypeOperationCompleted == null)) {
                this.GetDistributedSoftwareFilesByTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributedSoftwareFilesByTypeOperationCompleted);
            }
            this.InvokeAsync("GetDistributedSoftwareFilesByType", new object[] {
                        nDeviceType,
                        strType,
                        bMajor,
                        byteEncFile}, this.GetDistributedSoftwareFilesByTypeOperationCompleted, userState);
        }
        
        private void OnGetDistributedSoftwareFilesByTypeOperationCompleted(object arg) {
            if ((this.GetDistributedSoftwareFilesByTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributedSoftwareFilesByTypeCompleted(this, new GetDistributedSoftwareFilesByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetDistributedSoftwareVersionsByType", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDistributedSoftwareVersionsByType(int nDeviceType, ref string strCSVVersions) {
            object[] results = this.Invoke("GetDistributedSoftwareVersionsByType", new object[] {
                        nDeviceType,
                        strCSVVersions});
            strCSVVersions = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareVersionsByTypeAsync(int nDeviceType, string strCSVVersions) {
            this.GetDistributedSoftwareVersionsByTypeAsync(nDeviceType, strCSVVersions, null);
        }
        
        /// <remarks/>
        public void GetDistributedSoftwareVersionsByTypeAsync(int nDeviceType, string strCSVVersions, object userState) {
            if ((this.GetDistributedSoftwareVersionsByTypeOperationCompleted == null)) {
                this.GetDistributedSoftwareVersionsByTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDistributedSoftwareVersionsByTypeOperationCompleted);
            }
            this.InvokeAsync("GetDistributedSoftwareVersionsByType", new object[] {
                        nDeviceType,
                        strCSVVersions}, this.GetDistributedSoftwareVersionsByTypeOperationCompleted, userState);
        }
        
        private void OnGetDistributedSoftwareVersionsByTypeOperationCompleted(object arg) {
            if ((this.GetDistributedSoftwareVersionsByTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDistributedSoftwareVersionsByTypeCompleted(this, new GetDistributedSoftwareVersionsByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/DetectorToolsWS/DTInterim.asmx/GetMasterVersionsByType", RequestNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", ResponseNamespace="http://localhost/DetectorToolsWS/DTInterim.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMasterVersionsByType(int nDeviceType, ref string strVersion) {
            object[] results = this.Invoke("GetMasterVersionsByType", new object[] {
                        nDeviceType,
                        strVersion});
            strVersion = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetMasterVersionsByTypeAsync(int nDeviceType, string strVersion) {
            this.GetMasterVersionsByTypeAsync(nDeviceType, strVersion, null);
        }
        
        /// <remarks/>
        public void GetMasterVersionsByTypeAsync(int nDeviceType, string strVersion, object userState) {
            if ((this.GetMasterVersionsByTypeOperationCompleted == null)) {
                this.GetMasterVersionsByTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMasterVersionsByTypeOperationCompleted);
            }
            this.InvokeAsync("GetMasterVersionsByType", new object[] {
                        nDeviceType,
                        strVersion}, this.GetMasterVersionsByTypeOperationCompleted, userState);
        }
        
        private void OnGetMasterVersionsByTypeOperationCompleted(object arg) {
            if ((this.GetMasterVersionsByTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMasterVersionsByTypeCompleted(this, new GetMasterVersionsByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

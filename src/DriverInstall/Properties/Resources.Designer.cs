namespace Daldano.DriverInstall.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Daldano.DriverInstall.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static byte[] amd64_WdfCoInstaller01009 {
            get {
                object obj = ResourceManager.GetObject("amd64_WdfCoInstaller01009", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] amd64_winusbcoinstaller2 {
            get {
                object obj = ResourceManager.GetObject("amd64_winusbcoinstaller2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] amd64_WUDFUpdate_01009 {
            get {
                object obj = ResourceManager.GetObject("amd64_WUDFUpdate_01009", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] DaldanoBoot_cat {
            get {
                object obj = ResourceManager.GetObject("DaldanoBoot_cat", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string DaldanoBoot_inf {
            get {
                return ResourceManager.GetString("DaldanoBoot_inf", resourceCulture);
            }
        }
        
        internal static byte[] dpinst_x64 {
            get {
                object obj = ResourceManager.GetObject("dpinst_x64", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] dpinst_x86 {
            get {
                object obj = ResourceManager.GetObject("dpinst_x86", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] x86_WdfCoInstaller01009 {
            get {
                object obj = ResourceManager.GetObject("x86_WdfCoInstaller01009", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] x86_winusbcoinstaller2 {
            get {
                object obj = ResourceManager.GetObject("x86_winusbcoinstaller2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] x86_WUDFUpdate_01009 {
            get {
                object obj = ResourceManager.GetObject("x86_WUDFUpdate_01009", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}

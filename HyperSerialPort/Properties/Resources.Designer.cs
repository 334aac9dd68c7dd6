namespace HyperSerialPort.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HyperSerialPort.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap Alpha_Dista_Icon_050079 {
            get {
                object obj = ResourceManager.GetObject("Alpha Dista Icon 050079", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Button___Shutdown_40x40 {
            get {
                object obj = ResourceManager.GetObject("Button - Shutdown 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CaptureTextFile_001 {
            get {
                object obj = ResourceManager.GetObject("CaptureTextFile_001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Clear_Screen_001_40x40 {
            get {
                object obj = ResourceManager.GetObject("Clear Screen 001 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Clear_Screen_003_40x40 {
            get {
                object obj = ResourceManager.GetObject("Clear Screen 003 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Connection_002_40x40 {
            get {
                object obj = ResourceManager.GetObject("Connection 002 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Connection_003_40x40 {
            get {
                object obj = ResourceManager.GetObject("Connection 003 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Connection_005_40x40 {
            get {
                object obj = ResourceManager.GetObject("Connection 005 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Drive_Internal_30x30 {
            get {
                object obj = ResourceManager.GetObject("Drive Internal 30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eXeem {
            get {
                object obj = ResourceManager.GetObject("eXeem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eXeem_30x30 {
            get {
                object obj = ResourceManager.GetObject("eXeem 30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eXeem_30x301 {
            get {
                object obj = ResourceManager.GetObject("eXeem 30x301", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eXeem1 {
            get {
                object obj = ResourceManager.GetObject("eXeem1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eXeem2 {
            get {
                object obj = ResourceManager.GetObject("eXeem2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eXeem3 {
            get {
                object obj = ResourceManager.GetObject("eXeem3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ExtTrigger_Stop_40x40 {
            get {
                object obj = ResourceManager.GetObject("ExtTrigger Stop 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ExtTriggerStart_40x40 {
            get {
                object obj = ResourceManager.GetObject("ExtTriggerStart 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap folder_arrow {
            get {
                object obj = ResourceManager.GetObject("folder_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Hex_Conv_001_40x40 {
            get {
                object obj = ResourceManager.GetObject("Hex Conv 001 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Hex_Conv_002_40x40 {
            get {
                object obj = ResourceManager.GetObject("Hex Conv 002 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HSP_03_solo_200x44 {
            get {
                object obj = ResourceManager.GetObject("HSP_03 solo 200x44", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HSPCloseCall_001 {
            get {
                object obj = ResourceManager.GetObject("HSPCloseCall_001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HSPOpenCall_001 {
            get {
                object obj = ResourceManager.GetObject("HSPOpenCall_001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HSPOpenCall_0011 {
            get {
                object obj = ResourceManager.GetObject("HSPOpenCall_0011", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HSPOpenFile_002 {
            get {
                object obj = ResourceManager.GetObject("HSPOpenFile_002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HSPSaveFile_002 {
            get {
                object obj = ResourceManager.GetObject("HSPSaveFile_002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Jellyfish {
            get {
                object obj = ResourceManager.GetObject("Jellyfish", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Leopard_Harddrive_40x40 {
            get {
                object obj = ResourceManager.GetObject("Leopard Harddrive 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mac_hd {
            get {
                object obj = ResourceManager.GetObject("mac_hd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mac_hd_30x30 {
            get {
                object obj = ResourceManager.GetObject("mac hd 30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap new_file {
            get {
                object obj = ResourceManager.GetObject("new_file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap No_access_40x40 {
            get {
                object obj = ResourceManager.GetObject("No access 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Open_Folder_40x40 {
            get {
                object obj = ResourceManager.GetObject("Open Folder 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Properties_001 {
            get {
                object obj = ResourceManager.GetObject("Properties_001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Properties_002_40x40 {
            get {
                object obj = ResourceManager.GetObject("Properties 002 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Receive_File_001 {
            get {
                object obj = ResourceManager.GetObject("Receive File 001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Receive_File_002 {
            get {
                object obj = ResourceManager.GetObject("Receive File 002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Save_To_Harddrive {
            get {
                object obj = ResourceManager.GetObject("Save To Harddrive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Send_File_002 {
            get {
                object obj = ResourceManager.GetObject("Send File 002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SendCharStart_40x40 {
            get {
                object obj = ResourceManager.GetObject("SendCharStart 40x40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SendTextFile_001 {
            get {
                object obj = ResourceManager.GetObject("SendTextFile_001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Telephone_Receiver_001 {
            get {
                object obj = ResourceManager.GetObject("Telephone Receiver 001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Telephone_Receiver_0011 {
            get {
                object obj = ResourceManager.GetObject("Telephone Receiver 0011", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Telephone_Receiver_002 {
            get {
                object obj = ResourceManager.GetObject("Telephone Receiver 002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Wireless_Router_001 {
            get {
                object obj = ResourceManager.GetObject("Wireless Router 001", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

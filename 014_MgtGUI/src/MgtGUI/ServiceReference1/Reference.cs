/*
 * Defines the data contracts exchanged with the management service. AppSettings carries settings
 * as strings. CyteriaLogicalServerNode describes one server and holds an array of
 * CyteriaLogicalVault entries; each entry wraps a CyteriaVault, whose CyteriaVaultInfo holds the
 * size and file counters. The first three contracts are in the MgtSvc XML namespace and the last
 * two in MgtSvc.Adapter, and the serializer binds elements only by those names. Every class keeps
 * one backing field per data member and raises PropertyChanged from a setter only when that setter
 * detects a change. Unrecognised XML members go into ExtensionData, so they survive being sent
 * back.
 */
namespace MgtGUI.ServiceReference1 {
    
    
    /// <summary>
    /// Klasse, die ein AppSettings mit dem Namespace „http://schemas.datacontract.org/2004/07/MgtSvc“ darstellt.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AppSettings", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    [global::System.SerializableAttribute()]
    public partial class AppSettings : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Marked NonSerialized, so binary serialization of this [Serializable] class skips it; the
        /// data contract serializer reaches this field through the ExtensionData property instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a binary stream that lacks this field deserialize without error,
        /// leaving the field null; every backing field in these classes carries the same attribute
        /// for that reason.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccessMonitoringEnabledField;
        
        /// <summary>
        /// Private and distinct from the public property below; DataContract serialization uses the
        /// property, while [Serializable] binary serialization stores these fields by name.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccessTestPathField;
        
        /// <summary>
        /// This and the three fields below are unrelated strings; nothing in this class links the
        /// notification flag to the addresses or the server.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EMailNotificationEnabledField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RecipientEMailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SenderEMailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SmtpServerField;
        
        /// <summary>
        /// Holds received members that match no DataMember here, so a settings object that is read,
        /// edited and sent back keeps them. Browsable(false) hides it from property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                // Assigned directly, with no change check and no PropertyChanged event, unlike
                // every data member below.
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// A string, not a bool. TestPathForm writes bool.ToString() output, "True" or "False", and
        /// ticks its checkbox only when this is exactly "True", so "true" or null leaves the box
        /// unchecked.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccessMonitoringEnabled {
            get {
                return this.AccessMonitoringEnabledField;
            }
            set {
                // Compares by reference. Assigning the very instance already held does nothing,
                // but an equal string held in a different instance is still stored and still
                // raises the event.
                if ((object.ReferenceEquals(this.AccessMonitoringEnabledField, value) != true)) {
                    this.AccessMonitoringEnabledField = value;
                    // The literal must match the property name for bound controls to refresh;
                    // renaming the property without changing this string leaves bindings stale.
                    this.RaisePropertyChanged("AccessMonitoringEnabled");
                }
            }
        }
        
        /// <summary>
        /// When TestPathForm saves, this is either the value it loaded or the typed text; text
        /// without a leading backslash gets one added, so "Share\Test" is stored as "\Share\Test".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccessTestPath {
            get {
                return this.AccessTestPathField;
            }
            set {
                // Same reference check as the other string members; setting null over null raises
                // nothing, while null over any string raises "AccessTestPath".
                if ((object.ReferenceEquals(this.AccessTestPathField, value) != true)) {
                    this.AccessTestPathField = value;
                    this.RaisePropertyChanged("AccessTestPath");
                }
            }
        }
        
        /// <summary>
        /// Also string-valued; nothing in this class checks that it holds "True" or "False", and it
        /// is null when the service omits the member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EMailNotificationEnabled {
            get {
                return this.EMailNotificationEnabledField;
            }
            set {
                if ((object.ReferenceEquals(this.EMailNotificationEnabledField, value) != true)) {
                    this.EMailNotificationEnabledField = value;
                    this.RaisePropertyChanged("EMailNotificationEnabled");
                }
            }
        }
        
        /// <summary>
        /// Recipient, sender and server are plain strings; no address or host format is checked
        /// here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RecipientEMail {
            get {
                return this.RecipientEMailField;
            }
            set {
                if ((object.ReferenceEquals(this.RecipientEMailField, value) != true)) {
                    this.RecipientEMailField = value;
                    this.RaisePropertyChanged("RecipientEMail");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SenderEMail {
            get {
                return this.SenderEMailField;
            }
            set {
                if ((object.ReferenceEquals(this.SenderEMailField, value) != true)) {
                    this.SenderEMailField = value;
                    this.RaisePropertyChanged("SenderEMail");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SmtpServer {
            get {
                return this.SmtpServerField;
            }
            set {
                if ((object.ReferenceEquals(this.SmtpServerField, value) != true)) {
                    this.SmtpServerField = value;
                    this.RaisePropertyChanged("SmtpServer");
                }
            }
        }
        
        /// <summary>
        /// In this class, only the six data-member setters raise it, and only after they store a
        /// new value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a derived class can raise notices for its own members under the same
        /// name-string convention.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot make the invocation throw NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Each raise allocates new PropertyChangedEventArgs; with no subscribers nothing
                // is allocated.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Klasse, die ein CyteriaLogicalServerNode mit dem Namespace „http://schemas.datacontract.org/2004/07/MgtSvc“ darstellt.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CyteriaLogicalServerNode", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    [global::System.SerializableAttribute()]
    public partial class CyteriaLogicalServerNode : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Keeps any child element of a server node that matches no DataMember below, so
        /// re-serializing the node preserves it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// A node-level error, held apart from the error on each vault wrapper and on each nested
        /// vault; setting one never touches the others.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaServerLogicalError ErrorField;
        
        /// <summary>
        /// Both volumes are unsigned 64-bit. Because of OptionalField, an omitted value stays 0,
        /// which a reader cannot tell apart from a real zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong LicensedDataVolumeField;
        
        /// <summary>
        /// Version and server name are free text and are null when omitted, so display code has to
        /// expect null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CYTERIAVersionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerNameField;
        
        /// <summary>
        /// CyteriaServerStatus is its own type, separate from the vault status types, and this
        /// class does not derive it from the vaults.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaServerStatus StatusField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong UsedDataVolumeField;
        
        /// <summary>
        /// Null when the node has no Vaults element, and an empty array when the element has no
        /// children, so code iterating it has to handle both cases.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaLogicalVault[] VaultsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                // Holds whatever the serializer supplies; it raises no event.
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaServerLogicalError Error {
            get {
                return this.ErrorField;
            }
            set {
                if ((this.ErrorField.Equals(value) != true)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
                }
            }
        }
        
        /// <summary>
        /// No relation to UsedDataVolume is enforced, so a node whose used volume exceeds its
        /// licensed volume is stored unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong LicensedDataVolume {
            get {
                return this.LicensedDataVolumeField;
            }
            set {
                // ulong.Equals compares values. Setting 500 over 500 raises nothing, while setting
                // 600 over 500 raises "LicensedDataVolume" once.
                if ((this.LicensedDataVolumeField.Equals(value) != true)) {
                    this.LicensedDataVolumeField = value;
                    this.RaisePropertyChanged("LicensedDataVolume");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CYTERIAVersion {
            get {
                return this.CYTERIAVersionField;
            }
            set {
                // Reference comparison again, so re-sending an identical version string as a new
                // instance still raises "CYTERIAVersion".
                if ((object.ReferenceEquals(this.CYTERIAVersionField, value) != true)) {
                    this.CYTERIAVersionField = value;
                    this.RaisePropertyChanged("CYTERIAVersion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerName {
            get {
                return this.ServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true)) {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaServerStatus Status {
            get {
                return this.StatusField;
            }
            set {
                // Non-string members call Equals on the current field value rather than comparing
                // references.
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong UsedDataVolume {
            get {
                return this.UsedDataVolumeField;
            }
            set {
                // For example, with the field at 0, assigning 1024 stores it and notifies;
                // assigning 1024 again is ignored.
                if ((this.UsedDataVolumeField.Equals(value) != true)) {
                    this.UsedDataVolumeField = value;
                    this.RaisePropertyChanged("UsedDataVolume");
                }
            }
        }
        
        /// <summary>
        /// Compared by reference. Replacing an element inside the current array, or changing a
        /// vault inside it, raises no "Vaults" event; only assigning a different array does.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaLogicalVault[] Vaults {
            get {
                return this.VaultsField;
            }
            set {
                if ((object.ReferenceEquals(this.VaultsField, value) != true)) {
                    this.VaultsField = value;
                    this.RaisePropertyChanged("Vaults");
                }
            }
        }
        
        /// <summary>
        /// Handlers receive the node itself as sender and the changed member's name as a string.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Synchronous: handlers run on the caller's thread before the setter returns.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Klasse, die ein CyteriaLogicalVault mit dem Namespace „http://schemas.datacontract.org/2004/07/MgtSvc“ darstellt.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CyteriaLogicalVault", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    [global::System.SerializableAttribute()]
    public partial class CyteriaLogicalVault : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Pairs a CyteriaVault from the MgtSvc.Adapter namespace with status fields from MgtSvc. Each
        /// DataContract Name and Namespace must match the service's contract, or the members of
        /// that type are not recognised and are left at their defaults.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// These three members describe the vault at the wrapper level; the wrapped Vault below
        /// keeps its own error and monitoring fields.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultLogicalError ErrorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultMonitoringStatus MonitoringStatusField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultLogicalStatus StatusField;
        
        /// <summary>
        /// Null when the service omits the nested vault, so reading Vault.Name or Vault.VaultInfo
        /// needs a null check at each level.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVault VaultField;
        
        /// <summary>
        /// Extension data belongs to each object, so unknown members inside the nested Vault are
        /// kept in that Vault's own ExtensionData, not here.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Typed CyteriaVaultLogicalError, distinct from the CyteriaVaultError on the nested Vault; setting
        /// one leaves the other as it was.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultLogicalError Error {
            get {
                return this.ErrorField;
            }
            set {
                // Compared with Equals, whereas the Vault member below is compared by reference.
                if ((this.ErrorField.Equals(value) != true)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
                }
            }
        }
        
        /// <summary>
        /// CyteriaVault has its own MonitoringStatus of the same type; the two are separate fields, and
        /// setting one does not change the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultMonitoringStatus MonitoringStatus {
            get {
                return this.MonitoringStatusField;
            }
            set {
                if ((this.MonitoringStatusField.Equals(value) != true)) {
                    this.MonitoringStatusField = value;
                    this.RaisePropertyChanged("MonitoringStatus");
                }
            }
        }
        
        /// <summary>
        /// CyteriaVaultLogicalStatus is a separate type from CyteriaVaultMonitoringStatus above;
        /// each member changes only through its own setter.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultLogicalStatus Status {
            get {
                return this.StatusField;
            }
            set {
                // A repeat of the current status raises nothing, which keeps bound views from
                // redrawing on identical data.
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        /// <summary>
        /// Changes to properties of the nested CyteriaVault raise events on that object only; a handler
        /// here sees Vault change only when a different instance is assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVault Vault {
            get {
                return this.VaultField;
            }
            set {
                if ((object.ReferenceEquals(this.VaultField, value) != true)) {
                    this.VaultField = value;
                    this.RaisePropertyChanged("Vault");
                }
            }
        }
        
        /// <summary>
        /// Raised only for this wrapper's four data members: Error, MonitoringStatus, Status and
        /// Vault.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Sender is this wrapper; a listener that needs the vault reads the Vault property
                // from it.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Klasse, die ein CyteriaVault mit dem Namespace „http://schemas.datacontract.org/2004/07/MgtSvc.Adapter“ darstellt.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVault", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc.Adapter")]
    [global::System.SerializableAttribute()]
    public partial class CyteriaVault : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// This class is in the MgtSvc.Adapter contract namespace, so vault elements bind to it
        /// only when they carry that namespace; unmatched children are stored here.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Typed by AccessTestResult; its setter uses the same Equals check as the other non-string
        /// members.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private AccessTestResult AccessTestResultField;

        /// <summary>
        /// CyteriaVaultError is separate from the wrapper's CyteriaVaultLogicalError; the two are
        /// serialized as different elements.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultError ErrorField;
        
        /// <summary>
        /// FolderPath, ID, Name and Type are strings, each null when omitted; nothing here checks
        /// ID for uniqueness within a node.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderPathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultMonitoringStatus MonitoringStatusField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        /// <summary>
        /// Refers to a separate CyteriaVaultInfo object. It is null when omitted, and changes to
        /// its counters raise events on that object, not on this vault.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultInfo VaultInfoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                // Assigned directly, with no event, like ExtensionData in every class here.
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public AccessTestResult AccessTestResult {
            get {
                return this.AccessTestResultField;
            }
            set {
                // Assigning the current result again raises nothing; a different result is stored
                // and "AccessTestResult" is raised once.
                if ((this.AccessTestResultField.Equals(value) != true)) {
                    this.AccessTestResultField = value;
                    this.RaisePropertyChanged("AccessTestResult");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultError Error {
            get {
                return this.ErrorField;
            }
            set {
                if ((this.ErrorField.Equals(value) != true)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderPath {
            get {
                return this.FolderPathField;
            }
            set {
                // A path string stored as sent; no format or existence check happens here.
                if ((object.ReferenceEquals(this.FolderPathField, value) != true)) {
                    this.FolderPathField = value;
                    this.RaisePropertyChanged("FolderPath");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                // Reference comparison means the same ID text received in a new object still
                // counts as a change.
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultMonitoringStatus MonitoringStatus {
            get {
                return this.MonitoringStatusField;
            }
            set {
                if ((this.MonitoringStatusField.Equals(value) != true)) {
                    this.MonitoringStatusField = value;
                    this.RaisePropertyChanged("MonitoringStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                // The member is named Type, and its string value is stored unchanged.
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultInfo VaultInfo {
            get {
                return this.VaultInfoField;
            }
            set {
                // Only assigning a different VaultInfo instance raises "VaultInfo"; updating
                // counters on the current instance does not.
                if ((object.ReferenceEquals(this.VaultInfoField, value) != true)) {
                    this.VaultInfoField = value;
                    this.RaisePropertyChanged("VaultInfo");
                }
            }
        }
        
        /// <summary>
        /// Fires for this vault's eight data members; nested VaultInfo changes do not appear here.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Klasse, die ein CyteriaVaultInfo mit dem Namespace „http://schemas.datacontract.org/2004/07/MgtSvc.Adapter“ darstellt.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVaultInfo", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc.Adapter")]
    [global::System.SerializableAttribute()]
    public partial class CyteriaVaultInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Unknown members of the info element are kept here for re-serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Bytes and files per tier are independent fields; nothing checks that the archive and
        /// capacity values add up to ManagedBytes or ManagedFiles.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong ByteInArchiveTierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong ByteInCapacityTierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong FilesInArchiveTierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong FilesInCapacityTierField;
        
        /// <summary>
        /// Both flags default to false when omitted and are not derived from the counters, so
        /// HasArchiveTier can be false while ByteInArchiveTier is nonzero if the service sends
        /// that.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasArchiveTierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasCapacityTierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong ManagedBytesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong ManagedFilesField;
        
        /// <summary>
        /// Shares the ulong type with the byte counters but is set and compared on its own.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong NumArchiveVolumesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CyteriaVaultPhysicalStatus StatusField;
        
        /// <summary>
        /// Neither capacity is derived from the other. TotalCapacity is 0 when omitted, so any
        /// ratio of UsedCapacity to TotalCapacity has to handle a zero divisor.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong TotalCapacityField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong UsedCapacityField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong ByteInArchiveTier {
            get {
                return this.ByteInArchiveTierField;
            }
            set {
                // For example, with the field at 0, setting 4096 stores it and raises
                // "ByteInArchiveTier"; setting 4096 again raises nothing.
                if ((this.ByteInArchiveTierField.Equals(value) != true)) {
                    this.ByteInArchiveTierField = value;
                    this.RaisePropertyChanged("ByteInArchiveTier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong ByteInCapacityTier {
            get {
                return this.ByteInCapacityTierField;
            }
            set {
                if ((this.ByteInCapacityTierField.Equals(value) != true)) {
                    this.ByteInCapacityTierField = value;
                    this.RaisePropertyChanged("ByteInCapacityTier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong FilesInArchiveTier {
            get {
                return this.FilesInArchiveTierField;
            }
            set {
                if ((this.FilesInArchiveTierField.Equals(value) != true)) {
                    this.FilesInArchiveTierField = value;
                    this.RaisePropertyChanged("FilesInArchiveTier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong FilesInCapacityTier {
            get {
                return this.FilesInCapacityTierField;
            }
            set {
                if ((this.FilesInCapacityTierField.Equals(value) != true)) {
                    this.FilesInCapacityTierField = value;
                    this.RaisePropertyChanged("FilesInCapacityTier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasArchiveTier {
            get {
                return this.HasArchiveTierField;
            }
            set {
                // bool.Equals: changing false to true raises the event once; assigning true again
                // is ignored.
                if ((this.HasArchiveTierField.Equals(value) != true)) {
                    this.HasArchiveTierField = value;
                    this.RaisePropertyChanged("HasArchiveTier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasCapacityTier {
            get {
                return this.HasCapacityTierField;
            }
            set {
                if ((this.HasCapacityTierField.Equals(value) != true)) {
                    this.HasCapacityTierField = value;
                    this.RaisePropertyChanged("HasCapacityTier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong ManagedBytes {
            get {
                return this.ManagedBytesField;
            }
            set {
                // Like every counter here, it stores any ulong as sent, with no range or
                // consistency check against the other counters.
                if ((this.ManagedBytesField.Equals(value) != true)) {
                    this.ManagedBytesField = value;
                    this.RaisePropertyChanged("ManagedBytes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong ManagedFiles {
            get {
                return this.ManagedFilesField;
            }
            set {
                if ((this.ManagedFilesField.Equals(value) != true)) {
                    this.ManagedFilesField = value;
                    this.RaisePropertyChanged("ManagedFiles");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong NumArchiveVolumes {
            get {
                return this.NumArchiveVolumesField;
            }
            set {
                if ((this.NumArchiveVolumesField.Equals(value) != true)) {
                    this.NumArchiveVolumesField = value;
                    this.RaisePropertyChanged("NumArchiveVolumes");
                }
            }
        }
        
        /// <summary>
        /// A different type from CyteriaLogicalVault.Status; each is set on its own, and neither is
        /// derived from the other here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CyteriaVaultPhysicalStatus Status {
            get {
                return this.StatusField;
            }
            set {
                // The check and the event use this class's own Status; the wrapper's Status is
                // left as it was.
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong TotalCapacity {
            get {
                return this.TotalCapacityField;
            }
            set {
                if ((this.TotalCapacityField.Equals(value) != true)) {
                    this.TotalCapacityField = value;
                    this.RaisePropertyChanged("TotalCapacity");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ulong UsedCapacity {
            get {
                return this.UsedCapacityField;
            }
            set {
                if ((this.UsedCapacityField.Equals(value) != true)) {
                    this.UsedCapacityField = value;
                    this.RaisePropertyChanged("UsedCapacity");
                }
            }
        }
        
        /// <summary>
        /// Listeners on a CyteriaVault do not see these events; to follow counter updates they must
        /// subscribe to the VaultInfo object itself.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Raised after the new value is stored, so a handler reading the property sees the
                // updated value.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

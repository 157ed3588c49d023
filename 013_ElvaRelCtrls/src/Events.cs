/*
 * Event-argument classes that carry one value, or a few, from the controls to their subscribers.
 * Most are plain property bags. Tier2TargetEventArgs keeps a path target and a store-configuration
 * target from both being set. PolicyEventArgs starts as an archive policy, and
 * RowDeletingEventArgs lets a handler veto the removal of a row.
 */
using System;
using System.Drawing;

namespace ElvaRel.Ctrls {
    /// <summary>
    /// Carries a TierSelection fixed at construction; there is no setter.
    /// </summary>
    internal class SelectionEventArgs : EventArgs {
        private TierSelection _selection;

        public SelectionEventArgs(TierSelection selection) {
            _selection = selection;
        }

        #region Properties

        public TierSelection Selection {
            get { return _selection; }
        }

        #endregion
    }

    public class CommonValueEventArgs : EventArgs {
        private string _value;

        #region Properties

        public string Value {
            get { return _value; }
            set { _value = value; }
        }

        #endregion
    }

    public class DeviceEventArgs : EventArgs {
        private Device _device;

        #region Properties

        public Device Device {
            get { return _device; }
            set { _device = value; }
        }

        #endregion
    }

    public class DeviceListEventArgs : EventArgs {
        private Device[] _deviceList;

        #region Properties

        public Device[] Devices {
            get { return _deviceList; }
            set { _deviceList = value; }
        }

        #endregion
    }

    public class MediaTypeEventArgs : EventArgs {
        private MediaType _mediaType;

        #region Properties

        public MediaType MediaType {
            get { return _mediaType; }
            set { _mediaType = value; }
        }

        #endregion
    }

    public class PrintLabelEventArgs : EventArgs {
        private Image _printLabel;

        #region Properties

        public Image PrintLabel {
            get { return _printLabel; }
            set { _printLabel = value; }
        }

        #endregion
    }

    /// <summary>
    /// Describes a target as either a path or a store configuration; each setter clears the other,
    /// so the last non-empty value assigned wins.
    /// </summary>
    public class Tier2TargetEventArgs : EventArgs {
        private string _path = null;
        private string _storeConfig = null;
        private string _storeName;
        /// <summary>
        /// Zero means no store type; any other value makes IsObjectStore return true.
        /// </summary>
        private uint _storeType = 0;

        public bool IsObjectStore() {
            return _storeType != 0;
        }

        #region Properties

        public uint StoreType {
            get { return _storeType; }
            set { _storeType = value; }
        }

        public string Path {
            get { return _path; }
            set {
                // Assigning null or an empty path stores it but leaves StoreType and StoreConfig
                // as they were.
                _path = value;
                // We can only have Path or StoreConfig
                if (!string.IsNullOrEmpty(_path)) {
                    // A non-empty path also resets StoreType; for example, StoreType = 2 followed
                    // by Path = "x" leaves IsObjectStore false.
                    _storeType = 0;
                    _storeConfig = string.Empty;
                }
            }
        }

        public string StoreConfig {
            get { return _storeConfig; }
            set {
                _storeConfig = value;
                // We can only have Path or StoreConfig
                if (!string.IsNullOrEmpty(_storeConfig)) {
                    // Clears only the path; StoreType is untouched here and has to be set
                    // separately to mark an object store.
                    _path = string.Empty;
                }
            }
        }

        public string StoreName {
            get { return _storeName; }
            set { _storeName = value; }
        }

        #endregion
    }

    public class PolicyEventArgs : EventArgs {
        private Policy _policy;
        private PolicyType _policyType;

        public PolicyEventArgs() {
            // New instances report an archive policy until code in this assembly changes Type.
            _policyType = PolicyType.Archive;
        }

        #region Properties

        public Policy Policy {
            get { return _policy; }
            set { _policy = value; }
        }

        public PolicyType Type {
            get { return _policyType; }
            // Only code in this assembly can change the type; other subscribers can only read it.
            internal set { _policyType = value; }
        }

        #endregion
    }

    /// <summary>
    /// Passed to RowDeleting handlers before a row is removed, with Row naming the row at stake.
    /// </summary>
    internal class RowDeletingEventArgs : EventArgs {
        /// <summary>
        /// Starts false, so the row is removed unless a handler sets AbortDeletion to true.
        /// </summary>
        private bool abort = false;
        private string parameter;
        private CustomControls.LabelRow row;

        #region Properties

        public bool AbortDeletion {
            get { return abort; }
            set { abort = value; }
        }

        public string Parameter {
            get { return parameter; }
            set { parameter = value; }
        }

        public CustomControls.LabelRow Row {
            get { return row; }
            set { row = value; }
        }

        #endregion
    }

    public class UserAccountAndPwEventArgs : EventArgs {
        private string selectedTier1Path;
        private string userAccount;

        #region Properties

        public string SelectedTier1Path {
            get { return selectedTier1Path; }
            set { selectedTier1Path = value; }
        }

        public string UserAccount {
            get { return userAccount; }
            set { userAccount = value; }
        }

        #endregion
    }
}

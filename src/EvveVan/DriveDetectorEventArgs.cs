/*
 * Carries the data for a drive event: the drive string, a cancel flag and a flag named
 * HookQueryRemove. All three are plain read/write properties with no checks, so a receiver can
 * change any of them.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace EvveVan
{
    public class DriveDetectorEventArgs : EventArgs
    {
        bool _Cancel;
        String _Drive;
        Boolean _HookQueryRemove;

        /// <summary>
        /// Starts with Cancel false, Drive as an empty string rather than null, and HookQueryRemove
        /// false.
        /// </summary>
        public DriveDetectorEventArgs()
        {
            Cancel = false;
            Drive = string.Empty;
            HookQueryRemove = false;
        }

        /// <summary>
        /// To cancel the event 
        /// </summary>
        public bool Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }

        public string Drive
        {
            get { return _Drive; }
            set { _Drive = value; }
        }

        public bool HookQueryRemove
        {
            get { return _HookQueryRemove; }
            set { _HookQueryRemove = value; }
        }

    }
}

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvveVan
{
    /// <summary>
    /// Handler for the events of DriveDetector.
    /// </summary>
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

    /// <summary>
    /// Raises events when a volume arrives, is asked to be removed or has been removed. A hidden
    /// form named DetectorForm receives Windows' WM_DEVICECHANGE messages. Mono sends no such
    /// messages; there the detector is created but never raises an event.
    /// </summary>
    public class DriveDetector
    {
        #region Events

        /// <summary>
        /// A volume arrived; Drive is its root ("E:\"). Set HookQueryRemove to get QueryRemove for it.
        /// </summary>
        public event DriveDetectorEventHandler DeviceArrived;

        /// <summary>
        /// A volume was removed; Drive is its root.
        /// </summary>
        public event DriveDetectorEventHandler DeviceRemoved;

        /// <summary>
        /// Removal of the hooked volume was requested; set Cancel to refuse it.
        /// </summary>
        public event DriveDetectorEventHandler QueryRemove;

        #endregion Events

        #region Windows constants and functions

        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEQUERYREMOVE = 0x8001;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 0x0002;
        private const int DBT_DEVTYP_HANDLE = 0x0006;
        private const int BROADCAST_QUERY_DENY = 0x424D5144;
        private const uint GENERIC_READ = 0x80000000;
        private const uint FILE_SHARE_READ_WRITE = 0x0003;
        private const uint OPEN_EXISTING = 3;
        private const uint FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;

        /// <summary>
        /// The filter RegisterDeviceNotification takes for a handle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_HANDLE
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
            public IntPtr dbch_handle;
            public IntPtr dbch_hdevnotify;
            public Guid dbch_eventguid;
            public int dbch_nameoffset;
            public byte dbch_data;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFile(string fileName, uint desiredAccess, uint shareMode,
            IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, ref DEV_BROADCAST_HANDLE filter, int flags);

        [DllImport("user32.dll")]
        private static extern bool UnregisterDeviceNotification(IntPtr notification);

        #endregion Windows constants and functions

        #region Private members

        private DetectorForm _Form;

        // The one volume whose removal requests are hooked: its root, an open handle on it and the
        // notification registered for that handle.
        private string _HookedDrive;
        private IntPtr _VolumeHandle = IntPtr.Zero;
        private IntPtr _Notification = IntPtr.Zero;

        #endregion Private members

        #region Constructor

        public DriveDetector()
        {
            _Form = new DetectorForm(this);
        }

        #endregion Constructor

        #region Message handling

        /// <summary>
        /// Called by the hidden form for every message it gets.
        /// </summary>
        private void _WndProc(ref Message m)
        {
            if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero)
                return;

            // Every DEV_BROADCAST_* structure starts with its size and then its device type.
            int deviceType = Marshal.ReadInt32(m.LParam, 4);
            DriveDetectorEventArgs e;

            switch (m.WParam.ToInt32())
            {
                case DBT_DEVICEARRIVAL:
                    if (deviceType != DBT_DEVTYP_VOLUME)
                        break;
                    e = new DriveDetectorEventArgs();
                    e.Drive = _DriveFromUnitMask(Marshal.ReadInt32(m.LParam, 12));
                    if (DeviceArrived != null)
                        DeviceArrived(this, e);
                    if (e.HookQueryRemove)
                        _HookQueryRemove(e.Drive);
                    break;

                case DBT_DEVICEQUERYREMOVE:
                    if (deviceType != DBT_DEVTYP_HANDLE)
                        break;
                    e = new DriveDetectorEventArgs();
                    e.Drive = _HookedDrive;
                    if (QueryRemove != null)
                        QueryRemove(this, e);
                    // Refusing keeps the handle open; allowing closes it so that the removal can go on.
                    if (e.Cancel)
                        m.Result = (IntPtr)BROADCAST_QUERY_DENY;
                    else
                        _UnhookQueryRemove();
                    break;

                case DBT_DEVICEREMOVECOMPLETE:
                    if (deviceType != DBT_DEVTYP_VOLUME)
                        break;
                    e = new DriveDetectorEventArgs();
                    e.Drive = _DriveFromUnitMask(Marshal.ReadInt32(m.LParam, 12));
                    if (e.Drive == _HookedDrive)
                        _UnhookQueryRemove();
                    if (DeviceRemoved != null)
                        DeviceRemoved(this, e);
                    break;
            }
        }

        /// <summary>
        /// The root of the lowest drive letter in a volume's unit mask: bit 0 is A, bit 4 is E.
        /// </summary>
        private static string _DriveFromUnitMask(int unitMask)
        {
            int letter = 0;
            while (letter < 25 && (unitMask & (1 << letter)) == 0)
                letter++;
            return (char)('A' + letter) + ":\\";
        }

        #endregion Message handling

        #region Query remove

        /// <summary>
        /// Opens the volume's root and registers the form for removal requests on that handle;
        /// a volume hooked before is released first.
        /// </summary>
        private void _HookQueryRemove(string drive)
        {
            _UnhookQueryRemove();

            _VolumeHandle = CreateFile(drive, GENERIC_READ, FILE_SHARE_READ_WRITE, IntPtr.Zero,
                OPEN_EXISTING, FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero);

            DEV_BROADCAST_HANDLE filter = new DEV_BROADCAST_HANDLE();
            filter.dbch_size = Marshal.SizeOf(filter);
            filter.dbch_devicetype = DBT_DEVTYP_HANDLE;
            filter.dbch_handle = _VolumeHandle;
            _Notification = RegisterDeviceNotification(_Form.Handle, ref filter, 0);
            _HookedDrive = drive;
        }

        private void _UnhookQueryRemove()
        {
            if (_Notification != IntPtr.Zero)
                UnregisterDeviceNotification(_Notification);
            if (_VolumeHandle != IntPtr.Zero)
                CloseHandle(_VolumeHandle);
            _Notification = IntPtr.Zero;
            _VolumeHandle = IntPtr.Zero;
            _HookedDrive = null;
        }

        #endregion Query remove

        #region Detector form

        /// <summary>
        /// The hidden window that receives the messages. Its handle is created at once and it is
        /// never shown; UsbReader leaves forms named DetectorForm open.
        /// </summary>
        private class DetectorForm : Form
        {
            private DriveDetector _Detector;

            public DetectorForm(DriveDetector detector)
            {
                _Detector = detector;
                InitializeComponent();
                CreateHandle();
            }

            /// <summary>
            /// The default handling runs first, so that a refusal set by the detector is the result.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                _Detector._WndProc(ref m);
            }

            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // DetectorForm
                // 
                this.ClientSize = new System.Drawing.Size(1, 1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Name = "DetectorForm";
                this.ShowInTaskbar = false;
                this.Text = "DetectorForm";
                this.ResumeLayout(false);
            }
        }

        #endregion Detector form
    }
}

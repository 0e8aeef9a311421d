using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;      // Namespace for xml document;


// This namespace contains all the classes that can be used to localize
// information according to the target user's system set-up

namespace EvveVan
{
    /// <summary>
    /// Summary description for UsbReader.
    /// </summary>
    public class UsbReader : System.Windows.Forms.Form
    {
        private DriveDetector _DriveDetector = null;
        private System.Windows.Forms.NotifyIcon usbNotify;
        private System.Windows.Forms.ContextMenuStrip rightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer usbTicker;
        private DashBoard _DashBoardFormInstance;
        private static object _Sync = new object();
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;

        #region Contructor

        public UsbReader()
        {
            InitializeComponent();

            //delete the test file directory and all the test files present
            EvveVanUtility.TestFileDelete(EvveVanSettings.TestFilePath);

            //Check files present in usb
            if (EvveVanSettings.SplashScreenShown == true)
            {
                // Files copied here are not checked; the dashboard is shown whenever the splash
                // screen has been shown. Because the working folder was just emptied, every
                // matching file on an attached drive counts as new at this point.
                _NewDiskCheck();

                _ShowDashBoard(true);
            }

            // Initialize DrieDetector Class
            _DriveDetector = new DriveDetector();

            #region List of Events

            //Event for whenever an removable disk inserted or any volume is added to a system
            _DriveDetector.DeviceArrived += new DriveDetectorEventHandler(OnDriveArrived);

            //Event for whenever disk/volume removed from a system
            _DriveDetector.DeviceRemoved += new DriveDetectorEventHandler(OnDriveRemoved);

            //Event called when submitted request to remove disk/volume
            _DriveDetector.QueryRemove += new DriveDetectorEventHandler(OnQueryRemove);

            // The designer already enables this timer with a 25000 ms interval, so drives are
            // polled about every 25 seconds. This catches drives that were present before the
            // detector was hooked up.
            usbTicker.Tick += new EventHandler(usbTicker_Tick);
            usbTicker.Start();
            #endregion List of Events
        }

        #endregion Constructor

        #region Implementation
        /// <summary>
        /// Event handler for usbTicker tick.
        /// Will check removable disks for new test files.
        /// </summary>
        /// <sender></sender>
        /// <e></e>
        void usbTicker_Tick(object sender, EventArgs e)
        {

            //finally some new files to read
            if (_NewDiskCheck())
                _ShowDashBoard(true);
        }
        #endregion Implementation

        #region New and malformed disk check

        /// <summary>
        /// Will readunread files present in removable disk
        /// </summary>
        /// <returns>true - if new file is found and processed
        ///             false - no new files found</returns>
        private bool _NewDiskCheck()
        {
            //This method will return true or false based on whether the file is read or not.
            bool _isNewFileRead = false;

            #region Looping through removable disks

            // Every removable disk is scanned on each call. Disks without the configured test
            // folder are skipped, so an empty result means nothing is copied and the method
            // returns false.
            foreach (string removableDisk in EvveVanUtility.GetAvailableRemovableDisks())
            {
                //check for the presence of test path
                if (!Directory.Exists(Path.Combine(removableDisk, Properties.Settings.Default.TestFileDrivePath)))
                    continue;

                //Checks Files with some specific type, obtained from the settings
                string[] testFiles = System.IO.Directory.GetFiles(
                                                Path.Combine(removableDisk, Properties.Settings.Default.TestFileDrivePath),
                                                "*." + Properties.Settings.Default.TestFileExtn);

                #region Processing test files

                if (testFiles.Length > 0)
                {
                    // File.Copy with overwrite false throws IOException if the target appears
                    // between the File.Exists check and the copy. That exception is not caught
                    // here.
                    foreach (string sFile in testFiles)
                    {
                        //Target path
                        string targetPath = EvveVanSettings.TestFilePath
                            + Path.GetFileName(sFile);

                        //Checks if files already exists or not. 
                        if (!File.Exists(targetPath))
                        {
                            //Copy only when the file doesn't exist
                            File.Copy(sFile, targetPath, false);
                            // A file counts as new only if its name is not yet in the working
                            // folder. When two drives hold files with the same name, the first
                            // drive enumerated wins and the other copy is skipped.
                            _isNewFileRead = true;
                        }
                    }
                }
                #endregion Processing test files
            }

            #endregion Looping through removable disks

            // This is true if at least one file was copied during this call, across all disks.
            return _isNewFileRead;
        }

        #endregion New and malformed disk check

        #region Utilitiy methods

        /// <summary>
        /// Closes the dashboard
        /// </summary>
        private void _CloseDashBoard()
        {
            // The first check avoids taking the lock when there is nothing to dispose. The check
            // inside the lock repeats it, because the instance may change between the two.
            if (_DashBoardFormInstance != null && !_DashBoardFormInstance.IsDisposed)
            {
                lock (_Sync)
                {
                    if (_DashBoardFormInstance != null && !_DashBoardFormInstance.IsDisposed)
                        _DashBoardFormInstance.Dispose();
                }
            }

            // This is cleared even when the form was already disposed, so _ShowDashBoard always
            // builds a fresh dashboard afterwards.
            _DashBoardFormInstance = null;
        }

        /// <summary>
        /// Shows the dashboard
        /// </summary>
        private void _ShowDashBoard(bool createNewInstance)
        {
            //We want to create a new instance?
            if (createNewInstance)
                _CloseDashBoard();

            //We are closing all the other forms (except DetectorForm, UsbReader and the dashboard kept for reuse)
            ArrayList aForms = new ArrayList(Application.OpenForms);
            for (int i = 0; i < aForms.Count; i++)
            {
                // Forms are matched by their Name property, ignoring case. Renaming either form
                // would make this loop close it.
                if (((Form)aForms[i]).Name.ToString().Equals("DetectorForm", StringComparison.OrdinalIgnoreCase)
                    || ((Form)aForms[i]).Name.ToString().Equals("UsbReader", StringComparison.OrdinalIgnoreCase)
                    || aForms[i] == _DashBoardFormInstance)
                    continue;
                ((Form)aForms[i]).Close();
            }

            // The existing dashboard is reused only when createNewInstance was false and the form
            // has not been closed.
            if (_DashBoardFormInstance == null)
            {

                _DashBoardFormInstance = new DashBoard();
                _DashBoardFormInstance.FormClosed += new FormClosedEventHandler(_DashBoardFormInstance_FormClosed);
            }

            _DashBoardFormInstance.Show();
            _DashBoardFormInstance.BringToFront();
            // This restores a minimized dashboard. Show alone would leave it minimized.
            _DashBoardFormInstance.WindowState = FormWindowState.Normal;
        }
        #endregion Utilitiy methods

        #region Form Closed events

        /// <summary>
        /// Closing the dashboard by the user disposes it and clears the field, so the next request
        /// creates a new one.
        /// </summary>
        private void _DashBoardFormInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            _CloseDashBoard();
        }

        #endregion Form Closed events

        #region Notify icon

        protected override void OnLoad(EventArgs e)
        {
            // The host form stays hidden and off the taskbar; the designer also places it at
            // -10000,-10000. Only the tray icon is meant to be seen.
            this.Visible = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ShowIcon = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            usbNotify.DoubleClick += new System.EventHandler(usbNotify_DoubleClick);
            usbNotify.MouseClick += new System.Windows.Forms.MouseEventHandler(usbNotify_MouseClick);
            base.OnLoad(e);
        }

        /// <summary>
        /// Handles the MouseClick event of the usbNotify control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void usbNotify_MouseClick(object sender, MouseEventArgs e)
        {
            // Only right clicks open the menu; left clicks are ignored here.
            if (e.Button == MouseButtons.Right)
            {
                rightClickMenu.Show();
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the usbNotify control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void usbNotify_DoubleClick(object sender, EventArgs e)
        {
            _NewDiskCheck();
            // Passing false keeps an open dashboard instead of recreating it. Other forms are
            // still closed.
            _ShowDashBoard(false);
        }

        #endregion Notify icon

        #region DriveDetector events

        private void OnDriveArrived(object sender, DriveDetectorEventArgs e)
        {
            // Setting this asks the detector to raise QueryRemove for this drive when its removal
            // is requested.
            e.HookQueryRemove = true;

            //This method will return true or false based on whether the file is read or not.
            //Сheck new files on new usb disk. 
            bool _isNewFileRead = false;

            //check for the presence of test path
            if (!Directory.Exists(Path.Combine(e.Drive, Properties.Settings.Default.TestFileDrivePath)))
                return;

            //Checks Files with some specific type, obtained from the settings
            string[] testFiles = System.IO.Directory.GetFiles(
                                            Path.Combine(e.Drive, Properties.Settings.Default.TestFileDrivePath),
                                            "*." + Properties.Settings.Default.TestFileExtn);

            #region Processing test files

            //if any files exists, processing it
            if (testFiles.Length > 0)
            {
                // This is the same copy rule as in _NewDiskCheck, but limited to the drive that
                // just arrived.
                foreach (string sFile in testFiles)
                {
                    //Target path
                    string targetPath = EvveVanSettings.TestFilePath
                        + Path.GetFileName(sFile);

                    //Checks if files already exists or not. 
                    if (!File.Exists(targetPath))
                    {
                        //Copy only when the file doesn't exist
                        File.Copy(sFile, targetPath, false);
                        // Only newly copied files trigger the dashboard. Re-inserting a drive
                        // whose files were already copied does nothing visible.
                        _isNewFileRead = true;
                    }
                }
            }
            #endregion Processing test files

            //finally some new files to read
            if (_isNewFileRead)
                _ShowDashBoard(true);
        }

        private void OnDriveRemoved(object sender, DriveDetectorEventArgs e)
        {
        }

        private void OnQueryRemove(object sender, DriveDetectorEventArgs e)
        {
        }

        #endregion DriveDetector events

        #region Controlling the application

        /// <summary>
        /// Handles the exitToolStripMenuItem event of the contextMenuStrip1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is disposed before exit, which also disposes the tray icon through
            // components so it does not linger in the tray.
            base.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// Handles the openToolStripMenuItem event of the usbNotify control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _NewDiskCheck();
            // Passing true recreates the dashboard even when no new files were copied.
            _ShowDashBoard(true);
        }
        #endregion Controlling the application

        #region Designer Section
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region Containers

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Containers
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbReader));
            this.usbNotify = new System.Windows.Forms.NotifyIcon(this.components);
            this.rightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usbTicker = new System.Windows.Forms.Timer(this.components);
            this.rightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // usbNotify
            // 
            this.usbNotify.ContextMenuStrip = this.rightClickMenu;
            this.usbNotify.Icon = ((System.Drawing.Icon)(resources.GetObject("usbNotify.Icon")));
            this.usbNotify.Text = "Renvivik ScoreIT";
            this.usbNotify.Visible = true;
            // 
            // rightClickMenu
            // 
            this.rightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.rightClickMenu.Name = "contextMenuStrip1";
            this.rightClickMenu.Size = new System.Drawing.Size(112, 48);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // usbTicker
            // 
            this.usbTicker.Enabled = true;
            this.usbTicker.Interval = 25000;
            // 
            // UsbReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 17);
            this.Location = new System.Drawing.Point(-10000, -10000);
            this.Name = "UsbReader";
            this.Text = "UsbReader";
            this.rightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion Designer Section
    }
}

/*
 * Drives laser data through a chain of stages: load points, build a GRID or TIN surface, then draw
 * images or trace elevation curves and export them. Each menu handler gathers a file name or
 * settings and calls a public method, which builds a work object around m_EventStop,
 * m_EventStopped and this form and runs it through startWorker. The worker ends by invoking
 * workerEnded on the UI thread, which clears the busy flag, shows any image and lets updateMenus
 * enable the items for whatever results now exist. Surfaces and curves are cleared before their
 * work starts and stored only if the run was not stopped.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    /// <summary>
    /// The main window. Every menu handler asks for its file or dialog and hands on to one method
    /// that takes the file name. Long work runs on one worker thread at a time, which reports
    /// through m_DelegateAddString and ends with m_DelegateThreadFinished.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Built in the constructor around AddString and ThreadFinished. Both change controls, so
        /// code on another thread has to use them through Invoke or BeginInvoke.
        /// </summary>
        public DelegateAddString m_DelegateAddString;
        public DelegateThreadFinished m_DelegateThreadFinished;

        // Thread stop event (set when thread should be stopped) and stopped event (set by the
        // thread itself when it has stopped).
        private ManualResetEvent m_EventStop = new ManualResetEvent(false);
        /// <summary>
        /// startWorker resets both events before each run, so a stop from an earlier run does not
        /// carry over. This form never waits on m_EventStopped; btnStop_Click watches m_IsBusy
        /// instead.
        /// </summary>
        private ManualResetEvent m_EventStopped = new ManualResetEvent(false);
        /// <summary>
        /// Holds only the latest thread and is never joined.
        /// </summary>
        private Thread m_WorkerThread;
        /// <summary>
        /// Written only on the UI thread: set in startWorker and cleared in workerEnded, which the
        /// worker reaches through Invoke.
        /// </summary>
        private bool m_IsBusy;

        /// <summary>
        /// Replaced by OpenLaserData. Menus count it as data only when it holds at least one point.
        /// </summary>
        internal LaserData m_LaserData;
        /// <summary>
        /// Made lazily from the current m_LaserData by getLaserGRIDTINSettings and set to null on
        /// each open, so a new file gets fresh settings.
        /// </summary>
        internal LaserGRIDTINSettings m_LaserGRIDTINSettings;
        /// <summary>
        /// At most one of m_LaserGRID and m_Delaunay is set, because CreateGRIDTIN clears both and
        /// stores only the type it built.
        /// </summary>
        internal LaserGRID m_LaserGRID;
        internal Delaunay m_Delaunay;
        /// <summary>
        /// Made once and kept for the life of the window, so image settings survive opening another
        /// file.
        /// </summary>
        internal ImageSettings m_ImageSettings = new ImageSettings();
        /// <summary>
        /// Assigned before its worker starts, so a stopped image still replaces the old one.
        /// </summary>
        internal Image m_Image;
        internal ElevationCurveSettings m_ElevationCurveSettings;
        internal ElevationCurve m_ElevationCurve;

        /// <summary>
        /// InitializeComponent must run first so the controls exist when InitializeLanguage sets
        /// their texts. With no data loaded yet, the final updateMenus leaves only items that need
        /// nothing enabled, such as opening, exiting and several settings dialogs.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            GeneralClient.InitLanguage();
            InitializeLanguage();
            m_DelegateAddString = new DelegateAddString(AddString);
            m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
            m_ElevationCurveSettings = new ElevationCurveSettings(this);
            updateMenus();
        }

        private void InitializeLanguage()
        {
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmMain", GeneralClient.UserLanguage);
            // Every top-level item is cast to ToolStripMenuItem, so each entry in menuStrip1.Items
            // must be one.
            foreach (ToolStripMenuItem menu in menuStrip1.Items)
                setMenuTexts(menu);
            btnStop.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "btnStop", GeneralClient.UserLanguage);
        }

        private void setMenuTexts(ToolStripMenuItem menu)
        {
            // The text key is the item's Name. The recursion reaches every level, for example
            // mnuImage, then mnuImageSettings, then mnuSettingsLaserPoint.
            menu.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, menu.Name, GeneralClient.UserLanguage);
            foreach (ToolStripMenuItem item in menu.DropDownItems)
                setMenuTexts(item);
        }

        /// <summary>
        /// True from the start of a worker until it has ended.
        /// </summary>
        internal bool IsBusy
        {
            get { return m_IsBusy; }
        }

        private void AddString(string s)
        {
            lstProgress.Items.Add(s);
            // Selecting the last entry scrolls the list to the newest message.
            lstProgress.SelectedIndex = lstProgress.Items.Count - 1;
        }

        private void ThreadFinished()
        {
            // The picture box auto-sizes to the bitmap, and the panel scrolls when the bitmap is
            // larger than the panel.
            if (m_Image != null)
                picImage.Image = m_Image.getBitmap;
            updateMenus();
        }

        private void workerEnded()
        {
            // The flag is cleared before ThreadFinished so the updateMenus call inside it sees the
            // window as idle.
            m_IsBusy = false;
            ThreadFinished();
        }

        /// <summary>
        /// Runs the work on the worker thread. An exception is shown with its own message. The
        /// window is idle again only when the thread's work has ended, stopped or not.
        /// </summary>
        private void startWorker(ThreadStart work)
        {
            m_EventStop.Reset();
            m_EventStopped.Reset();
            // Set before the thread starts so the updateMenus call below disables the menus and
            // enables Stop.
            m_IsBusy = true;
            m_WorkerThread = new Thread(delegate()
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    // The message box is shown from the worker thread, and the thread still goes
                    // on to workerEnded afterwards, so the window never stays busy after a
                    // failure.
                    CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                // Invoke blocks the worker until the UI thread runs workerEnded. btnStop_Click
                // pumps messages while it waits, so this call can get through.
                this.Invoke(new MethodInvoker(workerEnded));
            });
            // The column dialog of a Shapefile is shown from the worker thread.
            m_WorkerThread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive when the window closes during a
            // run.
            m_WorkerThread.IsBackground = true;
            m_WorkerThread.Start();
            updateMenus();
        }

        private void updateMenus()
        {
            bool idle = !IsBusy;
            bool hasData = m_LaserData != null && m_LaserData.LaserPoints.Count > 0;
            bool hasSurface = m_LaserGRID != null || m_Delaunay != null;
            // While busy, every top-level menu is disabled. The sub-items below still get their
            // own state, but they cannot be reached through a disabled parent.
            foreach (ToolStripMenuItem menu in menuStrip1.Items)
                menu.Enabled = idle;
            mnuFileInformation.Enabled = hasData;
            mnuSaveLaserData.Enabled = hasData;
            mnuGRIDTINSettings.Enabled = hasData;
            mnuCreateGRIDTIN.Enabled = hasData;
            mnuSaveGRIDTIN.Enabled = hasSurface;
            mnuSettingsIntensity.Enabled = hasData;
            // Object heights come only from a GRID, and only once the GRID has
            // ObjectHeightNormalFordelning. A TIN alone never enables this item.
            mnuSettingsObjectHeight.Enabled = m_LaserGRID != null && m_LaserGRID.ObjectHeightNormalFordelning != null;
            mnuCreateLaserPoint.Enabled = hasData;
            mnuCreateIntensity.Enabled = hasSurface;
            mnuCreateSlope.Enabled = hasSurface;
            mnuCreateRelief.Enabled = hasSurface;
            mnuCreateObjectHeight.Enabled = mnuSettingsObjectHeight.Enabled;
            mnuSaveImage.Enabled = m_Image != null && m_Image.getBitmap != null;
            mnuCreateCurves.Enabled = hasSurface;
            bool hasCurves = m_ElevationCurve != null && m_ElevationCurve.ElevationCurves.Count > 0;
            mnuSaveCurvesShape.Enabled = hasCurves;
            mnuSaveCurvesNewOCAD.Enabled = hasCurves;
            mnuSaveCurvesOCAD.Enabled = hasCurves;
            btnStop.Enabled = !idle;
        }

        private string askSaveFileName(string filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                // Returns null on cancel, and every caller checks for null before doing anything.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private string askOpenFileName(string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        #region Arkiv

        private void mnuOpenLaserData_Click(object sender, EventArgs e)
        {
            string fileName = askOpenFileName("Laserdata (*.las;*.txt;*.xyz;*.shp;*.itf;*.asc;*.grd)|*.las;*.txt;*.xyz;*.shp;*.itf;*.asc;*.grd");
            if (fileName != null)
                OpenLaserData(fileName);
        }

        /// <summary>
        /// Reads the file into a new LaserData. Everything made from the old data is dropped.
        /// </summary>
        public void OpenLaserData(string fileName)
        {
            // Created on the UI thread and stored at once, so that the clearing below and
            // updateMenus see the new, still empty data.
            m_LaserData = new LaserData(m_EventStop, m_EventStopped, this);
            m_LaserGRIDTINSettings = null;
            m_LaserGRID = null;
            m_Delaunay = null;
            m_Image = null;
            picImage.Image = null;
            m_ElevationCurve = null;
            // The delegate captures this local, so it reads the object created here even if
            // m_LaserData is replaced while the thread runs.
            LaserData laserData = m_LaserData;
            startWorker(delegate() { laserData.ReadInFile(fileName); });
        }

        private void mnuFileInformation_Click(object sender, EventArgs e)
        {
            // The dialog is disposed as soon as it closes.
            using (frmLaserDataFileInformation frm = new frmLaserDataFileInformation(m_LaserData))
                frm.ShowDialog(this);
        }

        private void mnuSaveLaserData_Click(object sender, EventArgs e)
        {
            SaveLaserFileSettings settings = new SaveLaserFileSettings(m_LaserData);
            settings.ShowSaveLaserFileSettingsForm();
            // The settings dialog comes before the file dialog. Cancelling it returns without
            // asking for a file name.
            if (!settings.IsOK)
                return;
            string fileName = askSaveFileName("LAS (*.las)|*.las|Text (*.txt)|*.txt|XYZ (*.xyz)|*.xyz");
            if (fileName != null)
                SaveLaserData(fileName, settings);
        }

        public void SaveLaserData(string fileName, SaveLaserFileSettings settings)
        {
            // Unlike OpenLaserData, this reads m_LaserData when the thread runs, not when the call
            // is made.
            startWorker(delegate() { m_LaserData.WriteOutFile(fileName, settings); });
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region GRID/TIN

        private LaserGRIDTINSettings getLaserGRIDTINSettings()
        {
            // Settings are bound to the data loaded when they are first made. OpenLaserData clears
            // the field so they are rebuilt for a new file.
            if (m_LaserGRIDTINSettings == null)
                m_LaserGRIDTINSettings = new LaserGRIDTINSettings(m_LaserData);
            return m_LaserGRIDTINSettings;
        }

        private void mnuGRIDTINSettings_Click(object sender, EventArgs e)
        {
            getLaserGRIDTINSettings().ShowLaserGRIDSettingsForm();
        }

        private void mnuCreateGRIDTIN_Click(object sender, EventArgs e)
        {
            CreateGRIDTIN();
        }

        /// <summary>
        /// Makes a GRID or a TIN by the settings' type. The new one replaces the old only when
        /// it was not stopped.
        /// </summary>
        public void CreateGRIDTIN()
        {
            LaserGRIDTINSettings settings = getLaserGRIDTINSettings();
            // Clearing both before the run disables every item that needs a surface, both during
            // the run and after a stop.
            m_LaserGRID = null;
            m_Delaunay = null;
            if (settings.Type == LaserGRIDTINSettings.GRID_TIN_Type.GRID)
            {
                LaserGRID laserGRID = new LaserGRID(m_EventStop, m_EventStopped, this, settings);
                startWorker(delegate()
                {
                    laserGRID.CreateGRID(m_LaserData);
                    // WaitOne with a zero timeout only checks whether the event is set. A stopped
                    // run leaves the surface null.
                    if (!m_EventStop.WaitOne(0, true))
                        m_LaserGRID = laserGRID;
                });
            }
            else
            {
                Delaunay delaunay = new Delaunay(m_EventStop, m_EventStopped, this, settings);
                startWorker(delegate()
                {
                    delaunay.CreateTIN(m_LaserData);
                    if (!m_EventStop.WaitOne(0, true))
                        m_Delaunay = delaunay;
                });
            }
        }

        private void mnuSaveGRIDTIN_Click(object sender, EventArgs e)
        {
            // The filter follows the surface type, and the GRID wins when it is set.
            string fileName = m_LaserGRID != null ? askSaveFileName("ESRI ASCII GRID (*.asc)|*.asc|ESRI ASCII GRID (*.grd)|*.grd") : askSaveFileName("TIN (*.itf)|*.itf");
            if (fileName != null)
                SaveGRIDTIN(fileName);
        }

        public void SaveGRIDTIN(string fileName)
        {
            // Both surfaces are passed, and at most one of them is non-null.
            startWorker(delegate() { m_LaserData.WriteOutFile(fileName, m_LaserGRID, m_Delaunay); });
        }

        #endregion

        #region Bild

        private void mnuSettingsLaserPoint_Click(object sender, EventArgs e)
        {
            m_ImageSettings.ShowLaserPointPropertiesForm();
        }

        private void mnuSettingsIntensity_Click(object sender, EventArgs e)
        {
            // The intensity range offered in the dialog comes from the loaded points.
            m_ImageSettings.ShowIntensityPropertiesForm(m_LaserData.IntensityMax, m_LaserData.IntensityMin);
        }

        private void mnuSettingsSlope_Click(object sender, EventArgs e)
        {
            m_ImageSettings.ShowSlopePropertiesForm();
        }

        private void mnuSettingsRelief_Click(object sender, EventArgs e)
        {
            m_ImageSettings.ShowReliefPropertiesForm();
        }

        private void mnuSettingsObjectHeight_Click(object sender, EventArgs e)
        {
            // Needs m_LaserGRID. updateMenus enables this item only when the GRID and its
            // ObjectHeightNormalFordelning are both set.
            m_ImageSettings.ShowObjectHeightPropertiesForm(m_LaserGRID.ObjectHeightMax, m_LaserGRID.ObjectHeightMin, m_LaserGRID.ObjectHeightNormalFordelning);
        }

        private void mnuCreateLaserPoint_Click(object sender, EventArgs e)
        {
            CreateImage(Image.ImageType.PointClassImage);
        }

        private void mnuCreateIntensity_Click(object sender, EventArgs e)
        {
            CreateImage(Image.ImageType.IntenseImage);
        }

        private void mnuCreateSlope_Click(object sender, EventArgs e)
        {
            CreateImage(Image.ImageType.SlopeImage);
        }

        private void mnuCreateRelief_Click(object sender, EventArgs e)
        {
            CreateImage(Image.ImageType.ReliefImage);
        }

        private void mnuCreateObjectHeight_Click(object sender, EventArgs e)
        {
            CreateImage(Image.ImageType.ObjectHeightImage);
        }

        /// <summary>
        /// The point image covers the loaded data, the others the GRID/TIN settings' box. They
        /// are made from the GRID when there is one, else from the TIN.
        /// </summary>
        public void CreateImage(Image.ImageType imageType)
        {
            GeoRef geoRef;
            // Any surface implies that m_LaserGRIDTINSettings exists, because CreateGRIDTIN
            // creates the settings and OpenLaserData clears the settings and the surfaces
            // together.
            if (imageType == Image.ImageType.PointClassImage)
                geoRef = new GeoRef(m_LaserData.XMin, m_LaserData.YMin, m_LaserData.XMax, m_LaserData.YMax);
            else
                geoRef = new GeoRef(m_LaserGRIDTINSettings.MinX, m_LaserGRIDTINSettings.MinY, m_LaserGRIDTINSettings.MaxX, m_LaserGRIDTINSettings.MaxY);
            Image image = new Image(m_EventStop, m_EventStopped, this, geoRef);
            m_Image = image;
            picImage.Image = null;
            // Surfaces are copied on the UI thread so the worker draws from the ones present when
            // the image was requested.
            LaserGRID laserGRID = m_LaserGRID;
            Delaunay delaunay = m_Delaunay;
            startWorker(delegate()
            {
                switch (imageType)
                {
                    case Image.ImageType.PointClassImage:
                        image.CreateLaserPointClassificationImage(m_ImageSettings, m_LaserData);
                        break;
                    case Image.ImageType.IntenseImage:
                        if (laserGRID != null) image.CreateIntenseImage(m_ImageSettings, laserGRID);
                        else image.CreateIntenseImage(m_ImageSettings, delaunay);
                        break;
                    case Image.ImageType.SlopeImage:
                        if (laserGRID != null) image.CreateElevationSlopeImage(m_ImageSettings, laserGRID);
                        else image.CreateElevationSlopeImage(m_ImageSettings, delaunay);
                        break;
                    case Image.ImageType.ReliefImage:
                        if (laserGRID != null) image.CreateReliefShadingImage(m_ImageSettings, laserGRID);
                        else image.CreateReliefShadingImage(m_ImageSettings, delaunay);
                        break;
                    case Image.ImageType.ObjectHeightImage:
                        // Object-height images come only from the GRID, which is why updateMenus
                        // gates this type on m_LaserGRID.
                        image.CreateObjectHeightImage(m_ImageSettings, laserGRID);
                        break;
                }
            });
        }

        private void mnuSaveImage_Click(object sender, EventArgs e)
        {
            string fileName = askSaveFileName("PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|TIFF (*.tif)|*.tif|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif");
            if (fileName != null)
                SaveImage(fileName);
        }

        public void SaveImage(string fileName)
        {
            // Runs on the UI thread rather than through startWorker, so the window waits until the
            // file is written.
            m_Image.SaveImage(fileName, true);
        }

        #endregion

        #region Höjdkurvor

        private void mnuCurveSettings_Click(object sender, EventArgs e)
        {
            m_ElevationCurveSettings.ShowSettingsForm();
        }

        private void mnuCreateCurves_Click(object sender, EventArgs e)
        {
            CreateElevationCurves();
        }

        public void CreateElevationCurves()
        {
            ElevationCurve elevationCurve = new ElevationCurve(m_EventStop, m_EventStopped, this, m_ElevationCurveSettings);
            // Cleared before the run, and stored below only when the run was not stopped, matching
            // CreateGRIDTIN.
            m_ElevationCurve = null;
            LaserGRID laserGRID = m_LaserGRID;
            Delaunay delaunay = m_Delaunay;
            startWorker(delegate()
            {
                // The GRID is preferred, with the TIN used only when no GRID exists.
                if (laserGRID != null) elevationCurve.CreateElevationCurves(laserGRID);
                else elevationCurve.CreateElevationCurves(delaunay);
                if (!m_EventStop.WaitOne(0, true))
                    m_ElevationCurve = elevationCurve;
            });
        }

        private void mnuSaveCurvesShape_Click(object sender, EventArgs e)
        {
            string fileName = askSaveFileName("Shape (*.shp)|*.shp");
            if (fileName != null)
                SaveElevationCurvesShape(fileName);
        }

        public void SaveElevationCurvesShape(string fileName)
        {
            ShapeFile shapeFile = new ShapeFile(m_EventStop, m_EventStopped, this);
            // Runs on the STA worker thread because this write can show the Shapefile column
            // dialog.
            startWorker(delegate() { shapeFile.Write(fileName, m_ElevationCurve.ElevationCurves); });
        }

        private void mnuSaveCurvesNewOCAD_Click(object sender, EventArgs e)
        {
            string fileName = askSaveFileName("OCAD (*.ocd)|*.ocd");
            if (fileName != null)
                SaveElevationCurvesNewOCAD(fileName);
        }

        /// <summary>
        /// Reads the version 6 template, asks for the symbol codes and writes the curves into a
        /// copy of the template.
        /// </summary>
        public void SaveElevationCurvesNewOCAD(string fileName)
        {
            OCADfile ocadFile = new OCADfile(m_EventStop, m_EventStopped, this);
            // The template file is read on the UI thread before any dialog appears. Its path is
            // built from GeneralClient.TargetDir and the OCADfile constants.
            ocadFile.Read(Path.Combine(GeneralClient.TargetDir, OCADfile.OCAD_DIR_PATH + OCADfile.OCAD_FILE_NAME));
            // The curve equidistance is passed from the curve settings into the symbol dialog.
            OCADElevationSettings settings = new OCADElevationSettings(ocadFile, m_ElevationCurveSettings.LaserDataEquidistance);
            settings.ShowSettingsForm();
            // Writing starts only when the dialog is confirmed. Otherwise the template read above
            // is simply dropped.
            if (settings.IsOK)
                startWorker(delegate() { ocadFile.WriteCurves678(fileName, m_ElevationCurve, settings); });
        }

        private void mnuSaveCurvesOCAD_Click(object sender, EventArgs e)
        {
            string fileName = askOpenFileName("OCAD (*.ocd)|*.ocd");
            if (fileName != null)
                SaveElevationCurvesOCAD(fileName);
        }

        /// <summary>
        /// Reads the chosen OCAD file, asks for the symbol codes and writes the curves into it.
        /// </summary>
        public void SaveElevationCurvesOCAD(string fileName)
        {
            OCADfile ocadFile = new OCADfile(m_EventStop, m_EventStopped, this);
            ocadFile.Read(fileName);
            OCADElevationSettings settings = new OCADElevationSettings(ocadFile, m_ElevationCurveSettings.LaserDataEquidistance);
            settings.ShowSettingsForm();
            if (settings.IsOK)
                startWorker(delegate() { ocadFile.WriteLaserElevationCurves910(settings, m_ElevationCurve.ElevationCurves); });
        }

        #endregion

        /// <summary>
        /// Asks the worker to stop and waits until it has, then drops what it was making.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stays set until the next startWorker resets it, so the WaitOne checks in the workers
            // see the stop and skip storing their result.
            m_EventStop.Set();
            // m_IsBusy is cleared only by workerEnded, which the worker reaches through Invoke.
            // DoEvents lets that call run on this thread; a plain wait here would never end.
            while (m_IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Added only after the worker has ended, so this message follows every progress
            // message from the run.
            AddString(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "Stopped", GeneralClient.UserLanguage));
        }
    }
}

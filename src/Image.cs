/*
 * Renders a georeferenced raster from laser-scan data on a worker thread and saves it with an
 * optional world file. Each Create method records the image type and pixel size, sizes a new
 * Bitmap from the GeoRef extent, and then fills it. The point class image is filled point by
 * point; the other images are filled pixel by pixel by sampling a GRID or a Delaunay TIN. Progress
 * text and the finished call go to the main form through Invoke. A stop event is polled after
 * every point or pixel; on stop the bitmap is discarded and the stopped event is set. SaveImage
 * and CreateAndSaveGeoFile then write the last bitmap, using the pixel size and extent stored by
 * the last Create call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;

namespace LaserScanning
{
    public class Image
    {
        /// <summary>
        /// Scratch record for one pixel. A new value is made per pixel, so any field a method does
        /// not set keeps its default of zero or an empty colour. Each method reads only the fields
        /// it needs, such as intensity, slope or height, and turns them into greyvalue or color.
        /// </summary>
        public struct BitmapPixel     //=the intensity, zero has black color, 255 white
        {
            public double x;
            public double y;
            public double height;
            public int intensity;
            public int reflection;
            public double slope;            //= slope between 0 and 90
            public int greyvalue;
            public Color color;
        }

        /// <summary>
        /// Set at the start of each Create method and read through Type; it is written even when
        /// the run later stops or fails.
        /// </summary>
        public enum ImageType
        {
            PointClassImage=0,
            IntenseImage=1,
            SlopeImage=2,
            ReliefImage=3,
            ObjectHeightImage=4
        }

        private ManualResetEvent m_EventStop;		// Thread stop event (set when thread should be stopped).
        private ManualResetEvent m_EventStopped;	// Thread stopped event (set by thread itself when it has stopped).
        private frmMain m_form;                     // Pointer to main form - the window that the thread will communicate with.
        private LaserData m_LaserData=null;
        private Delaunay m_Delaunay = null;
        private Bitmap m_Bitmap = null;
        private List<BitmapPixel> m_BitmapPixelList = null;
        /// <summary>
        /// Supplies the extent that sizes the bitmap and the conversions between world coordinates
        /// and pixel positions. It is shared by every Create method and by the world file writer.
        /// </summary>
        private GeoRef m_GeoRef;

        //image types
        ImageType m_ImageType;
        /// <summary>
        /// Ground size of one pixel in world units, taken from the settings of the last Create
        /// call. CreateAndSaveGeoFile writes this value, so a world file matches only the image
        /// made most recently.
        /// </summary>
        float m_PixelSize;
        int m_WidthInPixels;           //image width in pixels
        int m_HeightInPixels;          //image height in pixels

        /// <summary>
        /// Both events belong to the caller: this class only polls eventStop and only sets
        /// eventStopped. The form receives progress text and the finished call through its
        /// delegates.
        /// </summary>
        public Image(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form, GeoRef geoRef)
        {
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
            m_GeoRef = geoRef;
        }

        /// <summary>
        /// Null before any Create call and after a run that was stopped. After an exception it
        /// holds the partly drawn bitmap.
        /// </summary>
        public Bitmap getBitmap
        {
            get
            {
                return m_Bitmap;
            }
        }

        public GeoRef getGeoRef
        {
            get
            {
                return m_GeoRef;
            }
        }

        public float PixelSize
        {
            get
            {
                return m_PixelSize;
            }
        }

        public int WidthInPixels
        {
            get
            {
                return m_WidthInPixels;
            }
        }

        public int HeightInPixels
        {
            get
            {
                return m_HeightInPixels;
            }
        }

        public ImageType Type
        {
            get
            {
                return m_ImageType;
            }
        }

        /// <summary>
        /// Unlike the other images, this one walks the laser points, not the pixels. Each point
        /// colours the single pixel it falls in, so pixels without a point keep the bitmap's
        /// initial value. A later point in the same pixel overwrites an earlier one.
        /// </summary>
        public void CreateLaserPointClassificationImage(ImageSettings imageSettings, LaserData laserData)
        {
            m_ImageType = ImageType.PointClassImage;
            m_PixelSize = imageSettings.m_LaserPointPixelSize;
            // Must run before the Bitmap is created, since it sets the width and height from the
            // GeoRef extent and the m_PixelSize set just above.
            CalcImageWidthAndHeightInPixels(m_PixelSize);
            m_Bitmap = new Bitmap(m_WidthInPixels, m_HeightInPixels);

            int numberOfPoints = laserData.LaserPoints.Count;
            int pointCounter = 0;
            int percentCompleted;
            string str;

            int pixelX=0;
            int pixelY=0;
            Color currentColor;

            try
            {
                // Progress here counts points in the order of laserData.LaserPoints, not pixels.
                foreach (LaserPoint laserPoint in laserData.LaserPoints)
                {
                    // Converts the point's world X and Y into pixel indexes. SetPixel throws if
                    // the result lies outside the bitmap, and the catch below then ends the whole
                    // run.
                    m_GeoRef.GetMapPixel(ref pixelX, ref pixelY, laserPoint.X, laserPoint.Y, imageSettings.m_LaserPointPixelSize);
                    // The point's class number picks its colour from the settings; a class with no
                    // entry raises an exception that is handled by the same catch.
                    currentColor = imageSettings.m_LaserPointColors[laserPoint.ClassificationPointClass];
                    m_Bitmap.SetPixel(pixelX, pixelY, currentColor);

                    pointCounter++;
                    if (pointCounter % 10000 == 0)  //check every 10 000 points (more or less each percent)
                    {
                        // 100 is multiplied in before the division so integer division does not
                        // give 0. The product is a long, so it does not overflow.
                        percentCompleted = (int)((100L * pointCounter) / numberOfPoints);
                        // The localized progress text is fetched anew on each report and the
                        // percentage is appended; for example, 50000 of 1000000 points appends 5%.
                        str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "CreateImagePixels", GeneralClient.UserLanguage) + percentCompleted.ToString() + "%";
                        // Invoke hands the string to the form's delegate so the form updates its
                        // display.
                        m_form.Invoke(m_form.m_DelegateAddString, str);
                        //make delay so other threads will use more CPU
                        Thread.Sleep(1);
                    }

                    // A zero timeout only polls the stop event. On stop the bitmap is freed and
                    // the finished message is skipped, so the caller must rely on m_EventStopped.
                    if (m_EventStop.WaitOne(0, true))   //is user stopping the process ?
                    {
                        m_Bitmap.Dispose();
                        m_Bitmap = null;          //remove the created bitmap
                        m_EventStopped.Set();   //Indicate that the thread has been stopped.
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // An error is shown and the method returns without the ready text, the finished
                // call or the stopped event. The caller gets no completion signal, and m_Bitmap
                // keeps the partly drawn image.
                CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            finally { }

            // The ready text and the finished call are sent only when no exception was shown.
            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "LaserPoint_Ready", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, str);
            m_form.Invoke(m_form.m_DelegateThreadFinished);      //call the main Thread-Finished-method
        }

        // Public methods used to calculate the image types:
        // Intense
        public void CreateIntenseImage(ImageSettings imageSettings, LaserGRID laserGRID)
        {
            // The GRID and TIN overloads both lead into the private version below, passing null
            // for the source that is not used.
            CreateIntenseImage(imageSettings, null, laserGRID);
        }
        public void CreateIntenseImage(ImageSettings imageSettings, Delaunay delaunay)
        {
            CreateIntenseImage(imageSettings, delaunay, null);
        }

        // Base function for creat intense image 
        private void CreateIntenseImage(ImageSettings imageSettings, Delaunay delaunay, LaserGRID laserGRID)
        {
            // Samples each pixel's world position from the GRID, or from the TIN if there is no
            // GRID, and maps the intensity to grey through the quadratic from the settings. Pixels
            // are visited column by column, with x outer and y inner.
            m_ImageType = ImageType.IntenseImage;

            double p1 = imageSettings.m_IntensityQuadricCofficient; //this is a,b and c in the quadratic equation...
            double p2 = imageSettings.m_IntensityLinearCofficient;
            double p3 = imageSettings.m_IntensityConstantTerm;
            double quadricResult = 0;

            m_PixelSize = imageSettings.m_IntensityPixelSize;
            CalcImageWidthAndHeightInPixels(m_PixelSize);
            m_Bitmap = new Bitmap(m_WidthInPixels, m_HeightInPixels);

            // Total used for the percentage; the counter below runs over all pixels in the same
            // column-major order.
            int numberOfPixels = m_WidthInPixels * m_HeightInPixels;
            int pixelCounter = 0;
            int percentCompleted;
            string str;

            //draw bitmap
            try
            {
                for (int x = 0; x < m_Bitmap.Width; x++)
                {
                    for (int y = 0; y < m_Bitmap.Height; y++)
                    {
                        pixelCounter++;
                        if (pixelCounter % 10000 == 0)  //check every 10 000 point (more or less each percent)
                        {
                            percentCompleted = (int)((100L * pixelCounter) / numberOfPixels);
                            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "CreateImagePixels", GeneralClient.UserLanguage) + percentCompleted.ToString() + "%";
                            m_form.Invoke(m_form.m_DelegateAddString, str);
                            //make delay so other threads will use more CPU
                            Thread.Sleep(1);
                        }

                        BitmapPixel currentPixel = new BitmapPixel();
                        // Writes the world position of pixel (x, y) into the struct's x and y,
                        // using the same pixel size the bitmap was sized with.
                        m_GeoRef.GetWorldCoordinate(ref currentPixel.x, ref currentPixel.y, x, y, imageSettings.m_IntensityPixelSize);

                        // When both sources are given the GRID wins; the public overloads pass
                        // null for the other one.
                        if (laserGRID != null)
                        {
                            currentPixel.intensity = laserGRID.GetIntensityValue(currentPixel.x, currentPixel.y, imageSettings.m_IntensityNoDataValue);
                        }
                        else if (delaunay != null)
                        {
                            // A pixel outside every triangle gets intensity 0, which then goes
                            // through the same quadratic as real values.
                            Triangle triangle = delaunay.GetTriangle(currentPixel.x, currentPixel.y);
                            if (triangle != null)
                                currentPixel.intensity = triangle.GetIntensityValue(delaunay.m_Points, currentPixel.x, currentPixel.y);
                            else
                                currentPixel.intensity = 0;
                        }
                        else
                        {
                            // Reached on the first pixel when neither source is set. The method
                            // returns without signalling the form or the stopped event, leaving
                            // the new blank bitmap in m_Bitmap.
                            CommonFunctions.ShowMessageBox_Error("GRID or TIN is missing.", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                            return;
                        }

                        // p1, p2 and p3 from the settings map the raw intensity to a grey level.
                        // The cast truncates the result toward zero, so 127.9 becomes 127.
                        CommonFunctions.QuadricEquation(p1, p2, p3, currentPixel.intensity, ref quadricResult);
                        currentPixel.greyvalue = (int)(quadricResult);
                        // Values outside 0..255 are not clamped but turned black: a result of 300
                        // or of -4 both give grey 0, so over-bright areas show as black.
                        if (currentPixel.greyvalue < 0 || currentPixel.greyvalue > 255)
                            currentPixel.greyvalue = 0;

                        Color color = Color.FromArgb(currentPixel.greyvalue, currentPixel.greyvalue, currentPixel.greyvalue);
                        m_Bitmap.SetPixel(x, y, color);

                        // Polled after every pixel, so after a stop is requested at most the
                        // current pixel is drawn before the bitmap is disposed.
                        if (m_EventStop.WaitOne(0, true))   //is user stopping the process ?
                        {
                            m_Bitmap.Dispose();
                            m_Bitmap = null;          //remove the created bitmap
                            m_EventStopped.Set();   //Indicate that the thread has been stopped.
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // As in the other Create methods, an exception ends the run without the finished
                // call or the stopped event.
                CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            finally { }
            // The ready text and the finished call are sent only after every pixel has been drawn.
            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "Intensity_Ready", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, str);
            m_form.Invoke(m_form.m_DelegateThreadFinished);      //call the main Thread-Finished-method
        }

        //Slope
         public void CreateElevationSlopeImage(ImageSettings imageSettings, Delaunay delaunay)
        {
            CreateElevationSlopeImage(imageSettings, delaunay, null);
        }
        public void CreateElevationSlopeImage(ImageSettings imageSettings, LaserGRID laserGRID)
        {
            CreateElevationSlopeImage(imageSettings, null, laserGRID);
        }
        /// <summary>
        /// Uses the same pixel walk as the intensity image but samples a slope value. Unlike it, a
        /// call with neither source skips the sampling, and every pixel then uses slope 0.
        /// </summary>
        private void CreateElevationSlopeImage(ImageSettings imageSettings, Delaunay delaunay, LaserGRID laserGRID)
        {
            m_ImageType = ImageType.SlopeImage;

            double p1 = imageSettings.m_SlopeQuadricCofficient; //this is a,b and c i quadratic equation...
            double p2 = imageSettings.m_SlopeLinearCofficient;
            double p3 = imageSettings.m_SlopeConstantTerm;
            double quadricResult = 0;

            m_PixelSize = imageSettings.m_SlopePixelSize;
            CalcImageWidthAndHeightInPixels(m_PixelSize);
            m_Bitmap = new Bitmap(m_WidthInPixels, m_HeightInPixels);

            int numberOfPixels = m_WidthInPixels * m_HeightInPixels;
            int pixelCounter = 0;
            int percentCompleted;
            string str;
            try
            {
                for (int x = 0; x < m_Bitmap.Width; x++)
                {
                    for (int y = 0; y < m_Bitmap.Height; y++)
                    {
                        pixelCounter++;
                        if (pixelCounter % 10000 == 0)  //check every 10 000 point
                        {
                            percentCompleted = (int)((100L * pixelCounter) / numberOfPixels);
                            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "CreateImagePixels", GeneralClient.UserLanguage) + percentCompleted.ToString() + "%";
                            m_form.Invoke(m_form.m_DelegateAddString, str);
                            //make delay so other threads will use more CPU
                            Thread.Sleep(1);
                        }

                        BitmapPixel currentPixel = new BitmapPixel();
                        m_GeoRef.GetWorldCoordinate(ref currentPixel.x, ref currentPixel.y, x, y, imageSettings.m_SlopePixelSize);
                        if (laserGRID != null)
                        {
                            currentPixel.slope = laserGRID.GetSlopeValue(currentPixel.x, currentPixel.y);
                        }
                        else if (delaunay != null)
                        {
                            Triangle triangle = delaunay.GetTriangle(currentPixel.x, currentPixel.y);
                            // Outside the TIN the slope is 0, so those pixels get whatever grey
                            // level the quadratic gives for 0 degrees.
                            if (triangle != null)
                                currentPixel.slope = triangle.GetSlopeValue(delaunay.m_Points);
                            else
                                currentPixel.slope = 0.0;
                        }

                        // The slope is multiplied by 180/π before the quadratic, so the
                        // coefficients act on degrees; a slope of 0.5 becomes about 28.65.
                        CommonFunctions.QuadricEquation(p1, p2, p3, currentPixel.slope * 180 / Math.PI, ref quadricResult);
                       
                        currentPixel.greyvalue = (int)(quadricResult);
                        // Out-of-range grey levels become 0 (black) rather than being clamped.
                        if (currentPixel.greyvalue < 0 || currentPixel.greyvalue > 255)
                            currentPixel.greyvalue = 0;

                        Color color = Color.FromArgb(currentPixel.greyvalue, currentPixel.greyvalue, currentPixel.greyvalue);
                        m_Bitmap.SetPixel(x, y, color);

                        if (m_EventStop.WaitOne(0, true))   //is user stopping the process ?
                        {
                            m_Bitmap.Dispose();
                            m_Bitmap = null;          //remove the created bitmap
                            m_EventStopped.Set();   //Indicate that the thread has been stopped.
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            finally { }
            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "Slope_Ready", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, str);
            m_form.Invoke(m_form.m_DelegateThreadFinished);      //call the main Thread-Finished-method
        }

        // Relief Shade
        public void CreateReliefShadingImage(ImageSettings imageSettings, Delaunay delaunay)
        {
            CreateReliefShadingImage(imageSettings, delaunay, null);
        }
        public void CreateReliefShadingImage(ImageSettings imageSettings, LaserGRID laserGRID)
        {
            CreateReliefShadingImage(imageSettings, null, laserGRID);
        }

        /// <summary>
        /// Shades each pixel by the angle between the surface normal and a fixed light vector built
        /// from the settings' direction phi and angle theta, both in degrees. The angle is scaled
        /// linearly, so 0 degrees is black and 180 degrees is white.
        /// </summary>
        private void CreateReliefShadingImage(ImageSettings imageSettings, Delaunay delaunay, LaserGRID laserGRID)
        {
            m_ImageType = ImageType.ReliefImage;
            double phi = imageSettings.m_ReliefLightDirection;
            double theta = imageSettings.m_ReliefLightAngle;
            double d;
            double e;

            double angle = 0;

            m_PixelSize = imageSettings.m_ReliefPixelSize;
            CalcImageWidthAndHeightInPixels(m_PixelSize);
            m_Bitmap = new Bitmap(m_WidthInPixels, m_HeightInPixels);
           

            // d is 255/180 grey levels per degree and e works out to 0, so grey equals the angle
            // in degrees times 255/180; for example, 90 degrees gives 127.
            d = 255.0 / 180;
            e = 255 - d * 180;

            int numberOfPixels = m_WidthInPixels * m_HeightInPixels;
            int pixelCounter = 0;
            int percentCompleted;
            string str;

            double[] vec = new double[3];
            // Light vector. The horizontal part (sin φ, cos φ) points along the light direction,
            // so φ = 90 gives x = 1 and y = 0. The square root is always 1, so z is −tan θ; θ = 45
            // gives z = −1, which tilts the vector downward.
            double[] sun = new double[3]{Math.Sin(phi * Math.PI / 180), Math.Cos(phi * Math.PI / 180), -Math.Tan(theta * Math.PI / 180) * Math.Sqrt(Math.Sin(phi * Math.PI / 180) * Math.Sin
                (phi * Math.PI / 180) + Math.Cos(phi * Math.PI / 180) * Math.Cos(phi * Math.PI / 180))};

            try
            {
                for (int x = 0; x < m_Bitmap.Width; x++)
                {
                    for (int y = 0; y < m_Bitmap.Height; y++)
                    {
                        pixelCounter++;
                        if (pixelCounter % 10000 == 0)  //check every 10 000 point
                        {
                            percentCompleted = (int)((100L * pixelCounter) / numberOfPixels);
                            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "CreateImagePixels", GeneralClient.UserLanguage) + percentCompleted.ToString() + "%";
                            m_form.Invoke(m_form.m_DelegateAddString, str);
                            //make delay so other threads will use more CPU
                            Thread.Sleep(1);
                        }

                        BitmapPixel currentPixel = new BitmapPixel();
                        m_GeoRef.GetWorldCoordinate(ref currentPixel.x, ref currentPixel.y, x, y, imageSettings.m_ReliefPixelSize);

                        if (laserGRID != null)
                        {
                            // The returned normal replaces the array made above. Angle writes the
                            // angle between the normal and the light vector into angle, which is
                            // then read as radians.
                            vec = laserGRID.GetGRIDNormal(currentPixel.x, currentPixel.y);
                            CommonFunctions.Angle(vec, sun, ref angle);
                        }
                        else if (delaunay != null)
                        {
                            Triangle triangle = delaunay.GetTriangle(currentPixel.x, currentPixel.y);
                            if (triangle != null)
                            {
                                vec = triangle.CalculateTriangleNormal(delaunay.m_Points);
                                CommonFunctions.Angle(vec, sun, ref angle);
                            }
                            else
                            {
                                // Pixels outside the TIN get angle 0 and so grey 0. With neither
                                // source, angle is never changed and stays 0 for every pixel.
                                angle = 0;
                            }
                        }                       
                        // Converts the radian angle to degrees and then to grey; a value outside
                        // 0..255 becomes black.
                        currentPixel.greyvalue = (int)(d * angle*180/Math.PI + e);
                        if (currentPixel.greyvalue < 0 || currentPixel.greyvalue > 255)
                            currentPixel.greyvalue = 0;

                        Color color = Color.FromArgb(currentPixel.greyvalue, currentPixel.greyvalue, currentPixel.greyvalue);
                        m_Bitmap.SetPixel(x, y, color);

                        if (m_EventStop.WaitOne(0, true))   //is user stopping the process ?
                        {
                            m_Bitmap.Dispose();
                            m_Bitmap = null;          //remove the created bitmap
                            m_EventStopped.Set();   //Indicate that the thread has been stopped.
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowMessageBox_Error(ex.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            finally { }
            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "ReliefShading_Ready", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, str);
            m_form.Invoke(m_form.m_DelegateThreadFinished);      //call the main Thread-Finished-method
        }

        // Building Height
        public void CreateObjectHeightImage(ImageSettings imageSettings, Delaunay delaunay)
        {
            CreateObjectHeightImage(imageSettings, delaunay, null);
        }
        public void CreateObjectHeightImage(ImageSettings imageSettings, LaserGRID laserGRID)
        {
            CreateObjectHeightImage(imageSettings, null, laserGRID);
        }
        /// <summary>
        /// Builds a map of object height above ground from the GRID. It is coloured either through
        /// the quadratic (Linear) or through a colour table indexed by the rounded-up height
        /// (Interval).
        /// </summary>
        private void CreateObjectHeightImage(ImageSettings imageSettings, Delaunay delaunay, LaserGRID laserGRID)
        {
            m_ImageType = ImageType.ObjectHeightImage;
            int buildingHeight = 0;
            double p1 = imageSettings.m_ObjectHeightQuadricCofficient;
            double p2 = imageSettings.m_ObjectHeightLinearCofficient;
            double p3 = imageSettings.m_ObjectHeightConstantTerm;
            double quadricResult = 0;

            m_PixelSize = imageSettings.m_ObjectHeightPixelSize;
            CalcImageWidthAndHeightInPixels(m_PixelSize);
            m_Bitmap = new Bitmap(m_WidthInPixels, m_HeightInPixels);

            int numberOfPixels = m_WidthInPixels * m_HeightInPixels;
            int pixelCounter = 0;
            int percentCompleted;
            string str;

            try
            {
                for (int x = 0; x < m_Bitmap.Width; x++)
                {
                    for (int y = 0; y < m_Bitmap.Height; y++)
                    {
                        pixelCounter++;
                        if (pixelCounter % 10000 == 0)  //check every 10 000 point
                        {
                            percentCompleted = (int)((100L * pixelCounter) / numberOfPixels);
                            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "CreateImagePixels", GeneralClient.UserLanguage) + percentCompleted.ToString() + "%";
                            m_form.Invoke(m_form.m_DelegateAddString, str);
                            //make delay so other threads will use more CPU
                            Thread.Sleep(1);
                        }

                        BitmapPixel currentPixel = new BitmapPixel();
                        m_GeoRef.GetWorldCoordinate(ref currentPixel.x, ref currentPixel.y, x, y, imageSettings.m_ObjectHeightPixelSize);
                        if (laserGRID != null)
                        {
                            // Height above ground is the surface height minus the base ground
                            // height at the same position. buildingHeight rounds it up, so 3.2
                            // gives 4 and -0.5 gives 0.
                            currentPixel.height = laserGRID.GetHeightValue(currentPixel.x, currentPixel.y) - laserGRID.GetBaseGroundHeightValue(currentPixel.x, currentPixel.y);                   
                            buildingHeight = (int)Math.Ceiling(currentPixel.height);
                        }
                        else if (delaunay != null)
                        {
                        }
                        else
                        {
                            CommonFunctions.ShowMessageBox_Error("GRID or TIN data is missing", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                            return;
                        }
                        
                        // The setting type chooses the colouring; for any other type the pixel
                        // keeps the struct's default colour.
                        if (imageSettings.m_ObjectHeightSettingType == frmObjectHeightImageSettings.ObjectHeightSettingType.Linear)
                        {
                            CommonFunctions.QuadricEquation(p1, p2, p3, currentPixel.height, ref quadricResult);
                            // Unlike the other images, an out-of-range result is replaced by the
                            // configured no-data grey value, not by 0.
                            if (quadricResult < 0 || quadricResult > 255)
                                currentPixel.greyvalue = imageSettings.m_ObjectHeightNoDataValue;
                            else
                                currentPixel.greyvalue = (int)(quadricResult);
                            currentPixel.color = Color.FromArgb(currentPixel.greyvalue, currentPixel.greyvalue, currentPixel.greyvalue);
                        }
                        else if (imageSettings.m_ObjectHeightSettingType == frmObjectHeightImageSettings.ObjectHeightSettingType.Interval)
                        {
                            // Heights at or below zero or within the ground tolerance count as
                            // ground, index 0. For example, with tolerance 0.5 a height of 0.3 is
                            // ground even though it rounds up to 1.
                            if (currentPixel.height <= 0 || currentPixel.height <= imageSettings.m_ObjectHeightGroundTolerance)
                                buildingHeight = 0;
                            // buildingHeight indexes the colour table directly. A height beyond
                            // the table's bounds, such as 40 with a table of 0..30, gets the
                            // no-data colour instead of throwing.
                            if (buildingHeight > imageSettings.m_ObjectHeightColorInterval.GetUpperBound(0) || buildingHeight < imageSettings.m_ObjectHeightColorInterval.GetLowerBound(0))
                                currentPixel.color = imageSettings.m_ObjectHeightNoDataColor;
                            else
                                currentPixel.color = imageSettings.m_ObjectHeightColorInterval[buildingHeight];
                            // A set ground colour overrides the table entry for index 0;
                            // Color.Empty here means no ground colour was chosen.
                            if (imageSettings.m_ObjectHeightGroundColor != Color.Empty && buildingHeight == 0)
                                currentPixel.color = imageSettings.m_ObjectHeightGroundColor;
                        }

                        // Every mode draws from color, which is why the Linear branch also stores
                        // its grey level as a colour.
                        m_Bitmap.SetPixel(x, y, currentPixel.color);
                        
                        if (m_EventStop.WaitOne(0, true))   //is user stopping the process ?
                        {
                            m_Bitmap.Dispose();
                            m_Bitmap = null;          //remove the created bitmap
                            m_EventStopped.Set();   //Indicate that the thread has been stopped.
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            finally { }
            str = GeneralClient.GetLedText(GeneralClient.Application, "Image", "ObjectHeight_Ready", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, str);
            m_form.Invoke(m_form.m_DelegateThreadFinished);      //call the main Thread-Finished-method
        }
     
        // Public methods for image import and export
        public bool SaveImage(string fileName, bool saveGeorefFile)
        {
            // There is nothing to save before a Create call or after a stopped run, so the error
            // box is shown and false is returned.
            if (m_Bitmap == null)
            {
                CommonFunctions.ShowMessageBox_Error("Image is missing", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
            //Check the extension
            FileInfo fileInfo = new FileInfo(fileName);
            // The extension is matched in lower case, so ".JPG" is saved as JPEG too.
            string fileExtension = fileInfo.Extension.ToLowerInvariant();

            //Save the image
            try
            {
                // Only these five extensions are accepted; any other, including .jpeg or .tiff,
                // falls to the wrong-format branch.
                if (fileExtension == ".bmp")
                    m_Bitmap.Save(fileName, ImageFormat.Bmp);
                else if (fileExtension == ".jpg")
                {
                    m_Bitmap.Save(fileName, ImageFormat.Jpeg);
                }
                else if (fileExtension == ".gif")
                    m_Bitmap.Save(fileName, ImageFormat.Gif);
                else if (fileExtension == ".png")
                    m_Bitmap.Save(fileName, ImageFormat.Png);
                else if (fileExtension == ".tif")
                {
                    // TIFF is written through an explicit encoder so that compression can be
                    // switched off.
                    ImageCodecInfo myImageCodecInfo;
                    System.Drawing.Imaging.Encoder myEncoder;
                    EncoderParameter myEncoderParameter;
                    EncoderParameters myEncoderParameters;

                    // Get an ImageCodecInfo object that represents the TIFF codec.
                    myImageCodecInfo = getEncoderInfo("image/tiff");

                    // Create an Encoder object based on the GUID for the Compression
                    // parameter category.
                    myEncoder = System.Drawing.Imaging.Encoder.Compression;

                    // Create an EncoderParameters object.
                    // An EncoderParameters object has an array of EncoderParameter
                    // objects. In this case, there is only one
                    // EncoderParameter object in the array.
                    myEncoderParameters = new EncoderParameters(1);

                    // Save the bitmap as a TIFF file without compression.
                    myEncoderParameter = new EncoderParameter(myEncoder, (long)EncoderValue.CompressionNone);
                    myEncoderParameters.Param[0] = myEncoderParameter;
                    // Saves with the TIFF codec found by MIME type and the single no-compression
                    // parameter.
                    m_Bitmap.Save(fileName, myImageCodecInfo, myEncoderParameters);
                }
                else
                {
                    CommonFunctions.ShowMessageBox_Error("Wrong image format", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    return false;
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
            finally { }

            //Save GeoRef if needed
            if (saveGeorefFile)
            {
                // Errors while writing the world file are shown but do not change the result: the
                // image is already saved, so the method still returns true.
                try
                {
                    // Only the extension is changed, not a folder name that contains ".png".
                    if (fileExtension == ".bmp")
                        CreateAndSaveGeoFile(Path.ChangeExtension(fileName, ".bpw"));
                    // Each image extension maps to its own world file extension; for example,
                    // map.jpg gets map.jgw.
                    if (fileExtension == ".jpg")
                        CreateAndSaveGeoFile(Path.ChangeExtension(fileName, ".jgw"));
                    if (fileExtension == ".gif")
                        CreateAndSaveGeoFile(Path.ChangeExtension(fileName, ".gfw"));
                    if (fileExtension == ".png")
                        CreateAndSaveGeoFile(Path.ChangeExtension(fileName, ".pgw"));
                    if (fileExtension == ".tif")
                        CreateAndSaveGeoFile(Path.ChangeExtension(fileName, ".tfw"));
                }
                catch (Exception e)
                {
                    CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                finally { } //Just don't let any errors happen
            }
            // True means the image was saved; it says nothing about the world file.
            return true;
        }

        //Utility method used when saving as TIF...
        private ImageCodecInfo getEncoderInfo(string mimeType)
        {

            // Get image codecs for all image formats.
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

            // Find the correct image codec
            for (int i = 0; i < codecs.Length; i++)
                if (codecs[i].MimeType == mimeType)
                    return codecs[i];
            // Null when no installed encoder has the MIME type.
            return null;
        }

        /// <summary>
        /// Divides the GeoRef extent by the pixel size and rounds to the nearest whole pixel. For
        /// example, a 1000-unit-wide extent with pixel size 0.3 gives 3333 columns. Math.Round
        /// rounds halves to even, so 2.5 gives 2.
        /// </summary>
        private void CalcImageWidthAndHeightInPixels(float pixelSize)   //calculate number of pixels in the image
        {
            m_WidthInPixels = (int)Math.Round(m_GeoRef.getXWIDTH / pixelSize);
            m_HeightInPixels = (int)Math.Round(m_GeoRef.getYHEIGHT / pixelSize);           
        }

        /// <summary>
        /// Writes the six-line world file: pixel width, the two rotation terms, the negative pixel
        /// height, then the world X and Y of the centre of the upper-left pixel. It uses
        /// m_PixelSize and m_GeoRef as left by the last Create call.
        /// </summary>
        public void CreateAndSaveGeoFile(string fullPathName)
        {
            CultureInfo culture = new CultureInfo("en-US");
            // Numbers are formatted with four decimals in the current culture, then any comma is
            // replaced by a dot so the file reads the same everywhere; for example, 0,5000 becomes
            // 0.5000.
            string pixelSize = string.Format("{0:0.0000}", Math.Round(this.m_PixelSize, 4)).Replace(",", ".");    //to get decimalpoint '.'
            string xRotation = string.Format("{0:0.0000}", Math.Round(this.m_GeoRef.XRotation, 4)).Replace(",", ".");
            string yRotation = string.Format("{0:0.0000}", Math.Round(this.m_GeoRef.YRotation, 4)).Replace(",", ".");
            // The upper-left pixel's centre is half a pixel inside the extent. With XMIN 1000,
            // YMAX 2000 and pixel size 0.5, the file gets 1000.2500 and 1999.7500.
            string pixel0_X = string.Format("{0:0.0000}", (Math.Round(this.m_GeoRef.getXMIN, 4) + m_PixelSize / 2)).Replace(",", ".");
            string pixel0_Y = string.Format("{0:0.0000}", (Math.Round(this.m_GeoRef.getYMAX, 4) - m_PixelSize / 2)).Replace(",", ".");
            TextWriter tw = null;
            try
            {
                tw = new StreamWriter(fullPathName);
                tw.WriteLine(pixelSize);
                tw.WriteLine(xRotation);
                tw.WriteLine(yRotation);
                // The pixel height is written negative because image rows go downward while Y
                // decreases from YMAX.
                tw.WriteLine("-" + pixelSize);
                tw.WriteLine(pixel0_X);    
                tw.WriteLine(pixel0_Y);
            }
            catch (IOException e)
            {
                // Only IOException is caught here; other exceptions reach the caller, which in
                // SaveImage is inside its own try.
                CommonFunctions.ShowMessageBox_Error(e.Message, GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Closing the writer also closes the file it opened, even after an error while
                // writing.
                if (tw != null)
                    tw.Close();     //That also close streamwriter
            }
        }
    }
}

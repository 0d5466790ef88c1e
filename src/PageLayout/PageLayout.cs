/*
 * Describes a page by its real width and height in millimetres and reports them in a chosen unit.
 * Set picks the unit or the screen zoom and returns the same object, so calls can be chained.
 * Width, Height and Size convert through FromMilimeters on every read. The orientation is held in
 * a static field, so every PageSetup shares it.
 */
using System;
using System.Drawing;

namespace iScribe.PageLayout
{
    #region SizeType, NoteTemplate etc... ENUMS

    public enum Pagesize
    {
        Screen,
        HiMetric,
        Inch,
        Centimeter,
        Milimeter
    }

    internal enum PageScaleMode
    {
        FitPage,
        FitWidth,

        ActualSize,
        
        Custom
    }

    public enum PageLayoutOrientation
    {
        Potrait = 1,
        Landscape = 2
    }
    #endregion

    /// <summary>
    /// Class representing page properties, size etc.
    /// </summary>
    public class PageSetup
    {
        private static PageLayoutOrientation _PageLayoutOrientation = PageLayoutOrientation.Potrait; 
        protected float RealHeight;
        protected float RealWidth;

        
        private Pagesize coordinateSystem=Pagesize.Milimeter;
        /// <summary>
        /// The constructor replaces this with the horizontal DPI of a desktop graphics context. It
        /// is used only when the unit is Screen.
        /// </summary>
        private Single ScreenDPI = 96;
        private Single zoom = 1;

        public PageSetup(Single RealWidth, Single RealHeight)
        {
            this.RealWidth = RealWidth;
            this.RealHeight = RealHeight;
            using (Graphics g=Graphics.FromHwnd(IntPtr.Zero))                
            this.ScreenDPI=g.DpiX;
        }

        /// <summary>
        /// Convert millimeters to pagesetup values
        /// </summary>
        /// <param name="mmValue">Milimeters value</param>
        
         private  Single FromMilimeters(Single mmValue)
        {
            switch (this.coordinateSystem)
            {
                case Pagesize.Screen:
                    // Pixels = DPI / 25.4 × mm × zoom. At 96 DPI and zoom 1, the A4 width of 210
                    // mm gives about 793.7.
                    return this.ScreenDPI / 25.4F * mmValue * this.zoom;

                case Pagesize.HiMetric:
                    // HiMetric units are hundredths of a millimetre, so 210 mm becomes 21000.
                    return mmValue * 100F;

                case Pagesize.Inch:
                    return mmValue / 25.4F;

                case Pagesize.Centimeter:
                    return mmValue / 10F;

                case Pagesize.Milimeter:
                    return mmValue;

                default:
                    return 0.0F;
            }
        }
        /// <summary>
        /// Set page size mode
        /// </summary>
        public PageSetup Set(Pagesize CS)
        {
            this.coordinateSystem = CS;
            return this;
        }

        /// <summary>
        /// SetPage size using specified page zoom
        /// </summary>
        public PageSetup Set(Single ScreenZoom)
        {
            this.zoom = ScreenZoom;
            return this;
        }

        public static PageSetup A4
        {

            get
            {
                // A new object is built on each read, so Set calls made on one A4 value do not
                // carry over to the next.
                return new PageSetup(210, 297);
            }

        }
        public static PageSetup Default
        {
            get
            {
             return PageSetup.A4;
            }
        }

       

        public float Width
        {
            get
            {
                return this.FromMilimeters(this.RealWidth);
            }
        }


        public float Height
        {
            get
            {
                return this.FromMilimeters(this.RealHeight);
            }
        }

        /// <summary>
        /// Get note page size
        /// </summary>
        public Size Size
        {
            get
            {
                // The casts truncate: A4 in Screen units at 96 DPI is 793.7 × 1122.5, which gives
                // 793 × 1122.
                return new Size((Int32)this.Width, (Int32)this.Height);
            }
        }

        public PageLayoutOrientation PageOrientation
        {
            get
            {
                return PageSetup._PageLayoutOrientation;
            }
            set
            {
                // Setting this on any instance changes it for all instances. Width and Height do
                // not read it.
                PageSetup._PageLayoutOrientation = value;
            }
        }


    }
}

using System;
using System.Drawing;
using System.Drawing.Printing;

namespace iScribe
{
	///<summary>Defines the "page size" as it appears on InkPictureControl.</summary>
	public enum Pagesize
	{
		///<summary>ScreenPixel = the current screen's DPI value. usually equals to 96px/inch.</summary>
		Screen = 0,

		///<summary>HiMetric</summary>
		HiMetric = 1,

		///<summary>Inch. Very useful when converting between real pixel size on printer and the inkpicturebox.</summary>
		Inch = 2,

		///<summary>CM. </summary>
		Centimeter = 3,

		///<summary>Millimeter.</summary>
		Milimeter = 4
	}

	/// <summary>
	/// Control how the picture will be scaled on the picturebox control.
	/// </summary>
	enum PageScaleMode
	{
		///<summary>Automatically fit to control's width by stretching or squeezing.</summary>
		FitPage = 0,
		///<summary>Fit to control's width while preserving the original width-height ratio.</summary>
		FitWidth = 1,

		///<summary>Actual size. Pixel to pixel.</summary>
		ActualSize = 2,

		///<summary>User defined.</summary>
		Custom = 3
	}

	///<summary>InkOverLay's coordinating system settings. Mainly used to keep runtime ink resolution independent.</summary>
	public class PageSetup
	{
		///<summary>Real page height</summary>
		protected float RealHeight;

		///<summary>Real page width</summary>
		protected float RealWidth;

		/// <summary>
		/// Sizes are stored in millimetres. This unit only picks the output that Width and Height
		/// convert to.
		/// </summary>
		private Pagesize coordinateSystem = Pagesize.Milimeter;
		//for screen
		private float ScreenDPI = 96.0f;
		/// <summary>
		/// Applied only to Screen output. The other units ignore zoom.
		/// </summary>
		private float zoom = 1.0f;

		///<summary>Constructor.</summary>
		///<param name="RealWidth">Width in mm(millimeters)</param>
		///<param name="RealHeight">Height in mm.</param>
		public PageSetup(float RealWidth, float RealHeight)
		{
			this.RealWidth = RealWidth;
			this.RealHeight = RealHeight;

			// A Graphics for the desktop window (handle zero) reads the system DPI, which replaces
			// the 96 default.
			using (Graphics g = Graphics.FromHwnd( IntPtr.Zero ) )
			//获取当前系统DPI
			{
				this.ScreenDPI = g.DpiX;
			}
		}

		/// <summary>
		/// Converts millimetres into the current unit. For example, 210 mm gives 21000 HiMetric,
		/// about 8.27 inches, 21 cm, or 793.7 px at 96 DPI and zoom 1.
		/// </summary>
		private float FromMilimeters(float mmValue)
		{
			switch (this.coordinateSystem)
			{
				case Pagesize.Screen:
					return ScreenDPI / 25.4f * mmValue * this.zoom;
				case Pagesize.HiMetric:
					return mmValue * 100.0f;
				case Pagesize.Inch:
					return mmValue / 25.4f;
				case Pagesize.Centimeter:
					return mmValue / 10.0f;
				case Pagesize.Milimeter:
					return mmValue;
				// Any value outside the enum yields 0, so Width, Height and Size all become zero.
				default:
					//if unsupported measure is used , return 0.
					return 0.0f;
			}
		}

		///<summary>Set Measure Unit</summary>
		public PageSetup Set(Pagesize CS)
		{
			this.coordinateSystem = CS;

			// Returns this so calls can chain, as in PageSetup.A4.Set(Pagesize.Screen).Set(1.5f).
			return this;
		}

		///<summary>Set zoom ratio. 1f = 100%</summary>
		public PageSetup Set(float ScreenZoom)
		{
			this.zoom = ScreenZoom;

			return this;
		}

		///<summary>Get A4 page but you have to specify the Pagesize CS by yourself.</summary>
		public static PageSetup A4
		{
			get
			{
				// A new instance on every read, so a Set on one result does not affect later
				// reads.
				return new PageSetup(210.0f, 297.0f);
			}
		}

		///<summary>Get The A4 page and default measure unit.</summary>
		public static PageSetup Default
		{
			get
			{
				return PageSetup.A4;
			}
		}

		///<summary>Get Width</summary>
		public float Width
		{
			get { return FromMilimeters(this.RealWidth); }
		}

		///<summary>Get Height</summary>
		public float Height
		{
			get { return FromMilimeters(this.RealHeight); }
		}

		public Size Size
		{
			get
			{
				// Truncated toward zero. For example, 793.7 px becomes 793, and Inch or Centimeter
				// sizes lose their fractions.
				return new Size((int)Width,(int)Height);
			}
		}

	}
}

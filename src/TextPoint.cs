/*
 * Holds one laser point, its X, Y, Z coordinates plus intensity, return number, number of returns
 * and class, each exposed as a plain read-write property.
 */
namespace LaserScanning
{
	public class TextPoint  
	{
		double x;
		double y;
		double z;

		int intensity;
		int returnnumber;
		int numberOfReturns;
		int pointClass;

		/// <summary>
		/// Every field keeps its zero default.
		/// </summary>
		public TextPoint()
		{
		}

		/// <summary>
		/// Sets only the coordinates; the four integer attributes stay zero.
		/// </summary>
		public TextPoint(double x, double y, double z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}
		public TextPoint(double x, double y, double z, int intensity, int retnumber, int numberofreturns, int pointclass)
		{
			this.x=x;
			this.y=y;
			this.z=z;

			this.intensity=intensity;
			this.returnnumber = retnumber;
			this.numberOfReturns = numberofreturns;
			this.pointClass = pointclass;
		}

		public double X
		{
			get { return this.x; }
			set { this.x = value; }
		}

		public double Y
		{
			get { return this.y; }
			set { this.y = value; }
		}

		public double Z
		{
			get { return this.z; }
			set { this.z = value; }
		}

		public int Intensity
		{
			get { return this.intensity; }
			set { this.intensity = value; }
		}

		public int Returnnumber
		{
			get { return this.returnnumber; }
			set { this.returnnumber = value; }
		}

		public int NumberOfReturns
		{
			get { return this.numberOfReturns; }
			set { this.numberOfReturns = value; }
		}

		public int PointClass
		{
			get { return this.pointClass; }
			set { this.pointClass = value; }
		}

		/// <summary>
		/// Formats only the coordinates, with the current culture, so the decimal separator follows
		/// the system settings.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.AppendFormat("Textpunkt: X={0}, Y={1}, Z={2}",x,y,z);
			return s.ToString();
		}


	}
}

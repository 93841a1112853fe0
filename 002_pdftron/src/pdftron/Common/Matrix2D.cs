using System;

namespace pdftron.Common
{
	/// <summary>
	/// An affine transform: a point (x, y) goes to (a*x + c*y + h, b*x + d*y + v).
	/// </summary>
	public class Matrix2D
	{
		internal PDFTRON.Common.Matrix2D mp_mtx;

		public Matrix2D(double a, double b, double c, double d, double h, double v)
		{
			mp_mtx = new PDFTRON.Common.Matrix2D { a = a, b = b, c = c, d = d, h = h, v = v };
		}
	}
}

using System;

namespace pdftron.PDF
{
	/// <summary>
	/// A rectangle given by two corners, (x1, y1) and (x2, y2).
	/// </summary>
	public class Rect
	{
		internal PDFTRON.PDF.Rect mp_rect;

		public Rect(double x1, double y1, double x2, double y2)
		{
			mp_rect = new PDFTRON.PDF.Rect { x1 = x1, y1 = y1, x2 = x2, y2 = y2 };
		}
	}
}

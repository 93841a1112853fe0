using System;

namespace pdftron.PDF
{
	/// <summary>
	/// A page of a PDF document.
	/// </summary>
	public class Page
	{
		internal PDFTRON.PDF.Page mp_page;

		/// <summary>
		/// Creates a page with the given media box.
		/// </summary>
		public Page(Rect media_box)
		{
			mp_page.media_box = media_box.mp_rect;
		}
	}
}

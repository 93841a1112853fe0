using System;

namespace pdftron.PDF
{
	/// <summary>
	/// A PDF document.
	/// </summary>
	public class PDFDoc
	{
		internal unsafe PDFTRON.PDF.PDFDoc* mp_doc;

		/// <summary>
		/// Creates a new, empty document.
		/// </summary>
		public unsafe PDFDoc()
		{
			mp_doc = Module.New<PDFTRON.PDF.PDFDoc>();
		}
	}
}

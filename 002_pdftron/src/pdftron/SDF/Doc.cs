using System;

namespace pdftron.SDF
{
	/// <summary>
	/// A document of SDF objects, which stores the objects of a PDF.
	/// </summary>
	public class Doc
	{
		internal unsafe PDFTRON.SDF.Doc* mp_doc;

		/// <summary>
		/// Creates a new, empty document.
		/// </summary>
		public unsafe Doc()
		{
			mp_doc = Module.New<PDFTRON.SDF.Doc>();
		}
	}
}

using System;
using System.Collections;

namespace pdftron.Filters
{
	/// <summary>
	/// A filter, which reads or writes a stream of bytes.
	/// </summary>
	public class Filter
	{
		internal unsafe PDFTRON.Filters.Filter* mp_imp;
		internal static Queue gl_list = new Queue();

		// Finalize
		public void __dtor()
		{
			GC.SuppressFinalize(this);
			Finalize();
		}

		internal unsafe void Finalize()
		{
			Module.delete(mp_imp);
			mp_imp = null;
		}
	}
}

using System;

namespace pdftron.Filters
{
	/// <summary>
	/// Reads the bytes of a filter.
	/// </summary>
	public class FilterReader
	{
		internal unsafe PDFTRON.Filters.Filter* mp_filter;
		internal Object mp_keep_alive;

		public unsafe FilterReader(Filter filter)
		{
			mp_filter = filter.mp_imp;
			mp_keep_alive = filter;
		}
	}
}

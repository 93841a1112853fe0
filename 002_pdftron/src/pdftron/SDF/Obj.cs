using System;

namespace pdftron.SDF
{
	/// <summary>
	/// An object of a PDF document: a dictionary, array, stream or plain value.
	/// </summary>
	public class Obj
	{
		internal unsafe PDFTRON.SDF.Obj* mp_imp;
		internal Object mp_keep_alive;

		internal unsafe Obj(PDFTRON.SDF.Obj* imp, Object keep_alive)
		{
			mp_imp = imp;
			mp_keep_alive = keep_alive;
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		public unsafe Obj()
		{
			mp_imp = Module.New<PDFTRON.SDF.Obj>();
			mp_keep_alive = null;
		}
	}
}

using System;

namespace pdftron.SDF
{
	/// <summary>
	/// Called with a handler name, key length and encryption code to create a handler.
	/// </summary>
	public delegate SecurityHandler CreateDelegate(String name, Int32 key_len, Int32 enc_code);
}

namespace pdftron.SDF
{
	/// <summary>
	/// A security handler, which controls the encryption of a document.
	/// </summary>
	public class SecurityHandler
	{
		internal unsafe PDFTRON.SDF.SecurityHandler* mp_imp;
	}
}

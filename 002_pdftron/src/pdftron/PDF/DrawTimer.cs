using System;

namespace pdftron.PDF
{
	/// <summary>
	/// The viewer's redraw timer: the window at offset 0, the timer id at 4 and the tick at which
	/// the render started at 8.
	/// </summary>
	internal struct DrawTimer
	{
		public int window;
		public uint timer_id;
		public uint start_tick;
	}
}

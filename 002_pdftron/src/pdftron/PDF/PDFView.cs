/*
 * Wraps a native PDF view in a Windows Forms control through raw pointers to the view, a draw
 * timer and an error-delegate handle. The constructor builds the view and the timer and registers
 * OnRenderFinished with the timer as its argument. SetDoc and SetErrorReportHandler pass the
 * document and the handler to the native view. Close(bool) frees native memory only while
 * Module.s_terminated is zero, then nulls every pointer and reference; the disposed flag makes
 * later calls skip all of it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace pdftron.PDF
{
	public class PDFView : Control
	{
		internal unsafe PDFTRON.PDF.PDFView* mp_imp;
		internal unsafe DrawTimer* mp_draw_timer;
		/// <summary>
		/// Keeps the managed document referenced while the native view uses its mp_doc; GetDoc
		/// returns this field.
		/// </summary>
		internal PDFDoc mp_keep_alive1;
		internal Object mp_keep_alive2;

		internal int _scroll_pix_inc;
		internal int _width;
		internal int _height;
		internal int _stride;
		internal bool _panning;
		internal int _ms_cur_x;
		internal int _ms_cur_y;
		internal unsafe ErrorDelegateHandle* _gcroot_error_proc;
		internal bool disposed;

		/// <summary>
		/// Creates the native view and its draw timer, which the view hands to OnRenderFinished.
		/// </summary>
		public unsafe PDFView()
		{
			mp_imp = Module.New<PDFTRON.PDF.PDFView>();
			mp_draw_timer = Module.ConstructDrawTimer(Module.New<DrawTimer>());
			// Only the low 32 bits of a window handle count.
			mp_draw_timer->window = unchecked((int)(long)Handle);
			Module.PDFViewSetRenderFinishedProc(mp_imp, Module.OnRenderFinished, mp_draw_timer);
		}

		/// <summary>
		/// Shows the document; the view redraws when its render finishes.
		/// </summary>
		public unsafe void SetDoc(PDFDoc doc)
		{
			mp_keep_alive1 = doc;
			Module.PDFViewSetDoc(mp_imp, (doc != null) ? doc.mp_doc : null);
		}

		/// <summary>
		/// Sets the delegate that receives the errors that the view reports; null drops them.
		/// </summary>
		public unsafe void SetErrorReportHandler(PDFViewErrorDelegate error_proc)
		{
			// The old handle is deleted before a new one is built, so replacing a handler does not
			// leave the previous handle allocated.
			ErrorDelegateHandle* errorproc = _gcroot_error_proc; if (errorproc != null) Module.DeleteErrorDelegateHandle(errorproc, 1);
			_gcroot_error_proc = (error_proc != null) ? Module.ConstructErrorDelegateHandle(Module.New<ErrorDelegateHandle>(), error_proc) : null;
			Module.PDFViewSetErrorProc(mp_imp, Module.OnPDFViewError, _gcroot_error_proc);
		}

		public PDFDoc GetDoc()
		{
			return (mp_keep_alive1);
		}
		public enum PagePresentationMode {
			e_single_page = 1,
			e_single_continuous = 2,
			e_facing = 3,
			e_facing_continuous = 4
		};
		public enum PageViewMode {
			e_fit_page = 0,
			e_fit_width = 1,
			e_zoom = 2
		};

		internal unsafe void Close(
		[MarshalAs(UnmanagedType.U1)]
		 bool disposing)
		{
			// After a first Close, a later call only sets disposed again.
			if (!disposed) {
				if (disposing) {
					Dispose();

					// When Module.s_terminated is nonzero, the native deletes are skipped but the
					// fields are still cleared below.
					if (Module.s_terminated == 0) {
						ErrorDelegateHandle* errorproc = _gcroot_error_proc; if (errorproc != null) Module.DeleteErrorDelegateHandle(errorproc, 1);
					}
				}

				if (Module.s_terminated == 0) {
					// Clean up native resources
					PDFTRON.PDF.PDFView* view = mp_imp;
					if (view != null) {
						Module.DestroyPDFView(view);
						Module.delete(view);
					}

					if (Module.s_terminated == 0)
						Module.delete(mp_draw_timer);
				}

				mp_imp = null;
				mp_draw_timer = null;
				mp_keep_alive1 = null;
				mp_keep_alive2 = null;
			}
			disposed = true;
		}

		public void Close()
		{
			// Keeps this object and both references reachable until here, before Close(true) nulls
			// the fields.
			GC.KeepAlive(this);
			GC.KeepAlive(mp_keep_alive1);
			GC.KeepAlive(mp_keep_alive2);

			Close(true);
			GC.SuppressFinalize(this);
		}

		public void __dtor()
		{
			GC.SuppressFinalize(this);
			// Passing false skips Dispose and the deletion of the error handle.
			Close(false);
		}
	}

	public delegate void PDFViewErrorDelegate(String message);
}

/*
 * Tests for PDFView covering four behaviours: SetDoc stores the document and triggers a redraw,
 * errors reach a handler only while one is set, and both Close and __dtor clear the native
 * pointers and can be called a second time. The class is unsafe because the tests read the pointer
 * fields mp_imp and mp_draw_timer directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using pdftron.PDF;
using Xunit;

public unsafe class PDFViewTests
{
	[Fact]
	public void ViewShowsItsDocumentAndRedrawsWhenTheRenderFinishes()
	{
		using (var form = new Form())
		{
			var view = new PDFView();
			form.Controls.Add(view);
			// Showing the form creates the window handle, which the timer check below passes as
			// the window.
			form.Show();
			bool invalidated = false;
			view.Invalidated += (sender, e) => invalidated = true;

			var doc = new PDFDoc();
			view.SetDoc(doc);
			Assert.Same(doc, view.GetDoc());
			Assert.True(invalidated);
			// the finished render killed the redraw timer that it started
			Assert.Equal(1u, view.mp_draw_timer->timer_id);
			// A zero result here is read as meaning that no timer with id 1 is still registered on
			// the window.
			Assert.Equal(0, Module.KillTimer((HWND__*)view.Handle, 1u));
			view.Close();
		}
	}

	[Fact]
	public void ErrorsReachTheDelegateOnlyWhileOneIsSet()
	{
		var view = new PDFView();
		var messages = new List<string>();
		// No handler is set yet, so this failing call must not be recorded; the single message
		// counted below comes from the second call only.
		view.SetDoc(null);
		view.SetErrorReportHandler(messages.Add);
		view.SetDoc(null);
		Assert.Single(messages);
		Assert.NotEqual("", messages[0]);
		// Passing null removes the handler, so the third call leaves the count at one.
		view.SetErrorReportHandler(null);
		view.SetDoc(null);
		Assert.Single(messages);
		view.Close();
	}

	[Fact]
	public void CloseReleasesOnce()
	{
		var view = new PDFView();
		view.SetErrorReportHandler(message => { });
		view.SetDoc(new PDFDoc());
		view.Close();
		Assert.True(view.mp_imp == null && view.mp_draw_timer == null);
		Assert.Null(view.GetDoc());
		Assert.True(view.IsDisposed);
		// A second Close on a disposed view must not throw.
		view.Close();
	}

	[Fact]
	public void DtorReleasesTheNativeViewAndDrawTimerOnce()
	{
		var view = new PDFView();
		view.__dtor();
		Assert.True(view.mp_imp == null && view.mp_draw_timer == null);
		// Both pointers are already null, so this second __dtor and the Dispose after it must not
		// fail.
		view.__dtor();
		view.Dispose();
	}
}

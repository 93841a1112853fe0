// Stand-in for the native PDF engine. It renders nothing that a PDF holds: it keeps what it is given
// (an object's entries, an image's size, depth and samples, appearances), compares handles by the
// object under them, copies and frees. Rasterize paints the page area white; Export writes a blank
// page image. The view starts a render that finishes at once, and reports an error when it is asked
// to show no document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

internal partial class Module
{
	static readonly Dictionary<IntPtr, Dictionary<string, object>> s_entries = new Dictionary<IntPtr, Dictionary<string, object>>();

	/// <summary>The entries of an SDF object.</summary>
	internal unsafe static Dictionary<string, object> Dict(PDFTRON.SDF.Obj* obj)
	{
		lock (s_entries)
		{
			if (!s_entries.TryGetValue((IntPtr)obj, out Dictionary<string, object> entries))
				s_entries[(IntPtr)obj] = entries = new Dictionary<string, object>();
			return entries;
		}
	}

	/// <summary>A new handle whose first field points at target.</summary>
	internal unsafe static T* NewHandle<T>(void* target) where T : unmanaged
	{
		T* handle = New<T>();
		*(void**)handle = target;
		return handle;
	}

	// Destructors of objects that own nothing in the stand-in, and copies
	public unsafe static void DestroyField(PDFTRON.PDF.Field* self) { }
	public unsafe static void DestroyPDFDoc(PDFTRON.PDF.PDFDoc* self) { }
	public unsafe static void DestroyResourceHandle(PDFTRON.SDF.ResourceHandle* self) { self->obj = null; }
	public unsafe static void AssignResourceHandle(PDFTRON.SDF.ResourceHandle* self, PDFTRON.SDF.ResourceHandle* _Right) { *self = *_Right; }
	public unsafe static void DestroyElementReader(PDFTRON.PDF.ElementReader* self) { }
	public unsafe static void DestroyElementWriter(PDFTRON.PDF.ElementWriter* self) { }
	public unsafe static void DestroyElementBuilder(PDFTRON.PDF.ElementBuilder* self) { }
	public unsafe static void DestroyPDFRasterizer(PDFTRON.PDF.PDFRasterizer* self) { }
	public unsafe static void DestroyPDFDraw(PDFTRON.PDF.PDFDraw* self) { }
	public unsafe static void DestroyFilterRWBase(PDFTRON.Filters.FilterRWBase* self) { }
	public unsafe static void DestroyFdfDoc(PDFTRON.FDF.FDFDoc* self) { }
	public unsafe static void DestroyFieldIterator(PDFTRON.PDF.FieldIterator* self) { }
	public unsafe static void ConstructPage(PDFTRON.PDF.Page* self, PDFTRON.PDF.Page* _Right) { *self = *_Right; }

	// Iterators: the current element, the next, the previous and comparison
	public unsafe static PDFTRON.FDF.FDFField* FdfFieldIteratorCurrent(PDFTRON.FDF.FDFFieldIterator* self) { return self->cur; }
	public unsafe static void FdfFieldIteratorIncrement(PDFTRON.FDF.FDFFieldIterator* self) { self->cur++; }
	public unsafe static void FdfFieldIteratorPostIncrement(PDFTRON.FDF.FDFFieldIterator* self, int pos) { self->cur++; }
	public unsafe static bool FdfFieldIteratorCompare(PDFTRON.FDF.FDFFieldIterator* self, PDFTRON.FDF.FDFFieldIterator* itr) { return self->cur == itr->cur; }
	public unsafe static PDFTRON.PDF.Field* FieldIteratorCurrent(PDFTRON.PDF.FieldIterator* self) { return self->cur; }
	public unsafe static void FieldIteratorIncrement(PDFTRON.PDF.FieldIterator* self) { self->cur++; }
	public unsafe static void FieldIteratorPostIncrement(PDFTRON.PDF.FieldIterator* self, int pos) { self->cur++; }
	public unsafe static bool FieldIteratorCompare(PDFTRON.PDF.FieldIterator* self, PDFTRON.PDF.FieldIterator* itr) { return self->cur == itr->cur; }
	public unsafe static PDFTRON.PDF.Page* PageIteratorCurrent(PDFTRON.PDF.PageIterator* self) { return self->cur; }
	public unsafe static void PageIteratorIncrement(PDFTRON.PDF.PageIterator* self) { self->cur++; }
	public unsafe static void PageIteratorDecrement(PDFTRON.PDF.PageIterator* self) { self->cur--; }
	public unsafe static void PageIteratorPostIncrement(PDFTRON.PDF.PageIterator* self, int pos) { self->cur++; }
	public unsafe static bool PageIteratorCompare(PDFTRON.PDF.PageIterator* self, PDFTRON.PDF.PageIterator* itr) { return self->cur == itr->cur; }
	public unsafe static PDFTRON.PDF.CharData* CharIteratorCurrent(PDFTRON.PDF.CharIterator* self) { return self->cur; }
	public unsafe static void CharIteratorIncrement(PDFTRON.PDF.CharIterator* self) { self->cur++; }
	public unsafe static bool CharIteratorCompare(PDFTRON.PDF.CharIterator* self, PDFTRON.PDF.CharIterator* itr) { return self->cur == itr->cur; }
	public unsafe static int GSChangesIteratorCurrent(PDFTRON.PDF.GSChangesIterator* self) { return *self->cur; }
	public unsafe static void GSChangesIteratorIncrement(PDFTRON.PDF.GSChangesIterator* self) { self->cur++; }
	public unsafe static bool GSChangesIteratorCompare(PDFTRON.PDF.GSChangesIterator* self, PDFTRON.PDF.GSChangesIterator* itr) { return self->cur == itr->cur; }

	// Handles are equal when they are over one object
	public unsafe static bool FileSpecEquals(PDFTRON.PDF.FileSpec* l, PDFTRON.PDF.FileSpec* r) { return l->obj == r->obj; }
	public unsafe static bool ActionEquals(PDFTRON.PDF.Action* l, PDFTRON.PDF.Action* r) { return l->obj == r->obj; }
	public unsafe static bool BookmarkEquals(PDFTRON.PDF.Bookmark* l, PDFTRON.PDF.Bookmark* r) { return l->obj == r->obj; }
	public unsafe static bool AnnotEquals(PDFTRON.PDF.Annot* l, PDFTRON.PDF.Annot* r) { return l->obj == r->obj; }

	/// <summary>A file specification dictionary; embedding keeps the file's bytes.</summary>
	internal unsafe static PDFTRON.PDF.FileSpec* FileSpecCreate(PDFTRON.SDF.Doc* doc, string path, bool embed)
	{
		PDFTRON.SDF.Obj* dict = New<PDFTRON.SDF.Obj>();
		Dict(dict)["F"] = path;
		if (embed) Dict(dict)["EF"] = System.IO.File.ReadAllBytes(path);
		return NewHandle<PDFTRON.PDF.FileSpec>(dict);
	}

	static string AppearanceKey(int annot_state, string app_state)
	{
		return "AP/" + "NRD"[annot_state] + (app_state != null ? "/" + app_state : "");
	}

	internal unsafe static PDFTRON.SDF.Obj* AnnotGetAppearance(PDFTRON.PDF.Annot* annot, int annot_state, string app_state)
	{
		return Dict(annot->obj).TryGetValue(AppearanceKey(annot_state, app_state), out object app) ? (PDFTRON.SDF.Obj*)(IntPtr)app : null;
	}

	internal unsafe static void AnnotSetAppearance(PDFTRON.PDF.Annot* annot, PDFTRON.SDF.Obj* app_stream, int annot_state, string app_state)
	{
		Dict(annot->obj)[AppearanceKey(annot_state, app_state)] = (IntPtr)app_stream;
	}

	/// <summary>An image stream with the given samples, width, height and bits per component.</summary>
	internal unsafe static PDFTRON.PDF.Image* ImageCreate(PDFTRON.SDF.Doc* doc, byte* data, uint size, int width, int height, int bpc)
	{
		byte[] samples = new byte[size];
		Marshal.Copy((IntPtr)data, samples, 0, (int)size);
		PDFTRON.SDF.Obj* stream = New<PDFTRON.SDF.Obj>();
		Dictionary<string, object> entries = Dict(stream);
		entries["Width"] = width;
		entries["Height"] = height;
		entries["BitsPerComponent"] = bpc;
		entries["Data"] = samples;
		return NewHandle<PDFTRON.PDF.Image>(stream);
	}

	/// <summary>An image from what is left in a filter.</summary>
	internal unsafe static PDFTRON.PDF.Image* ImageCreate(PDFTRON.SDF.Doc* doc, PDFTRON.Filters.Filter* data, int width, int height, int bpc)
	{
		uint rest = data->size - data->pos;
		PDFTRON.PDF.Image* image = ImageCreate(doc, (byte*)(data + 1) + data->pos, rest, width, height, bpc);
		data->pos = data->size;
		return image;
	}

	/// <summary>An 8-bit RGB image from a bitmap.</summary>
	internal unsafe static PDFTRON.PDF.Image* ImageCreate(PDFTRON.SDF.Doc* doc, Bitmap bitmap)
	{
		int width = bitmap.Width, height = bitmap.Height;
		BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
		try
		{
			byte[] rgb = new byte[width * height * 3];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					for (int c = 0; c < 3; c++)
						rgb[(y * width + x) * 3 + c] = ((byte*)bits.Scan0)[y * bits.Stride + x * 3 + 2 - c];
			fixed (byte* data = rgb)
				return ImageCreate(doc, data, (uint)rgb.Length, width, height, 8);
		}
		finally
		{
			bitmap.UnlockBits(bits);
		}
	}

	/// <summary>A filter yielding an image's 8-bit samples as RGB: grey is repeated, RGB kept.</summary>
	internal unsafe static PDFTRON.Filters.Filter* Image2RGBCreate(PDFTRON.PDF.Image* image)
	{
		Dictionary<string, object> entries = Dict(image->obj);
		byte[] samples = (byte[])entries["Data"];
		int pixels = (int)entries["Width"] * (int)entries["Height"];
		int comps = (pixels > 0) ? samples.Length / pixels : 0;
		uint size = (uint)pixels * 3;
		PDFTRON.Filters.Filter* filter = (PDFTRON.Filters.Filter*)@new((uint)sizeof(PDFTRON.Filters.Filter) + size);
		filter->size = size;
		byte* rgb = (byte*)(filter + 1);
		for (int i = 0; i < size; i++)
			rgb[i] = samples[(i / 3) * comps + ((comps >= 3) ? i % 3 : 0)];
		return filter;
	}

	/// <summary>Paints the page's media box, mapped by the matrix and cut by the clip and the buffer, white.</summary>
	internal unsafe static void PDFRasterizerRasterize(PDFTRON.PDF.PDFRasterizer* self, PDFTRON.PDF.Page page, byte* buffer, int width, int height, int stride, PDFTRON.Common.Matrix2D mtx, PDFTRON.PDF.Rect* clip, bool demult)
	{
		PDFTRON.PDF.Rect box = page.media_box;
		double[] xs = { box.x1, box.x2, box.x1, box.x2 }, ys = { box.y1, box.y1, box.y2, box.y2 };
		double[] dx = xs.Select((x, i) => mtx.a * x + mtx.c * ys[i] + mtx.h).ToArray();
		double[] dy = xs.Select((x, i) => mtx.b * x + mtx.d * ys[i] + mtx.v).ToArray();
		double left = Math.Max(dx.Min(), 0), right = Math.Min(dx.Max(), width);
		double top = Math.Max(dy.Min(), 0), bottom = Math.Min(dy.Max(), height);
		if (clip != null)
		{
			left = Math.Max(left, Math.Min(clip->x1, clip->x2));
			right = Math.Min(right, Math.Max(clip->x1, clip->x2));
			top = Math.Max(top, Math.Min(clip->y1, clip->y2));
			bottom = Math.Min(bottom, Math.Max(clip->y1, clip->y2));
		}
		for (int y = (int)Math.Round(top); y < (int)Math.Round(bottom); y++)
			for (int x = (int)Math.Round(left); x < (int)Math.Round(right); x++)
				*(uint*)(buffer + y * stride + x * 4) = 0xFFFFFFFFu;
	}

	/// <summary>Writes the page as a blank image, a pixel a point, in the named format.</summary>
	internal unsafe static void PDFDrawExport(PDFTRON.PDF.PDFDraw* self, PDFTRON.PDF.Page page, string filename, string format)
	{
		ImageFormat image_format;
		switch (format.ToUpperInvariant())
		{
			case "PNG": image_format = ImageFormat.Png; break;
			case "JPEG": image_format = ImageFormat.Jpeg; break;
			case "BMP": image_format = ImageFormat.Bmp; break;
			case "TIFF": image_format = ImageFormat.Tiff; break;
			case "GIF": image_format = ImageFormat.Gif; break;
			default: throw new ArgumentException("Unsupported export format: " + format, nameof(format));
		}
		PDFTRON.PDF.Rect box = page.media_box;
		using (Bitmap bitmap = new Bitmap((int)Math.Round(Math.Abs(box.x2 - box.x1)), (int)Math.Round(Math.Abs(box.y2 - box.y1))))
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
				graphics.Clear(Color.White);
			bitmap.Save(filename, image_format);
		}
	}

	internal unsafe delegate void RenderFinishedProc(void* data, bool canceled);
	internal unsafe delegate void ErrorProc(sbyte* message, void* data);

	static IntPtr Hold(Delegate proc)
	{
		return (proc != null) ? GCHandle.ToIntPtr(GCHandle.Alloc(proc)) : IntPtr.Zero;
	}

	static T Held<T>(IntPtr held)
	{
		return (T)GCHandle.FromIntPtr(held).Target;
	}

	static void Release(IntPtr held)
	{
		if (held != IntPtr.Zero) GCHandle.FromIntPtr(held).Free();
	}

	internal unsafe static void PDFViewSetRenderFinishedProc(PDFTRON.PDF.PDFView* view, RenderFinishedProc proc, void* data)
	{
		Release(view->render_finished);
		view->render_finished = Hold(proc);
		view->render_data = data;
	}

	internal unsafe static void PDFViewSetErrorProc(PDFTRON.PDF.PDFView* view, ErrorProc proc, void* data)
	{
		Release(view->error_proc);
		view->error_proc = Hold(proc);
		view->error_data = data;
	}

	/// <summary>
	/// Shows a document: the render starts the redraw timer on the window in the render data (window
	/// at 0, timer id at 4, start tick at 8) and finishes at once. No document is an error.
	/// </summary>
	internal unsafe static void PDFViewSetDoc(PDFTRON.PDF.PDFView* view, PDFTRON.PDF.PDFDoc* doc)
	{
		if (doc == null)
		{
			if (view->error_proc != IntPtr.Zero)
			{
				IntPtr message = Marshal.StringToHGlobalAnsi("PDFView: no document to show");
				Held<ErrorProc>(view->error_proc)((sbyte*)message, view->error_data);
				Marshal.FreeHGlobal(message);
			}
			return;
		}
		view->doc = doc;
		uint* timer = (uint*)view->render_data;
		timer[1] = SetTimer(*(HWND__**)timer, 1u, 50u, RedrawTimerProc);
		timer[2] = GetTickCount();
		if (view->render_finished != IntPtr.Zero)
			Held<RenderFinishedProc>(view->render_finished)(view->render_data, false);
	}

	public unsafe static void DestroyPDFView(PDFTRON.PDF.PDFView* self)
	{
		Release(self->render_finished);
		Release(self->error_proc);
		*self = default;
	}
}

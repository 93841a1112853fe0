// Stand-in for the native side that can't be had here: the types of the native PDF engine
// (PDFTRON), of the C++ library it was built with (std), of Win32 and of GDI+, as unmanaged structs.
// Where Module reads at fixed offsets, a struct is as large as those reads; where the stand-in keeps
// something, the struct holds it. The rest is opaque.
#pragma warning disable 169 // fields that give a struct its layout

namespace std
{
	internal struct _Scalar_ptr_iterator_tag { }
	internal struct CharAllocator { }
	internal struct ByteAllocator { }
	internal struct DoubleAllocator { }
	// basic_string of char and of wchar_t: buffer or heap pointer at 4, length at 20, capacity at 24
	internal unsafe struct CharString { fixed byte _[28]; }
	internal unsafe struct WideString { fixed byte _[28]; }
	internal unsafe struct logic_error { fixed byte _[40]; }
	// vectors: first at 4, last at 8, end at 12
	internal unsafe struct aj { fixed int _[4]; }
	internal unsafe struct DoubleVector { fixed int _[4]; }
	internal unsafe struct ByteVector { fixed int _[4]; }
	internal unsafe struct CharVector { fixed int _[4]; }
	internal unsafe struct bm { fixed int _[4]; }
	// list of pages: head node at 4, size at 8
	internal unsafe struct PageList
	{
		fixed int _[4];
		internal unsafe struct iterator { void* node; }
		internal unsafe struct const_iterator { void* node; }
	}
	internal unsafe struct PageListBase
	{
		internal unsafe struct _Node { fixed int links[2]; PDFTRON.PDF.Page value; }
	}
	// auto_ptr and auto_ptr_ref holders
	internal unsafe struct FilterAutoPtr { void* p; }
	internal unsafe struct DocAutoPtr { void* p; }
	internal unsafe struct FilterAutoPtrRef { void* p; }
	internal unsafe struct FdfDocAutoPtr { void* p; }
	internal unsafe struct SecurityHandlerAutoPtr { void* p; }
	internal unsafe struct BitmapAutoPtr { void* p; }
	internal unsafe struct ByteArrayPtr { void* p; }
	internal unsafe struct UShortArrayPtr { void* p; }
	internal unsafe struct DoubleArrayPtr { void* p; }
	internal unsafe struct DoubleArrayPtrRef { void* p; }
}

// GC handle holders
internal struct PinnedCharBuffer { int handle; }
internal struct PinnedByteBuffer { int handle; }
internal struct PinnedStringBuffer { int handle; }
internal struct ErrorDelegateHandle { int handle; }

internal struct HWND__ { int unused; }
internal struct HINSTANCE__ { int unused; }
internal unsafe struct tagLOGFONTA { fixed byte _[60]; }

namespace Gdiplus
{
	internal struct Bitmap { }
}

namespace PDFTRON.Common
{
	internal struct FDFFieldIteratorBase { }
	internal struct FieldIteratorBase { }
	internal struct PageIteratorBase { }
	internal struct CharIteratorBase { }
	internal struct GSChangesIteratorBase { }
	internal struct Matrix2D { public double a, b, c, d, h, v; }
}

namespace PDFTRON.SDF
{
	// An object's entries are kept by Module.Dict; the address is its identity.
	internal struct Obj { }
	internal struct Doc { }
	internal struct SecurityHandler { }
	internal unsafe struct ResourceHandle { public Obj* obj; }
}

namespace PDFTRON.Filters
{
	// The filter's bytes follow this header in the same block.
	internal struct Filter { public uint size, pos; }
	internal struct FilterRWBase { }
}

namespace PDFTRON.FDF
{
	internal struct FDFDoc { }
	internal struct FDFField { }
	internal unsafe struct FDFFieldIterator { public FDFField* cur; long _pad; fixed int vector[4]; }
}

namespace PDFTRON.PDF
{
	internal struct Rect { public double x1, y1, x2, y2; }
	internal struct Page { public Rect media_box; }
	internal unsafe struct PageIterator { fixed int vector[4]; public Page* cur; }
	internal struct Field { }
	internal unsafe struct FieldIterator { public Field* cur; }
	internal struct PDFDoc { }
	// Resource handles, as SDF.ResourceHandle
	internal unsafe struct Function { SDF.ResourceHandle handle; }
	internal unsafe struct Shading { SDF.ResourceHandle handle; }
	internal unsafe struct Font { SDF.ResourceHandle handle; }
	internal unsafe struct ColorSpace { SDF.ResourceHandle handle; }
	internal unsafe struct PatternColor { long _; SDF.ResourceHandle handle; }
	internal unsafe struct UnicodeArray { fixed int _[4]; }
	internal struct FontCharCodeIterator { }
	internal struct Element { }
	internal struct ElementReader { }
	internal struct ElementWriter { }
	internal struct ElementBuilder { }
	internal unsafe struct ColorPt { fixed double c[8]; }
	// year at 0, then month to UT_minutes a byte each
	internal unsafe struct Date { fixed byte _[10]; }
	// char_code at 0, x at 8, y at 16, bytes at 28
	internal unsafe struct CharData { fixed byte _[32]; }
	internal unsafe struct CharIterator { public CharData* cur; }
	internal unsafe struct GSChangesIterator { public int* cur; }
	// Handles over an SDF object: images are streams, the others dictionaries.
	internal unsafe struct Image { public SDF.Obj* obj; }
	internal unsafe struct FileSpec { public SDF.Obj* obj; }
	internal unsafe struct Destination { public SDF.Obj* obj; }
	internal unsafe struct Action { public SDF.Obj* obj; }
	internal unsafe struct Bookmark { public SDF.Obj* obj; }
	internal unsafe struct Annot
	{
		public SDF.Obj* obj;
		internal unsafe struct BorderStyle { fixed byte _[28]; }
	}
	internal struct PDFRasterizer { public int type; }
	internal struct PDFDraw { }
	// Callbacks are GC handles to the delegates handed in.
	internal unsafe struct PDFView
	{
		public System.IntPtr render_finished, error_proc;
		public void* render_data, error_data;
		public PDFDoc* doc;
	}
}

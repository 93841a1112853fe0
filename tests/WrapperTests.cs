/*
 * Tests the managed wrappers over native PDF objects by reading their pointer fields and
 * underlying dictionaries. Samples and Entries turn a wrapper's native object into a dictionary
 * through Module.Dict, and NullRules checks == and != over null and non-null pairs. Resources
 * built from an Obj must keep its pointer and keep-alive owner, and value wrappers must round-trip
 * their fields with Set making an independent copy. Further tests cover image creation paths that
 * yield the same samples, file-spec embedding, equality over a shared dictionary, annotation
 * appearances by state, rasterizing into a pinned buffer, exporting image formats, and __dtor
 * being safe to call twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using pdftron.Common;
using pdftron.Filters;
using pdftron.PDF;
using pdftron.SDF;
using Xunit;
using PDFAction = pdftron.PDF.Action;
using PDFImage = pdftron.PDF.Image;
using Font = pdftron.PDF.Font;

public unsafe class WrapperTests
{
	static byte[] Samples(PDFImage image)
	{
		// The Data entry holds the raw sample bytes, packed row by row.
		return (byte[])Module.Dict(image.mp_imp->obj)["Data"];
	}

	static Dictionary<string, object> Entries(FileSpec spec)
	{
		return Module.Dict(spec.mp_imp->obj);
	}

	// Both null is equal, one null is unequal, and != is always the negation of ==.
	static void NullRules<T>(T a, T b, Func<T, T, bool> eq, Func<T, T, bool> ne) where T : class
	{
		// Five cases: null with null is equal, null on either side is unequal, a with itself is
		// equal, and two distinct wrappers are unequal.
		foreach (var (l, r, equal) in new[] { (null, null, true), (a, null, false), (null, a, false), (a, a, true), (a, b, false) })
		{
			Assert.Equal(equal, eq(l, r));
			Assert.Equal(!equal, ne(l, r));
		}
	}

	[Fact]
	public void ResourcesShareTheObjectAndItsKeepAlive()
	{
		var owner = new object();
		// The Obj reuses another Obj's native pointer with owner as its keep-alive, so each
		// wrapper made from it must carry that same owner.
		var obj = new Obj(new Obj().mp_imp, owner);

		foreach (Obj back in new[] { Function.Create(obj).GetSDFObj(), new Shading(obj).GetSDFObj(), Shading.Create(obj).GetSDFObj(), ColorSpace.Create(obj).GetSDFObj() })
		{
			Assert.True(back.mp_imp == obj.mp_imp);
			Assert.Same(owner, back.mp_keep_alive);
		}
		Font font = Font.Create(obj);
		Assert.True(font.mp_obj == obj.mp_imp);
		Assert.Same(owner, font.mp_keep_alive);

		// After __dtor the wrapper no longer refers to the object, so GetSDFObj gives null.
		Function released = Function.Create(obj);
		released.__dtor();
		Assert.Null(released.GetSDFObj());
	}

	[Fact]
	public void ColorPointComponentsRoundTripAndSetCopiesDeeply()
	{
		// Components 0 through 7 are used; a component never set, such as index 3, reads as 0.
		var c = new ColorPt();
		c[0] = 0.5;
		c[7] = -1.25;
		Assert.Equal(0.5, c[0]);
		Assert.Equal(0.0, c[3]);
		Assert.Equal(-1.25, c[7]);

		var copy = new ColorPt();
		// Set copies the values rather than sharing them: changing c afterwards leaves copy at
		// 0.5.
		copy.Set(c);
		c[0] = 0.75;
		Assert.Equal(0.5, copy[0]);
		Assert.Equal(-1.25, copy[7]);
	}

	[Fact]
	public void DateFieldsRoundTripAndSetCopiesDeeply()
	{
		var d = new pdftron.PDF.Date { year = 2026, month = 12, day = 18, hour = 23, minute = 59, second = 58, UT = (byte)'+', UT_hour = 1, UT_minutes = 30 };
		Assert.Equal(new object[] { (short)2026, (byte)12, (byte)18, (byte)23, (byte)59, (byte)58, (byte)'+', (byte)1, (byte)30 },
			new object[] { d.year, d.month, d.day, d.hour, d.minute, d.second, d.UT, d.UT_hour, d.UT_minutes });

		// year goes through UInt16, the bytes through SByte: the bit patterns are kept
		d.year = -1;
		d.month = 200;
		// The year occupies the first two bytes, so -1 is stored as 65535.
		Assert.Equal(65535, *(ushort*)d.mp_imp);
		Assert.Equal((short)-1, d.year);
		// The month sits at byte offset 2; 200 stored as a signed byte reads as 200 - 256 = -56.
		Assert.Equal(-56, *((sbyte*)d.mp_imp + 2));
		Assert.Equal((byte)200, d.month);

		var copy = new pdftron.PDF.Date();
		copy.Set(d);
		d.day = 1;
		// The copy keeps day 18 after the original's day changes, so Set copied deeply.
		Assert.Equal((short)-1, copy.year);
		Assert.Equal((byte)18, copy.day);
	}

	[Fact]
	public void CharDataFieldsAreIndependentAndIteratorsFollowTheNullRules()
	{
		var c = new CharData { char_code = 65, x = 1.5, y = -2.5, bytes = 3 };
		Assert.Equal(65, c.char_code);
		Assert.Equal(1.5, c.x);
		Assert.Equal(-2.5, c.y);
		Assert.Equal(3, c.bytes);

		// Two default iterators count as distinct, so they serve as the unequal pair.
		NullRules(new CharIterator(), new CharIterator(), (l, r) => l == r, (l, r) => l != r);
		NullRules(new GSChangesIterator(), new GSChangesIterator(), (l, r) => l == r, (l, r) => l != r);
	}

	[Fact]
	public void ImagesFromBytesFiltersBitmapsAndFiles()
	{
		var doc = new Doc();
		byte[] rgb = { 10, 20, 30, 40, 50, 60 };
		// A 2 x 1 image with 8 bits and three components holds 2 * 3 = 6 bytes.
		PDFImage image = PDFImage.Create(doc, rgb, 2, 1, 8, ColorSpace.Create(new Obj()));
		Assert.Equal(rgb, Samples(image));

		// Reading the samples back through Image2RGB and a FilterReader must yield the same six
		// bytes.
		PDFImage through = PDFImage.Create(doc, new FilterReader(new Image2RGB(image)), 2, 1, 8, null);
		Assert.Equal(rgb, Samples(through));

		using (var bitmap = new Bitmap(2, 1))
		{
			bitmap.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
			bitmap.SetPixel(1, 0, Color.FromArgb(40, 50, 60));
			// Bitmap pixels come out as RGB triples in pixel order, which here matches rgb.
			Assert.Equal(rgb, Samples(PDFImage.Create(doc, bitmap)));
			string file = Path.GetTempFileName();
			bitmap.Save(file, ImageFormat.Png);
			// PNG is lossless, so loading the saved file gives the same samples.
			Assert.Equal(rgb, Samples(PDFImage.Create(doc, file)));
		}

		PDFImage grey = PDFImage.CreateSoftMask(doc, new byte[] { 9, 200 }, 2, 1, 8);
		// Image2RGB expands each one-byte grey sample into three equal bytes: 9 becomes 9, 9, 9
		// and 200 becomes 200, 200, 200.
		Assert.Equal(new byte[] { 9, 9, 9, 200, 200, 200 }, Samples(PDFImage.Create(doc, new FilterReader(new Image2RGB(grey)), 2, 1, 8, null)));
		// A width of 6 fits the six expanded one-byte samples into a single row of the mask.
		PDFImage soft = PDFImage.CreateSoftMask(doc, new FilterReader(new Image2RGB(grey)), 6, 1, 8);
		Assert.Equal(new byte[] { 9, 9, 9, 200, 200, 200 }, Samples(soft));

		// Both image masks end up at one bit per component, whatever the input width and height.
		foreach (PDFImage mask in new[] { PDFImage.CreateImageMask(doc, new byte[] { 0xA0 }, 3, 1), PDFImage.CreateImageMask(doc, new FilterReader(new Image2RGB(grey)), 8, 6) })
			Assert.Equal(1, Module.Dict(mask.mp_imp->obj)["BitsPerComponent"]);

		// Set replaces grey's contents with image's, so grey now holds the RGB samples.
		grey.Set(image);
		Assert.Equal(rgb, Samples(grey));
	}

	[Fact]
	public void FileSpecsEmbedByDefaultAndAreEqualOverOneDictionary()
	{
		var doc = new Doc();
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, new byte[] { 1, 2, 3 });

		FileSpec embedded = FileSpec.Create(doc, path);
		// Passing false links the file instead of embedding it; without the flag the bytes are
		// stored under EF.
		FileSpec linked = FileSpec.Create(doc, path, false);
		Assert.Equal(new byte[] { 1, 2, 3 }, Entries(embedded)["EF"]);
		Assert.False(Entries(linked).ContainsKey("EF"));
		Assert.Equal(path, Entries(linked)["F"]);

		// The two specs are built over separate dictionaries, so they are unequal until Set makes
		// linked share embedded's.
		NullRules(embedded, linked, (l, r) => l == r, (l, r) => l != r);
		linked.Set(embedded);
		Assert.True(linked == embedded);
	}

	[Fact]
	public void ActionsBookmarksAndAnnotsAreEqualOverOneDictionary()
	{
		var dict = new Obj();
		// Equality compares the underlying dictionary, so separate wrappers over dict count as
		// equal.
		NullRules(new PDFAction(dict), new PDFAction(new Obj()), (l, r) => l == r, (l, r) => l != r);
		NullRules(new Bookmark(dict), new Bookmark(new Obj()), (l, r) => l == r, (l, r) => l != r);
		NullRules(new Annot(dict), new Annot(new Obj()), (l, r) => l == r, (l, r) => l != r);
		Assert.True(new PDFAction(dict) == new PDFAction(dict));
		Assert.True(new Bookmark(dict) == new Bookmark(dict));
		Assert.True(new Annot(dict) == new Annot(dict));

		var action = new PDFAction(new Obj());
		action.Set(new PDFAction(dict));
		Assert.True(action == new PDFAction(dict));
		var bookmark = new Bookmark(new Obj());
		bookmark.Set(new Bookmark(dict));
		Assert.True(bookmark == new Bookmark(dict));
		var destination = new Destination(new Obj());
		destination.Set(new Destination(dict));
		// The pointer is compared directly to confirm Destination.Set took dict.
		Assert.True(destination.mp_imp->obj == dict.mp_imp);
	}

	[Fact]
	public void AnnotAppearancesAreKeptByStateAndBorderStyleKeepsItsValues()
	{
		var dict = new Obj();
		var annot = new Annot(new Obj());
		annot.Set(new Annot(dict));
		Obj normal = new Obj(), down = new Obj();
		// Without a state or name the appearance is stored as the normal one.
		annot.SetAppearance(normal);
		annot.SetAppearance(down, Annot.AnnotationState.e_down, "On");

		Annot same = new Annot(dict);
		Assert.True(same.GetAppearance().mp_imp == normal.mp_imp);
		Assert.True(same.GetAppearance(Annot.AnnotationState.e_normal).mp_imp == normal.mp_imp);
		Assert.True(same.GetAppearance(Annot.AnnotationState.e_down, "On").mp_imp == down.mp_imp);
		// Only the e_down appearance named "On" exists, so asking for e_down without a name gives
		// null.
		Assert.Null(same.GetAppearance(Annot.AnnotationState.e_down));
		Assert.Null(same.GetAppearance(Annot.AnnotationState.e_rollover));

		double[] dash = { 3, 1 };
		var style = new Annot.BorderStyle(2, 4, 6, dash);
		// The constructor arguments map to width, hr, vr and dash in that order.
		Assert.Equal(new object[] { 2, 4, 6, dash }, new object[] { style.width, style.hr, style.vr, style.dash });
		// When no dash array is passed, dash stays null.
		Assert.Null(new Annot.BorderStyle(1, 0, 0).dash);
	}

	// Rasterizes a 4 x 2 point page into a 6 x 4 buffer of 0x11 with a stride of 28 bytes; the
	// matrix moves the page right by shift pixels and flips it into rows 1 and 2.
	static byte[] Rasterize(PDFRasterizer rasterizer, double shift, pdftron.PDF.Rect clip)
	{
		// Each of the 4 rows has 28 bytes: 6 pixels of 4 bytes use 24, and 4 bytes are padding.
		// The 0x11 fill shows which bytes were untouched.
		byte[] buffer = new byte[28 * 4];
		for (int i = 0; i < buffer.Length; i++) buffer[i] = 0x11;
		// Pinning keeps the buffer at a fixed address while the rasterizer writes through the
		// pointer.
		GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
		var page = new Page(new pdftron.PDF.Rect(0, 0, 4, 2));
		// x moves to x + shift and y to 3 - y, so page heights 0 to 2 land on rows 3 down to 1,
		// filling rows 1 and 2.
		var mtx = new Matrix2D(1, 0, 0, -1, shift, 3);
		if (clip == null)
			rasterizer.Rasterize(page, pin.AddrOfPinnedObject(), 6, 4, 28, mtx);
		else
			rasterizer.Rasterize(page, pin.AddrOfPinnedObject(), 6, 4, 28, mtx, clip);
		pin.Free();
		return buffer;
	}

	static void AssertWhite(byte[] buffer, int x1, int x2)
	{
		for (int i = 0; i < buffer.Length; i++)
		{
			// The row is the byte offset divided by 28, and the pixel column is the offset within
			// the row divided by 4.
			int y = i / 28, x = (i % 28) / 4;
			// A byte should be white only if it is not padding, lies in rows 1 or 2, and is in a
			// column from x1 up to but excluding x2.
			bool inside = i % 28 < 24 && y >= 1 && y < 3 && x >= x1 && x < x2;
			Assert.Equal(inside ? 0xFF : 0x11, buffer[i]);
		}
	}

	[Fact]
	public void RasterizePaintsThePageWithinMatrixClipAndBuffer()
	{
		// With a shift of 1 the 4-point page covers columns 1 to 4.
		AssertWhite(Rasterize(new PDFRasterizer(), 1, null), 1, 5);
		// The clip from x 2 to 3 keeps column 2 only; its height of 9 covers both painted rows.
		AssertWhite(Rasterize(new PDFRasterizer(PDFRasterizer.Type.e_GDIPlus), 1, new pdftron.PDF.Rect(2, 0, 3, 9)), 2, 3);
		// a page moved past the right edge is cut by the buffer, the stride's padding left as it was
		AssertWhite(Rasterize(new PDFRasterizer(), 4, null), 4, 6);
	}

	[Fact]
	public void ExportWritesTheNamedFormatAndRefusesAnother()
	{
		var page = new Page(new pdftron.PDF.Rect(0, 0, 20, 10));
		// The names are mapped to GDI+ formats so each written file's RawFormat GUID can be
		// checked.
		var formats = new Dictionary<string, ImageFormat> { { "PNG", ImageFormat.Png }, { "JPEG", ImageFormat.Jpeg }, { "BMP", ImageFormat.Bmp }, { "TIFF", ImageFormat.Tiff }, { "GIF", ImageFormat.Gif } };
		foreach (var format in formats)
		{
			string file = Path.GetTempFileName();
			new PDFDraw().Export(page, file, format.Key);
			using (var written = new Bitmap(file))
			{
				Assert.Equal(format.Value.Guid, written.RawFormat.Guid);
				// A 20 x 10 point page exports as a 20 x 10 pixel image.
				Assert.Equal(new Size(20, 10), written.Size);
				// white, give or take what JPEG loses
				Assert.True(written.GetPixel(19, 9).GetBrightness() > 0.95f);
			}
		}
		// An unknown format name throws ArgumentException.
		Assert.Throws<ArgumentException>(() => new PDFDraw().Export(page, Path.GetTempFileName(), "XYZ"));
	}

	[Fact]
	public void DtorReleasesOnce()
	{
		var doc = new Doc();
		var obj = new Obj();
		var color = new ColorPt();
		var date = new pdftron.PDF.Date();
		var chars = new CharData();
		var image = PDFImage.Create(doc, new byte[] { 1, 2, 3 }, 1, 1, 8, null);
		var filter = new Image2RGB(image);
		var spec = FileSpec.Create(doc, Path.GetTempFileName(), false);
		var destination = new Destination(obj);
		var action = new PDFAction(obj);
		var bookmark = new Bookmark(obj);
		var annot = new Annot(obj);
		var rasterizer = new PDFRasterizer();
		var draw = new PDFDraw();
		// Each pair holds a wrapper's __dtor and a check that its native pointer is now null.
		var released = new List<(System.Action dtor, Func<bool> gone)>
		{
			(color.__dtor, () => color.mp_cpt == null),
			(date.__dtor, () => date.mp_imp == null),
			(chars.__dtor, () => chars.mp_imp == null),
			(image.__dtor, () => image.mp_imp == null),
			(filter.__dtor, () => filter.mp_imp == null),
			(spec.__dtor, () => spec.mp_imp == null),
			(destination.__dtor, () => destination.mp_imp == null),
			(action.__dtor, () => action.mp_imp == null),
			(bookmark.__dtor, () => bookmark.mp_imp == null),
			(annot.__dtor, () => annot.mp_imp == null),
			(rasterizer.__dtor, () => rasterizer.mp_imp == null),
			(draw.__dtor, () => draw.mp_imp == null),
		};
		foreach (var (dtor, gone) in released)
		{
			dtor();
			Assert.True(gone());
			// The second call on an already released wrapper must not fail.
			dtor();
		}
	}
}

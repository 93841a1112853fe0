/*
 * Runs as a command-line check of two libraries: the first argument picks uploading a file,
 * exercising the PDF wrappers, or showing a PDF view, and each branch prints what the calls gave
 * back. Pdf builds its objects from a new empty Doc and new Obj instances and prints mostly null
 * checks, equalities and copied values, so the output shows which calls returned something rather
 * than what a PDF holds. View hosts a PDFView in a form, sets and clears a document and prints
 * what GetDoc reports.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelvoRix;
using pdftron.Common;
using pdftron.Filters;
using pdftron.PDF;
using pdftron.SDF;

// Plays the caller's part once for each use of the two libraries and prints what came back.
static class Program
{
	static int Main(string[] args)
	{
		// With no arguments the switch sees an empty string, which matches no case, and the `when`
		// guards also send a wrong argument count to the usage line and exit code 2.
		switch (args.Length > 0 ? args[0] : "")
		{
			case "upload" when args.Length == 3:
				var tool = new WebTool();
				// Returns 0 whatever the upload gave; the outcome is only printed with the tool's
				// error code and message.
				bool ok = tool.HTTPUpload(args[1], args[2]);
				Console.WriteLine("HTTPUpload: " + ok + ", ErrorCode " + tool.ErrorCode + ", ErrorMessage " + tool.ErrorMessage);
				return 0;
			case "pdf" when args.Length == 3:
				Pdf(args[1], args[2]);
				return 0;
			case "view" when args.Length == 1:
				View();
				return 0;
		}
		Console.Error.WriteLine("usage: Example.exe upload FILE URL | pdf IMAGE_FILE OUT_PNG | view");
		return 2;
	}

	static void Pdf(string image_file, string out_png)
	{
		var doc = new Doc();
		var obj = new Obj();
		// All three resources and the font are created over one fresh Obj.
		Console.WriteLine("Function, Shading, ColorSpace over the object: " + (Function.Create(obj).GetSDFObj() != null) + ", "
			+ (Shading.Create(obj).GetSDFObj() != null) + ", " + (ColorSpace.Create(obj).GetSDFObj() != null) + "; Font: " + (pdftron.PDF.Font.Create(obj) != null));

		var color = new ColorPt();
		color[0] = 0.25;
		color[2] = 1;
		var color_copy = new ColorPt();
		color_copy.Set(color);
		Console.WriteLine("ColorPt copy: " + color_copy[0] + ", " + color_copy[1] + ", " + color_copy[2]);

		var date = new Date { year = 2026, month = 12, day = 18, hour = 10, minute = 30 };
		var date_copy = new Date();
		date_copy.Set(date);
		Console.WriteLine("Date copy: " + date_copy.year + "-" + date_copy.month + "-" + date_copy.day + " " + date_copy.hour + ":" + date_copy.minute);

		var chars = new CharData { char_code = 65, x = 72, y = 700, bytes = 1 };
		Console.WriteLine("CharData: " + chars.char_code + " at " + chars.x + ", " + chars.y + ", " + chars.bytes + " byte; CharIterator == null: " + (new CharIterator() == null));

		// Six bytes are two pixels of 1 row at 8 bits with three samples each.
		var image = pdftron.PDF.Image.Create(doc, new byte[] { 255, 0, 0, 0, 0, 255 }, 2, 1, 8, ColorSpace.Create(new Obj()));
		var from_file = pdftron.PDF.Image.Create(doc, image_file);
		// FilterReader keeps the Image2RGB filter referenced in mp_keep_alive while it holds the
		// filter's native pointer.
		var through = pdftron.PDF.Image.Create(doc, new FilterReader(new Image2RGB(from_file)), 1, 1, 8, null);
		var mask = pdftron.PDF.Image.CreateImageMask(doc, new byte[] { 0x80 }, 1, 1);
		// Declared 6 by 1 at 8 bits, so the mask reads the 2 pixels × 3 samples of image as one
		// row of six one-byte samples.
		var soft = pdftron.PDF.Image.CreateSoftMask(doc, new FilterReader(new Image2RGB(image)), 6, 1, 8);
		through.Set(image);
		Console.WriteLine("Images from bytes, file, filter, masks: " + (image != null) + ", " + (from_file != null) + ", " + (through != null) + ", " + (mask != null) + ", " + (soft != null));

		var spec = FileSpec.Create(doc, image_file);
		var linked = FileSpec.Create(doc, image_file, false);
		Console.Write("FileSpec embedded == linked: " + (spec == linked));
		linked.Set(spec);
		Console.WriteLine(", after Set: " + (spec == linked));

		var dict = new Obj();
		// The appearance is read back through a second Annot over the same dictionary, which shows
		// it is kept in the dictionary and not in the wrapper.
		var annot = new Annot(dict);
		var appearance = new Obj();
		annot.SetAppearance(appearance);
		var style = new Annot.BorderStyle(1, 2, 3, new double[] { 3, 1 });
		Console.WriteLine("Annot appearance back: " + (new Annot(dict).GetAppearance() != null) + "; Action, Bookmark over one dictionary equal: "
			+ (new pdftron.PDF.Action(dict) == new pdftron.PDF.Action(dict)) + ", " + (new Bookmark(dict) == new Bookmark(dict))
			+ "; Destination: " + (new Destination(dict) != null) + "; BorderStyle: " + style.width + ", " + style.hr + ", " + style.vr + ", " + style.dash.Length + " dashes");

		var page = new Page(new Rect(0, 0, 612, 792));
		int width = 61, height = 79;
		// Four bytes a pixel, so the stride passed below is width * 4.
		byte[] buffer = new byte[width * height * 4];
		// Pinned so the garbage collector cannot move the array while the rasterizer writes
		// through its raw address; it is freed right after.
		GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
		// The matrix scales by a tenth and flips y: the 612 by 792 page maps to x 0 to 61.2 and y
		// 79 to -0.2, covering the 61 by 79 buffer, and the clip then limits drawing.
		new PDFRasterizer().Rasterize(page, pin.AddrOfPinnedObject(), width, height, width * 4, new Matrix2D(0.1, 0, 0, -0.1, 0, height), new Rect(0, 0, 30, 79));
		pin.Free();
		int white = 0;
		// Counts a pixel as white when its first byte is 255.
		for (int i = 0; i < buffer.Length; i += 4) if (buffer[i] == 255) white++;
		Console.WriteLine("Rasterize: " + white + " of " + width * height + " pixels white");

		new PDFDraw().Export(page, out_png, "PNG");
		// FileInfo.Length throws if the export left no file at out_png.
		Console.WriteLine("Export: " + out_png + ", " + new System.IO.FileInfo(out_png).Length + " bytes");

		color.__dtor();
		color.__dtor();
		image.__dtor();
		Console.WriteLine("__dtor: released");

		CreateDelegate create = (name, key_len, enc_code) => { Console.Write("CreateDelegate(" + name + ", " + key_len + ", " + enc_code + ") "); return new SecurityHandler(); };
		Console.WriteLine("gave a SecurityHandler: " + (create("Standard", 128, 4) != null));
	}

	static void View()
	{
		using (var form = new Form())
		{
			var view = new PDFView { Dock = DockStyle.Fill };
			form.Controls.Add(view);
			form.Show();
			// Installed before either SetDoc call, so an error reported by them reaches the
			// console.
			view.SetErrorReportHandler(message => Console.WriteLine("PDFView error: " + message));
			var doc = new PDFDoc();
			view.SetDoc(doc);
			Console.WriteLine("GetDoc is the document set: " + (view.GetDoc() == doc));
			view.SetDoc(null);
			view.Close();
			Console.WriteLine("after Close, GetDoc is null: " + (view.GetDoc() == null));
		}
	}
}

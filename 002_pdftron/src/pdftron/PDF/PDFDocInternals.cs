using System;
using System.Runtime.InteropServices;
using pdftron.Common;
using pdftron.Filters;
using pdftron.SDF;
using System.Collections;
using System.Drawing;

namespace pdftron
{
	namespace PDF
	{
        
/// <summary>
/// A class that represents a PDF Function, which is a single-input,
///	multiple-output function. At present, functions are used in two separate
/// ways: as parameters to certain types of PDF color spaces and in PDF pattern
/// dictionaries.
/// </summary>
public partial class Function
{
	// Type of PDF function. 
	//
	public enum FunctionType
	{
		/// <summary>
		/// The values are explicit and 1 is not a member, so casting an arbitrary int can yield an
		/// unnamed FunctionType.
		/// </summary>
		e_sampled = 0,		// Sampled function
		e_exponential = 2,	// Exponential interpolation function
		e_stitching = 3,	// Stitching function
		e_postscript = 4};	// PostScript calculator function

	// Maximum value of a function input (m)
	//
	public enum MaxCardinality
	{
		/// <summary>
		/// Both limits are 8. The members have distinct names but the same numeric value, so they
		/// compare equal as numbers.
		/// </summary>
		e_max_icardinality = 8,
	// Maximum value of a function output (n)
		e_max_ocardinality = 8};

	/// <summary>
	/// mp_obj is a raw native pointer, and mp_keep_alive is the managed reference passed in with
	/// it. Both are handed on together whenever an SDF.Obj is made from this Function.
	/// </summary>
	internal unsafe PDFTRON.SDF.Obj* mp_obj;
	internal Object mp_keep_alive;

/// <summary>
/// Create a PDF Function using the existing function dictionary.
/// </summary>
public static unsafe Function Create(	SDF.Obj function) 
{ 
	// Wraps the same native pointer as function, not a copy of it, and takes its keep-alive
	// reference as well. A null argument throws NullReferenceException here.
	return new Function(function.mp_imp, function.mp_keep_alive); 
}

/// <summary>
/// Returns the Function, as an SDF::Obj.
/// </summary>
public unsafe SDF.Obj GetSDFObj() 
{ 
	// A Function whose native pointer is null yields null here rather than a wrapper around a null
	// pointer.
	return (mp_obj!=null)? new SDF.Obj(mp_obj, mp_keep_alive):null; 
}

	internal unsafe Function(PDFTRON.SDF.Obj* fun, System.Object keep_alive)
	{
		mp_obj = fun; 
		mp_keep_alive = keep_alive;
	}

	// Finalize
	public void __dtor()
	{
		// Suppressing first and then calling Finalize directly runs the cleanup now. The GC then
		// never runs the finalizer a second time when it later collects this object. Every __dtor
		// in this file uses this order.
		GC.SuppressFinalize(this);
		Finalize();
	}

	// Over an SDF object that it does not own: frees nothing.
	internal unsafe void Finalize()
	{
		mp_obj = null;
	}
};

/// <summary>
/// A simple class used to represent a point in a color space.
/// This is a very light-weight class used to represent a point in a color space.
/// For this reason it uses a default, crude assignment operator and a default
/// copy constructor.
/// </summary>
public partial class ColorPt
{
 
	public enum MaxColornats
	{
		max_colorants = 8
	};
	internal unsafe PDFTRON.PDF.ColorPt* mp_cpt;
	/// <summary>
	/// Exposes the indexer to other .NET languages under the name c instead of the default Item.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("c")]
	public unsafe System.Double this[System.Int32 i] {
		get {
			// The native point is read as a plain array of doubles, with element i at byte offset
			// i * 8; for example, i = 3 reads bytes 24 to 31. No range check is made here, so a
			// caller must keep i within the components the native point holds.
			System.Double r = ((System.Double*)mp_cpt)[i];
			GC.KeepAlive(this);
			return r;
		}
		set {
			((System.Double*)mp_cpt)[i] = value;
			GC.KeepAlive(this);
		}
	}
	/// <summary>
	/// Performs deep copying of the values from another colorpt
	/// </summary>
	public void Set(ColorPt p) 
	{ op_Assign(this, p); }

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates a colour point with every component 0.
	/// </summary>
	public unsafe ColorPt()
	{
		mp_cpt = Module.New<PDFTRON.PDF.ColorPt>();
	}

	internal static unsafe void op_Assign(ColorPt l, ColorPt r)
	{
		*l.mp_cpt = *r.mp_cpt;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_cpt);
		mp_cpt = null;
	}
};

/// <summary>
/// A class that represents a PDF ColorSpace.
/// </summary>
public partial class ColorSpace
{
 
	/// <summary>
    /// The standard color space types that are defined in PDF specification.
    /// </summary>
	public enum ColorSpaceType
	{
		e_device_gray,			/// The native pdftron grayscale colorspace that can be used by the Rasterizer
		e_device_rgb,			/// The native pdftron RGB colorspace that can be used by the Rasterizer
		e_device_cmyk,			/// The native pdftron CMYK colorspace that can be used by the Rasterizer
		e_cal_gray,				/// Calibrated gray as described in the PDF specification
		e_cal_rgb,				/// Calibrated RGB as described in the PDF specification
		e_lab,					/// CIE Lab color space
		e_icc,					/// ICC Profile based color space
		e_indexed,				/// Indexed base or table color space
		e_pattern,				/// Colored or un-colored tiling or shading pattern color spaces
		e_separation,			/// Separation or spot color space
		e_device_n,				/// High fidelity printing/proofing color space
		/// <summary>
		/// e_null is the last member, at 11, not 0. A zero-initialized ColorSpaceType is
		/// e_device_gray.
		/// </summary>
		e_null					/// Invalid color space

	};

	internal unsafe PDFTRON.SDF.Obj* mp_obj;
	internal Object mp_keep_alive;

	/// <summary>
	/// Gets the underlying SDF.Obj that represents this color space.
	/// </summary>
	public unsafe SDF.Obj GetSDFObj() 
	{ 
		// Returns null, not a wrapper, when no native object is attached.
		return (mp_obj!=null)? new SDF.Obj(mp_obj, mp_keep_alive):null;  
	}

	internal unsafe ColorSpace(PDFTRON.SDF.Obj* cs_obj, System.Object keep_alive) 
	{ 
		mp_obj=cs_obj; 
		mp_keep_alive=keep_alive; 
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Create a ColorSpace using the existing color space object.
	/// </summary>
	public static unsafe ColorSpace Create(SDF.Obj cs_obj)
	{
		return new ColorSpace(cs_obj.mp_imp, cs_obj.mp_keep_alive);
	}

	// Over an SDF object that it does not own: frees nothing.
	internal unsafe void Finalize()
	{
		mp_obj = null;
	}
};

/// <summary>
/// The Shading class corresponds to the PDF Shading dictionary (or stream)
/// and defines the properties of a smooth shading involving color transitions
/// across an area.
/// </summary>
public partial class Shading
{
	internal unsafe PDFTRON.SDF.Obj* mp_obj;
	internal Object mp_keep_alive;
	internal unsafe Shading(PDFTRON.SDF.Obj* sh, System.Object keep_alive)
	{
		mp_obj = sh; 
		mp_keep_alive = keep_alive;
	}

/// <summary>
/// Initialize the Shading object using an existing shading dictionary 
/// (or stream).
/// </summary>
public unsafe Shading(pdftron.SDF.Obj shading_dict) { 
	// The caller must pass a shading dictionary or stream. This constructor only copies its
	// pointer and keep-alive reference, so a null argument throws NullReferenceException.
	mp_obj = shading_dict.mp_imp; 
	mp_keep_alive = shading_dict.mp_keep_alive; 
}

/// <summary>
/// Useful for SWIG interoperability. Creates a new Shading object from a Objs.
/// </summary>
public static Shading Create(pdftron.SDF.Obj shading_dict){ return new Shading(shading_dict); }

/// <summary>
/// Gets the underlying SDF.Obj that represents this Shading.
/// </summary>
public unsafe pdftron.SDF.Obj GetSDFObj() { return (mp_obj != null)? new pdftron.SDF.Obj(mp_obj, mp_keep_alive):null; }


	//
    //
    // Shading types 
    //
	public enum ShadingType
	{
		 e_function_shading,	// Function based shading
		 e_axial_shading,		// Axial shading
		 e_radial_shading,		// Radial shading
		 e_free_gouraud_shading,// Free-form Gouraud-shaded triangle mesh
	     e_lattice_gouraud_shading,	// Lattice-form Gouraud-shaded triangle mesh
		 e_coons_shading,		// Coons patch mesh
		 e_tensor_shading,		// Tensor-product patch mesh
		 /// <summary>
		 /// e_null is 7. A zero-initialized ShadingType is e_function_shading, not e_null.
		 /// </summary>
		 e_null
	}
	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	// Over an SDF object that it does not own: frees nothing.
	internal unsafe void Finalize()
	{
		mp_obj = null;
	}
}; // Shading

/// <summary>
/// A class used to iterate through glyphs and encodings of a glyph in the text fonts.
/// </summary>
public partial class FontCharCodeIterator 
{
	internal unsafe PDFTRON.PDF.FontCharCodeIterator* mp_itr;
	internal Object mp_keep_alive;

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_itr);
		mp_itr = null;
	}
}; // CharCodeIterator class

/// <summary>
///  A class that represents a PDF font. This class provides information 
///	about font's metrics and can be used to map between 'encoded strings'
///	that are shown by text operators in a content stream and the actual glyphs
///	that are accessible through the font program or file.
///	The best way to describe the heart of this problem is to quote the original
///	PDF Reference Manual:
///
///	"A font contains information about glyphs. To draw characters, a text
///	showing operator must know how to map character codes into glyphs. The
///	number of character codes is limited to the range 0 to 255.
///	A font's Encoding defines one such mapping for that particular font, called
///	the font's Encoding vector. Other font encodings can be defined for various 
///	purposes, such as printing characters or displaying them on the screen.
///	Regardless of encoding, character codes have a consistent interpretation by
///	all text showing operators.
///
///	Recall that glyphs are the name of the graphic elements that are used for
///	producing the rasterize (or otherwise) representation of the characters. 
///	The term encoding refers to an arbitrary association between a character
///	code and glyph.
///	The association between character codes, glyph names, and glyphs inside 
///	a font program is illustrated below (see Figure 5.10 in the PDF Reference 
///	Manual):
///
///	Text -> Character Codes -> Glyph Selection -> Glyph Names -> Glyphs -> 
///			Font Program/File.
///
///	The showing operators of the content stream(showtext, showlinetext, etc),
///	show the encoded string by sending its character codes (strings) to the
///	character selection mechanism.
///	Using the Encoding vector, the character selection mechanism chooses
///	glyph names from a given font file.
///
///	For instance, if the string (0144 0162 0165 0145) is sent to the
///	character selection mechanism, using the font MinionMM with 
///	the StandardEncoding vetor we get the glyph names : d, r, u, e.
///
///	TIP: This class provides functionality that can be used (together with the 
///	CharIterator class) to provide three main features:
///	1) To obtain the mapping described above; given a encoded string it will give
///   you the character selection values (glyph names in Type0 and Type3 fonts).
///	2) It can be used to obtain precise unscaled width of the chars in the text
///	string AND provide you with the character's 'encoding value'.
///	3) It can be used to obtain glyph names in type0 and type3 fonts.
///	NOTE 1: Font class does not handle the line wrapping.
///	NOTE 2: Font class can be used in many important situations including for
///	implementing text search functionality. However, by no means does this
///	class provide high-level text extraction or search out-of-the-box. It
///	should be viewed as a low-level utility that can be used together with 
///	the Builder/Reader classes (and your own primitive text processing
///	routines) to obtain the desired functionality.
/// </summary>
public partial class Font
{
    internal unsafe PDFTRON.SDF.Obj* mp_obj;
	internal Object mp_keep_alive;

    //  
    // Font types
    //
	public enum FontType
	{
		e_Type1,
		e_TrueType,
		e_MMType1,
		e_Type3,
		e_Type0,
		e_CIDType0,
		e_CIDType2
	};

    //  
    // Standard fonts types
    //
	public enum StandardType1Font
	{
		e_times_roman,
		e_times_bold,
		e_times_italic,
		e_times_bold_italic,
		e_helvetica,
		e_helvetica_bold,
		e_helvetica_oblique,
		e_helvetica_bold_oblique,
		e_courier,
		e_courier_bold,
		e_courier_oblique,
		e_courier_bold_oblique,
		e_symbol,
		e_zapf_dingbats,
		/// <summary>
		/// e_null is 14. A zero-initialized StandardType1Font is e_times_roman.
		/// </summary>
		e_null
	};

/// <summary>
/// Create a Font using the existing dictionary.
/// </summary>
public static unsafe Font Create(	SDF.Obj font_dict) 
{ 
	// Shares the native pointer and keep-alive reference of font_dict. A null argument throws
	// NullReferenceException.
	return new Font(font_dict.mp_imp, font_dict.mp_keep_alive); 
}

	internal unsafe Font(PDFTRON.SDF.Obj* fnt, System.Object keep_alive) 
	{
		mp_obj = fnt; 
		mp_keep_alive = keep_alive; 
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	// Over an SDF object that it does not own: frees nothing.
	internal unsafe void Finalize()
	{
		mp_obj = null;
	}
}; // Font class

/// <summary>
/// This class contains information obtained from a PDF text string
///	on a character by character basis.
/// </summary>
public partial class CharData 
{
	/// <summary>
	/// mp_imp is read as raw memory: char_code is the int at byte offset 0, x and y are the doubles
	/// at offsets 8 and 16, and bytes is the int at offset 28. These offsets must agree with the
	/// native CharData layout. Bytes 4 to 7 and 24 to 27 are never touched by this wrapper.
	/// </summary>
	internal unsafe PDFTRON.PDF.CharData* mp_imp;

	/// <summary>
	/// Character code which is only unique within the context of the originating
	///	font and and which corresponds to the 'selection value' within the font 
	///	binary give the glyph name. Note that this is different from 'encoding 
	///	value' which is chosen by the publisher using the font to produce viewable
	///	output.
	/// </summary>
	public unsafe System.Int32 char_code {set
	{
		*(int*)mp_imp = value;
		// KeepAlive after the write keeps this wrapper reachable until the native memory has been
		// written. Without it, the GC could finalize the wrapper once mp_imp is loaded, while the
		// write is still in progress. Every pointer access in this file follows the same pattern.
		GC.KeepAlive(this);
	}
	get
	{
		// The value is read into a local first so the KeepAlive call comes after the access.
		// Returning the dereference directly would leave nothing after it to keep the wrapper
		// alive.
		int r = *(int*)mp_imp;
		GC.KeepAlive(this);
		return r;
	} }

	/// <summary>
	/// The X coordinate of the origin of the character (in text space).
	/// </summary>
	public unsafe System.Double x
	{
		set
		{
			*(double*)((byte*)mp_imp+8) = value;
			GC.KeepAlive(this);
		}
		get
		{
			// The offset counts bytes, not doubles, because the cast to byte* comes before the
			// addition. Adding 8 to a double* instead would land at byte 64.
			double r = *(double*)((byte*)mp_imp+8);
			GC.KeepAlive(this);
			return r;
		}
	} 

	/// <summary>
	/// The Y coordinate of the origin of the character (in text space).
	/// </summary>
	public unsafe System.Double y 
	{ 
		set
		{
			*(double*)((byte*)mp_imp+16) = value;
			GC.KeepAlive(this);
		}
		get
		{
			double r = *(double*)((byte*)mp_imp+16);
			GC.KeepAlive(this);
			return r;
		}
	} 

	/// <summary>
	/// The number of bytes contained in checked string from which this 
	///	character has been extracted.
	/// </summary>
	public unsafe System.Int32 bytes
	{
		set
		{
			*(int*)((byte*)mp_imp+28) = value;
			GC.KeepAlive(this);
		}
		get
		{
			// Offset 28 lies past the end of y, which ends at byte 24, so bytes 24 to 27 sit
			// between the two fields.
			int r = *(int*)((byte*)mp_imp+28);
			GC.KeepAlive(this);
			return r;
		}
	} 

// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates character data with every field 0.
	/// </summary>
	public unsafe CharData()
	{
		mp_imp = Module.New<PDFTRON.PDF.CharData>();
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // CharData

/// <summary>
/// This class is used in order to enumerate the characters of a 
///	PDF text string. It (together with CharData) can be used to implement
///	higher level functionality (such as text search and various iterator
///	fonts) -- See Font class.
/// </summary>
public partial class CharIterator 
{
	internal unsafe PDFTRON.PDF.CharIterator* mp_itr;

	///<summary>
	/// Compare two char iterators.
	///</summary>
	public static bool operator== (CharIterator l, CharIterator r) 
	{
		// The operands are cast to Object so the null tests compare references. Writing l == null
		// on CharIterator operands would call this operator again and recurse without end. Two
		// nulls compare equal; a null and a non-null do not.
		if((Object) l == null) return (Object) r == null;
		
		if((Object) r == null) return false;
		
		return l.Equals(r);
	}

	///<summary> Compare two char iterators. </summary>
	public static bool operator!= (CharIterator l, CharIterator r)
	{
		// Mirrors operator== case by case, so l != r is always the negation of l == r, including
		// when either side is null.
		if((Object) l == null) return (Object) r != null;
		
		if((Object) r == null) return true;
		
		return !l.Equals(r);
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_itr);
		mp_itr = null;
	}
};

/// <summary>
/// GSChangesIterator is used to iterate through the changes that have
///	occurred in the graphic state, and it is only mildly useful. 
///	See the GState class. 
/// </summary>
public partial class GSChangesIterator
{
    internal unsafe PDFTRON.PDF.GSChangesIterator* mp_itr;

	///<summary>
	/// Compare two GS iterators.
	///</summary>
	public static bool operator== (GSChangesIterator l, GSChangesIterator r) 
	{
		// Same null rules as the CharIterator operator: both null is equal, one null is unequal,
		// and only non-null pairs reach Equals.
		if((Object) l == null) return (Object) r == null;
		
		if((Object) r == null) return false;
		
		return l.Equals(r);
	}

	///<summary> Compare two GS iterators. </summary>
	public static bool operator!= (GSChangesIterator l, GSChangesIterator r)
	{
		// Kept as the exact negation of operator== above.
		if((Object) l == null) return (Object) r != null;
		
		if((Object) r == null) return true;
		
		return !l.Equals(r);
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_itr);
		mp_itr = null;
	}
};

/// <summary>
/// A class representing an image in a PDF document. Also provides 
///	methods for retrieval of existing images as well as creation of new 
///	ones from RGB data, PNG, JPEG, JPEG2000, or TIFF
///	files.
/// </summary>
public partial class Image
{
    internal unsafe PDFTRON.PDF.Image* mp_imp;
	internal System.Object mp_keep_alive;

	///<summary> Used for specifying the input image filters. </summary>
	public enum InputFilter
	{
		e_none,
		e_jpeg,
		e_jp2,
		e_flate,
		e_g3,
		e_g4,
		e_ascii_hex
	};


/// <summary>
/// Creates a new image from raw RGB data.
/// </summary>
///	<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
///	<param name="doc"> The document where the image will be stored</param>
///	<param name="image_data"> The real image data in a buffer to construct the image from.</param>
///	<param name="width"> Width of the image in pixels</param>
///	<param name="height"> Height of the image in pixels</param>
///	<param name="bpc"> Number of bits per color component</param>
///	<param name="color_space"> Color space. Note that direct use of ICCBased
///								colour spaces is not supported, mark this 
///								colour space as default if the enclosed 
///								ICCBased colour space is an intended use for
///								the ColorSpace.
/// </param>
public static Image Create(pdftron.SDF.Doc doc, System.Byte[] image_data, int width, int height, int bpc, ColorSpace color_space) { return Create(doc, image_data, width, height, bpc, color_space, null); }


/// <summary>
/// Creates a new image from a buffer containing image data in a filter.
/// </summary>
///	<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
///	<param name="doc"> The document where the image will be stored</param>
///	<param name="image_data"> The real image data in a buffer to construct the image from.</param>
///	<param name="width"> Width of the image in pixels</param>
///	<param name="height"> Height of the image in pixels</param>
///	<param name="bpc"> Number of bits per color component</param>
///	<param name="color_space"> Color space. Note that direct use of ICCBased
///								colour spaces is not supported, mark this 
///								colour space as default if the enclosed 
///								ICCBased colour space is an intended use for
///								the ColorSpace.
/// </param>
public static Image Create(pdftron.SDF.Doc doc, pdftron.Filters.FilterReader image_data, int width, int height, int bpc, ColorSpace color_space) { return Create(doc, image_data, width, height, bpc, color_space, null); }


/// <summary>
/// Creates a new image from a Windows Bitmap.
/// </summary>
///	<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
///	<param name="doc"> The document where the image will be stored</param>
///	<param name="bitmap"> Systems Bitmap object containing the data 
///							to construct the image from</param>
public static Image Create(pdftron.SDF.Doc doc, System.Drawing.Bitmap bitmap) { return Create(doc, bitmap, null); }


/// <summary>
/// Creates a new image using an image stored in the form of a 
///	file. The format (JPEG, TIFF, PNG etc) will be automatically 
///	detected from the file data.
/// </summary>
///	<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
///	<param name="doc"> The document where the image will be stored</param>
///	<param name="filename"> The filename of the image</param>
public static Image Create(pdftron.SDF.Doc doc, System.String filename) { return Create(doc, filename, null); }


/// <summary>
/// Creates an image mask from raw data (either from a buffer or a 
///	filter).
/// This is for creating 1 bit per component 'non color' masking images.The image
///	must be monochrome, that is each component should only require 1 bit per pixel.
//  '0' bits are masked, and '1' bits are the next painted image when this stencil
//	mask is applied.
///<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
/// </summary>
public static Image CreateImageMask(pdftron.SDF.Doc doc,
				pdftron.Filters.FilterReader image_data, 
				int width, 
				int height) { return CreateImageMask(doc, image_data, width, height, null); }

/// <summary>
/// This is for creating 1 bit per component 'non color' masking images.The image 
///	must be monochrome, that is each component should only require 1 bit per pixel.
//  '0' bits are masked, and '1' bits are the next painted image when this stencil
//	mask is applied. Mask data is packed in a byte packet multiple line width).
///<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
/// </summary>
public static Image CreateImageMask(pdftron.SDF.Doc doc,
				System.Byte[] image_data, 
				int width, 
				int height) { return CreateImageMask(doc, image_data, width, height, null); }

/// <summary>
/// Creates a soft-mask image from raw data(from a buffer).
/// This is for creating 'non color' masking images.These images
//	provide varying levels of transparency for the next paint image
//	when used as a soft mask in PDF.
//  Currently only for Flate/RLE filters with 1 component, 8bpc images supported.
///<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
/// </summary>
public static Image CreateSoftMask(pdftron.SDF.Doc doc,
				pdftron.Filters.FilterReader image_data, 
				int width, 
				int height, 
				int bpc) { return CreateSoftMask(doc, image_data, width, height, bpc, null); }

/// <summary>
/// Creates a soft-mask image from raw data (from a buffer). 
/// This is for creating 'non color' masking images.These images
//	provide varying levels of transparency for the next paint image
//	when used as a soft mask in PDF.
//  Currently only for Flate/RLE filters with 1 component, 8bpc images supported.
///<param name="doc">The PDF document in which the image will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned Image obejct, and it must be unlocked prior to the Image 's destruction.</param>
/// </summary>
public static Image CreateSoftMask(pdftron.SDF.Doc doc,
				System.Byte[] image_data, 
				int width, 
				int height, 
				int bpc) { return CreateSoftMask(doc, image_data, width, height, bpc, null); }

	/// <summary>
	/// Both fields start null, so an Image built this way wraps no native object until they are
	/// assigned.
	/// </summary>
	internal unsafe Image(){mp_imp = null; mp_keep_alive = null;}

	/// <summary>
	/// Performs deep copying of the values from another image
	/// </summary>
	public void Set(Image p) 
	{ op_Assign(this, p); }

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates a new image from raw data in a buffer; see the overload without encoder_hints.
	/// </summary>
	public static unsafe Image Create(pdftron.SDF.Doc doc, System.Byte[] image_data, int width, int height, int bpc, ColorSpace color_space, SDF.Obj encoder_hints)
	{
		fixed (byte* data = image_data)
			return new Image { mp_imp = Module.ImageCreate(doc.mp_doc, data, (uint)image_data.Length, width, height, bpc), mp_keep_alive = doc };
	}

	/// <summary>
	/// Creates a new image from raw data in a filter; see the overload without encoder_hints.
	/// </summary>
	public static unsafe Image Create(pdftron.SDF.Doc doc, pdftron.Filters.FilterReader image_data, int width, int height, int bpc, ColorSpace color_space, SDF.Obj encoder_hints)
	{
		Image image = new Image { mp_imp = Module.ImageCreate(doc.mp_doc, image_data.mp_filter, width, height, bpc), mp_keep_alive = doc };
		GC.KeepAlive(image_data);
		return image;
	}

	/// <summary>
	/// Creates a new image from a Windows Bitmap; see the overload without encoder_hints.
	/// </summary>
	public static unsafe Image Create(pdftron.SDF.Doc doc, System.Drawing.Bitmap bitmap, SDF.Obj encoder_hints)
	{
		return new Image { mp_imp = Module.ImageCreate(doc.mp_doc, bitmap), mp_keep_alive = doc };
	}

	/// <summary>
	/// Creates a new image from an image file; see the overload without encoder_hints.
	/// </summary>
	public static Image Create(pdftron.SDF.Doc doc, System.String filename, SDF.Obj encoder_hints)
	{
		using (Bitmap bitmap = new Bitmap(filename))
			return Create(doc, bitmap, encoder_hints);
	}

	/// <summary>
	/// Creates an image mask, 1 bit per pixel, from raw data in a filter.
	/// </summary>
	public static Image CreateImageMask(pdftron.SDF.Doc doc, pdftron.Filters.FilterReader image_data, int width, int height, SDF.Obj encoder_hints)
	{ return Create(doc, image_data, width, height, 1, null, encoder_hints); }

	/// <summary>
	/// Creates an image mask, 1 bit per pixel, from raw data in a buffer.
	/// </summary>
	public static Image CreateImageMask(pdftron.SDF.Doc doc, System.Byte[] image_data, int width, int height, SDF.Obj encoder_hints)
	{ return Create(doc, image_data, width, height, 1, null, encoder_hints); }

	/// <summary>
	/// Creates a soft-mask image from raw data in a filter.
	/// </summary>
	public static Image CreateSoftMask(pdftron.SDF.Doc doc, pdftron.Filters.FilterReader image_data, int width, int height, int bpc, SDF.Obj encoder_hints)
	{ return Create(doc, image_data, width, height, bpc, null, encoder_hints); }

	/// <summary>
	/// Creates a soft-mask image from raw data in a buffer.
	/// </summary>
	public static Image CreateSoftMask(pdftron.SDF.Doc doc, System.Byte[] image_data, int width, int height, int bpc, SDF.Obj encoder_hints)
	{ return Create(doc, image_data, width, height, bpc, null, encoder_hints); }

	internal static unsafe void op_Assign(Image l, Image r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // Image class

/// <summary>
/// A class representing a generic element in a PDF content stream. 
///	Elements represent any of the objects in a PDF content stream,
///	and they can either be text, path, image, group or other objects.
///	Each element is a stack-based object (i.e. a grouping of attributes
///	such as graphics state, matrix, etc.). In addition, 
///	only one instance of an element can exist at any time.
///	In order to access individual
///	elements one should use ElementReader.
/// </summary>
public class Element 
{
	internal unsafe PDFTRON.PDF.Element* mp_elem;
	internal Object mp_keep_alive;

	/// <summary>
	/// Stores the pointer and keep_alive exactly as given; no copy is made.
	/// </summary>
	internal unsafe Element(PDFTRON.PDF.Element* elem, System.Object keep_alive) 
	{
		mp_elem = elem; 
		mp_keep_alive = keep_alive; 
	}



	///<summary>Used for specifying element types</summary>
	public enum ElementType
	{
		e_null,                     ///< Mark up type is null.
		e_path,                     ///< This type is used for path
		e_text_begin,               ///< Mark up type is text begin
		e_text,                     ///< This type is used for text
		e_text_new_line,            ///< This type is used for a new line in text
		e_text_end,                 ///< Mark up type is text end
        e_image,                     ///< This type is used for image
		e_inline_image,             ///< This type is used for inline image
		e_shading,                  ///< This type is used for shading
		e_form,                     ///< This type is used for form
		e_group_begin,              ///< Group save
		e_group_end,                ///< Group restore
		e_marked_content_begin,    ///< Begin mark up
		e_marked_content_end,      ///< End mark up
		e_marked_content_point     ///< Mark up point
	};

	///<summary>Used for specifying a path segment type</summary> 
	public enum PathSegmentType
	{
        /// <summary>
        /// Numbering starts at 1, so e_closepath is 6 and 0 names no segment type.
        /// default(PathSegmentType) is therefore not a member.
        /// </summary>
        e_moveto = 1, ///<Moveto, no previous segment
		e_lineto,     ///<Straight line, from previous lineto or moveto
		e_cubicto,    ///<Cubic curve, from previous lineto or moveto
		e_conicto,    ///<Conic curve, from previous lineto or moveto
		e_rect,       ///<Rectangle element, self contained
		e_closepath   ///<Closepath, self contained
	};

}; // Element class

/// <summary>
/// The ElementReader is used to traverse display lists and to
/// retrieve information about elements on each display list.
/// </summary>
public partial class ElementReader 
{
	internal unsafe PDFTRON.PDF.ElementReader* mp_imp;
	internal Object mp_keep_alive;
	/// <summary>
	/// A second managed reference, separate from mp_keep_alive. The wrapper keeps both objects
	/// reachable for as long as it lives.
	/// </summary>
	internal Object mp_page_keep_alive;
	/// <summary>
	/// Static, so one queue is shared by every ElementReader in the application domain. Instance
	/// members of System.Collections.Queue are not synchronized, so access from several threads
	/// needs outside locking.
	/// </summary>
	internal static Queue gl_list = new Queue();

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		if (mp_imp != null) Module.DeleteElementReader(mp_imp, 1);
		mp_imp = null;
	}
}; // ElementReader class

/// <summary>
/// A class used to write elements to the content stream of a given Page.
/// </summary>
public partial class ElementWriter 
{
	internal unsafe PDFTRON.PDF.ElementWriter* mp_imp;
	internal Object mp_keep_alive;
	internal Object mp_page_keep_alive;
	/// <summary>
	/// Static and shared by every ElementWriter, with the same threading rule as the ElementReader
	/// queue.
	/// </summary>
	internal static Queue gl_list = new Queue();

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		if (mp_imp != null) Module.DeleteElementWriter(mp_imp, 1);
		mp_imp = null;
	}
}; // ElementWriter class

/// <summary>
/// This is a utility class used for creating new elements. 
/// The usage of this class is simple. First, you choose one of the Create***
///	methods to create an instance of the element you are interested in. That
///	element is initialized with some reasonable defaults, such as identity
///	matrix, unit line width, empty path etc.  Second, you need to change 
///	attributes of the element. This is done by calling different Set** methods. 
///	Finally, you need to insert the element into the page
///	by calling ElementWriter.WritePlacedElement().
/// </summary>
public partial class ElementBuilder 
{
	internal unsafe PDFTRON.PDF.ElementBuilder* mp_imp;
	/// <summary>
	/// Static and shared by every ElementBuilder, with the same threading rule as the ElementReader
	/// queue.
	/// </summary>
	internal static Queue gl_list = new Queue();


	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		if (mp_imp != null) Module.DeleteElementBuilder(mp_imp, 1);
		mp_imp = null;
	}
};


public partial class Image2RGB : pdftron.Filters.Filter
{
	/// <summary>
	/// new gives Image2RGB its own static queue, separate from the one declared on Filter. Code
	/// written against Filter still sees the base queue.
	/// </summary>
	internal static new Queue gl_list = new Queue();

	// Finalize
	public new void __dtor()
	{
		// new hides the __dtor inherited from Filter rather than overriding it. A call made
		// through a Filter reference runs the base version, not this one.
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// A filter that yields the samples of the image as RGB bytes.
	/// </summary>
	public unsafe Image2RGB(Image image)
	{
		mp_imp = Module.Image2RGBCreate(image.mp_imp);
		GC.KeepAlive(image);
	}
}

/// <summary>
/// A class representing a date type in a PDF document. Date follows
///	the PDF date format. For details see Common::PDFDate.
/// </summary>
public partial class Date
{
	/// <summary>
	/// Layout read through mp_imp: year is a 16-bit value at offset 0. month, day, hour, minute,
	/// second, UT, UT_hour and UT_minutes are single bytes at offsets 2 through 9. These offsets
	/// must match the native Date layout.
	/// </summary>
	internal unsafe PDFTRON.PDF.Date* mp_imp;
	internal Object mp_keep_alive;

	/// <summary>
	/// Performs deep copying of the values from another date
	/// </summary>
	public void Set(Date p) 
	{ op_Assign(this, p); }
	/// <summary>
	/// Year is a four digit number, such as 2002. 
	/// Other fields are 2 digit numbers. For unknown values see PDFDate class.
	/// </summary>
	public unsafe System.Int16 year 
	{ 
		// The Int16 is reinterpreted as UInt16 in the default unchecked context, so -1 is stored
		// as 65535.
		set
		{
			*(System.UInt16*)mp_imp = (System.UInt16)value;
			GC.KeepAlive(this);
		}
		get
		{
			// The value is read back as Int16, so any stored value above 32767 comes out negative;
			// for example, 40000 reads as -25536. Years from 0 to 32767 round-trip unchanged.
			System.Int16 r = (System.Int16)(*(System.UInt16*)mp_imp);
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe System.Byte month 
	{ 
		// Each byte field is written as SByte and read back as Byte. Both casts keep the bit
		// pattern, so every value from 0 to 255 round-trips. For example, 200 is stored as -56 and
		// read back as 200.
		set 
		{
			*(System.SByte*)((byte*)mp_imp+2) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+2));
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe System.Byte day 
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+3) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+3));
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe System.Byte hour 
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+4) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+4));
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe System.Byte minute 
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+5) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+5));
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe System.Byte second
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+6) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+6));
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe byte UT
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+7) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+7));
			GC.KeepAlive(this);
			return r;
	}
	}


	public unsafe System.Byte UT_hour
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+8) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+8));
			GC.KeepAlive(this);
			return r;
		}
	}


	public unsafe System.Byte UT_minutes 
	{ 
		set 
		{
			*(System.SByte*)((byte*)mp_imp+9) = (System.SByte)value;
			GC.KeepAlive(this);
		}
		get
		{
			System.Byte r = (System.Byte)(*(System.SByte*)((byte*)mp_imp+9));
			GC.KeepAlive(this);
			return r;
		}
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates a date with every field 0.
	/// </summary>
	public unsafe Date()
	{
		mp_imp = Module.New<PDFTRON.PDF.Date>();
	}

	internal static unsafe void op_Assign(Date l, Date r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // Date

/// <summary>
/// Contents of a Pattern color space.
/// </summary>
public partial class PatternColor
{

	// Pattern color type
	public enum PatternColorType
	{
		e_uncolored_tiling_pattern,             // Uncolored tiling pattern
		e_colored_tiling_pattern,   // Colored tiling pattern
		e_shading,         // Shading pattern
		/// <summary>
		/// e_null is 3. A zero-initialized PatternColorType is e_uncolored_tiling_pattern.
		/// </summary>
		e_null        // not a color pattern type	
	};

	//
	// Tiling Pattern type
	//
	public enum TilingType
	{
		e_constant_spacing,				// Constant spacing
		e_no_distortion,				// No distortion
		e_constant_spacing_fast_fill};	// Constant spacing and faster tiling

	internal unsafe PDFTRON.PDF.PatternColor* mp_imp;
	internal Object mp_keep_alive;

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	internal unsafe void Finalize()
	{
		if (mp_imp != null) Module.DeletePatternColor(mp_imp, 1);
		mp_imp = null;
	}
}; // PatternColor class

/// <summary>
/// A class representing a file specification in a PDF document.
///	A File Specification provides information about an arbitrary file - the
///	underlying file system that the file belongs to, its location in the
///	file system and more.
/// File Specification objects allow access to external documents referenced
///	by PDF. There are several types of External documents referenced by a PDF file:
///	For example File Specification objects are referenced by Actions as
///	destinations for Uniform Resource Locators, Movies, Sounds, launched
///	applications, and cross-document links. File Specification objects are
///	also referenced by the EmbeddedFiles Table and Related files arrays. For 
///	more information on a file specification, see the PDF Reference Manual.
///	Section 3.10.4 - "Basic File Specification"
/// </summary>
public partial class FileSpec 
{
	internal unsafe PDFTRON.PDF.FileSpec* mp_imp;
	internal Object mp_keep_alive;

/// <summary>
/// Create a File Specification based on a path. This name may
///	represent any file on a file system. (To create from a pdf file please see 
///	FileSpec::Create()). 
/// </summary>
///<param name="doc">The PDF document in which the file spec will be stored.cm .The referenced doc must be be locked prior to the first non-const use of the returned FileSpec object, and it must be unlocked prior to the FileSpec's destruction.</param>
public static FileSpec Create(pdftron.SDF.Doc doc, System.String path) { return Create(doc, path, true); }

	/// <summary>Performs deep copying of the values from another FileSpec</summary>
	public void Set(FileSpec p) 
	{ op_Assign(this, p); }

	/// <summary>
	/// Compare this to another FileSpec.
	/// </summary>
	/// <param name="r">The FileSpec to compare.</param>
	public unsafe static bool operator==(FileSpec l, FileSpec r) {
		// Null cases are settled on the wrappers. Only two non-null wrappers reach
		// Module.FileSpecEquals, and it is given their native pointers, not the wrapper
		// references.
		if((Object) l == null)
			return (Object) r == null;
		
		if((Object) r == null)
			return false;
		
		return Module.FileSpecEquals(l.mp_imp, r.mp_imp);
	}

	/// <summary>
	/// Compare this to another FileSpec.
	/// </summary>
	/// <param name="r">The FileSpec to compare.</param>
	public unsafe static bool operator!=(FileSpec l, FileSpec r) {
		// Kept as the exact negation of operator== above, null cases included.
		if((Object) l == null)
			return (Object) r != null;
		
		if((Object) r == null)
			return true;
		
		return !Module.FileSpecEquals(l.mp_imp, r.mp_imp);
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Create a File Specification based on a path; the file is embedded in the document when
	/// embed is true.
	/// </summary>
	public static unsafe FileSpec Create(pdftron.SDF.Doc doc, System.String path, bool embed)
	{
		return new FileSpec { mp_imp = Module.FileSpecCreate(doc.mp_doc, path, embed), mp_keep_alive = doc };
	}

	internal static unsafe void op_Assign(FileSpec l, FileSpec r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // FileSpec

	
/// <summary>
/// A class representing a destination in a PDF file. The Destination
/// provides information about how the page should be formatted when
///	viewed. Please see the PDF Reference Manual, Section 6.4 - "Destinations"
///	for more information.
/// </summary>
public partial class Destination
{
	internal unsafe PDFTRON.PDF.Destination* mp_imp;
	internal Object mp_keep_alive;

	// Defines how the page should be displayed, following 2-7 will
	// create a rectangle representing the portion of the page that should
	// be displayed.
	public enum FitType
	{
		e_XYZ, 
		e_Fit,
		e_FitH,
		e_FitV,
		e_FitR, 
		e_FitB,
		e_FitBH,
		e_FitBV};

	/// <summary>Performs deep copying of the destination values from another destination</summary>
	public void Set(Destination p) 
	{ op_Assign(this, p); }
	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates a destination over an existing destination object.
	/// </summary>
	public unsafe Destination(SDF.Obj in_obj)
	{
		mp_imp = Module.NewHandle<PDFTRON.PDF.Destination>(in_obj.mp_imp);
		mp_keep_alive = in_obj.mp_keep_alive;
	}

	internal static unsafe void op_Assign(Destination l, Destination r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // Destination

/// <summary>
/// A class representing an action in a PDF file. The Action provides 
///	information to the viewer about an event-driven object
/// such as an annotation, form, field, catalog, or an outline
///	node, as described in the PDF Reference, Section 6.5
/// </summary>
public partial class Action 
{
	internal unsafe PDFTRON.PDF.Action* mp_imp;
	internal Object mp_keep_alive;

	// A list of many possible types of actions.
	public enum Type
	{
		e_GoTo,              ///< Go to a destination in the current document.
		e_GoToR,             ///< (Go-to remote) Go to a destination in another PDF document.
		e_GoToE,             ///< Go to an embedded PDF document.
		e_Launch,            ///< Launch an application to open a file (document, image, sound, etc) 
		e_Thread,            ///< Go to an article thread in a PDF document.
		e_URI,               ///< Resolve a Universal Resource Identifier.
		e_Sound,             ///< Play a sound.
		e_Movie,             ///< Play a movie.
		e_Hide,              ///< Hide or show an annotation.
		e_Named,             ///< Execute an action predefined by the viewer application.
		e_SubmitForm,        ///< Send data to a WWW server.
		e_ResetForm,         ///< Set fields to initial values.
		e_ImportData,        ///< Import field values from a file.
		e_JavaScript,        ///< Execute an JavaScript script.
		e_SetOCGState,       ///< Set the state of one or more optional content groups.  
		e_Rendition,         ///< Controls the playing of multimedia content.
		e_Trans,             ///< Updates the display of a document, using a transition dictionary. 
		e_GoTo3DView,        ///< Set the current view of a 3D annotation.
		/// <summary>
		/// e_Unknown is the last member, at 18. A zero-initialized Action.Type is e_GoTo.
		/// </summary>
		e_Unknown            ///<Unknown type.
	};

/// <summary>Performs deep copying of the values from another action</summary>
	public void Set(Action p) 
	{ op_Assign(this, p); }

	///<summary><para>Compare this to another action.</para></summary>
	///<param name='r'><para>The action to compare.</para></param>
	public static unsafe bool operator==(Action l, Action r) {
		// Same shape as the FileSpec operator: null checks on the wrappers, then
		// Module.ActionEquals on the two native pointers.
		if((Object) l == null)
			return (Object) r == null;
		
		if((Object) r == null) 
			return false;

		return Module.ActionEquals(l.mp_imp, r.mp_imp);
	}

	/// <summary>Compare this to another action.</summary>
	/// <param name="r">The action to compare.</param>
	public static unsafe bool operator!=(Action l, Action r) {
		// Kept as the exact negation of operator== above.
		if((Object) l == null) 
			return (Object) r != null;

		if((Object) r == null)
			return true;

		return !Module.ActionEquals(l.mp_imp, r.mp_imp);
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates an action over an existing action dictionary.
	/// </summary>
	public unsafe Action(SDF.Obj in_obj)
	{
		mp_imp = Module.NewHandle<PDFTRON.PDF.Action>(in_obj.mp_imp);
		mp_keep_alive = in_obj.mp_keep_alive;
	}

	internal static unsafe void op_Assign(Action l, Action r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // Action


/// <summary>
/// A class representing  a PDF annotation outline. This Bookmark
/// is defined as the root node of the bookmarks for this page.
/// </summary>
public partial class Bookmark 
{
	internal unsafe PDFTRON.PDF.Bookmark* mp_imp;
	internal Object mp_keep_alive;

	/// <summary>
	/// Performs deep copying of the values from another bookmark
	/// </summary>
	public void Set(Bookmark p) 
	{ op_Assign(this, p); }


	// Compare this bookmark to another Bookmark.
	public static unsafe bool operator==(Bookmark l, Bookmark r) 
	{
		// Null checks on the wrappers first; only non-null pairs reach Module.BookmarkEquals.
		if ((Object) l == null) 
			return (Object) r == null;
		
		if ((Object) r == null) 
			return false;
		
		return Module.BookmarkEquals(l.mp_imp, r.mp_imp);
	}

	/// <summary>
	/// Kept as the exact negation of operator== above.
	/// </summary>
	public static unsafe bool operator!=(Bookmark l, Bookmark r) 
	{
		if((Object) l == null) 
			return (Object) r != null;
		
		if((Object) r == null)
			return true;
		
		return !Module.BookmarkEquals(l.mp_imp, r.mp_imp);
	}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates a bookmark over an existing outline item dictionary.
	/// </summary>
	public unsafe Bookmark(SDF.Obj in_obj)
	{
		mp_imp = Module.NewHandle<PDFTRON.PDF.Bookmark>(in_obj.mp_imp);
		mp_keep_alive = in_obj.mp_keep_alive;
	}

	internal static unsafe void op_Assign(Bookmark l, Bookmark r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // Bookmark

/// <summary>
/// A class representing an annotation in a PDF file. Annotations are
///	elements present on any given Page - specific to the document's reader
/// application. Annotations are after the Page as a whole, so that, even when a
///	Page has been "flattened", the annotations still persist.
///	For a full list and description of the Annotations present in a PDF
/// document, see the PDF reference, Section 8.4 - "Annotations".
/// </summary>
public partial class Annot 
{
	internal unsafe PDFTRON.PDF.Annot* mp_imp;
	internal Object mp_keep_alive;

	///<summary>Used to specify border styles</summary>
	/// <remarks>This class was not made into a separate file because SWIG does
	/// not properly handle nested external classes.</remarks>
	public class BorderStyle
	{
		internal int _hr;
		internal int _vr;
		internal int _width;
		internal double[] _dash;

		public BorderStyle(int b_width, int b_hr, int b_vr, double[] dash_array)
		{
			_hr = b_hr;
			_vr = b_vr;
			_width = b_width;
			// The array is stored by reference, not copied. Later changes the caller makes to
			// dash_array show up in this BorderStyle, and dash returns that same array.
			_dash = dash_array;
		}

		public BorderStyle(int b_width, int b_hr, int b_vr)
		{
			_hr = b_hr;
			_vr = b_vr;
			_width = b_width;
			// With no dash array, dash stays null rather than becoming an empty array.
			_dash = null;
		}

		public BorderStyle(int b_width)
		{
			// hr and vr default to 0, and dash to null.
			_hr = 0;
			_vr = 0;
			_width = b_width;
			_dash = null;
		}

		public int hr
		{
			get
			{
				return _hr;
			}
			set
			{
				_hr = value;
			}
		}

		public int vr
		{
			get
			{
				return _vr;
			}
			set
			{
				_vr = value;
			}
		}

		public int width
		{
			get
			{
				return _width;
			}
			// No range check: any int, including a negative one, is stored as given.
			set
			{
				_width = value;
			}
		}

		public double[] dash
		{
			get
			{
				return _dash;
			}
			set
			{
				_dash = value;
			}
		}
	} // BorderStyle class


	public enum Flag
	{
		/// <summary>
		/// Sequential values from 0 to 8, not bit masks. OR-ing two members gives another member or
		/// an unnamed number, not a set of flags.
		/// </summary>
		e_invisible,	//If set, do not display the annotation if it does not belong to one 
						//of the standard annotation types and no annotation handler is 
						//available.
		e_hidden,		//If set, do not display the annotation or allow it to be viewed or printed. 
		e_print,		//If set, print the annotation when the page is printed.
		e_no_zoom,		//If set, do not scale the annotation's appearance to match the magnification 
						//of the page.
		e_no_rotate,	//If set, do not rotate the annotation's appearance to match the rotation of 
						//the page.
		e_no_view,		//If set, do not display the annotation on the screen or allow it to be viewed.
		e_read_only,	//If set, do not allow the annotation to interact with the user.
		e_locked,		//If set, do not allow the annotation to be deleted or its properties to be changed.
		e_toggle_no_view	//If set, invert the interpretation of the e_no_view flag for certain events.
	}; //Flags


	// Predefined annotation types.
	public enum Type
	{
		e_Text,		    // A text annotation.
		e_Link,			// A link annotation.
		e_FreeText,		// A free text annotation.
		e_Line,			// A line annotation.
		e_Square,		// A square annotation.
		e_Circle,		// A circle annotation.
		e_Polygon,		// A polygon annotation.
		e_Polyline,		// A polyline annotation.
		e_Highlight,	// A highlight annotation.
		e_Underline,	// An underline annotation.
		e_Squiggly,		// A squiggly annotation.
		e_StrikeOut,	// A strikeout annotation.
		e_Stamp,		// A stamp annotation.
		e_Caret,		// A caret annotation.
		e_Ink,			// An ink annotation.
		e_Popup,		// A popup annotation.
		e_FileAttachment,		// A file attachment annotation.
		e_Sound,		// A sound annotation.
		e_Movie,		// A movie annotation.
		e_Widget,		// A widget annotation.
		e_Screen,		// A screen annotation.
		e_PrinterMark,	// A printer's mark annotation.
		e_TrapNet,		// A trap network annotation.
		e_Watermark,		// A watermark annotation.
		e_3D,		// A 3D annotation.
		/// <summary>
		/// Pinned at 25, which is also the implicit value that follows e_3D at 24. A member
		/// inserted before it would take 25 as well and duplicate e_Unknown.
		/// </summary>
		e_Unknown = 25		// Unknown annotation type.
	};

	///<summary>Different appearance states of the annotation</summary>
	public enum AnnotationState
	{
		e_normal,  ///<Annotation has a normal appearance.
		e_rollover,///<Annotation has a rollover appearance state.
		e_down     ///<Annotation has a down appearance state.
	}; // Appearance states.

/// <summary>Performs deep copying of the values from another annotation</summary>
	public void Set(Annot p) 
	{ op_Assign(this, p); }

	// Compare this annotation to another annotation.
	public unsafe static bool operator==(Annot l, Annot r) 
	{
		// Null checks on the wrappers first; only non-null pairs reach Module.AnnotEquals.
		if((Object) l == null)
			return (Object) r == null;
		
		if((Object) r == null) 
			return false;

		return Module.AnnotEquals(l.mp_imp, r.mp_imp);
	}

	/// <summary>
	///	Compare this annotation to another annotation. 
	///	</summary>
	/// <param name="r">The annotation to compare</param>
	public unsafe static bool operator!=(Annot l, Annot r) 
	{
		// Kept as the exact negation of operator== above.
		if((Object) l == null) 
			return (Object) r != null;
		
		if((Object) r == null)
			return true;
		
		return !Module.AnnotEquals(l.mp_imp, r.mp_imp);
	}

	///<summary>Returns the annotations appearance for the given state</summary>
	/// Defaults to the normal state if we don't provide the specific state
	/// The normal state is the only required appearance. All others can be generated from the normal state in absence of them.
	public SDF.Obj GetAppearance(	AnnotationState annot_state)
	 { return GetAppearance(annot_state, null); }


	///<summary>Returns the annotations appearance for the given state</summary>
	/// Defaults to the normal state if we don't provide the specific state
	/// The normal state is the only required appearance. All others can be generated from the normal state in absence of them.
	public SDF.Obj GetAppearance() 
	{ return GetAppearance(AnnotationState.e_normal, null); }

	/// <summary>Sets the annotations appearance</summary>
	public void SetAppearance(	SDF.Obj app_stream, AnnotationState annot_state) 
	{ SetAppearance(app_stream, annot_state, null); }

	/// <summary>Sets the annotations appearance</summary>
	public void SetAppearance(	SDF.Obj app_stream) 
	{ SetAppearance(app_stream, AnnotationState.e_normal, null); }

		// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates an annotation over an existing annotation dictionary.
	/// </summary>
	public unsafe Annot(SDF.Obj in_obj)
	{
		mp_imp = Module.NewHandle<PDFTRON.PDF.Annot>(in_obj.mp_imp);
		mp_keep_alive = in_obj.mp_keep_alive;
	}

	///<summary>Returns the annotation's appearance for the given state and, where given, appearance state name; null when it has none</summary>
	public unsafe SDF.Obj GetAppearance(AnnotationState annot_state, string app_state)
	{
		PDFTRON.SDF.Obj* app = Module.AnnotGetAppearance(mp_imp, (int)annot_state, app_state);
		GC.KeepAlive(this);
		return (app != null) ? new SDF.Obj(app, mp_keep_alive) : null;
	}

	/// <summary>Sets the annotation's appearance for the given state and, where given, appearance state name</summary>
	public unsafe void SetAppearance(SDF.Obj app_stream, AnnotationState annot_state, string app_state)
	{
		Module.AnnotSetAppearance(mp_imp, app_stream.mp_imp, (int)annot_state, app_state);
		GC.KeepAlive(this);
	}

	internal static unsafe void op_Assign(Annot l, Annot r)
	{
		*l.mp_imp = *r.mp_imp;
		GC.KeepAlive(l);
		GC.KeepAlive(r);
	}

	internal unsafe void Finalize()
	{
		Module.delete(mp_imp);
		mp_imp = null;
	}
}; // Annot

/// <summary>
/// Class is used for rasterizing Pages into image buffers.
/// </summary>
public partial class PDFRasterizer 
{
	internal unsafe PDFTRON.PDF.PDFRasterizer* mp_imp;
	/// <summary>
	/// Static and shared by every PDFRasterizer, with the same threading rule as the ElementReader
	/// queue.
	/// </summary>
	internal static Queue gl_list = new Queue();

	///<summary>Rasterizer type</summary>
	/// BuiltIn means PDFNet's internal rasterizer (default).
	public enum Type
	{
		/// <summary>
		/// e_BuiltIn is 0, so it is also default(Type). The parameterless constructor asks for it
		/// explicitly.
		/// </summary>
		e_BuiltIn    ///< Rasterize using pdftron's builtin rasterizer.
		,e_GDIPlus   ///< Rasterize using GDI+ engine. This option uses GDI+
		                ///< API calls.
	};

	/// <summary>
	/// Rasterize a page at a given matrix.
	/// </summary>
	/// 
	/// <param name="page">The page to rasterize</param>
	/// <param name="in_out_image_buffer">The output iamge data.</param>
	/// <param name="width">The output image width.</param>
	/// <param name="height">The output image height.</param>
	/// <param name="stride">The output image stride.</param>
	/// <param name="device_mtx">Image orientation matrix.</param>
	/// <exception cref="PDFNetException">
	///</exception>
	public void Rasterize( pdftron.PDF.Page page,
		IntPtr in_out_image_buffer,  int width, int height,
		int stride, pdftron.Common.Matrix2D device_mtx) 
			{ Rasterize(page, in_out_image_buffer, width, height, stride, device_mtx, null); }

	/// <summary>
	/// Rasterize a page at a given matrix.
	/// </summary>
	/// 
	/// <param name="page">The page to rasterize</param>
	/// <param name="in_out_image_buffer">The output iamge data.</param>
	/// <param name="width">The output image width.</param>
	/// <param name="height">The output image height.</param>
	/// <param name="stride">The output image stride.</param>
	/// <param name="device_mtx">Image orientation matrix. This
	///  - matrix is used for scaling from PDF user space to device space
	///  - coordinates. A default matrix can be obtained by calling 
	///  - Page::GetDefaultMatrix().</param>
	/// <param name="clip">An inner bounding box used to clip the rasterized image,
	///  - such that the bounding box is defined after the device_matrix has been applied to the page.</param>
	/// <exception cref="PDFNetException">
	///</exception>
	public void Rasterize( pdftron.PDF.Page page,
		IntPtr in_out_image_buffer,  int width, int height,
		int stride, pdftron.Common.Matrix2D device_mtx,
		pdftron.PDF.Rect clip) 
			{ Rasterize(page, in_out_image_buffer, width, height, stride, device_mtx, clip, true); }

	/// <summary>
	/// Empty constructor.
	/// </summary>
	public unsafe PDFRasterizer(Type type) { mp_imp = null; Init(type);}

	/// <summary>
	/// Empty constructor.
	/// </summary>
	public unsafe PDFRasterizer() { mp_imp = null; Init(Type.e_BuiltIn);}

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Sets up a rasterizer of the given type.
	/// </summary>
	public unsafe void Init(Type type)
	{
		mp_imp = Module.New<PDFTRON.PDF.PDFRasterizer>();
		mp_imp->type = (int)type;
	}

	/// <summary>
	/// Rasterize a page at a given matrix, clipped by clip when it is not null; demult asks for
	/// the colours to be divided by alpha.
	/// </summary>
	public unsafe void Rasterize( pdftron.PDF.Page page,
		IntPtr in_out_image_buffer,  int width, int height,
		int stride, pdftron.Common.Matrix2D device_mtx,
		pdftron.PDF.Rect clip, bool demult)
	{
		PDFTRON.PDF.Rect box = (clip != null) ? clip.mp_rect : default(PDFTRON.PDF.Rect);
		Module.PDFRasterizerRasterize(mp_imp, page.mp_page, (byte*)in_out_image_buffer, width, height, stride, device_mtx.mp_mtx, (clip != null) ? &box : null, demult);
		GC.KeepAlive(this);
	}

	internal unsafe void Finalize()
	{
		if (mp_imp != null) Module.DeletePDFRasterizer(mp_imp, 1);
		mp_imp = null;
	}
}; // PDFRasterizer class

	/// <summary>
	/// This class is used to create a rasterized image of a PDF page.
	/// </summary>
public partial class PDFDraw 
{
	internal unsafe PDFTRON.PDF.PDFDraw* mp_imp;
	/// <summary>
	/// Static and shared by every PDFDraw, with the same threading rule as the ElementReader queue.
	/// </summary>
	internal static Queue gl_list = new Queue();

	/// <summary>
	/// Exports a PDF page to an image file with a given format.
	/// Supported formats: PNG, TIFF, etc. Please see intro documentation on the range of the available formats.
	/// </summary>
	public void Export(	Page page,
						string filename,
						string format) { Export(page, filename, format, null); }

	// Finalize
	public void __dtor()
	{
		GC.SuppressFinalize(this);
		Finalize();
	}

	/// <summary>
	/// Creates a PDFDraw.
	/// </summary>
	public unsafe PDFDraw()
	{
		mp_imp = Module.New<PDFTRON.PDF.PDFDraw>();
	}

	/// <summary>
	/// Exports a PDF page to an image file with a given format, with the given encoder parameters.
	/// </summary>
	public unsafe void Export(Page page, string filename, string format, SDF.Obj encoder_params)
	{
		Module.PDFDrawExport(mp_imp, page.mp_page, filename, format);
		GC.KeepAlive(this);
	}

	internal unsafe void Finalize()
	{
		if (mp_imp != null) Module.DeletePDFDraw(mp_imp, 1);
		mp_imp = null;
	}
}; // PDFDraw class




	} // end of pdftron.PDF name scope
} // end of pdftron name scope

/*
 * Provides helpers that let the managed wrapper layer work directly on native C++ objects through
 * raw byte offsets: string, vector and list storage, owning pointers, iterator forwarding, and
 * destroy-then-maybe-free paths for PDF objects. Most helpers share two fixed layouts. Strings
 * keep an inline buffer or heap pointer at +4, the length at +20 and the capacity at +24. Vectors
 * keep begin, end and end-of-storage pointers at +4, +8 and +12. Managed objects passed to native
 * code travel as GCHandle values in a 32-bit slot, pinned for buffers and plain for error
 * delegates, and each handle must be freed by its matching Unpin or Destroy call. Window callbacks
 * repaint a view when a timer fires or a render finishes.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module
{
    /// <summary>
    /// Nonzero once the module is shutting down; native frees are skipped from then on.
    /// </summary>
    internal static int s_terminated;
    /// <summary>
    /// Resets a wide string to empty. It uses the same offsets as the narrow string, but the inline
    /// buffer holds 7 wide characters, so a capacity of 8 or more means the data lives on the heap.
    /// </summary>
    public unsafe static void TidyWideString(std.WideString* self)
    {
        // The heap buffer pointer is stored at +4 only when the capacity is 8 or more. Below that,
        // +4 is the inline buffer itself and must not be deleted.
        if (8u <= (uint)(*(int*)((nint)self + 24)))
        {
            // The heap buffer is freed before the fields are overwritten, because resetting the
            // capacity first would hide the fact that +4 held an owned pointer.
            delete((void*)(*(int*)((nint)self + 4)));
        }
        *(int*)((nint)self + 24) = 7;
        *(int*)((nint)self + 20) = 0;
        *(short*)((nint)self + 4) = 0;
    }
    /// <summary>
    /// Sets up an empty inline string first, because AssignString reads the current buffer state
    /// before copying. The whole of the other string is copied, from position 0 with count
    /// uint.MaxValue.
    /// </summary>
    [SpecialName]
    public unsafe static std.CharString* ConstructString(std.CharString* self, std.CharString* _Right)
    {
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = 0;
        // The count uint.MaxValue is clamped by AssignString to the source length, so a source of
        // length 5 copies all 5 characters.
        AssignString(self, _Right, 0u, uint.MaxValue);
        return self;
    }
    /// <summary>
    /// Reads the length stored at +20. The length excludes the terminator and is the same whether
    /// the text is inline or on the heap.
    /// </summary>
    public unsafe static uint StringLength(std.CharString* self)
    {
        return *(uint*)((nint)self + 20);
    }
    [SpecialName]
    public unsafe static std.CharString* ConstructString(std.CharString* self, sbyte* _Ptr)
    {
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = 0;
        // strlen counts the bytes up to the first zero, so _Ptr must be null-terminated. For "abc"
        // it passes 3, and the terminator is not counted.
        AssignString(self, _Ptr, (uint)strlen(_Ptr));
        return self;
    }
    public unsafe static std.CharString* AssignString(std.CharString* self, sbyte* _Ptr)
    {
        // Replaces the current contents with the null-terminated text at _Ptr, measured by strlen
        // and passed to the three-argument overload.
        return AssignString(self, _Ptr, (uint)strlen(_Ptr));
    }
    /// <summary>
    /// Frees any heap buffer and returns the string to its empty inline state: capacity 15, length
    /// 0 and a zero terminator at +4. After this call the string can be reused or dropped.
    /// </summary>
    public unsafe static void TidyString(std.CharString* self)
    {
        // A capacity of 16 or more means +4 holds a heap pointer. Capacities up to 15 keep the
        // characters inline and own no separate allocation.
        if (16u <= (uint)(*(int*)((nint)self + 24)))
        {
            delete((void*)(*(int*)((nint)self + 4)));
        }
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = 0;
    }
    public unsafe static sbyte* StringCStr(std.CharString* self)
    {
        // Picks the storage form by capacity. With capacity 15 it returns self+4, the inline
        // buffer. With capacity 31 it returns the pointer stored at +4. Either way the result is
        // null-terminated, provided the string was kept through these helpers.
        return (sbyte*)((16u <= (uint)(*(int*)((nint)self + 24))) ? (*(int*)((nint)self + 4)) : ((nint)self + 4));
    }
    /// <summary>
    /// Runs the destructor and then checks bit 0 of flags. With flags 1 the iterator's own storage
    /// is also freed. With flags 0 only the destructor runs, so the caller still owns the memory.
    /// self is returned in both cases.
    /// </summary>
    public unsafe static void* DeleteFdfFieldIterator(PDFTRON.FDF.FDFFieldIterator* self, uint flags)
    {
        DestroyFdfFieldIterator(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void DestroyFdfFieldIterator(PDFTRON.FDF.FDFFieldIterator* self)
    {
        // The iterator embeds a vector at +16. Its begin pointer sits at +4 within that vector,
        // followed by end and end-of-storage.
        PDFTRON.FDF.FDFFieldIterator* ptr = (PDFTRON.FDF.FDFFieldIterator*)((nint)self + 16);
        uint begin = *(uint*)((nint)ptr + 4);
        if (begin != 0)
        {
            // A zero begin means no buffer was ever allocated, so there is nothing to free.
            delete((void*)begin);
        }
        *(int*)((nint)ptr + 4) = 0;
        *(int*)((nint)ptr + 8) = 0;
        *(int*)((nint)ptr + 12) = 0;
    }
    /// <summary>
    /// Takes ownership of _Ptr without copying. The pointer is later given up through
    /// ReleaseFilterAutoPtr.
    /// </summary>
    [SpecialName]
    public unsafe static std.FilterAutoPtr* ConstructFilterAutoPtr(std.FilterAutoPtr* self, PDFTRON.Filters.Filter* _Ptr)
    {
        *(PDFTRON.Filters.Filter**)self = _Ptr;
        return self;
    }
    public unsafe static void DestroyVectorAj(std.aj* self)
    {
        // Begin, end and end-of-storage sit at +4, +8 and +12. After freeing, all three are zeroed
        // so that a second destroy or tidy finds begin 0 and does nothing.
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static PDFTRON.FDF.FDFField* FdfFieldIteratorCurrent(PDFTRON.Common.FDFFieldIteratorBase* self)
    {
        // Reinterprets the base iterator as the concrete FDF field iterator and forwards to the
        // overload that takes the concrete type. The same pattern is used by every iterator
        // wrapper below.
        return FdfFieldIteratorCurrent((PDFTRON.FDF.FDFFieldIterator*)self);
    }
    public unsafe static PDFTRON.FDF.FDFFieldIterator* FdfFieldIteratorIncrement(PDFTRON.Common.FDFFieldIteratorBase* self)
    {
        // The forwarded call advances the iterator in place, and the same pointer is returned so
        // that calls can be chained.
        FdfFieldIteratorIncrement((PDFTRON.FDF.FDFFieldIterator*)self);
        return (PDFTRON.FDF.FDFFieldIterator*)self;
    }
    public unsafe static PDFTRON.FDF.FDFFieldIterator* FdfFieldIteratorPostIncrement(PDFTRON.Common.FDFFieldIteratorBase* self, int pos)
    {
        // The forwarded call receives pos unchanged. Whatever the forwarded call did, the wrapper
        // returns the pointer it was given, not a copy of an earlier position.
        FdfFieldIteratorPostIncrement((PDFTRON.FDF.FDFFieldIterator*)self, pos);
        return (PDFTRON.FDF.FDFFieldIterator*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool FdfFieldIteratorCompare(PDFTRON.Common.FDFFieldIteratorBase* self, PDFTRON.FDF.FDFFieldIterator* itr)
    {
        // Compares through the concrete iterator type. The result is marshalled as a one-byte
        // boolean.
        return FdfFieldIteratorCompare((PDFTRON.FDF.FDFFieldIterator*)self, itr);
    }
    [SpecialName]
    public unsafe static std.DocAutoPtr* ConstructDocAutoPtr(std.DocAutoPtr* self, PDFTRON.SDF.Doc* _Ptr)
    {
        *(PDFTRON.SDF.Doc**)self = _Ptr;
        return self;
    }
    /// <summary>
    /// Moves ownership rather than sharing it. The pointer is read from _Right first, then _Right
    /// is zeroed, and only then is it stored in self. After the call, only self will free the
    /// document.
    /// </summary>
    [SpecialName]
    public unsafe static std.DocAutoPtr* ConstructDocAutoPtr(std.DocAutoPtr* self, std.DocAutoPtr* _Right)
    {
        PDFTRON.SDF.Doc* ptr = *(PDFTRON.SDF.Doc**)_Right;
        *(int*)_Right = 0;
        *(PDFTRON.SDF.Doc**)self = ptr;
        return self;
    }
    [SpecialName]
    public unsafe static PinnedCharBuffer* PinCharBuffer(PinnedCharBuffer* self, object o)
    {
        // Pins o so that the address later returned by CharBufferPointer stays valid while native
        // code reads it. The pin lasts until UnpinCharBuffer.
        GCHandle gCHandle = GCHandle.Alloc(o, GCHandleType.Pinned);
        // The handle itself, not the object address, is what gets stored. The address is fetched
        // again from the handle each time it is needed.
        IntPtr intPtr = GCHandle.ToIntPtr(gCHandle);
        *(int*)self = intPtr.ToInt32();
        return self;
    }
    public unsafe static void UnpinCharBuffer(PinnedCharBuffer* self)
    {
        // Rebuilds the handle from the stored 32-bit value and frees it. Zeroing the slot
        // afterwards marks the buffer as unpinned.
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)self));
        gCHandle.Free();
        *(int*)self = 0;
    }
    public unsafe static sbyte* CharBufferPointer(PinnedCharBuffer* self)
    {
        // Valid only between PinCharBuffer and UnpinCharBuffer. Once the handle is freed, the
        // stored value no longer names a pinned object.
        IntPtr intPtr = ((GCHandle)new IntPtr(*(int*)self)).AddrOfPinnedObject();
        return (sbyte*)(void*)intPtr;
    }
    public unsafe static PDFTRON.FDF.FDFDoc* ReleaseFdfDocAutoPtr(std.FdfDocAutoPtr* self)
    {
        // Hands the pointer back to the caller and clears self. After release, the caller becomes
        // responsible for freeing the FDF document, and DestroyFdfDocAutoPtr will skip it.
        PDFTRON.FDF.FDFDoc* result = *(PDFTRON.FDF.FDFDoc**)self;
        *(int*)self = 0;
        return result;
    }
    public unsafe static PDFTRON.Filters.Filter* ReleaseFilterAutoPtr(std.FilterAutoPtr* self)
    {
        PDFTRON.Filters.Filter* result = *(PDFTRON.Filters.Filter**)self;
        *(int*)self = 0;
        return result;
    }
    public unsafe static void TidyVectorAj(std.aj* self)
    {
        // Same teardown as DestroyVectorAj: free the buffer if begin is nonzero, then zero all
        // three pointers.
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static PDFTRON.SDF.Doc* ReleaseDocAutoPtr(std.DocAutoPtr* self)
    {
        PDFTRON.SDF.Doc* result = *(PDFTRON.SDF.Doc**)self;
        *(int*)self = 0;
        return result;
    }
    /// <summary>
    /// Stores the address of the owning pointer, not the filter itself. The reference therefore
    /// only refers to self, and ownership stays in self until it is released.
    /// </summary>
    public unsafe static std.FilterAutoPtrRef* FilterAutoPtrToRef(std.FilterAutoPtr* self, std.FilterAutoPtrRef* reference)
    {
        *(std.FilterAutoPtr**)reference = self;
        return reference;
    }
    /// <summary>
    /// Destroys the filter base and, when bit 0 of flags is set, also frees its storage.
    /// </summary>
    public unsafe static void* DeleteFilterRWBase(PDFTRON.Filters.FilterRWBase* self, uint flags)
    {
        DestroyFilterRWBase(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    [SpecialName]
    public unsafe static PinnedByteBuffer* PinByteBuffer(PinnedByteBuffer* self, object o)
    {
        GCHandle gCHandle = GCHandle.Alloc(o, GCHandleType.Pinned);
        IntPtr intPtr = GCHandle.ToIntPtr(gCHandle);
        *(int*)self = intPtr.ToInt32();
        return self;
    }
    public unsafe static void UnpinByteBuffer(PinnedByteBuffer* self)
    {
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)self));
        gCHandle.Free();
        *(int*)self = 0;
    }
    public unsafe static byte* ByteBufferPointer(PinnedByteBuffer* self)
    {
        IntPtr intPtr = ((GCHandle)new IntPtr(*(int*)self)).AddrOfPinnedObject();
        return (byte*)(void*)intPtr;
    }
    public unsafe static sbyte* LogicErrorMessage(std.logic_error* self)
    {
        // The exception's message string is embedded at +12. It is read with the same rule as
        // StringCStr: capacity 16 or more selects the heap pointer at +4, and otherwise the inline
        // buffer at +4 is returned.
        std.logic_error* message = (std.logic_error*)((nint)self + 12);
        return (sbyte*)((16u <= (uint)(*(int*)((nint)message + 24))) ? (*(int*)((nint)message + 4)) : ((nint)message + 4));
    }
    public unsafe static int DllMain(HINSTANCE__* hModule, uint dwReason, void* lpvReserved)
    {
        // Returns 1 for every reason code and does no per-attach or per-detach work.
        return 1;
    }
    public unsafe static void* DeletePageIterator(PDFTRON.PDF.PageIterator* self, uint flags)
    {
        DestroyPageIterator(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void DestroyPageIterator(PDFTRON.PDF.PageIterator* self)
    {
        // This iterator's vector starts at +4, so begin is at +4, end at +8 and end-of-storage at
        // +12 relative to self.
        PDFTRON.PDF.PageIterator* ptr = (PDFTRON.PDF.PageIterator*)((nint)self + 4);
        uint begin = *(uint*)ptr;
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)ptr = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static void* DeleteField(PDFTRON.PDF.Field* self, uint flags)
    {
        DestroyField(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void* DeleteFieldIterator(PDFTRON.PDF.FieldIterator* self, uint flags)
    {
        DestroyFieldIterator(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void* DeletePDFDoc(PDFTRON.PDF.PDFDoc* self, uint flags)
    {
        DestroyPDFDoc(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void DestroyFunction(PDFTRON.PDF.Function* self)
    {
        // A function object is handled as a resource handle, so its whole teardown is the
        // resource-handle destructor. Shading and font below are destroyed the same way.
        DestroyResourceHandle((PDFTRON.SDF.ResourceHandle*)self);
    }
    public unsafe static void DestroyShading(PDFTRON.PDF.Shading* self)
    {
        DestroyResourceHandle((PDFTRON.SDF.ResourceHandle*)self);
    }
    public unsafe static void DestroyFont(PDFTRON.PDF.Font* self)
    {
        DestroyResourceHandle((PDFTRON.SDF.ResourceHandle*)self);
    }
    /// <summary>
    /// Fills a native ANSI LOGFONT from a System.Drawing.Font. The font first fills a managed
    /// LogFont, and its fields are then copied field by field to the fixed LOGFONTA offsets.
    /// </summary>
    public unsafe static void FontToLogFont(Font font, tagLOGFONTA* logfont)
    {
        pdftron.PDF.LogFont logFont = new pdftron.PDF.LogFont();
        font.ToLogFont(logFont);
        *(int*)logfont = logFont.lfHeight;
        *(int*)((nint)logfont + 4) = logFont.lfWidth;
        *(int*)((nint)logfont + 8) = logFont.lfEscapement;
        *(int*)((nint)logfont + 12) = logFont.lfOrientation;
        *(int*)((nint)logfont + 16) = logFont.lfWeight;
        *(sbyte*)((nint)logfont + 20) = (sbyte)logFont.lfItalic;
        *(sbyte*)((nint)logfont + 21) = (sbyte)logFont.lfUnderline;
        *(sbyte*)((nint)logfont + 22) = (sbyte)logFont.lfStrikeOut;
        *(sbyte*)((nint)logfont + 23) = (sbyte)logFont.lfCharSet;
        *(sbyte*)((nint)logfont + 24) = (sbyte)logFont.lfOutPrecision;
        *(sbyte*)((nint)logfont + 25) = (sbyte)logFont.lfClipPrecision;
        *(sbyte*)((nint)logfont + 26) = (sbyte)logFont.lfQuality;
        *(sbyte*)((nint)logfont + 27) = (sbyte)logFont.lfPitchAndFamily;
        // Converts the managed face name to an ANSI string in unmanaged memory so it can be copied
        // into the 32-byte face-name array at offset 28.
        sbyte* ptr = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(logFont.lfFaceName);
        // Copies at most 32 bytes, which is the size of the face-name field. Shorter names are
        // padded with zero bytes.
        strncpy((sbyte*)((nint)logfont + 28), ptr, 32u);
        IntPtr intPtr = new IntPtr((void*)ptr);
        // Frees the temporary ANSI copy, which is no longer needed once its bytes are in the
        // LOGFONT.
        Marshal.FreeHGlobal(intPtr);
    }
    public unsafe static void DestroyUnicodeArray(PDFTRON.PDF.UnicodeArray* self)
    {
        // Same layout as the page iterator: the vector's begin, end and end-of-storage are at +4,
        // +8 and +12 of self.
        PDFTRON.PDF.UnicodeArray* ptr = (PDFTRON.PDF.UnicodeArray*)((nint)self + 4);
        uint begin = *(uint*)ptr;
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)ptr = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    [SpecialName]
    public unsafe static PDFTRON.PDF.ColorSpace* AssignColorSpace(PDFTRON.PDF.ColorSpace* self, PDFTRON.PDF.ColorSpace* _Right)
    {
        // Assignment is delegated to the resource-handle assignment, so whatever that operation
        // does with the previous and new references applies to color spaces as well.
        AssignResourceHandle((PDFTRON.SDF.ResourceHandle*)self, (PDFTRON.SDF.ResourceHandle*)_Right);
        return self;
    }
    [SpecialName]
    public unsafe static PDFTRON.PDF.Font* AssignFont(PDFTRON.PDF.Font* self, PDFTRON.PDF.Font* _Right)
    {
        AssignResourceHandle((PDFTRON.SDF.ResourceHandle*)self, (PDFTRON.SDF.ResourceHandle*)_Right);
        return self;
    }
    public unsafe static void* DeleteElementReader(PDFTRON.PDF.ElementReader* self, uint flags)
    {
        DestroyElementReader(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void* DeleteElementWriter(PDFTRON.PDF.ElementWriter* self, uint flags)
    {
        DestroyElementWriter(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void* DeleteElementBuilder(PDFTRON.PDF.ElementBuilder* self, uint flags)
    {
        DestroyElementBuilder(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void* DeletePatternColor(PDFTRON.PDF.PatternColor* self, uint flags)
    {
        DestroyPatternColor(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void DestroyPatternColor(PDFTRON.PDF.PatternColor* self)
    {
        // The pattern color's resource handle is embedded at +8, and only that member needs
        // teardown here.
        PDFTRON.SDF.ResourceHandle* handle = (PDFTRON.SDF.ResourceHandle*)((nint)self + 8);
        DestroyResourceHandle(handle);
    }
    public unsafe static void DestroyBorderStyle(PDFTRON.PDF.Annot.BorderStyle* self)
    {
        // The border style's vector is embedded at +12, with its own begin at +4 inside it.
        PDFTRON.PDF.Annot.BorderStyle* ptr = (PDFTRON.PDF.Annot.BorderStyle*)((nint)self + 12);
        uint begin = *(uint*)((nint)ptr + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)ptr + 4) = 0;
        *(int*)((nint)ptr + 8) = 0;
        *(int*)((nint)ptr + 12) = 0;
    }
    public unsafe static void* DeletePDFRasterizer(PDFTRON.PDF.PDFRasterizer* self, uint flags)
    {
        DestroyPDFRasterizer(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void* DeletePDFDraw(PDFTRON.PDF.PDFDraw* self, uint flags)
    {
        DestroyPDFDraw(self);
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void OnPDFViewError(sbyte* message, void* data)
    {
        // A null data pointer means no error delegate was registered, so the message is dropped.
        if (data != null)
        {
            // new string(sbyte*) reads a null-terminated byte string and decodes it with the
            // default ANSI code page.
            string text = new string(message);
            // data points at the 32-bit slot of an ErrorDelegateHandle. That slot holds the
            // GCHandle which keeps the managed delegate reachable.
            IntPtr intPtr = new IntPtr(*(int*)data);
            ((pdftron.PDF.PDFViewErrorDelegate)((GCHandle)intPtr).Target).Invoke(text);
        }
    }
    /// <summary>
    /// Zeroes the two 32-bit fields at +0 and +4.
    /// </summary>
    [SpecialName]
    public unsafe static pdftron.PDF.DrawTimer* ConstructDrawTimer(pdftron.PDF.DrawTimer* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    public unsafe static void* DeleteErrorDelegateHandle(ErrorDelegateHandle* self, uint flags)
    {
        // Frees the delegate handle before any storage is released. Otherwise the delegate would
        // stay rooted after this object is gone.
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)self));
        gCHandle.Free();
        *(int*)self = 0;
        // With bit 0 of flags set, the handle object's own storage is freed as well.
        if ((flags & 0x1) != 0)
        {
            delete((void*)self);
        }
        return self;
    }
    public unsafe static void RedrawTimerProc(HWND__* hWnd, uint nMsg, uint nIDEvent, uint dwTime)
    {
        // Only timer id 1 triggers a repaint. Any other timer id routed here is ignored.
        if (nIDEvent == 1)
        {
            // A null rectangle invalidates the whole client area. The 0 erase flag leaves the
            // background unerased, which avoids a flash before the new content is drawn.
            InvalidateRect(hWnd, null, 0);
            // Queues message 15 with zero parameters to the same window.
            PostMessageA(hWnd, 15u, 0u, 0);
        }
    }
    public unsafe static void OnRenderFinished(void* data, [MarshalAs(UnmanagedType.U1)] bool canceled)
    {
        // data holds the window at +0, the timer id at +4 and a start tick count at +8. The timer
        // is stopped first so it cannot schedule another redraw after rendering has ended.
        KillTimer(*(HWND__**)data, *(uint*)((nint)data + 4));
        // A completed render always repaints. A canceled render repaints only if 10 ms or more
        // have passed since the stored tick. The unsigned subtraction survives tick-count
        // wraparound: a start of 4294967290 and a current tick of 5 give 11, which triggers a
        // repaint.
        if (!canceled || (uint)(unchecked((int)GetTickCount()) - *(int*)((nint)data + 8)) >= 10u)
        {
            HWND__* window = *(HWND__**)data;
            InvalidateRect(window, null, 0);
            PostMessageA(window, 15u, 0u, 0);
        }
    }
    /// <summary>
    /// Creates an empty vector with begin, end and end-of-storage all zero. ByteVectorSize then
    /// reports 0 without reading any buffer.
    /// </summary>
    [SpecialName]
    public unsafe static std.ByteVector* ConstructByteVector(std.ByteVector* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }
    public unsafe static void DestroyByteVector(std.ByteVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static void ResizeByteVector(std.ByteVector* self, uint _Newsize)
    {
        // New elements created by growing the vector are set to 0.
        ResizeByteVector(self, _Newsize, 0);
    }
    public unsafe static uint ByteVectorSize(std.ByteVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        // Each element is one byte, so the size is end minus begin. A vector whose begin is zero
        // reports 0 and its end pointer is not read.
        int result = ((begin != 0) ? (*(int*)((nint)self + 8) - (int)begin) : 0);
        return (uint)result;
    }
    public unsafe static void DestroyVectorBm(std.bm* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static PDFTRON.PDF.Field* FieldIteratorCurrent(PDFTRON.Common.FieldIteratorBase* self)
    {
        return FieldIteratorCurrent((PDFTRON.PDF.FieldIterator*)self);
    }
    public unsafe static PDFTRON.PDF.FieldIterator* FieldIteratorIncrement(PDFTRON.Common.FieldIteratorBase* self)
    {
        FieldIteratorIncrement((PDFTRON.PDF.FieldIterator*)self);
        return (PDFTRON.PDF.FieldIterator*)self;
    }
    public unsafe static PDFTRON.PDF.FieldIterator* FieldIteratorPostIncrement(PDFTRON.Common.FieldIteratorBase* self, int pos)
    {
        FieldIteratorPostIncrement((PDFTRON.PDF.FieldIterator*)self, pos);
        return (PDFTRON.PDF.FieldIterator*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool FieldIteratorCompare(PDFTRON.Common.FieldIteratorBase* self, PDFTRON.PDF.FieldIterator* itr)
    {
        return FieldIteratorCompare((PDFTRON.PDF.FieldIterator*)self, itr);
    }
    [SpecialName]
    public unsafe static std.DoubleVector* ConstructDoubleVector(std.DoubleVector* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }
    public unsafe static void DestroyDoubleVector(std.DoubleVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static void ResizeDoubleVector(std.DoubleVector* self, uint _Newsize)
    {
        // New elements created by growing the vector are set to 0.0.
        ResizeDoubleVector(self, _Newsize, 0.0);
    }
    public unsafe static uint DoubleVectorSize(std.DoubleVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        // Shifting right by 3 divides the byte span by 8, the size of a double. For begin 1000 and
        // end 1040 the span is 40 bytes, giving 5 elements.
        int result = ((begin != 0) ? ((*(int*)((nint)self + 8) - (int)begin) >> 3) : 0);
        return (uint)result;
    }
    public unsafe static PDFTRON.PDF.Page* PageIteratorCurrent(PDFTRON.Common.PageIteratorBase* self)
    {
        return PageIteratorCurrent((PDFTRON.PDF.PageIterator*)self);
    }
    public unsafe static PDFTRON.PDF.PageIterator* PageIteratorIncrement(PDFTRON.Common.PageIteratorBase* self)
    {
        PageIteratorIncrement((PDFTRON.PDF.PageIterator*)self);
        return (PDFTRON.PDF.PageIterator*)self;
    }
    /// <summary>
    /// Moves the page iterator back one position in place and returns the same pointer.
    /// </summary>
    public unsafe static PDFTRON.PDF.PageIterator* PageIteratorDecrement(PDFTRON.Common.PageIteratorBase* self)
    {
        PageIteratorDecrement((PDFTRON.PDF.PageIterator*)self);
        return (PDFTRON.PDF.PageIterator*)self;
    }
    public unsafe static PDFTRON.PDF.PageIterator* PageIteratorPostIncrement(PDFTRON.Common.PageIteratorBase* self, int pos)
    {
        PageIteratorPostIncrement((PDFTRON.PDF.PageIterator*)self, pos);
        return (PDFTRON.PDF.PageIterator*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool PageIteratorCompare(PDFTRON.Common.PageIteratorBase* self, PDFTRON.PDF.PageIterator* itr)
    {
        return PageIteratorCompare((PDFTRON.PDF.PageIterator*)self, itr);
    }
    public unsafe static PDFTRON.PDF.CharData* CharIteratorCurrent(PDFTRON.Common.CharIteratorBase* self)
    {
        return CharIteratorCurrent((PDFTRON.PDF.CharIterator*)self);
    }
    public unsafe static PDFTRON.PDF.CharIterator* CharIteratorIncrement(PDFTRON.Common.CharIteratorBase* self)
    {
        CharIteratorIncrement((PDFTRON.PDF.CharIterator*)self);
        return (PDFTRON.PDF.CharIterator*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool CharIteratorCompare(PDFTRON.Common.CharIteratorBase* self, PDFTRON.PDF.CharIterator* itr)
    {
        return CharIteratorCompare((PDFTRON.PDF.CharIterator*)self, itr);
    }
    public unsafe static int GSChangesIteratorCurrent(PDFTRON.Common.GSChangesIteratorBase* self)
    {
        // The GS-changes iterator yields an int at its current position rather than a pointer.
        return GSChangesIteratorCurrent((PDFTRON.PDF.GSChangesIterator*)self);
    }
    public unsafe static PDFTRON.PDF.GSChangesIterator* GSChangesIteratorIncrement(PDFTRON.Common.GSChangesIteratorBase* self)
    {
        GSChangesIteratorIncrement((PDFTRON.PDF.GSChangesIterator*)self);
        return (PDFTRON.PDF.GSChangesIterator*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool GSChangesIteratorCompare(PDFTRON.Common.GSChangesIteratorBase* self, PDFTRON.PDF.GSChangesIterator* itr)
    {
        return GSChangesIteratorCompare((PDFTRON.PDF.GSChangesIterator*)self, itr);
    }
    [SpecialName]
    public unsafe static std.SecurityHandlerAutoPtr* ConstructSecurityHandlerAutoPtr(std.SecurityHandlerAutoPtr* self, PDFTRON.SDF.SecurityHandler* _Ptr)
    {
        *(PDFTRON.SDF.SecurityHandler**)self = _Ptr;
        return self;
    }
    [SpecialName]
    public unsafe static std.SecurityHandlerAutoPtr* ConstructSecurityHandlerAutoPtr(std.SecurityHandlerAutoPtr* self, std.SecurityHandlerAutoPtr* _Right)
    {
        // Moves ownership of the security handler: _Right is zeroed after its pointer is read, so
        // only self holds it.
        PDFTRON.SDF.SecurityHandler* ptr = *(PDFTRON.SDF.SecurityHandler**)_Right;
        *(int*)_Right = 0;
        *(PDFTRON.SDF.SecurityHandler**)self = ptr;
        return self;
    }
    [SpecialName]
    public unsafe static std.PageList* ConstructPageList(std.PageList* self)
    {
        *(void**)((nint)self + 4) = NewPageListHead(self);
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    public unsafe static void DestroyPageList(std.PageList* self)
    {
        // ClearPageList frees every element node before the sentinel head itself is deleted.
        ClearPageList(self);
        // The head is deleted without a null check, so calling this twice without reconstructing
        // would free the zeroed pointer.
        delete((void*)(*(int*)((nint)self + 4)));
        *(int*)((nint)self + 4) = 0;
    }
    public unsafe static std.PageList.iterator* PageListBegin(std.PageList* self, std.PageList.iterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)self + 4);
        return iterator;
    }
    public unsafe static PDFTRON.PDF.Page* PageListIteratorValue(std.PageList.iterator* self)
    {
        // A node stores next at +0 and prev at +4, and the page value follows at +8, matching
        // ConstructPageListNode.
        return (PDFTRON.PDF.Page*)(*(byte**)self + 8);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool PageListIteratorNotEqual(std.PageList.const_iterator* self, std.PageList.const_iterator* _Right)
    {
        // Two iterators are equal exactly when they point at the same node. The page contents are
        // not compared.
        return *(int*)self != *(int*)_Right;
    }
    public unsafe static void DestroyFdfDocAutoPtr(std.FdfDocAutoPtr* self)
    {
        PDFTRON.FDF.FDFDoc* ptr = *(PDFTRON.FDF.FDFDoc**)self;
        // A released (null) pointer is skipped. Otherwise the document is torn down by DestroyFdfDoc
        // and then its storage is freed.
        if (ptr != null)
        {
            DestroyFdfDoc(ptr);
            delete((void*)ptr);
        }
    }
    public unsafe static void DestroyCharVector(std.CharVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    [SpecialName]
    public unsafe static std.BitmapAutoPtr* ConstructBitmapAutoPtr(std.BitmapAutoPtr* self, Gdiplus.Bitmap* _Ptr)
    {
        *(Gdiplus.Bitmap**)self = _Ptr;
        return self;
    }
    public unsafe static Gdiplus.Bitmap* BitmapAutoPtrGet(std.BitmapAutoPtr* self)
    {
        return *(Gdiplus.Bitmap**)self;
    }
    [SpecialName]
    public unsafe static std.ByteArrayPtr* ConstructByteArrayPtr(std.ByteArrayPtr* self, byte* _Ptr)
    {
        *(byte**)self = _Ptr;
        return self;
    }
    public unsafe static void DestroyByteArrayPtr(std.ByteArrayPtr* self)
    {
        // Frees the held array pointer. No length is tracked, so this wrapper owns exactly one
        // allocation and nothing more.
        delete((void*)(*(int*)self));
    }
    public unsafe static byte* ByteArrayPtrGet(std.ByteArrayPtr* self)
    {
        return *(byte**)self;
    }
    [SpecialName]
    public unsafe static std.UShortArrayPtr* ConstructUShortArrayPtr(std.UShortArrayPtr* self, ushort* _Ptr)
    {
        *(ushort**)self = _Ptr;
        return self;
    }
    public unsafe static void DestroyUShortArrayPtr(std.UShortArrayPtr* self)
    {
        delete((void*)(*(int*)self));
    }
    public unsafe static ushort* UShortArrayPtrGet(std.UShortArrayPtr* self)
    {
        return *(ushort**)self;
    }
    [SpecialName]
    public unsafe static std.DoubleArrayPtr* ConstructDoubleArrayPtr(std.DoubleArrayPtr* self, double* _Ptr)
    {
        *(double**)self = _Ptr;
        return self;
    }
    public unsafe static void DestroyDoubleArrayPtr(std.DoubleArrayPtr* self)
    {
        delete((void*)(*(int*)self));
    }
    public unsafe static double* DoubleArrayPtrGet(std.DoubleArrayPtr* self)
    {
        return *(double**)self;
    }
    [SpecialName]
    public unsafe static PinnedStringBuffer* PinStringBuffer(PinnedStringBuffer* self, object o)
    {
        // The string object is pinned for the lifetime of this handle, so StringBufferPointer can
        // give native code a stable address.
        GCHandle gCHandle = GCHandle.Alloc(o, GCHandleType.Pinned);
        IntPtr intPtr = GCHandle.ToIntPtr(gCHandle);
        *(int*)self = intPtr.ToInt32();
        return self;
    }
    public unsafe static void UnpinStringBuffer(PinnedStringBuffer* self)
    {
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)self));
        gCHandle.Free();
        *(int*)self = 0;
    }
    public unsafe static sbyte* StringBufferPointer(PinnedStringBuffer* self)
    {
        IntPtr intPtr = ((GCHandle)new IntPtr(*(int*)self)).AddrOfPinnedObject();
        return (sbyte*)(void*)intPtr;
    }
    [SpecialName]
    public unsafe static ErrorDelegateHandle* ConstructErrorDelegateHandle(ErrorDelegateHandle* self, pdftron.PDF.PDFViewErrorDelegate t)
    {
        // Allocates a normal, unpinned handle. It only keeps the delegate alive and reachable from
        // native code; delegates are not pinned.
        GCHandle gCHandle = GCHandle.Alloc(t);
        IntPtr intPtr = GCHandle.ToIntPtr(gCHandle);
        *(int*)self = intPtr.ToInt32();
        return self;
    }
    public unsafe static void DestroyErrorDelegateHandle(ErrorDelegateHandle* self)
    {
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)self));
        gCHandle.Free();
        *(int*)self = 0;
    }
    /// <summary>
    /// Retargets self's existing handle to the delegate held by other. No handle is allocated or
    /// freed, and both handles remain separate and must each be destroyed.
    /// </summary>
    public unsafe static ErrorDelegateHandle* AssignErrorDelegateHandle(ErrorDelegateHandle* self, ErrorDelegateHandle* other)
    {
        pdftron.PDF.PDFViewErrorDelegate errorDelegate = (pdftron.PDF.PDFViewErrorDelegate)((GCHandle)new IntPtr(*(int*)other)).Target;
        GCHandle target = (GCHandle)new IntPtr(*(int*)self);
        target.Target = errorDelegate;
        return self;
    }
    public unsafe static void TidyByteVector(std.ByteVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static void TidyVectorBm(std.bm* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static void TidyDoubleVector(std.DoubleVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    public unsafe static PDFTRON.SDF.SecurityHandler* ReleaseSecurityHandlerAutoPtr(std.SecurityHandlerAutoPtr* self)
    {
        PDFTRON.SDF.SecurityHandler* result = *(PDFTRON.SDF.SecurityHandler**)self;
        *(int*)self = 0;
        return result;
    }
    /// <summary>
    /// Same sequence as DestroyPageList: clear the elements, delete the head node, then zero the
    /// head slot.
    /// </summary>
    public unsafe static void TidyPageList(std.PageList* self)
    {
        ClearPageList(self);
        delete((void*)(*(int*)((nint)self + 4)));
        *(int*)((nint)self + 4) = 0;
    }
    public unsafe static uint CharVectorSize(std.CharVector* self)
    {
        uint begin = *(uint*)((nint)self + 4);
        // Same byte-count rule as ByteVectorSize, since each char is one byte. An unallocated
        // vector reports 0.
        int result = ((begin != 0) ? (*(int*)((nint)self + 8) - (int)begin) : 0);
        return (uint)result;
    }
    public unsafe static byte* FillByteVector(std.ByteVector* self, byte* _Ptr, uint _Count, byte* _Val)
    {
        std._Scalar_ptr_iterator_tag whatWasPassed = default(std._Scalar_ptr_iterator_tag);
        // Writes _Count copies of *_Val into raw storage starting at _Ptr, using the vector itself
        // as the allocator.
        UninitializedFill(_Ptr, _Count, _Val, (std.ByteAllocator*)self, whatWasPassed);
        // Returns one past the last filled element. A fill of 3 from p returns p+3, and for
        // doubles that is 24 bytes further on.
        return _Ptr + _Count;
    }
    public unsafe static double* FillDoubleVector(std.DoubleVector* self, double* _Ptr, uint _Count, double* _Val)
    {
        std._Scalar_ptr_iterator_tag whatWasPassed = default(std._Scalar_ptr_iterator_tag);
        UninitializedFill(_Ptr, _Count, _Val, (std.DoubleAllocator*)self, whatWasPassed);
        return _Ptr + _Count;
    }
    public unsafe static sbyte* FillCharVector(std.CharVector* self, sbyte* _Ptr, uint _Count, sbyte* _Val)
    {
        std._Scalar_ptr_iterator_tag whatWasPassed = default(std._Scalar_ptr_iterator_tag);
        UninitializedFill(_Ptr, _Count, _Val, (std.CharAllocator*)self, whatWasPassed);
        return _Ptr + _Count;
    }
    [SpecialName]
    public unsafe static std.PageListBase._Node* ConstructPageListNode(std.PageListBase._Node* self, std.PageListBase._Node* _Nextarg, std.PageListBase._Node* _Prevarg, PDFTRON.PDF.Page* _Myvalarg)
    {
        *(std.PageListBase._Node**)self = _Nextarg;
        *(std.PageListBase._Node**)((nint)self + 4) = _Prevarg;
        // The page value is copy-constructed into the node at +8, after the next and prev links.
        ConstructPage((PDFTRON.PDF.Page*)((nint)self + 8), _Myvalarg);
        return self;
    }
    public unsafe static std.DoubleArrayPtrRef* DoubleArrayPtrToRef(std.DoubleArrayPtr* self, std.DoubleArrayPtrRef* reference)
    {
        *(std.DoubleArrayPtr**)reference = self;
        return reference;
    }
    public unsafe static byte* CopyByteRange(std.ByteVector* self, byte* _First, byte* _Last, byte* _Ptr)
    {
        std._Scalar_ptr_iterator_tag whatWasPassed = default(std._Scalar_ptr_iterator_tag);
        // Returns the destination position just past the last copied byte, as reported by
        // UninitializedCopy.
        return UninitializedCopy(_First, _Last, _Ptr, (std.ByteAllocator*)self, whatWasPassed);
    }
}

// Stand-in for the C and C++ runtime that the native engine was built with, and for the Win32 calls
// that the viewer makes. The C++ library calls keep the 32-bit layout that Module's helpers read
// (pointers stored as ints); only helpers that nothing calls reach them. Under Mono a window handle is
// the control's Handle, and only its low 32 bits count, as on Windows.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module
{
	static Module()
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => s_terminated = 1;
	}

	/// <summary>Allocates a zeroed block.</summary>
	public unsafe static void* @new(uint size)
	{
		// The block is zeroed here, unlike C++ operator new, which leaves its contents
		// unspecified.
		byte* block = (byte*)Marshal.AllocHGlobal((int)size);
		for (uint i = 0; i < size; i++) block[i] = 0;
		return block;
	}

	internal unsafe static T* New<T>() where T : unmanaged
	{
		return (T*)@new((uint)sizeof(T));
	}

	public unsafe static void delete(void* block)
	{
		Marshal.FreeHGlobal((IntPtr)block);
	}

	public unsafe static uint strlen(sbyte* str)
	{
		uint n = 0;
		while (str[n] != 0) n++;
		return n;
	}

	public unsafe static sbyte* strncpy(sbyte* dest, sbyte* src, uint count)
	{
		uint i = 0;
		for (; i < count && src[i] != 0; i++) dest[i] = src[i];
		for (; i < count; i++) dest[i] = 0;
		return dest;
	}

	// basic_string<char>::assign(const basic_string&, pos, count)
	public unsafe static std.CharString* AssignString(std.CharString* self, std.CharString* _Right, uint _Roff, uint _Count)
	{
		// No out_of_range check on _Roff, unlike the C++ library, which throws when it exceeds the
		// length.
		uint rest = StringLength(_Right) - _Roff;
		return AssignString(self, StringCStr(_Right) + _Roff, _Count < rest ? _Count : rest);
	}

	// basic_string<char>::assign(const char*, count)
	public unsafe static std.CharString* AssignString(std.CharString* self, sbyte* _Ptr, uint _Count)
	{
		TidyString(self);
		if (_Count >= 16)
		{
			*(int*)((nint)self + 4) = (int)@new(_Count + 1);
			*(int*)((nint)self + 24) = (int)_Count;
		}
		sbyte* buffer = StringCStr(self);
		Buffer.MemoryCopy(_Ptr, buffer, _Count, _Count);
		buffer[_Count] = 0;
		*(int*)((nint)self + 20) = (int)_Count;
		return self;
	}

	// vector::resize(count, value): first at 4, last at 8, end at 12
	unsafe static void Resize<T>(int* self, uint _Newsize, T _Val) where T : unmanaged
	{
		T* first = (T*)self[1];
		uint size = (first != null) ? (uint)((T*)self[2] - first) : 0;
		if (_Newsize > size)
		{
			T* grown = (T*)@new(_Newsize * (uint)sizeof(T));
			for (uint i = 0; i < _Newsize; i++) grown[i] = (i < size) ? first[i] : _Val;
			delete(first);
			self[1] = (int)grown;
			self[3] = (int)(grown + _Newsize);
			first = grown;
		}
		self[2] = (int)(first + _Newsize);
	}

	public unsafe static void ResizeByteVector(std.ByteVector* self, uint _Newsize, byte _Val) { Resize((int*)self, _Newsize, _Val); }

	public unsafe static void ResizeDoubleVector(std.DoubleVector* self, uint _Newsize, double _Val) { Resize((int*)self, _Newsize, _Val); }

	// uninitialized_fill_n
	unsafe static void Fill<T>(T* _First, uint _Count, T* _Val) where T : unmanaged
	{
		for (uint i = 0; i < _Count; i++) _First[i] = *_Val;
	}

	public unsafe static void UninitializedFill(byte* _First, uint _Count, byte* _Val, std.ByteAllocator* _Al, std._Scalar_ptr_iterator_tag _Cat) { Fill(_First, _Count, _Val); }

	public unsafe static void UninitializedFill(double* _First, uint _Count, double* _Val, std.DoubleAllocator* _Al, std._Scalar_ptr_iterator_tag _Cat) { Fill(_First, _Count, _Val); }

	public unsafe static void UninitializedFill(sbyte* _First, uint _Count, sbyte* _Val, std.CharAllocator* _Al, std._Scalar_ptr_iterator_tag _Cat) { Fill(_First, _Count, _Val); }

	// uninitialized_copy
	public unsafe static byte* UninitializedCopy(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocator* _Al, std._Scalar_ptr_iterator_tag _Cat)
	{
		Buffer.MemoryCopy(_First, _Dest, _Last - _First, _Last - _First);
		return _Dest + (_Last - _First);
	}

	// list: a new head node that links to itself
	public unsafe static void* NewPageListHead(std.PageList* self)
	{
		std.PageListBase._Node* head = New<std.PageListBase._Node>();
		*(int*)head = (int)head;
		*(int*)((nint)head + 4) = (int)head;
		return head;
	}

	// list: frees every element node and leaves the head linked to itself
	public unsafe static void ClearPageList(std.PageList* self)
	{
		int head = *(int*)((nint)self + 4);
		for (int node = *(int*)head; node != head; )
		{
			int next = *(int*)node;
			delete((void*)node);
			node = next;
		}
		*(int*)head = head;
		*(int*)(head + 4) = head;
		*(int*)((nint)self + 8) = 0;
	}

	internal unsafe delegate void TimerProc(HWND__* hWnd, uint nMsg, uint nIDEvent, uint dwTime);

	static readonly Dictionary<(uint, uint), Timer> s_timers = new Dictionary<(uint, uint), Timer>();

	unsafe static Control Window(HWND__* hWnd)
	{
		return Control.FromHandle(new IntPtr((uint)hWnd));
	}

	public unsafe static int InvalidateRect(HWND__* hWnd, void* lpRect, int bErase)
	{
		Control window = Window(hWnd);
		// Invalidates the whole control and ignores lpRect and bErase, unlike Win32, which
		// invalidates only the given rectangle.
		window?.Invalidate();
		return (window != null) ? 1 : 0;
	}

	public unsafe static int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		Control window = Window(hWnd);
		// Only message 15 has an effect, and it updates the control at once instead of queueing as
		// Win32 PostMessage does; other messages are dropped.
		if (window != null && Msg == 15u) window.Update();
		return (window != null) ? 1 : 0;
	}

	public unsafe static uint SetTimer(HWND__* hWnd, uint nIDEvent, uint uElapse, TimerProc lpTimerFunc)
	{
		KillTimer(hWnd, nIDEvent);
		Timer timer = new Timer { Interval = (int)uElapse };
		timer.Tick += (sender, e) => lpTimerFunc(hWnd, 0x113u, nIDEvent, GetTickCount());
		s_timers[((uint)hWnd, nIDEvent)] = timer;
		timer.Start();
		// Always returns the id, unlike Win32, which returns 0 when the timer can't be set.
		return nIDEvent;
	}

	public unsafe static int KillTimer(HWND__* hWnd, uint uIDEvent)
	{
		if (!s_timers.TryGetValue(((uint)hWnd, uIDEvent), out Timer timer)) return 0;
		s_timers.Remove(((uint)hWnd, uIDEvent));
		timer.Dispose();
		return 1;
	}

	public static uint GetTickCount()
	{
		return (uint)Environment.TickCount;
	}
}

/*
 * Copies data between managed arrays and native containers, and reads or writes fields of native
 * structures at fixed byte offsets. The copy-out methods size the caller's array to the native
 * count, through the ref parameter, and then fill it element by element. The copy-in methods clear
 * the native container before refilling it. The GDI+ wrappers record a failing status inside the
 * wrapper object, and the matching GetLastStatus method returns that status and resets it. The
 * geometry helpers treat points and vectors as three consecutive doubles. Lines, planes,
 * connection points and circles are built from those three-double blocks at known offsets.
 */
using System;
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Replaces the contents of strArr with managed copies of every native wide string. A null
	/// strArr gets a new array. An existing one is resized, so after the call its length always
	/// equals the native count. With count 0 the result is an empty array.
	/// </summary>
	internal static void WszArrayToStrings(CWszArray* wszArr, ref string[] strArr)
	{
		int count = WszArrayGetCount(wszArr);
		if (strArr == null)
		{
			strArr = new string[count];
		}
		else
		{
			// Array.Resize may put a new array in strArr, which is why the parameter is passed by
			// ref. Leading elements are kept but overwritten below, and extra ones are cut off.
			Array.Resize(ref strArr, count);
		}
		if (strArr == null)
		{
			return;
		}
		int index = 0;
		if (0 < count)
		{
			do
			{
				// new string(char*) copies characters up to the first null char, so the result
				// does not point into native memory.
				strArr[index] = new string(WszArrayGetAt(wszArr, index));
				index++;
			}
			while (index < count);
		}
	}

	/// <summary>
	/// Copies the native buffer into ma, resizing ma to the buffer's length. The data pointer is
	/// read first so that a buffer with no storage is not read at all.
	/// </summary>
	internal static void ByteBufferToBytes(CByteBuffer* self, ref byte[] ma)
	{
		byte* data = ByteBufferGetData(self);
		// When the data pointer is null the stored length is ignored. Example: null data with
		// length 5 gives count 0 and an empty ma.
		int count = ((data != null) ? ByteBufferGetLength(self) : 0);
		if (ma == null)
		{
			ma = new byte[count];
		}
		else
		{
			Array.Resize(ref ma, count);
		}
		if (ma == null)
		{
			return;
		}
		int index = 0;
		if (0 < count)
		{
			do
			{
				// Copies count bytes starting at data. This relies on the stored length not
				// exceeding the memory the data pointer refers to.
				ma[index] = data[index];
				index++;
			}
			while (index < count);
		}
	}

	/// <summary>
	/// Replaces the native buffer's contents with ma. The buffer is cleared first, so an empty ma,
	/// or an allocation that returns null, leaves it empty. A null ma throws at ma.Length after the
	/// clear has already happened.
	/// </summary>
	internal static void BytesToByteBuffer(CByteBuffer* self, byte[] ma)
	{
		ByteBufferClear(self);
		int count = ma.Length;
		if (count <= 0)
		{
			return;
		}
		byte* data = ByteBufferAllocate(self, count, useForSet: true);
		if (data != null)
		{
			int index = 0;
			if (0 < count)
			{
				do
				{
					data[index] = ma[index];
					index++;
				}
				while (index < count);
			}
			// The length is set only after every byte has been written, so the buffer never
			// reports more bytes than have been filled.
			ByteBufferSetLength(self, count);
		}
	}

	/// <summary>
	/// Uses the same copy-out pattern as WszArrayToStrings, reading each element by index through
	/// Int16ArrayGetAt.
	/// </summary>
	internal static void Int16ArrayToShorts(CInt16Array* self, ref short[] ma)
	{
		int count = Int16ArrayGetCount(self);
		if (ma == null)
		{
			ma = new short[count];
		}
		else
		{
			Array.Resize(ref ma, count);
		}
		if (ma == null)
		{
			return;
		}
		int index = 0;
		if (0 < count)
		{
			do
			{
				ma[index] = Int16ArrayGetAt(self, index);
				index++;
			}
			while (index < count);
		}
	}

	/// <summary>
	/// Empties the native array, then appends the elements of ma in order, so the native count ends
	/// equal to ma.Length.
	/// </summary>
	internal static void ShortsToInt16Array(CInt16Array* self, short[] ma)
	{
		Int16ArrayClear(self);
		int index = 0;
		// A do-while body runs at least once, so this check is what keeps an empty ma from being
		// indexed at 0.
		if (0 >= ma.Length)
		{
			return;
		}
		do
		{
			Int16ArrayAdd(self, ma[index]);
			index++;
		}
		while (index < ma.Length);
	}

	/// <summary>
	/// Same pattern as Int16ArrayToShorts, for 32-bit integers.
	/// </summary>
	internal static void Int32ArrayToInts(CInt32Array* self, ref int[] ma)
	{
		int count = Int32ArrayGetCount(self);
		if (ma == null)
		{
			ma = new int[count];
		}
		else
		{
			Array.Resize(ref ma, count);
		}
		if (ma == null)
		{
			return;
		}
		int index = 0;
		if (0 < count)
		{
			do
			{
				ma[index] = Int32ArrayGetAt(self, index);
				index++;
			}
			while (index < count);
		}
	}

	/// <summary>
	/// Same clear-then-append pattern as ShortsToInt16Array, for 32-bit integers.
	/// </summary>
	internal static void IntsToInt32Array(CInt32Array* self, int[] ma)
	{
		Int32ArrayClear(self);
		int index = 0;
		if (0 >= ma.Length)
		{
			return;
		}
		do
		{
			Int32ArrayAdd(self, ma[index]);
			index++;
		}
		while (index < ma.Length);
	}

	/// <summary>
	/// Same copy-out pattern, for single-precision values.
	/// </summary>
	internal static void FloatArrayToFloats(CFloatArray* self, ref float[] ma)
	{
		int count = FloatArrayGetCount(self);
		if (ma == null)
		{
			ma = new float[count];
		}
		else
		{
			Array.Resize(ref ma, count);
		}
		if (ma == null)
		{
			return;
		}
		int index = 0;
		if (0 < count)
		{
			do
			{
				ma[index] = FloatArrayGetAt(self, index);
				index++;
			}
			while (index < count);
		}
	}

	/// <summary>
	/// Same clear-then-append pattern, for single-precision values.
	/// </summary>
	internal static void FloatsToFloatArray(CFloatArray* self, float[] ma)
	{
		FloatArrayClear(self);
		int index = 0;
		if (0 >= ma.Length)
		{
			return;
		}
		do
		{
			FloatArrayAdd(self, ma[index]);
			index++;
		}
		while (index < ma.Length);
	}

	/// <summary>
	/// Same copy-out pattern, for double-precision values.
	/// </summary>
	internal static void DoubleArrayToDoubles(CDoubleArray* self, ref double[] ma)
	{
		int count = DoubleArrayGetCount(self);
		if (ma == null)
		{
			ma = new double[count];
		}
		else
		{
			Array.Resize(ref ma, count);
		}
		if (ma == null)
		{
			return;
		}
		int index = 0;
		if (0 < count)
		{
			do
			{
				ma[index] = DoubleArrayGetAt(self, index);
				index++;
			}
			while (index < count);
		}
	}

	/// <summary>
	/// Same clear-then-append pattern, for double-precision values.
	/// </summary>
	internal static void DoublesToDoubleArray(CDoubleArray* self, double[] ma)
	{
		DoubleArrayClear(self);
		int index = 0;
		if (0 >= ma.Length)
		{
			return;
		}
		do
		{
			DoubleArrayAdd(self, ma[index]);
			index++;
		}
		while (index < ma.Length);
	}

	/// <summary>
	/// Reads the char pointer stored at byte offset 4 and returns that native pointer itself, not a
	/// copy.
	/// </summary>
	internal static char* WszGetBuffer(CWsz* self)
	{
		return *(char**)((byte*)self + 4);
	}

	/// <summary>
	/// The element count sits in the first int. The numeric arrays below share this layout, with
	/// the count at offset 0 and the data pointer at offset 8.
	/// </summary>
	internal static int WszArrayGetCount(CWszArray* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// Byte buffer layout as read here: data pointer at offset 0, capacity int at 4, length int at
	/// 8, item size short at 12. GetData, GetBytes and GetConstBytes all read the same slot.
	/// </summary>
	internal static byte* ByteBufferGetData(CByteBuffer* self)
	{
		return *(byte**)self;
	}

	/// <summary>
	/// Returns a pointer to byte i only when the buffer has data and 0 &lt;= i &lt; length, and
	/// null otherwise. Example: with length 10, i = 3 gives data + 3, while i = 10 or i = -1 gives
	/// null.
	/// </summary>
	internal static byte* ByteBufferGetItemPtr(CByteBuffer* self, int i)
	{
		byte* result;
		uint data = (uint)(*(int*)self);
		if (data != 0 && i >= 0 && i < *(int*)((byte*)self + 8))
		{
			result = (byte*)((uint)i + data);
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static short ByteBufferGetItemSize(CByteBuffer* self)
	{
		return *(short*)((byte*)self + 12);
	}

	internal static void ByteBufferSetItemSize(CByteBuffer* self, short itemSizeInBytes)
	{
		*(short*)((byte*)self + 12) = itemSizeInBytes;
	}

	internal static int ByteBufferGetLength(CByteBuffer* self)
	{
		return *(int*)((byte*)self + 8);
	}

	internal static int ByteBufferGetCapacity(CByteBuffer* self)
	{
		return *(int*)((byte*)self + 4);
	}

	internal static byte* ByteBufferGetBytes(CByteBuffer* self)
	{
		return *(byte**)self;
	}

	internal static byte* ByteBufferGetConstBytes(CByteBuffer* self)
	{
		return *(byte**)self;
	}

	internal static int Int16ArrayGetCount(CInt16Array* self)
	{
		return *(int*)self;
	}

	internal static short* Int16ArrayGetData(CInt16Array* self)
	{
		return *(short**)((byte*)self + 8);
	}

	internal static int Int32ArrayGetCount(CInt32Array* self)
	{
		return *(int*)self;
	}

	internal static int* Int32ArrayGetData(CInt32Array* self)
	{
		return *(int**)((byte*)self + 8);
	}

	internal static int FloatArrayGetCount(CFloatArray* self)
	{
		return *(int*)self;
	}

	internal static float* FloatArrayGetData(CFloatArray* self)
	{
		return *(float**)((byte*)self + 8);
	}

	internal static int DoubleArrayGetCount(CDoubleArray* self)
	{
		return *(int*)self;
	}

	internal static double* DoubleArrayGetData(CDoubleArray* self)
	{
		return *(double**)((byte*)self + 8);
	}

	internal static sbyte* QbaseGetString(Qbase.CQbase* self)
	{
		return *(sbyte**)((byte*)self + 4);
	}

	/// <summary>
	/// Reads a 16-bit count and widens it to int, whereas the other counts here are read as full
	/// ints.
	/// </summary>
	internal static int VariableSetGetCount(CQbVariableSet* self)
	{
		return *(short*)self;
	}

	/// <summary>
	/// Forwards to FindSubstring, under the name of the C runtime routine.
	/// </summary>
	internal static sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
	{
		return FindSubstring(_Str, _SubStr);
	}

	/// <summary>
	/// Forwards to FindWideSubstring, the wide-character counterpart of strstr.
	/// </summary>
	internal static char* wcsstr(char* _Str, char* _SubStr)
	{
		return FindWideSubstring(_Str, _SubStr);
	}

	/// <summary>
	/// Forwards to SendMessageW, the wide-character Win32 entry point.
	/// </summary>
	internal static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Uses the float overload of Math.Abs, so a NaN input gives NaN.
	/// </summary>
	internal static float fabs(float _X)
	{
		return (float)Math.Abs(_X);
	}

	/// <summary>
	/// Returns 0 for every message other than 105. For 105 it calls qd_rotate_ex with arguments 0
	/// and 7, and only then returns 1.
	/// </summary>
	internal static int C3d_ctrl_cb(qd_handle_type* hqd, int msg, int lpar1, int lpar2)
	{
		if (msg != 105)
		{
			return 0;
		}
		qd_rotate_ex(hqd, 0, 7);
		return 1;
	}

	/// <summary>
	/// Forwards to GetTempFileNameW. A return value of 0 means the Win32 call failed.
	/// </summary>
	internal static uint GetTempFileName(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName)
	{
		return GetTempFileNameW(lpPathName, lpPrefixString, uUnique, lpTempFileName);
	}

	/// <summary>
	/// Forwards to DeleteFileW, which returns nonzero on success.
	/// </summary>
	internal static int DeleteFile(char* lpFileName)
	{
		return DeleteFileW(lpFileName);
	}

	/// <summary>
	/// Releases memory through GdipFree in the GDI+ flat API.
	/// </summary>
	internal static void GdiplusBaseDelete(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	/// <summary>
	/// Packs the four bytes into one 32-bit ARGB value with alpha highest. Example: a = 0xFF, r =
	/// 0x12, g = 0x34, b = 0x56 gives 0xFF123456.
	/// </summary>
	internal static Gdiplus.Color* ColorFromArgb(Gdiplus.Color* c, byte a, byte r, byte g, byte b)
	{
		*(int*)c = (((a << 8) | r) << 8 | g) << 8 | b;
		return c;
	}

	/// <summary>
	/// The native graphics handle is the int at offset 0 and the last-status slot is at offset 4.
	/// Only the native handle is deleted; the wrapper memory is not freed here.
	/// </summary>
	internal static void GraphicsDestroy(Gdiplus.Graphics* self)
	{
		GdipDeleteGraphics(*(int*)self);
	}

	internal static Gdiplus.Status GraphicsFillRectangle(Gdiplus.Graphics* self, Gdiplus.Brush* brush, int x, int y, int width, int height)
	{
		// The brush's native handle is the int at offset 4 of the brush wrapper.
		Gdiplus.Status status = GdipFillRectangleI(*(int*)self, *(int*)((byte*)brush + 4), x, y, width, height);
		// Only failures are stored, so a later successful call does not erase an earlier error.
		// GraphicsGetLastStatus reports the latest failure since it was last called.
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((byte*)self + 4) = (int)status;
			return status;
		}
		return Gdiplus.Status.Ok;
	}

	/// <summary>
	/// Read-and-reset: the slot is zeroed, which is Status.Ok, so a second call right after returns
	/// Ok.
	/// </summary>
	internal static Gdiplus.Status GraphicsGetLastStatus(Gdiplus.Graphics* self)
	{
		int lastStatus = *(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = 0;
		return (Gdiplus.Status)lastStatus;
	}

	/// <summary>
	/// The image's native handle is at offset 4 and its last-status slot at offset 8. A failure is
	/// recorded the same way as in GraphicsFillRectangle.
	/// </summary>
	internal static Gdiplus.Status ImageSave(Gdiplus.Image* self, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams)
	{
		Gdiplus.Status status = GdipSaveImageToFile(*(int*)((byte*)self + 4), filename, clsidEncoder, encoderParams);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((byte*)self + 8) = (int)status;
			return status;
		}
		return Gdiplus.Status.Ok;
	}

	internal static Gdiplus.Status ImageGetLastStatus(Gdiplus.Image* self)
	{
		int lastStatus = *(int*)((byte*)self + 8);
		*(int*)((byte*)self + 8) = 0;
		return (Gdiplus.Status)lastStatus;
	}

	/// <summary>
	/// Example: Math.PI gives 180.0, and DegreesToRadians(90.0) gives Math.PI / 2.
	/// </summary>
	internal static double RadiansToDegrees(double radians)
	{
		return radians * (180.0 / Math.PI);
	}

	internal static double DegreesToRadians(double degrees)
	{
		return degrees * (Math.PI / 180.0);
	}

	/// <summary>
	/// The polyline's point array is embedded at offset 2, after its 16-bit line type. Only that
	/// array is destroyed.
	/// </summary>
	internal static void PolylineDestroy(CGmPolyline* self)
	{
		PointArrayDestroy((CGmPointArray*)((byte*)self + 2));
	}

	/// <summary>
	/// Initializes the circle-shaped leading part through CircleInit, then copies the extra double
	/// at offset 58. That offset lies just past the circle's double at offset 50, which ends at
	/// byte 57.
	/// </summary>
	[SpecialName]
	internal static CGmRing* RingCopy(CGmRing* self, CGmRing* other)
	{
		CircleInit((CGmCircle*)self, (CGmCircle*)other);
		*(double*)((byte*)self + 58) = *(double*)((byte*)other + 58);
		return self;
	}

	/// <summary>
	/// Differs from RingCopy only in using CircleAssign for the circle part.
	/// </summary>
	internal static CGmRing* RingAssign(CGmRing* self, CGmRing* other)
	{
		CircleAssign((CGmCircle*)self, (CGmCircle*)other);
		*(double*)((byte*)self + 58) = *(double*)((byte*)other + 58);
		return self;
	}

	/// <summary>
	/// Same as RingCopy for an arc-based ring, with the extra double at offset 90.
	/// </summary>
	[SpecialName]
	internal static CGmRingArc* RingArcCopy(CGmRingArc* self, CGmRingArc* other)
	{
		ArcInit((CGmArc*)self, (CGmArc*)other);
		*(double*)((byte*)self + 90) = *(double*)((byte*)other + 90);
		return self;
	}

	internal static CGmRingArc* RingArcAssign(CGmRingArc* self, CGmRingArc* other)
	{
		ArcAssign((CGmArc*)self, (CGmArc*)other);
		*(double*)((byte*)self + 90) = *(double*)((byte*)other + 90);
		return self;
	}

	/// <summary>
	/// After the text part, copies nine 16-bit fields at offsets 95 to 111 and an int at 113. These
	/// offsets are odd, so the fields are read and written without natural alignment.
	/// </summary>
	internal static CGmAttribute* AttributeAssign(CGmAttribute* self, CGmAttribute* other)
	{
		TextAssign((CGmText*)self, (CGmText*)other);
		*(ushort*)((byte*)self + 95) = *(ushort*)((byte*)other + 95);
		*(ushort*)((byte*)self + 97) = *(ushort*)((byte*)other + 97);
		*(ushort*)((byte*)self + 99) = *(ushort*)((byte*)other + 99);
		*(ushort*)((byte*)self + 101) = *(ushort*)((byte*)other + 101);
		*(ushort*)((byte*)self + 103) = *(ushort*)((byte*)other + 103);
		*(ushort*)((byte*)self + 105) = *(ushort*)((byte*)other + 105);
		*(ushort*)((byte*)self + 107) = *(ushort*)((byte*)other + 107);
		*(ushort*)((byte*)self + 109) = *(ushort*)((byte*)other + 109);
		*(ushort*)((byte*)self + 111) = *(ushort*)((byte*)other + 111);
		*(int*)((byte*)self + 113) = *(int*)((byte*)other + 113);
		return self;
	}

	/// <summary>
	/// Same layout as the other numeric arrays: count at offset 0, data pointer at offset 8.
	/// </summary>
	internal static int GmDoubleArrayGetCount(CGmDoubleArray* self)
	{
		return *(int*)self;
	}

	internal static double* GmDoubleArrayGetData(CGmDoubleArray* self)
	{
		return *(double**)((byte*)self + 8);
	}

	internal static double* GmDoubleArrayGetConstData(CGmDoubleArray* self)
	{
		return *(double**)((byte*)self + 8);
	}

	/// <summary>
	/// A point is three doubles at offsets 0, 8 and 16 (x, y, z). This overload zeroes all three.
	/// </summary>
	internal static CGmPoint* PointInit(CGmPoint* self)
	{
		*(double*)((byte*)self + 16) = 0.0;
		*(double*)((byte*)self + 8) = 0.0;
		*(double*)((byte*)self) = 0.0;
		return self;
	}

	[SpecialName]
	internal static CGmPoint* PointInit(CGmPoint* self, CGmPoint* p)
	{
		*(double*)((byte*)self) = *(double*)((byte*)p);
		*(double*)((byte*)self + 8) = *(double*)((byte*)p + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)p + 16);
		return self;
	}

	internal static CGmPoint* PointInit(CGmPoint* self, double xp, double yp, double zp)
	{
		*(double*)((byte*)self) = xp;
		*(double*)((byte*)self + 8) = yp;
		*(double*)((byte*)self + 16) = zp;
		return self;
	}

	/// <summary>
	/// Reads p[0], p[1] and p[2], so p must point to at least three doubles.
	/// </summary>
	internal static CGmPoint* PointInit(CGmPoint* self, double* p)
	{
		*(double*)((byte*)self) = *p;
		*(double*)((byte*)self + 8) = p[1];
		*(double*)((byte*)self + 16) = p[2];
		return self;
	}

	/// <summary>
	/// Reinterprets the same memory, so writes through the raw pointer change this point.
	/// </summary>
	internal static FixedSizeArrays.ConstDouble3* PointAsConstRaw(CGmPoint* self)
	{
		return (FixedSizeArrays.ConstDouble3*)self;
	}

	internal static FixedSizeArrays.Double3* PointAsRaw(CGmPoint* self)
	{
		return (FixedSizeArrays.Double3*)self;
	}

	/// <summary>
	/// Copies all three coordinates and returns self so that calls can be chained.
	/// </summary>
	internal static CGmPoint* PointAssign(CGmPoint* self, CGmPoint* p)
	{
		*(double*)((byte*)self) = *(double*)((byte*)p);
		*(double*)((byte*)self + 8) = *(double*)((byte*)p + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)p + 16);
		return self;
	}

	internal static CGmPoint* PointAssign(CGmPoint* self, double* p)
	{
		*(double*)((byte*)self) = *p;
		*(double*)((byte*)self + 8) = p[1];
		*(double*)((byte*)self + 16) = p[2];
		return self;
	}

	internal static void PointSet(CGmPoint* self, double xp, double yp, double zp)
	{
		*(double*)((byte*)self) = xp;
		*(double*)((byte*)self + 8) = yp;
		*(double*)((byte*)self + 16) = zp;
	}

	internal static void PointClear(CGmPoint* self)
	{
		*(double*)((byte*)self + 16) = 0.0;
		*(double*)((byte*)self + 8) = 0.0;
		*(double*)((byte*)self) = 0.0;
	}

	/// <summary>
	/// A vector uses the same three-double layout as a point.
	/// </summary>
	internal static CGmVector* VectorInit(CGmVector* self)
	{
		*(double*)((byte*)self + 16) = 0.0;
		*(double*)((byte*)self + 8) = 0.0;
		*(double*)((byte*)self) = 0.0;
		return self;
	}

	[SpecialName]
	internal static CGmVector* VectorInit(CGmVector* self, CGmVector* v)
	{
		*(double*)((byte*)self) = *(double*)((byte*)v);
		*(double*)((byte*)self + 8) = *(double*)((byte*)v + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)v + 16);
		return self;
	}

	internal static CGmVector* VectorInit(CGmVector* self, double dxv, double dyv, double dzv)
	{
		*(double*)((byte*)self) = dxv;
		*(double*)((byte*)self + 8) = dyv;
		*(double*)((byte*)self + 16) = dzv;
		return self;
	}

	internal static CGmVector* VectorInit(CGmVector* self, double* v)
	{
		*(double*)((byte*)self) = *v;
		*(double*)((byte*)self + 8) = v[1];
		*(double*)((byte*)self + 16) = v[2];
		return self;
	}

	internal static FixedSizeArrays.ConstDouble3* VectorAsConstRaw(CGmVector* self)
	{
		return (FixedSizeArrays.ConstDouble3*)self;
	}

	internal static FixedSizeArrays.Double3* VectorAsRaw(CGmVector* self)
	{
		return (FixedSizeArrays.Double3*)self;
	}

	internal static CGmVector* VectorAssign(CGmVector* self, CGmVector* v)
	{
		*(double*)((byte*)self) = *(double*)((byte*)v);
		*(double*)((byte*)self + 8) = *(double*)((byte*)v + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)v + 16);
		return self;
	}

	internal static CGmVector* VectorAssign(CGmVector* self, double* v)
	{
		*(double*)((byte*)self) = *v;
		*(double*)((byte*)self + 8) = v[1];
		*(double*)((byte*)self + 16) = v[2];
		return self;
	}

	internal static void VectorSet(CGmVector* self, double dxv, double dyv, double dzv)
	{
		*(double*)((byte*)self) = dxv;
		*(double*)((byte*)self + 8) = dyv;
		*(double*)((byte*)self + 16) = dzv;
	}

	/// <summary>
	/// Each component reads only its own slot before writing, so result may be the same vector as
	/// self.
	/// </summary>
	internal static CGmVector* VectorMultiply(CGmVector* self, CGmVector* result, double k)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self) * k;
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 8) * k;
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 16) * k;
		return result;
	}

	/// <summary>
	/// Division by zero follows IEEE rules and throws nothing. Example: (2, 0, -2) / 0 gives
	/// (+Infinity, NaN, -Infinity).
	/// </summary>
	internal static CGmVector* VectorDivide(CGmVector* self, CGmVector* result, double k)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self) / k;
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 8) / k;
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 16) / k;
		return result;
	}

	internal static CGmVector* VectorMultiplyAssign(CGmVector* self, double k)
	{
		*(double*)((byte*)self) = *(double*)((byte*)self) * k;
		*(double*)((byte*)self + 8) = *(double*)((byte*)self + 8) * k;
		*(double*)((byte*)self + 16) = *(double*)((byte*)self + 16) * k;
		return self;
	}

	internal static CGmVector* VectorDivideAssign(CGmVector* self, double k)
	{
		*(double*)((byte*)self) = *(double*)((byte*)self) / k;
		*(double*)((byte*)self + 8) = *(double*)((byte*)self + 8) / k;
		*(double*)((byte*)self + 16) = *(double*)((byte*)self + 16) / k;
		return self;
	}

	/// <summary>
	/// Computes pTo minus pFrom. Example: from (1, 2, 3) to (4, 6, 3) gives (3, 4, 0).
	/// </summary>
	internal static void VectorFromPoints(CGmVector* self, CGmPoint* pFrom, CGmPoint* pTo)
	{
		*(double*)((byte*)self) = *(double*)((byte*)pTo) - *(double*)((byte*)pFrom);
		*(double*)((byte*)self + 8) = *(double*)((byte*)pTo + 8) - *(double*)((byte*)pFrom + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)pTo + 16) - *(double*)((byte*)pFrom + 16);
	}

	internal static int PointArrayGetCount(CGmPointArray* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// Each element of the data block is one three-double point, so element i starts 24 * i bytes
	/// in.
	/// </summary>
	internal static FixedSizeArrays.Double3* PointArrayGetData(CGmPointArray* self)
	{
		return *(FixedSizeArrays.Double3**)((byte*)self + 8);
	}

	internal static FixedSizeArrays.ConstDouble3* PointArrayGetConstData(CGmPointArray* self)
	{
		return *(FixedSizeArrays.ConstDouble3**)((byte*)self + 8);
	}

	internal static int PointArrayArrayGetCount(CGmPointArrayArray* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// The outer boundary array sits at offset 0, so the returned pointer equals self.
	/// </summary>
	internal static CGmPointArray* PolyAreaGetOuter(CGmPolyArea* self)
	{
		return (CGmPointArray*)self;
	}

	/// <summary>
	/// The hole arrays start at offset 12, right after the outer array's fields.
	/// </summary>
	internal static CGmPointArrayArray* PolyAreaGetHoles(CGmPolyArea* self)
	{
		return (CGmPointArrayArray*)((byte*)self + 12);
	}

	internal static int PolyAreaArrayGetCount(CGmPolyAreaArray* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// Writes self plus v into result and leaves self unchanged.
	/// </summary>
	internal static CGmPoint* PointAdd(CGmPoint* self, CGmPoint* result, CGmVector* v)
	{
		*(double*)((byte*)result) = *(double*)((byte*)v) + *(double*)((byte*)self);
		*(double*)((byte*)result + 8) = *(double*)((byte*)v + 8) + *(double*)((byte*)self + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)v + 16) + *(double*)((byte*)self + 16);
		return result;
	}

	internal static CGmPoint* PointSubtract(CGmPoint* self, CGmPoint* result, CGmVector* v)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self) - *(double*)((byte*)v);
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 8) - *(double*)((byte*)v + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 16) - *(double*)((byte*)v + 16);
		return result;
	}

	/// <summary>
	/// This overload is chosen when result is a vector. It gives self minus p, the vector from p to
	/// self.
	/// </summary>
	internal static CGmVector* PointSubtract(CGmPoint* self, CGmVector* result, CGmPoint* p)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self) - *(double*)((byte*)p);
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 8) - *(double*)((byte*)p + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 16) - *(double*)((byte*)p + 16);
		return result;
	}

	internal static CGmPoint* PointAddAssign(CGmPoint* self, CGmVector* v)
	{
		*(double*)((byte*)self) = *(double*)((byte*)v) + *(double*)((byte*)self);
		*(double*)((byte*)self + 8) = *(double*)((byte*)v + 8) + *(double*)((byte*)self + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)v + 16) + *(double*)((byte*)self + 16);
		return self;
	}

	internal static CGmPoint* PointSubtractAssign(CGmPoint* self, CGmVector* v)
	{
		*(double*)((byte*)self) = *(double*)((byte*)self) - *(double*)((byte*)v);
		*(double*)((byte*)self + 8) = *(double*)((byte*)self + 8) - *(double*)((byte*)v + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)self + 16) - *(double*)((byte*)v + 16);
		return self;
	}

	/// <summary>
	/// A line stores its base point at offset 0 and its direction at offset 24, as two three-double
	/// blocks.
	/// </summary>
	internal static void LineGet(CGmLine* self, CGmPoint* basePt, CGmVector* dir)
	{
		*(double*)((byte*)basePt) = *(double*)((byte*)self);
		*(double*)((byte*)basePt + 8) = *(double*)((byte*)self + 8);
		*(double*)((byte*)basePt + 16) = *(double*)((byte*)self + 16);
		*(double*)((byte*)dir) = *(double*)((byte*)self + 24);
		*(double*)((byte*)dir + 8) = *(double*)((byte*)self + 24 + 8);
		*(double*)((byte*)dir + 16) = *(double*)((byte*)self + 24 + 16);
	}

	internal static CGmVector* LineGetDirection(CGmLine* self, CGmVector* result)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self + 24);
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 24 + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 24 + 16);
		return result;
	}

	/// <summary>
	/// A plane uses the same layout as a line, with the normal in place of the direction.
	/// </summary>
	internal static void PlaneGet(CGmPlane* self, CGmPoint* basePt, CGmVector* normal)
	{
		*(double*)((byte*)basePt) = *(double*)((byte*)self);
		*(double*)((byte*)basePt + 8) = *(double*)((byte*)self + 8);
		*(double*)((byte*)basePt + 16) = *(double*)((byte*)self + 16);
		*(double*)((byte*)normal) = *(double*)((byte*)self + 24);
		*(double*)((byte*)normal + 8) = *(double*)((byte*)self + 24 + 8);
		*(double*)((byte*)normal + 16) = *(double*)((byte*)self + 24 + 16);
	}

	internal static gm_node* NodeAsConstRaw(CGmNode* self)
	{
		return (gm_node*)self;
	}

	internal static gm_node* NodeAsRaw(CGmNode* self)
	{
		return (gm_node*)self;
	}

	/// <summary>
	/// The node type short is at offset 0 and the line type short at offset 2.
	/// </summary>
	internal static short NodeGetType(CGmNode* self)
	{
		return *(short*)self;
	}

	internal static short NodeGetLineType(CGmNode* self)
	{
		return *(short*)((byte*)self + 2);
	}

	internal static void NodeSetType(CGmNode* self, short nt)
	{
		*(short*)self = nt;
	}

	internal static void NodeSetLineType(CGmNode* self, short lt)
	{
		*(short*)((byte*)self + 2) = lt;
	}

	internal static gm_model* ModelAsConstRaw(CGmModel* self)
	{
		return (gm_model*)self;
	}

	internal static gm_model* ModelAsRaw(CGmModel* self)
	{
		return (gm_model*)self;
	}

	/// <summary>
	/// The model number is the int at offset 4.
	/// </summary>
	internal static int ModelGetNumber(CGmModel* self)
	{
		return *(int*)((byte*)self + 4);
	}

	internal static int ModelArrayGetCount(CGmModelArray* self)
	{
		return *(int*)self;
	}

	internal static gm_eyeinfo* EyeAsConstRaw(CGmEye* self)
	{
		return (gm_eyeinfo*)self;
	}

	internal static gm_eyeinfo* EyeAsRaw(CGmEye* self)
	{
		return (gm_eyeinfo*)self;
	}

	/// <summary>
	/// Stores three bytes (red, green, blue) at offsets 0 to 2. Unlike ColorFromArgb there is no
	/// alpha byte.
	/// </summary>
	internal static CGmColor* ColorInit(CGmColor* self, byte red, byte green, byte blue)
	{
		*(byte*)self = red;
		*((byte*)self + 1) = green;
		*((byte*)self + 2) = blue;
		return self;
	}

	internal static byte ColorGetRed(CGmColor* self)
	{
		return *(byte*)self;
	}

	internal static byte ColorGetGreen(CGmColor* self)
	{
		return *((byte*)self + 1);
	}

	internal static byte ColorGetBlue(CGmColor* self)
	{
		return *((byte*)self + 2);
	}

	internal static FixedSizeArrays.ConstCoordSystemRaw* CoordSystemAsConstRaw(CGmCoordSystem* self)
	{
		return (FixedSizeArrays.ConstCoordSystemRaw*)self;
	}

	internal static FixedSizeArrays.CoordSystemRaw* CoordSystemAsRaw(CGmCoordSystem* self)
	{
		return (FixedSizeArrays.CoordSystemRaw*)self;
	}

	/// <summary>
	/// The hide status is the int at offset 200.
	/// </summary>
	internal static CGmHide.hideStatus HideGetStatus(CGmHide* self)
	{
		return (CGmHide.hideStatus)(*(int*)((byte*)self + 200));
	}

	/// <summary>
	/// Sets the 16-bit line type at offset 0 to 1. PolylineReset, ConnectionPointInit and
	/// CircleInit write the same value there.
	/// </summary>
	internal static CGmPrimitive* PrimitiveInit(CGmPrimitive* self)
	{
		*(short*)self = 1;
		return self;
	}

	internal static void PrimitiveReset(CGmPrimitive* self)
	{
		*(short*)self = 1;
	}

	internal static short PrimitiveGetLineType(CGmPrimitive* self)
	{
		return *(short*)self;
	}

	internal static void PrimitiveSetLineType(CGmPrimitive* self, short ltNmb)
	{
		*(short*)self = ltNmb;
	}

	internal static void PolylineReset(CGmPolyline* self)
	{
		*(short*)self = 1;
		PointArrayClear((CGmPointArray*)((byte*)self + 2));
	}

	internal static void PolylineGetPoints(CGmPolyline* self, CGmPointArray* pts)
	{
		// The argument order of PointArrayAssign is (destination, source): this copies the
		// polyline's points into pts. PolylineSetPoints passes them the other way round.
		PointArrayAssign(pts, (CGmPointArray*)((byte*)self + 2));
	}

	internal static void PolylineSetPoints(CGmPolyline* self, CGmPointArray* pts)
	{
		PointArrayAssign((CGmPointArray*)((byte*)self + 2), pts);
	}

	/// <summary>
	/// Returns a pointer into the polyline rather than a copy, so changes made through it change
	/// the polyline.
	/// </summary>
	internal static CGmPointArray* PolylinePoints(CGmPolyline* self)
	{
		return (CGmPointArray*)((byte*)self + 2);
	}

	/// <summary>
	/// Layout: line type at offset 0, position at 2, direction at 26, normal at 50, id short at 74,
	/// linked id short at 76, and three coordinate doubles at 78, 86 and 94. After the writes
	/// below, the position is (0, 0, 0), the direction is (1, 0, 0) and the normal is (0, 0, 1).
	/// </summary>
	internal static CGmConnectionPoint* ConnectionPointInit(CGmConnectionPoint* self)
	{
		*(short*)self = 1;
		*(double*)((byte*)self + 2 + 16) = 0.0;
		*(double*)((byte*)self + 2 + 8) = 0.0;
		*(double*)((byte*)self + 2) = 0.0;
		*(double*)((byte*)self + 26 + 16) = 0.0;
		*(double*)((byte*)self + 26 + 8) = 0.0;
		*(double*)((byte*)self + 26) = 0.0;
		*(double*)((byte*)self + 50 + 16) = 0.0;
		*(double*)((byte*)self + 50 + 8) = 0.0;
		*(double*)((byte*)self + 50) = 0.0;
		*(double*)((byte*)self + 2) = 0.0;
		*(double*)((byte*)self + 2 + 8) = 0.0;
		*(double*)((byte*)self + 2 + 16) = 0.0;
		*(double*)((byte*)self + 26) = 1.0;
		*(double*)((byte*)self + 26 + 8) = 0.0;
		*(double*)((byte*)self + 26 + 16) = 0.0;
		*(double*)((byte*)self + 50) = 0.0;
		*(double*)((byte*)self + 50 + 8) = 0.0;
		*(double*)((byte*)self + 50 + 16) = 1.0;
		*(short*)((byte*)self + 74) = 0;
		*(short*)((byte*)self + 76) = 0;
		*(double*)((byte*)self + 94) = 0.0;
		*(double*)((byte*)self + 86) = 0.0;
		*(double*)((byte*)self + 78) = 0.0;
		return self;
	}

	/// <summary>
	/// Leaves the same final values as ConnectionPointInit, without returning the pointer.
	/// </summary>
	internal static void ConnectionPointReset(CGmConnectionPoint* self)
	{
		*(short*)self = 1;
		*(double*)((byte*)self + 2) = 0.0;
		*(double*)((byte*)self + 2 + 8) = 0.0;
		*(double*)((byte*)self + 2 + 16) = 0.0;
		*(double*)((byte*)self + 26) = 1.0;
		*(double*)((byte*)self + 26 + 8) = 0.0;
		*(double*)((byte*)self + 26 + 16) = 0.0;
		*(double*)((byte*)self + 50) = 0.0;
		*(double*)((byte*)self + 50 + 8) = 0.0;
		*(double*)((byte*)self + 50 + 16) = 1.0;
		*(short*)((byte*)self + 74) = 0;
		*(short*)((byte*)self + 76) = 0;
		*(double*)((byte*)self + 94) = 0.0;
		*(double*)((byte*)self + 86) = 0.0;
		*(double*)((byte*)self + 78) = 0.0;
	}

	internal static CGmPoint* ConnectionPointGetPosition(CGmConnectionPoint* self, CGmPoint* result)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self + 2);
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 2 + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 2 + 16);
		return result;
	}

	internal static void ConnectionPointSetPosition(CGmConnectionPoint* self, CGmPoint* p)
	{
		*(double*)((byte*)self + 2) = *(double*)((byte*)p);
		*(double*)((byte*)self + 2 + 8) = *(double*)((byte*)p + 8);
		*(double*)((byte*)self + 2 + 16) = *(double*)((byte*)p + 16);
	}

	internal static CGmVector* ConnectionPointGetDirection(CGmConnectionPoint* self, CGmVector* result)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self + 26);
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 26 + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 26 + 16);
		return result;
	}

	internal static void ConnectionPointSetDirection(CGmConnectionPoint* self, CGmVector* vDir)
	{
		*(double*)((byte*)self + 26) = *(double*)((byte*)vDir);
		*(double*)((byte*)self + 26 + 8) = *(double*)((byte*)vDir + 8);
		*(double*)((byte*)self + 26 + 16) = *(double*)((byte*)vDir + 16);
	}

	internal static CGmVector* ConnectionPointGetNormal(CGmConnectionPoint* self, CGmVector* result)
	{
		*(double*)((byte*)result) = *(double*)((byte*)self + 50);
		*(double*)((byte*)result + 8) = *(double*)((byte*)self + 50 + 8);
		*(double*)((byte*)result + 16) = *(double*)((byte*)self + 50 + 16);
		return result;
	}

	internal static void ConnectionPointSetNormal(CGmConnectionPoint* self, CGmVector* vNormal)
	{
		*(double*)((byte*)self + 50) = *(double*)((byte*)vNormal);
		*(double*)((byte*)self + 50 + 8) = *(double*)((byte*)vNormal + 8);
		*(double*)((byte*)self + 50 + 16) = *(double*)((byte*)vNormal + 16);
	}

	internal static short ConnectionPointGetId(CGmConnectionPoint* self)
	{
		return *(short*)((byte*)self + 74);
	}

	internal static void ConnectionPointSetId(CGmConnectionPoint* self, short id)
	{
		*(short*)((byte*)self + 74) = id;
	}

	internal static short ConnectionPointGetLinkedId(CGmConnectionPoint* self)
	{
		return *(short*)((byte*)self + 76);
	}

	internal static void ConnectionPointSetLinkedId(CGmConnectionPoint* self, short id)
	{
		*(short*)((byte*)self + 76) = id;
	}

	/// <summary>
	/// These coordinates are stored apart from the position at offset 2. Neither setter updates the
	/// other.
	/// </summary>
	internal static void ConnectionPointGetCoords(CGmConnectionPoint* self, double* cx, double* cy, double* cz)
	{
		*cx = *(double*)((byte*)self + 78);
		*cy = *(double*)((byte*)self + 86);
		*cz = *(double*)((byte*)self + 94);
	}

	internal static void ConnectionPointSetCoords(CGmConnectionPoint* self, double cx, double cy, double cz)
	{
		*(double*)((byte*)self + 78) = cx;
		*(double*)((byte*)self + 86) = cy;
		*(double*)((byte*)self + 94) = cz;
	}

	/// <summary>
	/// Sets the line type to 1, the three-double block at offset 2 to (0, 0, 0), the block at
	/// offset 26 to (0, 0, 1), and the double at offset 50 to 1.0.
	/// </summary>
	internal static CGmCircle* CircleInit(CGmCircle* self)
	{
		*(short*)self = 1;
		*(double*)((byte*)self + 2 + 16) = 0.0;
		*(double*)((byte*)self + 2 + 8) = 0.0;
		*(double*)((byte*)self + 2) = 0.0;
		*(double*)((byte*)self + 26 + 16) = 0.0;
		*(double*)((byte*)self + 26 + 8) = 0.0;
		*(double*)((byte*)self + 26) = 0.0;
		*(double*)((byte*)self + 2) = 0.0;
		*(double*)((byte*)self + 2 + 8) = 0.0;
		*(double*)((byte*)self + 2 + 16) = 0.0;
		*(double*)((byte*)self + 26) = 0.0;
		*(double*)((byte*)self + 26 + 8) = 0.0;
		*(double*)((byte*)self + 26 + 16) = 1.0;
		*(double*)((byte*)self + 50) = 1.0;
		return self;
	}
}

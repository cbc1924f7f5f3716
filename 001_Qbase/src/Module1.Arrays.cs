using System;
using System.Runtime.InteropServices;

// The writers behind the readers of Module1.cs (Int16ArrayGetData, ByteBufferGetData, WszGetBuffer,
// WszArrayGetCount, ...) and Module1.VertexRingsAndModelRecords.cs (GwArrayCount): the typed
// arrays, the byte buffer, the wide strings and the object arrays. The layouts come from a 32-bit
// build, and a pointer takes 8 bytes in this process, so each record says where its pointers go.
// Storage comes from malloc and is released with free.
internal unsafe partial class Module1
{
	/// <summary>
	/// CInt16Array, CInt32Array, CFloatArray and CDoubleArray share one layout: count at 0,
	/// capacity at 4 and the data pointer at 8, which the readers take as 8 bytes (8 to 16). An
	/// empty array is all zero.
	/// </summary>
	internal static void TypedArrayInit(void* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(void**)((byte*)self + 8) = null;
	}

	/// <summary>
	/// Frees the items and leaves the array empty. This is also all that destroying one takes.
	/// </summary>
	internal static void TypedArrayClear(void* self)
	{
		free(*(void**)((byte*)self + 8));
		TypedArrayInit(self);
	}

	/// <summary>
	/// Counts one more item and returns its slot. Full storage is doubled (4 items the first time)
	/// and the items so far are moved into the new block.
	/// </summary>
	internal static byte* TypedArrayAppendSlot(void* self, int itemSize)
	{
		int count = *(int*)self;
		byte* data = *(byte**)((byte*)self + 8);
		if (count == *(int*)((byte*)self + 4))
		{
			int capacity = (count == 0) ? 4 : count * 2;
			byte* grown = (byte*)malloc((uint)(capacity * itemSize));
			Buffer.MemoryCopy(data, grown, capacity * itemSize, count * itemSize);
			free(data);
			data = grown;
			*(int*)((byte*)self + 4) = capacity;
			*(byte**)((byte*)self + 8) = data;
		}
		*(int*)self = count + 1;
		return data + count * itemSize;
	}

	/// <summary>
	/// Makes self a copy of other with storage of its own, exactly other's count long, and frees
	/// self's old items. The copy is made before the old block is freed, so other may be self.
	/// </summary>
	internal static void TypedArrayAssign(void* self, void* other, int itemSize)
	{
		int count = *(int*)other;
		byte* data = null;
		if (count > 0)
		{
			data = (byte*)malloc((uint)(count * itemSize));
			Buffer.MemoryCopy(*(void**)((byte*)other + 8), data, count * itemSize, count * itemSize);
		}
		free(*(void**)((byte*)self + 8));
		*(int*)self = count;
		*(int*)((byte*)self + 4) = count;
		*(byte**)((byte*)self + 8) = data;
	}

	internal static void Int16ArrayClear(CInt16Array* self)
	{
		TypedArrayClear(self);
	}

	internal static short Int16ArrayGetAt(CInt16Array* self, int i)
	{
		return Int16ArrayGetData(self)[i];
	}

	internal static void Int16ArrayAdd(CInt16Array* self, short value)
	{
		*(short*)TypedArrayAppendSlot(self, 2) = value;
	}

	internal static void Int16ArrayInit(CInt16Array* self)
	{
		TypedArrayInit(self);
	}

	/// <summary>
	/// Builds self in raw memory as a copy of other; nothing of self is freed first.
	/// </summary>
	internal static void Int16ArrayInit(CInt16Array* self, CInt16Array* other)
	{
		TypedArrayInit(self);
		TypedArrayAssign(self, other, 2);
	}

	internal static void Int16ArrayAssign(CInt16Array* self, CInt16Array* other)
	{
		TypedArrayAssign(self, other, 2);
	}

	internal static void Int32ArrayClear(CInt32Array* self)
	{
		TypedArrayClear(self);
	}

	internal static int Int32ArrayGetAt(CInt32Array* self, int i)
	{
		return Int32ArrayGetData(self)[i];
	}

	internal static void Int32ArrayAdd(CInt32Array* self, int value)
	{
		*(int*)TypedArrayAppendSlot(self, 4) = value;
	}

	/// <summary>
	/// Builds self in raw memory as a copy of other, as Int16ArrayInit does for 16-bit arrays.
	/// </summary>
	internal static void Int32ArrayInit(CInt32Array* self, CInt32Array* other)
	{
		TypedArrayInit(self);
		TypedArrayAssign(self, other, 4);
	}

	internal static void Int32ArrayAssign(CInt32Array* self, CInt32Array* other)
	{
		TypedArrayAssign(self, other, 4);
	}

	internal static void FloatArrayClear(CFloatArray* self)
	{
		TypedArrayClear(self);
	}

	internal static float FloatArrayGetAt(CFloatArray* self, int i)
	{
		return FloatArrayGetData(self)[i];
	}

	internal static void FloatArrayAdd(CFloatArray* self, float value)
	{
		*(float*)TypedArrayAppendSlot(self, 4) = value;
	}

	internal static void FloatArrayAssign(CFloatArray* self, CFloatArray* other)
	{
		TypedArrayAssign(self, other, 4);
	}

	internal static void DoubleArrayClear(CDoubleArray* self)
	{
		TypedArrayClear(self);
	}

	internal static double DoubleArrayGetAt(CDoubleArray* self, int i)
	{
		return DoubleArrayGetData(self)[i];
	}

	internal static void DoubleArrayAdd(CDoubleArray* self, double value)
	{
		*(double*)TypedArrayAppendSlot(self, 8) = value;
	}

	/// <summary>
	/// CByteBuffer: the data pointer at 0, which ByteBufferGetData reads as 8 bytes (0 to 8), the
	/// length at 8 and the item size at 12. The 32-bit capacity at 4 lies inside that pointer here,
	/// so no capacity is kept: the block is exactly as long as ByteBufferAllocate was asked for.
	/// The item size is a setting and stays.
	/// </summary>
	internal static void ByteBufferClear(CByteBuffer* self)
	{
		free(*(void**)self);
		*(byte**)self = null;
		*(int*)((byte*)self + 8) = 0;
	}

	/// <summary>
	/// Gives a new block of size bytes to be filled. useForSet says that the caller writes all of
	/// it and then sets the length with ByteBufferSetLength, as BytesToByteBuffer does, so the old
	/// bytes are not kept and the length is 0 until then.
	/// </summary>
	internal static byte* ByteBufferAllocate(CByteBuffer* self, int size, bool useForSet)
	{
		free(*(void**)self);
		byte* data = (byte*)malloc((uint)size);
		*(byte**)self = data;
		*(int*)((byte*)self + 8) = 0;
		return data;
	}

	internal static void ByteBufferSetLength(CByteBuffer* self, int length)
	{
		*(int*)((byte*)self + 8) = length;
	}

	/// <summary>
	/// CWszArray: count at 0 (WszArrayGetCount) and, at 4, a pointer to count strings that the
	/// array owns. The pointer takes 4 to 12, where the 32-bit record was 8 bytes long.
	/// </summary>
	internal static char* WszArrayGetAt(CWszArray* self, int i)
	{
		return (*(char***)((byte*)self + 4))[i];
	}

	/// <summary>
	/// Makes self a copy of other, string by string, and frees self's old strings afterwards, so
	/// other may be self.
	/// </summary>
	internal static void WszArrayAssign(CWszArray* self, CWszArray* other)
	{
		int count = WszArrayGetCount(other);
		char** items = null;
		if (count > 0)
		{
			items = (char**)malloc((uint)(count * sizeof(char*)));
			for (int index = 0; index < count; index++)
			{
				items[index] = WszCopyOf(WszArrayGetAt(other, index));
			}
		}
		int oldCount = WszArrayGetCount(self);
		char** oldItems = *(char***)((byte*)self + 4);
		for (int index = 0; index < oldCount; index++)
		{
			free(oldItems[index]);
		}
		free(oldItems);
		*(int*)self = count;
		*(char***)((byte*)self + 4) = items;
	}

	/// <summary>
	/// CWsz holds one pointer, at 4, to its own copy of the text; WszGetBuffer reads it as 8 bytes
	/// (4 to 12). A null pointer is the empty string. The int at 0 of the 32-bit record is not
	/// written: CWsz fields sit 8 bytes apart, so those bytes are the upper half of the pointer of
	/// a CWsz just before.
	/// </summary>
	internal static char* WszCopyOf(char* text)
	{
		if (text == null)
		{
			return null;
		}
		int length = MemoryMarshal.CreateReadOnlySpanFromNullTerminated(text).Length;
		char* copy = (char*)malloc((uint)((length + 1) * 2));
		Buffer.MemoryCopy(text, copy, (length + 1) * 2, (length + 1) * 2);
		return copy;
	}

	/// <summary>
	/// The text is copied before the old buffer is freed, so text may be self's own.
	/// </summary>
	internal static void WszAssign(CWsz* self, char* text)
	{
		char* copy = WszCopyOf(text);
		free(WszGetBuffer(self));
		*(char**)((byte*)self + 4) = copy;
	}

	internal static void WszAssign(CWsz* self, CWsz* other)
	{
		WszAssign(self, WszGetBuffer(other));
	}

	/// <summary>
	/// Builds self in raw memory as a copy of other; nothing of self is freed first.
	/// </summary>
	internal static void WszInit(CWsz* self, CWsz* other)
	{
		*(char**)((byte*)self + 4) = WszCopyOf(WszGetBuffer(other));
	}

	internal static void WszClear(CWsz* self)
	{
		free(WszGetBuffer(self));
		*(char**)((byte*)self + 4) = null;
	}

	/// <summary>
	/// The text, never null: an empty CWsz gives WszGetEmptyString().
	/// </summary>
	internal static char* WszGetText(CWsz* self)
	{
		char* text = WszGetBuffer(self);
		return (text != null) ? text : WszGetEmptyString();
	}

	internal static int WszGetLength(CWsz* self)
	{
		return MemoryMarshal.CreateReadOnlySpanFromNullTerminated(WszGetText(self)).Length;
	}

	internal static char WszGetAt(CWsz* self, int index)
	{
		return WszGetText(self)[index];
	}

	/// <summary>
	/// One empty string, allocated on first use and never freed, so every caller may keep it. It
	/// must not be written to.
	/// </summary>
	internal static char* WszGetEmptyString()
	{
		if (wszEmpty == null)
		{
			char* text = (char*)malloc(2u);
			*text = '\0';
			wszEmpty = text;
		}
		return wszEmpty;
	}

	internal static char* wszEmpty;

	/// <summary>
	/// CObjArray is a list of item pointers. Adding stores the pointer, not a copy, and only
	/// ObjArrayDeleteAll frees items. The 32-bit record is 16 bytes: count at 4 (ObjArrayGetCount
	/// and the range checks read it), the int at 8 that ObjArrayGetId and ObjArraySetId use, and
	/// derived arrays put an int at 16 (the size arrays' Assign copies it, the filter array keeps
	/// flags there). No 8 free bytes are left for the list pointer, so its lower half is kept at 12
	/// and its upper half at 0.
	/// </summary>
	internal static void** ObjArrayGetItems(CObjArray* self)
	{
		return (void**)(*(uint*)((byte*)self + 12) | ((ulong)*(uint*)self << 32));
	}

	internal static void ObjArraySetItems(CObjArray* self, void** items)
	{
		*(uint*)((byte*)self + 12) = (uint)(ulong)items;
		*(uint*)self = (uint)((ulong)items >> 32);
	}

	/// <summary>
	/// Inserts n item pointers at position i (0 to count) into a new list exactly count + n long,
	/// moving the items from i up. False when no list could be allocated; the array is then
	/// unchanged. The old list is freed last, so insert may point into it.
	/// </summary>
	internal static bool ObjArrayInsert(CObjArray* self, int i, void** insert, int n)
	{
		int count = *(int*)((byte*)self + 4);
		void** old = ObjArrayGetItems(self);
		void** items = (void**)malloc((uint)((count + n) * sizeof(void*)));
		if (items == null)
		{
			return false;
		}
		for (int index = 0; index < i; index++)
		{
			items[index] = old[index];
		}
		for (int index = 0; index < n; index++)
		{
			items[i + index] = insert[index];
		}
		for (int index = i; index < count; index++)
		{
			items[index + n] = old[index];
		}
		free(old);
		ObjArraySetItems(self, items);
		*(int*)((byte*)self + 4) = count + n;
		return true;
	}

	internal static void* ObjArrayGetAt(CObjArray* self, int i)
	{
		return ObjArrayGetItems(self)[i];
	}

	internal static bool ObjArrayAdd(CObjArray* self, void* item)
	{
		return ObjArrayInsert(self, *(int*)((byte*)self + 4), &item, 1);
	}

	/// <summary>
	/// Appends other's item pointers, so both arrays then list the same items.
	/// </summary>
	internal static void ObjArrayAdd(CObjArray* self, CObjArray* other)
	{
		ObjArrayInsert(self, *(int*)((byte*)self + 4), ObjArrayGetItems(other), *(int*)((byte*)other + 4));
	}

	internal static void ObjArrayInsertAt(CObjArray* self, int i, void* item)
	{
		ObjArrayInsert(self, i, &item, 1);
	}

	/// <summary>
	/// Takes item i out of the list; the item itself is not freed.
	/// </summary>
	internal static void ObjArrayRemoveAt(CObjArray* self, int i)
	{
		int count = *(int*)((byte*)self + 4);
		void** items = ObjArrayGetItems(self);
		for (int index = i; index < count - 1; index++)
		{
			items[index] = items[index + 1];
		}
		*(int*)((byte*)self + 4) = count - 1;
	}

	/// <summary>
	/// Cuts the list to its first count items (at most the current count; the callers pass 0). The
	/// list storage and the items stay.
	/// </summary>
	internal static void ObjArrayTruncate(CObjArray* self, int count)
	{
		*(int*)((byte*)self + 4) = count;
	}

	/// <summary>
	/// Replaces self's list with a copy of other's: only the item pointers and count, not the ints
	/// at 8 and 16. The old list is freed last, so other may be self.
	/// </summary>
	internal static void ObjArrayAssign(CObjArray* self, CObjArray* other)
	{
		void** old = ObjArrayGetItems(self);
		void** items = ObjArrayGetItems(other);
		int count = *(int*)((byte*)other + 4);
		ObjArraySetItems(self, null);
		*(int*)((byte*)self + 4) = 0;
		ObjArrayInsert(self, 0, items, count);
		free(old);
	}

	/// <summary>
	/// Frees every item, then the list (as BinArrayClear does), leaving the array empty.
	/// </summary>
	internal static void ObjArrayDeleteAll(CObjArray* self)
	{
		int count = *(int*)((byte*)self + 4);
		void** items = ObjArrayGetItems(self);
		for (int index = 0; index < count; index++)
		{
			delete(items[index]);
		}
		BinArrayClear((CBinArray*)self);
	}

	/// <summary>
	/// Empties a CBinArray (a CObjArray with an int at 16, which stays): frees the list, not the
	/// items.
	/// </summary>
	internal static void BinArrayClear(CBinArray* self)
	{
		free(ObjArrayGetItems((CObjArray*)self));
		ObjArraySetItems((CObjArray*)self, null);
		*(int*)((byte*)self + 4) = 0;
	}

	/// <summary>
	/// The first item whose int at 0 (the series' id, as PipeSeriesArrayGetId reads it) is id, or
	/// null.
	/// </summary>
	internal static void* ObjArrayFindById(CObjArray* self, int id)
	{
		int count = *(int*)((byte*)self + 4);
		void** items = ObjArrayGetItems(self);
		for (int index = 0; index < count; index++)
		{
			if (*(int*)items[index] == id)
			{
				return items[index];
			}
		}
		return null;
	}

	/// <summary>
	/// The first item whose CWsz at 4 holds exactly key, or null. Every array searched this way
	/// (duct, insulation and pipe series) keeps its series id or user code there.
	/// </summary>
	internal static void* ObjArrayFindByKey(CObjArray* self, char* key)
	{
		int count = *(int*)((byte*)self + 4);
		void** items = ObjArrayGetItems(self);
		ReadOnlySpan<char> wanted = MemoryMarshal.CreateReadOnlySpanFromNullTerminated(key);
		for (int index = 0; index < count; index++)
		{
			if (MemoryMarshal.CreateReadOnlySpanFromNullTerminated(WszGetText((CWsz*)((byte*)items[index] + 4))).SequenceEqual(wanted))
			{
				return items[index];
			}
		}
		return null;
	}

	/// <summary>
	/// CGwArray holds copies of fixed-size items in one block: item size at 0, count at 4
	/// (GwArrayCount) and the block pointer at 8 (8 to 16). The block is always exactly count items
	/// long. GwArrayInit's argument is the item size: 110 bytes for CurvePicPointArrayInit's curve
	/// pick points, 10 for PlaneAdjustmentArrayInit's plane adjustments.
	/// </summary>
	internal static void GwArrayInit(CGwArray* self, int itemSize)
	{
		*(int*)self = itemSize;
		*(int*)((byte*)self + 4) = 0;
		*(byte**)((byte*)self + 8) = null;
	}

	internal static void* GwArrayGetAt(CGwArray* self, int i)
	{
		return *(byte**)((byte*)self + 8) + i * *(int*)self;
	}

	/// <summary>
	/// Inserts a copy of the item at position i (0 to count), moving the items from i up. Returns
	/// the new count, or 0 when no block could be allocated (the array is then unchanged).
	/// </summary>
	internal static uint GwArrayInsertAt(CGwArray* self, int i, void* pItem)
	{
		int itemSize = *(int*)self;
		int count = *(int*)((byte*)self + 4);
		byte* old = *(byte**)((byte*)self + 8);
		byte* data = (byte*)malloc((uint)((count + 1) * itemSize));
		if (data == null)
		{
			return 0;
		}
		Buffer.MemoryCopy(old, data, i * itemSize, i * itemSize);
		Buffer.MemoryCopy(pItem, data + i * itemSize, itemSize, itemSize);
		Buffer.MemoryCopy(old + i * itemSize, data + (i + 1) * itemSize, (count - i) * itemSize, (count - i) * itemSize);
		free(old);
		*(byte**)((byte*)self + 8) = data;
		*(int*)((byte*)self + 4) = count + 1;
		return (uint)(count + 1);
	}

	internal static uint GwArrayAdd(CGwArray* self, void* pItem)
	{
		return GwArrayInsertAt(self, GwArrayCount(self), pItem);
	}

	/// <summary>
	/// Copies the item over item i. Returns 1, or 0 with nothing changed when there is no item i.
	/// </summary>
	internal static int GwArraySetAt(CGwArray* self, int i, void* pItem)
	{
		if (i < 0 || i >= GwArrayCount(self))
		{
			return 0;
		}
		Buffer.MemoryCopy(pItem, GwArrayGetAt(self, i), *(int*)self, *(int*)self);
		return 1;
	}
}

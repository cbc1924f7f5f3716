using System;

// Geometry helpers: copies of circles, arcs, texts and colours, the vector cross product and
// normalisation, point arrays, vertex rings and edge fragment arrays.
// Typed arrays here keep the shared layout: count (int) at 0, capacity (int) at 4, data pointer
// at 8. The data pointer is read and written as a full pointer, 8 bytes in this process.
internal unsafe partial class Module1
{
	/// <summary>
	/// Circle copy: line type (short) at 0, then centre, normal and radius as seven packed doubles
	/// from offset 2 to 58.
	/// </summary>
	internal static CGmCircle* CircleInit(CGmCircle* a, CGmCircle* b)
	{
		*(short*)a = *(short*)b;
		for (int offset = 2; offset < 58; offset += 8)
		{
			*(double*)((byte*)a + offset) = *(double*)((byte*)b + offset);
		}
		return a;
	}

	/// <summary>
	/// Circle assignment: the same member-wise copy as CircleInit.
	/// </summary>
	internal static CGmCircle* CircleAssign(CGmCircle* a, CGmCircle* b)
	{
		return CircleInit(a, b);
	}

	/// <summary>
	/// Arc copy: line type at 0, then centre, x axis, normal, radius and angle as eleven packed
	/// doubles from offset 2 to 90.
	/// </summary>
	internal static CGmArc* ArcInit(CGmArc* a, CGmArc* b)
	{
		*(short*)a = *(short*)b;
		for (int offset = 2; offset < 90; offset += 8)
		{
			*(double*)((byte*)a + offset) = *(double*)((byte*)b + offset);
		}
		return a;
	}

	/// <summary>
	/// Arc assignment: the same member-wise copy as ArcInit.
	/// </summary>
	internal static CGmArc* ArcAssign(CGmArc* a, CGmArc* b)
	{
		return ArcInit(a, b);
	}

	/// <summary>
	/// Text assignment. Layout: line type at 0, point, x and y axes as nine doubles from 2 to 74,
	/// the 3-byte colour at 74, height at 77, alignment flags (short) at 85 and the text string
	/// (CWsz) at 87, which WszAssign copies so the target owns its own characters.
	/// </summary>
	internal static CGmText* TextAssign(CGmText* a, CGmText* b)
	{
		*(short*)a = *(short*)b;
		for (int offset = 2; offset < 74; offset += 8)
		{
			*(double*)((byte*)a + offset) = *(double*)((byte*)b + offset);
		}
		ColorAssign((CGmColor*)((byte*)a + 74), (CGmColor*)((byte*)b + 74));
		*(double*)((byte*)a + 77) = *(double*)((byte*)b + 77);
		*(short*)((byte*)a + 85) = *(short*)((byte*)b + 85);
		WszAssign((CWsz*)((byte*)a + 87), (CWsz*)((byte*)b + 87));
		return a;
	}

	/// <summary>
	/// Colour copy: the red, green and blue bytes at 0, 1 and 2.
	/// </summary>
	internal static CGmColor* ColorInit(CGmColor* a, CGmColor* c)
	{
		*(byte*)a = *(byte*)c;
		*((byte*)a + 1) = *((byte*)c + 1);
		*((byte*)a + 2) = *((byte*)c + 2);
		return a;
	}

	internal static CGmColor* ColorAssign(CGmColor* a, CGmColor* c)
	{
		return ColorInit(a, c);
	}

	/// <summary>
	/// Cross product a x v written into result, which is returned. Normal (0,0,1) x axis (1,0,0)
	/// gives (0,1,0), the y axis that ArcGetYAxis and EllipseGetYAxis ask for. result must not be a
	/// or v.
	/// </summary>
	internal static CGmVector* VectorCrossProduct(CGmVector* a, CGmVector* result, CGmVector* v)
	{
		gm_crossproduct((double*)a, (double*)v, (double*)result);
		return result;
	}

	/// <summary>
	/// Scales the vector to unit length. A zero vector is left as it is.
	/// </summary>
	internal static void VectorNormalize(CGmVector* a)
	{
		double length = Math.Sqrt(gm_dotproduct((double*)a, (double*)a));
		if (length > 0.0)
		{
			VectorDivideAssign(a, length);
		}
	}

	/// <summary>
	/// Point array destructor: a typed array of 24-byte points.
	/// </summary>
	internal static void PointArrayDestroy(CGmPointArray* a)
	{
		TypedArrayClear(a);
	}

	/// <summary>
	/// Empties the point array; its storage is kept for reuse.
	/// </summary>
	internal static void PointArrayClear(CGmPointArray* a)
	{
		*(int*)a = 0;
	}

	/// <summary>
	/// Point array assignment (destination a, source b): a gets its own copy of b's points.
	/// </summary>
	internal static void PointArrayAssign(CGmPointArray* a, CGmPointArray* b)
	{
		TypedArrayAssign(a, b, 24);
	}

	/// <summary>
	/// Removes edge fragment i (fragments are 10 bytes) and closes the gap. An index outside the
	/// array, such as -1 from EdgeFragmentArrayRemoveLast on an empty array, changes nothing.
	/// </summary>
	internal static void EdgeFragmentArrayRemoveAt(CGmEdgeFragmentArray* a, int i)
	{
		int count = *(int*)a;
		if (i < 0 || i >= count)
		{
			return;
		}
		byte* data = *(byte**)((byte*)a + 8);
		for (int offset = i * 10; offset < (count - 1) * 10; offset++)
		{
			data[offset] = data[offset + 10];
		}
		*(int*)a = count - 1;
	}

	/// <summary>
	/// Vertex ring assignment (destination a, source b). The ring is a typed array of 29-byte
	/// CGmPolyVertex items (count 0, capacity 4, data 8), then six doubles at 16-56 and three flag
	/// bytes at 64-66. The 32-bit int at 12 lies inside the 8-byte data pointer here and is not
	/// copied.
	/// </summary>
	internal static bool VertexRingAssign(CGmVertexRing* a, CGmVertexRing* b)
	{
		TypedArrayAssign(a, b, 29);
		for (int offset = 16; offset < 64; offset += 8)
		{
			*(double*)((byte*)a + offset) = *(double*)((byte*)b + offset);
		}
		*((byte*)a + 64) = *((byte*)b + 64);
		*((byte*)a + 65) = *((byte*)b + 65);
		*((byte*)a + 66) = *((byte*)b + 66);
		return true;
	}

	/// <summary>
	/// Appends a copy of ring to the array, a typed array whose items are 67-byte rings stored in
	/// place. The new slot is zeroed first: VertexRingInit sets only the lower half of the 8-byte
	/// data pointer, which VertexRingAssign then frees.
	/// </summary>
	internal static bool VertexRingArrayAdd(CGmVertexRingArray* a, CGmVertexRing* ring)
	{
		CGmVertexRing* slot = (CGmVertexRing*)TypedArrayAppendSlot(a, 67);
		System.Runtime.InteropServices.NativeMemory.Clear(slot, 67);
		VertexRingInit(slot);
		return VertexRingAssign(slot, ring);
	}
}

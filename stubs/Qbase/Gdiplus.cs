// Stand-in for the Gdiplus namespace of the GDI+ C++ wrapper (gdiplus.h). The native part holds
// these wrapper objects in raw memory and reads their handles at fixed offsets, so the wrapper
// classes and the Gp* handle types are declared opaque. The small value types get the size their
// fields take (Color: one packed ARGB uint; Point and PointF: x, y; SizeF: width, height; RectF:
// x, y, width, height). The enums carry only the values that Module1 passes to the flat API; the
// others are passed through from the callers' arguments.
using System.Runtime.InteropServices;

namespace Gdiplus
{
	internal enum Status { Ok = 0 }

	internal enum FillMode { FillModeAlternate = 0 }

	internal enum Unit { UnitWorld = 0 }

	internal enum MatrixOrder { }

	internal enum SmoothingMode { }

	internal enum TextRenderingHint { }

	internal enum StringAlignment { }

	internal enum DashStyle { }

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Color { }

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Point { }

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PointF { }

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SizeF { }

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct RectF { }

	internal struct Bitmap { }
	internal struct Brush { }
	internal struct EncoderParameters { }
	internal struct Font { }
	internal struct FontCollection { }
	internal struct FontFamily { }
	internal struct Graphics { }
	internal struct Image { }
	internal struct ImageCodecInfo { }
	internal struct Matrix { }
	internal struct Pen { }
	internal struct SolidBrush { }
	internal struct StringFormat { }

	internal struct GpFontCollection { }
	internal struct GpFontFamily { }
	internal struct GpGraphics { }
	internal struct GpImage { }
	internal struct GpMatrix { }
	internal struct GpPen { }
	internal struct GpStringFormat { }
}

/*
 * Binds GDI+ flat functions to managed signatures by entry point, so Module1 calls gdiplus.dll
 * directly. None throws on failure: each but GdipFree returns a Gdiplus.Status, with Ok (0)
 * meaning success, which callers have to check. Pens made by GdipCreatePen1, font families and
 * string formats are released with the matching delete call, and GdipFree releases memory that
 * GDI+ itself allocated.
 */
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The GDI+ flat API functions that Module1 calls. Each is declared with the types its call site
/// passes: most sites hand over the wrapper's handle as the 32-bit int read from the wrapper, the
/// world-transform, ellipse and image calls pass typed Gp* pointers.
/// </summary>
internal partial class Module1
{
	[DllImport("gdiplus.dll", EntryPoint = "GdipFree")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GdipFree(void* ptr);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeleteGraphics")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDeleteGraphics(int graphics);

	[DllImport("gdiplus.dll", EntryPoint = "GdipFillRectangleI")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipFillRectangleI(int graphics, int brush, int x, int y, int width, int height);

	/// <summary>
	/// filename is a null-terminated UTF-16 path; clsidEncoder is an encoder CLSID, such as one
	/// taken from the list GdipGetImageEncoders fills, and encoderParams may be null for the
	/// encoder's defaults.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipSaveImageToFile")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSaveImageToFile(int image, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams);

	/// <summary>
	/// color is ARGB with alpha in the top byte: 0xFF0000FF is opaque blue, 0x800000FF
	/// half-transparent blue.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipSetSolidFillColor")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetSolidFillColor(int brush, uint color);

	/// <summary>
	/// On Ok the new pen is written through pen, with width measured in unit; it stays allocated
	/// until GdipDeletePen.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipCreatePen1")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipCreatePen1(uint color, float width, Gdiplus.Unit unit, Gdiplus.GpPen** pen);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeletePen")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDeletePen(int pen);

	/// <summary>
	/// These set how later text and lines on the graphics are rendered; what is already drawn is
	/// not redrawn.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipSetTextRenderingHint")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetTextRenderingHint(int graphics, Gdiplus.TextRenderingHint mode);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSetSmoothingMode")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetSmoothingMode(int graphics, Gdiplus.SmoothingMode smoothingMode);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawLineI")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDrawLineI(int graphics, int pen, int x1, int y1, int x2, int y2);

	/// <summary>
	/// points holds count vertices; FillMode Alternate fills by the even-odd rule, Winding fills
	/// every region with a non-zero winding number.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipFillPolygonI")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipFillPolygonI(int graphics, int brush, Gdiplus.Point* points, int count, Gdiplus.FillMode fillMode);

	/// <summary>
	/// Fills the ellipse inscribed in the rectangle at x, y of width by height, so 0, 0, 10, 10
	/// gives a circle of radius 5 centred at 5, 5.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipFillEllipseI")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipFillEllipseI(int graphics, int brush, int x, int y, int width, int height);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSetPenWidth")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetPenWidth(int pen, float width);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSetPenColor")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetPenColor(int pen, uint argb);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSetPenDashStyle")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetPenDashStyle(int pen, Gdiplus.DashStyle dashStyle);

	/// <summary>
	/// dash holds count lengths in multiples of the pen width, alternating dash and gap: with width
	/// 2, { 3, 1 } draws 6-unit dashes with 2-unit gaps.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipSetPenDashArray")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetPenDashArray(int pen, float* dash, int count);

	/// <summary>
	/// hdc must be the device context obtained from GdipGetDC on the same graphics, and other
	/// drawing on that graphics fails until it is released.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipReleaseDC")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipReleaseDC(int graphics, HDC__* hdc);

	/// <summary>
	/// A null fontCollection searches the installed fonts; an unknown name returns
	/// FontFamilyNotFound.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipCreateFontFamilyFromName")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipCreateFontFamilyFromName(char* name, Gdiplus.GpFontCollection* fontCollection, Gdiplus.GpFontFamily** fontFamily);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeleteFontFamily")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDeleteFontFamily(int fontFamily);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeleteFont")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDeleteFont(int font);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeleteMatrix")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDeleteMatrix(int matrix);

	/// <summary>
	/// order Prepend applies the new step before the matrix's existing transform, Append after it.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipTranslateMatrix")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipTranslateMatrix(int matrix, float offsetX, float offsetY, Gdiplus.MatrixOrder order);

	/// <summary>
	/// angle is in degrees, clockwise in the y-down device space.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipRotateMatrix")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipRotateMatrix(int matrix, float angle, Gdiplus.MatrixOrder order);

	/// <summary>
	/// formatAttributes is a StringFormatFlags mask and language a LANGID; 0 and 0 give a format
	/// with no flags and neutral language.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipCreateStringFormat")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipCreateStringFormat(int formatAttributes, ushort language, Gdiplus.GpStringFormat** format);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeleteStringFormat")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDeleteStringFormat(int format);

	/// <summary>
	/// Align sets the horizontal placement in the layout rectangle and LineAlign the vertical one;
	/// Near, Center and Far mean left, centre and right for left-to-right text.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipSetStringFormatAlign")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetStringFormatAlign(int format, Gdiplus.StringAlignment align);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSetStringFormatLineAlign")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetStringFormatLineAlign(int format, Gdiplus.StringAlignment align);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSetWorldTransform")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipSetWorldTransform(Gdiplus.GpGraphics* graphics, Gdiplus.GpMatrix* matrix);

	/// <summary>
	/// Sets the world transform back to the identity.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipResetWorldTransform")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipResetWorldTransform(Gdiplus.GpGraphics* graphics);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawEllipse")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDrawEllipse(Gdiplus.GpGraphics* graphics, Gdiplus.GpPen* pen, float x, float y, float width, float height);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawImageRectI")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDrawImageRectI(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, int x, int y, int width, int height);

	/// <summary>
	/// Called before GdipGetImageEncoders: size is the byte count of the whole block, larger than
	/// numEncoders ImageCodecInfo records because their strings follow them, and both values are
	/// passed back unchanged.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageEncodersSize")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipGetImageEncodersSize(uint* numEncoders, uint* size);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageEncoders")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipGetImageEncoders(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawLine")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDrawLine(int graphics, int pen, float x1, float y1, float x2, float y2);

	/// <summary>
	/// Connects count points in order without closing the figure: four points draw three segments,
	/// where GdipDrawPolygon draws four.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawLines")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDrawLines(int graphics, int pen, Gdiplus.PointF* points, int count);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawPolygon")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipDrawPolygon(int graphics, int pen, Gdiplus.PointF* points, int count);

	[DllImport("gdiplus.dll", EntryPoint = "GdipFillPolygon")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gdiplus.Status GdipFillPolygon(int graphics, int brush, Gdiplus.PointF* points, int count, Gdiplus.FillMode fillMode);
}

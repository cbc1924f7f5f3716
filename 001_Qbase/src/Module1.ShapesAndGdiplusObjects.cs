/*
 * Reads and writes shape records (circle, arc, ring, ring arc, ellipse, text), a few fields of
 * CQ3dGeometry and small point, vector and colour helpers by raw byte offsets, then wraps a set of
 * GDI+ flat-API calls. Circle, arc, ring and ellipse records start with a 2-byte ushort that their
 * init and reset methods set to 1, followed by packed doubles from offset 2, so most doubles sit
 * at unaligned addresses. The shapes share a prefix, with the center at 2 and vectors at 26 and
 * 50, which lets the ring and ring arc reuse the circle and arc code by casting. The GDI+ wrappers
 * treat each object as a native handle plus a last-status int. Those that return a Status
 * overwrite that int only when a call fails.
 */
using System;

static unsafe partial class Module1
{

    /// <summary>
    /// Restores a circle's defaults: the leading ushort to 1, center (0,0,0) at 2–25, normal
    /// (0,0,1) at 26–49 and radius 1 at 50. RingReset repeats these same writes inline, so a
    /// default changed here has to change there too.
    /// </summary>
    internal static void CircleReset(CGmCircle* a)
    {
        *(ushort*)a = 1;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 26L) = 0.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 42L) = 1.0;
        *(double*)((long)a + 50L) = 1.0;
    }

    /// <summary>
    /// Copies the center's x, y and z from offsets 2, 10 and 18 into b's consecutive 8-byte slots,
    /// then returns b so the call can be nested in an expression.
    /// </summary>
    internal static CGmPoint* CircleGetCenter(CGmCircle* a, CGmPoint* b)
    {
        *(double*)b = *(double*)((long)a + 2L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 10L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 18L);
        return b;
    }

    internal static void CircleSetCenter(CGmCircle* a, CGmPoint* pc)
    {
        *(double*)((long)a + 2L) = *(double*)pc;
        *(double*)((long)a + 10L) = *(double*)((long)pc + 8L);
        *(double*)((long)a + 18L) = *(double*)((long)pc + 16L);
    }

    /// <summary>
    /// In a circle the normal sits at 26–49, directly after the center. Arc and ellipse records
    /// keep their x axis in that slot instead, so circle pointers and arc pointers cannot be cast
    /// into each other.
    /// </summary>
    internal static CGmVector* CircleGetNormal(CGmCircle* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 26L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 34L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 42L);
        return b;
    }

    /// <summary>
    /// The vector is stored as given. A zero or non-unit normal is not rejected.
    /// </summary>
    internal static void CircleSetNormal(CGmCircle* a, CGmVector* vNormal)
    {
        *(double*)((long)a + 26L) = *(double*)vNormal;
        *(double*)((long)a + 34L) = *(double*)((long)vNormal + 8L);
        *(double*)((long)a + 42L) = *(double*)((long)vNormal + 16L);
    }

    internal static double CircleGetRadius(CGmCircle* a)
    {
        return *(double*)((long)a + 50L);
    }

    /// <summary>
    /// There is no range check, so zero or a negative radius is stored unchanged. CircleGetArea
    /// squares it, so r = -2 gives the same area as r = 2.
    /// </summary>
    internal static void CircleSetRadius(CGmCircle* a, double r)
    {
        *(double*)((long)a + 50L) = r;
    }

    internal static double CircleGetArea(CGmCircle* a)
    {
        // Computes r·π·r from the radius at 50 only. For r = 2 this is 4π ≈ 12.566. The center and
        // normal play no part.
        return *(double*)((long)a + 50L) * Math.PI * *(double*)((long)a + 50L);
    }

    internal static double CircleGetCircumference(CGmCircle* a)
    {
        // Math.Tau is 2π, so this returns 2πr: about 6.283 for r = 1. A negative radius yields a
        // negative result.
        return *(double*)((long)a + 50L) * Math.Tau;
    }

    /// <summary>
    /// Sets up an arc and returns a for chaining. Several offsets are written twice, and the later
    /// write decides the value. The final state is center (0,0,0), x axis (1,0,0) at 26, normal
    /// (0,0,1) at 50, radius 1 at 74 and angle π at 82.
    /// </summary>
    internal static CGmArc* ArcInit(CGmArc* a)
    {
        *(ushort*)a = 1;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 42L) = 0.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 26L) = 0.0;
        *(double*)((long)a + 66L) = 0.0;
        *(double*)((long)a + 58L) = 0.0;
        *(double*)((long)a + 50L) = 0.0;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 26L) = 1.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 42L) = 0.0;
        *(double*)((long)a + 50L) = 0.0;
        *(double*)((long)a + 58L) = 0.0;
        *(double*)((long)a + 66L) = 1.0;
        *(double*)((long)a + 74L) = 1.0;
        *(double*)((long)a + 82L) = Math.PI;
        return a;
    }

    /// <summary>
    /// Writes the same defaults as ArcInit but returns nothing. The two must stay in step, because
    /// RingArcReset relies on this one while RingArcInit relies on ArcInit.
    /// </summary>
    internal static void ArcReset(CGmArc* a)
    {
        *(ushort*)a = 1;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 26L) = 1.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 42L) = 0.0;
        *(double*)((long)a + 50L) = 0.0;
        *(double*)((long)a + 58L) = 0.0;
        *(double*)((long)a + 66L) = 1.0;
        *(double*)((long)a + 74L) = 1.0;
        *(double*)((long)a + 82L) = Math.PI;
    }

    /// <summary>
    /// The center uses the same 2/10/18 offsets as the circle. The arc continues with the x axis at
    /// 26, the normal at 50, the radius at 74 and the angle at 82, which makes 90 bytes in all.
    /// That is why CGmRingArc's width lands at 90.
    /// </summary>
    internal static CGmPoint* ArcGetCenter(CGmArc* a, CGmPoint* b)
    {
        *(double*)b = *(double*)((long)a + 2L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 10L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 18L);
        return b;
    }

    internal static void ArcSetCenter(CGmArc* a, CGmPoint* pc)
    {
        *(double*)((long)a + 2L) = *(double*)pc;
        *(double*)((long)a + 10L) = *(double*)((long)pc + 8L);
        *(double*)((long)a + 18L) = *(double*)((long)pc + 16L);
    }

    internal static CGmVector* ArcGetXAxis(CGmArc* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 26L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 34L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 42L);
        return b;
    }

    /// <summary>
    /// The x axis is stored as given. Nothing normalises it or keeps it perpendicular to the
    /// normal, and ArcGetYAxis builds its result from whatever is stored here.
    /// </summary>
    internal static void ArcSetXAxis(CGmArc* a, CGmVector* vx)
    {
        *(double*)((long)a + 26L) = *(double*)vx;
        *(double*)((long)a + 34L) = *(double*)((long)vx + 8L);
        *(double*)((long)a + 42L) = *(double*)((long)vx + 16L);
    }

    /// <summary>
    /// Builds the arc's y axis into b with VectorCrossProduct, from the normal at 50 and the x axis
    /// at 26, and returns b. The result depends on the argument order given to VectorCrossProduct.
    /// </summary>
    internal static CGmVector* ArcGetYAxis(CGmArc* a, CGmVector* b)
    {
        VectorCrossProduct((CGmVector*)((long)a + 50L), b, (CGmVector*)((long)a + 26L));
        return b;
    }

    internal static CGmVector* ArcGetNormal(CGmArc* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 50L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 58L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 66L);
        return b;
    }

    /// <summary>
    /// Writes the normal into 50–73. ArcGetYAxis recomputes from this slot on each call, so its
    /// result follows the change at once.
    /// </summary>
    internal static void ArcSetNormal(CGmArc* a, CGmVector* vNormal)
    {
        *(double*)((long)a + 50L) = *(double*)vNormal;
        *(double*)((long)a + 58L) = *(double*)((long)vNormal + 8L);
        *(double*)((long)a + 66L) = *(double*)((long)vNormal + 16L);
    }

    /// <summary>
    /// The arc radius is at 74, not at 50 as in the circle, because the arc puts an x axis before
    /// its normal.
    /// </summary>
    internal static double ArcGetRadius(CGmArc* a)
    {
        return *(double*)((long)a + 74L);
    }

    internal static void ArcSetRadius(CGmArc* a, double r)
    {
        *(double*)((long)a + 74L) = r;
    }

    /// <summary>
    /// Returns the double at 82, which is π after ArcInit or ArcReset.
    /// </summary>
    internal static double ArcGetAngle(CGmArc* a)
    {
        return *(double*)((long)a + 82L);
    }

    internal static void ArcSetAngle(CGmArc* a, double fii)
    {
        *(double*)((long)a + 82L) = fii;
    }

    /// <summary>
    /// Sets up a CGmRing by running CircleInit over its leading CGmCircle part, then sets the width
    /// at 58 to 1. Width sits right after the circle's radius (50 + 8), so a ring is a circle with
    /// one extra double.
    /// </summary>
    internal static CGmRing* RingInit(CGmRing* a)
    {
        CircleInit((CGmCircle*)a);
        *(double*)((long)a + 58L) = 1.0;
        return a;
    }

    /// <summary>
    /// Writes the circle defaults inline, then the width at 58. This must match RingInit, which
    /// reaches the same fields through CircleInit.
    /// </summary>
    internal static void RingReset(CGmRing* a)
    {
        *(ushort*)a = 1;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 26L) = 0.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 42L) = 1.0;
        *(double*)((long)a + 50L) = 1.0;
        *(double*)((long)a + 58L) = 1.0;
    }

    internal static double RingGetWidth(CGmRing* a)
    {
        return *(double*)((long)a + 58L);
    }

    /// <summary>
    /// The width is stored without checks, so zero or negative values are kept as given.
    /// </summary>
    internal static void RingSetWidth(CGmRing* a, double w)
    {
        *(double*)((long)a + 58L) = w;
    }

    /// <summary>
    /// The ring arc shares the arc layout, so ArcInit sets up everything below byte 90. The width
    /// at 90 has to be written after that call, because ArcInit does not touch it.
    /// </summary>
    internal static CGmRingArc* RingArcInit(CGmRingArc* a)
    {
        ArcInit((CGmArc*)a);
        *(double*)((long)a + 90L) = 1.0;
        return a;
    }

    /// <summary>
    /// Uses ArcReset for the arc part, then writes the width at 90, keeping the same order as
    /// RingArcInit.
    /// </summary>
    internal static void RingArcReset(CGmRingArc* a)
    {
        ArcReset((CGmArc*)a);
        *(double*)((long)a + 90L) = 1.0;
    }

    internal static double RingArcGetWidth(CGmRingArc* a)
    {
        return *(double*)((long)a + 90L);
    }

    internal static void RingArcSetWidth(CGmRingArc* a, double w)
    {
        *(double*)((long)a + 90L) = w;
    }

    /// <summary>
    /// Uses the same layout as the arc for offsets 0–81, but 74 and 82 hold two radii, and the
    /// record goes on with a start angle at 90 and an end angle at 98, 106 bytes in all. As in
    /// ArcInit, later writes override earlier ones. The defaults end up as x radius 1, y radius
    /// 0.5, start angle 0 and end angle τ, a 2π span between the two angles.
    /// </summary>
    internal static CGmEllipse* EllipseInit(CGmEllipse* a)
    {
        *(ushort*)a = 1;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 42L) = 0.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 26L) = 0.0;
        *(double*)((long)a + 66L) = 0.0;
        *(double*)((long)a + 58L) = 0.0;
        *(double*)((long)a + 50L) = 0.0;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 26L) = 1.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 42L) = 0.0;
        *(double*)((long)a + 50L) = 0.0;
        *(double*)((long)a + 58L) = 0.0;
        *(double*)((long)a + 66L) = 1.0;
        *(double*)((long)a + 74L) = 1.0;
        *(double*)((long)a + 82L) = 0.5;
        *(double*)((long)a + 90L) = 0.0;
        *(double*)((long)a + 98L) = Math.Tau;
        return a;
    }

    /// <summary>
    /// Writes the same defaults as EllipseInit but returns nothing. Keep the two in step when a
    /// default changes.
    /// </summary>
    internal static void EllipseReset(CGmEllipse* a)
    {
        *(ushort*)a = 1;
        *(double*)((long)a + 2L) = 0.0;
        *(double*)((long)a + 10L) = 0.0;
        *(double*)((long)a + 18L) = 0.0;
        *(double*)((long)a + 26L) = 1.0;
        *(double*)((long)a + 34L) = 0.0;
        *(double*)((long)a + 42L) = 0.0;
        *(double*)((long)a + 50L) = 0.0;
        *(double*)((long)a + 58L) = 0.0;
        *(double*)((long)a + 66L) = 1.0;
        *(double*)((long)a + 74L) = 1.0;
        *(double*)((long)a + 82L) = 0.5;
        *(double*)((long)a + 90L) = 0.0;
        *(double*)((long)a + 98L) = Math.Tau;
    }

    /// <summary>
    /// The center uses the same 2/10/18 offsets as the circle and the arc.
    /// </summary>
    internal static CGmPoint* EllipseGetCenter(CGmEllipse* a, CGmPoint* b)
    {
        *(double*)b = *(double*)((long)a + 2L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 10L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 18L);
        return b;
    }

    internal static void EllipseSetCenter(CGmEllipse* a, CGmPoint* pc)
    {
        *(double*)((long)a + 2L) = *(double*)pc;
        *(double*)((long)a + 10L) = *(double*)((long)pc + 8L);
        *(double*)((long)a + 18L) = *(double*)((long)pc + 16L);
    }

    internal static CGmVector* EllipseGetXAxis(CGmEllipse* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 26L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 34L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 42L);
        return b;
    }

    /// <summary>
    /// As with the arc, EllipseGetYAxis rebuilds its result from this stored x axis on every call.
    /// </summary>
    internal static void EllipseSetXAxis(CGmEllipse* a, CGmVector* vx)
    {
        *(double*)((long)a + 26L) = *(double*)vx;
        *(double*)((long)a + 34L) = *(double*)((long)vx + 8L);
        *(double*)((long)a + 42L) = *(double*)((long)vx + 16L);
    }

    /// <summary>
    /// Builds the ellipse's y axis the same way as ArcGetYAxis: VectorCrossProduct over the normal
    /// at 50 and the x axis at 26.
    /// </summary>
    internal static CGmVector* EllipseGetYAxis(CGmEllipse* a, CGmVector* b)
    {
        VectorCrossProduct((CGmVector*)((long)a + 50L), b, (CGmVector*)((long)a + 26L));
        return b;
    }

    internal static CGmVector* EllipseGetNormal(CGmEllipse* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 50L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 58L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 66L);
        return b;
    }

    internal static void EllipseSetNormal(CGmEllipse* a, CGmVector* vNormal)
    {
        *(double*)((long)a + 50L) = *(double*)vNormal;
        *(double*)((long)a + 58L) = *(double*)((long)vNormal + 8L);
        *(double*)((long)a + 66L) = *(double*)((long)vNormal + 16L);
    }

    /// <summary>
    /// The x radius occupies offset 74, where the arc keeps its single radius. After EllipseInit it
    /// is 1.
    /// </summary>
    internal static double EllipseGetXRadius(CGmEllipse* a)
    {
        return *(double*)((long)a + 74L);
    }

    internal static void EllipseSetXRadius(CGmEllipse* a, double r)
    {
        *(double*)((long)a + 74L) = r;
    }

    /// <summary>
    /// Offset 82 holds the y radius here but the angle in CGmArc. Past offset 81 the two record
    /// types therefore cannot be read through each other's pointers.
    /// </summary>
    internal static double EllipseGetYRadius(CGmEllipse* a)
    {
        return *(double*)((long)a + 82L);
    }

    internal static void EllipseSetYRadius(CGmEllipse* a, double r)
    {
        *(double*)((long)a + 82L) = r;
    }

    internal static double EllipseGetStartAngle(CGmEllipse* a)
    {
        return *(double*)((long)a + 90L);
    }

    internal static void EllipseSetStartAngle(CGmEllipse* a, double fii)
    {
        *(double*)((long)a + 90L) = fii;
    }

    /// <summary>
    /// The end angle at 98 defaults to τ and the start angle at 90 defaults to 0. Nothing keeps the
    /// end above the start.
    /// </summary>
    internal static double EllipseGetEndAngle(CGmEllipse* a)
    {
        return *(double*)((long)a + 98L);
    }

    internal static void EllipseSetEndAngle(CGmEllipse* a, double fii)
    {
        *(double*)((long)a + 98L) = fii;
    }

    /// <summary>
    /// No text init appears here. The position follows the same 2/10/18 layout as the shape
    /// centers.
    /// </summary>
    internal static CGmPoint* TextGetPosition(CGmText* a, CGmPoint* b)
    {
        *(double*)b = *(double*)((long)a + 2L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 10L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 18L);
        return b;
    }

    internal static void TextSetPosition(CGmText* a, CGmPoint* pc)
    {
        *(double*)((long)a + 2L) = *(double*)pc;
        *(double*)((long)a + 10L) = *(double*)((long)pc + 8L);
        *(double*)((long)a + 18L) = *(double*)((long)pc + 16L);
    }

    internal static CGmVector* TextGetXAxis(CGmText* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 26L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 34L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 42L);
        return b;
    }

    /// <summary>
    /// Stores only the x axis. The text's y axis at 50 is kept separately and is not recomputed
    /// from it.
    /// </summary>
    internal static void TextSetXAxis(CGmText* a, CGmVector* vx)
    {
        *(double*)((long)a + 26L) = *(double*)vx;
        *(double*)((long)a + 34L) = *(double*)((long)vx + 8L);
        *(double*)((long)a + 42L) = *(double*)((long)vx + 16L);
    }

    /// <summary>
    /// Unlike the arc and ellipse, the text y axis is stored in 50–73 rather than derived by a
    /// cross product. The two axes can therefore be set independently and need not be
    /// perpendicular.
    /// </summary>
    internal static CGmVector* TextGetYAxis(CGmText* a, CGmVector* b)
    {
        *(double*)b = *(double*)((long)a + 50L);
        *(double*)((long)b + 8L) = *(double*)((long)a + 58L);
        *(double*)((long)b + 16L) = *(double*)((long)a + 66L);
        return b;
    }

    internal static void TextSetYAxis(CGmText* a, CGmVector* vy)
    {
        *(double*)((long)a + 50L) = *(double*)vy;
        *(double*)((long)a + 58L) = *(double*)((long)vy + 8L);
        *(double*)((long)a + 66L) = *(double*)((long)vy + 16L);
    }

    /// <summary>
    /// The text height sits at 77, not 74, because bytes 74–76 hold a 3-byte colour (see
    /// TextGetColor/TextSetColor). Height is therefore an unaligned double, and the short at 85
    /// follows it.
    /// </summary>
    internal static double TextGetHeight(CGmText* a)
    {
        return *(double*)((long)a + 77L);
    }

    internal static void TextSetHeight(CGmText* a, double h)
    {
        *(double*)((long)a + 77L) = h;
    }

    /// <summary>
    /// Returns the raw short at 85–86, which begins right after the height's last byte at 84. No
    /// value is decoded here.
    /// </summary>
    internal static short TextGetAlignment(CGmText* a)
    {
        return *(short*)((long)a + 85L);
    }

    internal static void TextSetAlignment(CGmText* a, short af)
    {
        *(short*)((long)a + 85L) = af;
    }

    internal static CGmColor* TextGetColor(CGmText* a, CGmColor* b)
    {
        // Passes the address a + 74, the three colour bytes just before the height, along with b.
        // The same b is returned.
        ColorInit(b, (CGmColor*)((long)a + 74L));
        return b;
    }

    /// <summary>
    /// Writes c into the text item's colour at offset 74 through ColorAssign. This touches bytes
    /// 74–76 only, so the height at 77 is left alone.
    /// </summary>
    internal static void TextSetColor(CGmText* a, CGmColor* c)
    {
        ColorAssign((CGmColor*)((long)a + 74L), c);
    }

    internal static int TagArrayGetCount(CQmdTagArray* a)
    {
        // The count is the int at offset 0 of the tag array record. Nothing here checks it against
        // any bounds.
        return *(int*)a;
    }

    internal static qmodel_datatype* QmodelGetData(CQmodel* a)
    {
        // Reads the first 4 bytes of the model as an int and reinterprets that value as the
        // returned data pointer.
        return (qmodel_datatype*)*(int*)a;
    }

    internal static bool csq(CQ3dGeometry* a)
    {
        // Reads the single byte at 17. Any nonzero value gives true, not only 1.
        return *(byte*)((long)a + 17L) != 0;
    }

    internal static double csr(CQ3dGeometry* a)
    {
        // Returns the double at 79–86, which ends just before the short at 87.
        return *(double*)((long)a + 79L);
    }

    internal static CQbStreamBuffer* Q3dGeometryGetStreamBuffer(CQ3dGeometry* a)
    {
        // Returns the address of the stream buffer embedded at 105, not a value read from there.
        // The result points into a, and writes through it change the geometry itself.
        return (CQbStreamBuffer*)((long)a + 105L);
    }

    internal static char* Q3dGeometryGetString(CQ3dGeometry* a)
    {
        // The CWsz lives inside the geometry at 113, and WszGetBuffer is given its address, so the
        // characters returned are reached through this geometry.
        return WszGetBuffer((CWsz*)((long)a + 113L));
    }

    /// <summary>
    /// The CQmodel part starts at offset 0, so the cast alone is enough. Q3dGeometryAsQmodelConst
    /// does the same.
    /// </summary>
    internal static CQmodel* Q3dGeometryAsQmodel(CQ3dGeometry* a)
    {
        return (CQmodel*)a;
    }

    internal static CQmodel* Q3dGeometryAsQmodelConst(CQ3dGeometry* a)
    {
        return (CQmodel*)a;
    }

    /// <summary>
    /// The CGmModel part starts 4 bytes in. Q3dGeometryAsGmModelConst returns the same address.
    /// </summary>
    internal static CGmModel* Q3dGeometryAsGmModel(CQ3dGeometry* a)
    {
        return (CGmModel*)((long)a + 4L);
    }

    internal static CGmModel* Q3dGeometryAsGmModelConst(CQ3dGeometry* a)
    {
        return (CGmModel*)((long)a + 4L);
    }

    internal static short csw(CQ3dGeometry* a)
    {
        // Reads the signed short at 87–88, which sits between the double at 79 and the flag bytes
        // at 89–91.
        return *(short*)((long)a + 87L);
    }

    internal static bool csx(CQ3dGeometry* a)
    {
        // Flag byte at 89. A nonzero byte from any writer reads as true.
        return *(byte*)((long)a + 89L) != 0;
    }

    /// <summary>
    /// Stores true as 1 and false as 0. cta and ctc do the same for bytes 90 and 91, which csz and
    /// ctb read back.
    /// </summary>
    internal static void csy(CQ3dGeometry* a, bool b)
    {
        *(byte*)((long)a + 89L) = b ? (byte)1 : (byte)0;
    }

    internal static bool csz(CQ3dGeometry* a)
    {
        return *(byte*)((long)a + 90L) != 0;
    }

    internal static void cta(CQ3dGeometry* a, bool b)
    {
        *(byte*)((long)a + 90L) = b ? (byte)1 : (byte)0;
    }

    internal static bool ctb(CQ3dGeometry* a)
    {
        return *(byte*)((long)a + 91L) != 0;
    }

    internal static void ctc(CQ3dGeometry* a, bool b)
    {
        *(byte*)((long)a + 91L) = b ? (byte)1 : (byte)0;
    }

    internal static int ctd(CQ3dGeometry* a)
    {
        // Reads byte 18 as signed and sign-extends it to int, so the result is in -128..127: a
        // stored 0xFF gives -1, not 255. cte, ctf, ctg and cth do the same for bytes 19, 21, 20
        // and 22 respectively.
        return *(sbyte*)((long)a + 18L);
    }

    internal static int cte(CQ3dGeometry* a)
    {
        return *(sbyte*)((long)a + 19L);
    }

    internal static int ctf(CQ3dGeometry* a)
    {
        return *(sbyte*)((long)a + 21L);
    }

    internal static int ctg(CQ3dGeometry* a)
    {
        return *(sbyte*)((long)a + 20L);
    }

    internal static int cth(CQ3dGeometry* a)
    {
        return *(sbyte*)((long)a + 22L);
    }

    internal static short cti(CQ3dGeometry* a)
    {
        // Reads the short at 33–34, which the float at 35 follows directly. Both reads are
        // unaligned.
        return *(short*)((long)a + 33L);
    }

    internal static float ctj(CQ3dGeometry* a)
    {
        return *(float*)((long)a + 35L);
    }

    /// <summary>
    /// Copies three doubles from pfrom to p. Passing the same address for both is harmless, since
    /// each component is read just before it is written.
    /// </summary>
    internal static void qd_ptcpy(double* p, double* pfrom)
    {
        *p = *pfrom;
        *(double*)((long)p + 8L) = *(double*)((long)pfrom + 8L);
        *(double*)((long)p + 16L) = *(double*)((long)pfrom + 16L);
    }

    internal static void qd_vrcpy(double* v, double* vfrom)
    {
        *v = *vfrom;
        *(double*)((long)v + 8L) = *(double*)((long)vfrom + 8L);
        *(double*)((long)v + 16L) = *(double*)((long)vfrom + 16L);
    }

    /// <summary>
    /// Writes the negation of each component of vfrom into v, so (1,-2,0) becomes (-1,2,-0),
    /// because negating 0.0 yields -0.0. Each component is read just before its own write, so v may
    /// equal vfrom.
    /// </summary>
    internal static void qd_vrnegacpy(double* v, double* vfrom)
    {
        *v = -*vfrom;
        *(double*)((long)v + 8L) = -*(double*)((long)vfrom + 8L);
        *(double*)((long)v + 16L) = -*(double*)((long)vfrom + 16L);
    }

    /// <summary>
    /// Negates in place. This gives the same result as qd_vrnegacpy with v equal to vfrom.
    /// </summary>
    internal static void qd_vrnegate(double* v)
    {
        *v = -*v;
        *(double*)((long)v + 8L) = -*(double*)((long)v + 8L);
        *(double*)((long)v + 16L) = -*(double*)((long)v + 16L);
    }

    internal static int abs(int _X)
    {
        // Math.Abs throws OverflowException for int.MinValue, because 2147483648 does not fit in
        // an int. Every other input returns its magnitude.
        return Math.Abs(_X);
    }

    /// <summary>
    /// Stores x, y and z at 0, 8 and 16, the same three-double layout that qd_ptcpy copies.
    /// qd_vrset writes vectors the same way.
    /// </summary>
    internal static void qd_ptset(double* p, double x, double y, double z)
    {
        *p = x;
        *(double*)((long)p + 8L) = y;
        *(double*)((long)p + 16L) = z;
    }

    internal static void qd_vrset(double* v, double x, double y, double z)
    {
        *v = x;
        *(double*)((long)v + 8L) = y;
        *(double*)((long)v + 16L) = z;
    }

    /// <summary>
    /// Zeroes the three colour bytes and returns a so the caller can chain it. QdColorReset does
    /// the same without returning.
    /// </summary>
    internal static qd_colortype* QdColorInit(qd_colortype* a)
    {
        *(sbyte*)a = 0;
        *(sbyte*)((long)a + 1L) = 0;
        *(sbyte*)((long)a + 2L) = 0;
        return a;
    }

    internal static void QdColorReset(qd_colortype* a)
    {
        *(sbyte*)a = 0;
        *(sbyte*)((long)a + 1L) = 0;
        *(sbyte*)((long)a + 2L) = 0;
    }

    /// <summary>
    /// Red goes to byte 0, green to byte 1 and blue to byte 2. No alpha is kept.
    /// </summary>
    internal static void QdColorSet(qd_colortype* a, byte cr, byte cg, byte cb)
    {
        *(byte*)a = cr;
        *(byte*)((long)a + 1L) = cg;
        *(byte*)((long)a + 2L) = cb;
    }

    internal static Gdiplus.Status SolidBrushSetColor(Gdiplus.SolidBrush* a, Gdiplus.Color* color)
    {
        // Reads the Color as one 32-bit ARGB value. The int-then-uint cast round trip keeps the
        // bit pattern unchanged.
        int valColor = (int)*(uint*)color;
        // The brush's native handle sits at offset 4 and its last status at 8. The status is
        // overwritten only on failure, so after a later success an earlier error still stays
        // recorded.
        Gdiplus.Status status = Module1.GdipSetSolidFillColor(*(int*)((long)a + 4L), (uint)valColor);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 8L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Zeroes the handle slot at 0, then GdipCreatePen1 writes the new handle there through the out
    /// pointer a. The status is always stored at 4, so a failed creation leaves a zero handle and a
    /// nonzero status for the caller to check. UnitWorld makes the width a world-unit length,
    /// scaled by the Graphics transform.
    /// </summary>
    internal static Gdiplus.Pen* PenInit(Gdiplus.Pen* a, Gdiplus.Color* color, float width)
    {
        *(int*)a = 0;
        uint valColor = *(uint*)color;
        *(int*)((long)a + 4L) = (int)Module1.GdipCreatePen1(valColor, width, Gdiplus.Unit.UnitWorld, (Gdiplus.GpPen**)a);
        return a;
    }

    internal static void PenDestroy(Gdiplus.Pen* a)
    {
        // The status returned by the delete is discarded, and the handle at 0 is not cleared
        // afterwards.
        Module1.GdipDeletePen(*(int*)a);
    }

    internal static Gdiplus.Status GraphicsSetTextRenderingHint(Gdiplus.Graphics* a, Gdiplus.TextRenderingHint newMode)
    {
        // Graphics keeps its native handle at 0 and its last status at 4. Each Graphics wrapper
        // here records a status only when the call fails.
        Gdiplus.Status status = Module1.GdipSetTextRenderingHint(*(int*)a, newMode);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status GraphicsSetSmoothingMode(Gdiplus.Graphics* a, Gdiplus.SmoothingMode smoothingMode)
    {
        Gdiplus.Status status = Module1.GdipSetSmoothingMode(*(int*)a, smoothingMode);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status GraphicsDrawLine(Gdiplus.Graphics* a, Gdiplus.Pen* pen, int x1, int y1, int x2, int y2)
    {
        Gdiplus.Status status = Module1.GdipDrawLineI(*(int*)a, *(int*)pen, x1, y1, x2, y2);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status GraphicsFillPolygon(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.Point* points, int count)
    {
        // Unlike pens, the brush handle is read from offset 4, as in SolidBrushSetColor.
        // FillModeAlternate fills a point when a ray from it crosses an odd number of edges, so a
        // self-overlapping five-point star leaves its center empty.
        Gdiplus.Status status = Module1.GdipFillPolygonI(*(int*)a, *(int*)((long)brush + 4L), points, count, Gdiplus.FillMode.FillModeAlternate);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status GraphicsFillEllipse(Gdiplus.Graphics* a, Gdiplus.Brush* brush, int x, int y, int width, int height)
    {
        // Fills the ellipse inscribed in the rectangle given by x, y, width and height. For 0, 0,
        // 10, 20 it is 10 wide and 20 tall.
        Gdiplus.Status status = Module1.GdipFillEllipseI(*(int*)a, *(int*)((long)brush + 4L), x, y, width, height);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status PenSetWidth(Gdiplus.Pen* a, float width)
    {
        // Uses the same handle-at-0, status-at-4 layout as PenInit.
        Gdiplus.Status status = Module1.GdipSetPenWidth(*(int*)a, width);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status PenSetColor(Gdiplus.Pen* a, Gdiplus.Color* color)
    {
        int valColor = (int)*(uint*)color;
        Gdiplus.Status status = Module1.GdipSetPenColor(*(int*)a, (uint)valColor);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status PenSetDashStyle(Gdiplus.Pen* a, Gdiplus.DashStyle dashStyle)
    {
        Gdiplus.Status status = Module1.GdipSetPenDashStyle(*(int*)a, dashStyle);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// count is the number of floats in dashArray. GDI+ reads them as alternating dash and gap
    /// lengths, measured in multiples of the pen width.
    /// </summary>
    internal static Gdiplus.Status PenSetDashPattern(Gdiplus.Pen* a, float* dashArray, int count)
    {
        Gdiplus.Status status = Module1.GdipSetPenDashArray(*(int*)a, dashArray, count);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static void GraphicsReleaseHDC(Gdiplus.Graphics* a, HDC__* hdc)
    {
        // On failure the status is recorded at 4 but, unlike in the other Graphics wrappers, it is
        // not returned. Callers can see it only through that slot.
        Gdiplus.Status status = Module1.GdipReleaseDC(*(int*)a, hdc);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
        }
    }

    internal static Gdiplus.FontFamily* FontFamilyInit(Gdiplus.FontFamily* a, char* name, Gdiplus.FontCollection* fontCollection)
    {
        *(int*)a = 0;
        // A null fontCollection is passed on as null. Otherwise the native collection handle comes
        // from offset 4 of the collection object, not from offset 0 as for pens and Graphics. The
        // new family handle goes to a's offset 0, and the status is always stored at 4.
        Gdiplus.GpFontCollection* gpFontCollection = fontCollection != null ? (Gdiplus.GpFontCollection*)*(int*)((long)fontCollection + 4L) : null;
        *(int*)((long)a + 4L) = (int)Module1.GdipCreateFontFamilyFromName(name, gpFontCollection, (Gdiplus.GpFontFamily**)a);
        return a;
    }

    internal static void FontFamilyDestroy(Gdiplus.FontFamily* a)
    {
        // As with PenDestroy, the delete's status is ignored and the handle slot is left as it
        // was.
        Module1.GdipDeleteFontFamily(*(int*)a);
    }

    internal static void FontDestroy(Gdiplus.Font* a)
    {
        Module1.GdipDeleteFont(*(int*)a);
    }

    /// <summary>
    /// Zeroes both ints, so GdiPlusMemoryBitmapGetBitmap returns null until a bitmap pointer is
    /// stored at offset 0.
    /// </summary>
    internal static gdiPlusMemoryBitmap* GdiPlusMemoryBitmapInit(gdiPlusMemoryBitmap* a)
    {
        *(int*)a = 0;
        *(int*)((long)a + 4L) = 0;
        return a;
    }

    internal static Gdiplus.Bitmap* GdiPlusMemoryBitmapGetBitmap(gdiPlusMemoryBitmap* a)
    {
        // Reads the first int and reinterprets it as the Bitmap pointer.
        return (Gdiplus.Bitmap*)*(int*)a;
    }

    /// <summary>
    /// -16777216 has the bit pattern 0xFF000000, so byte 3, which ColorGetA reads, is 255, and
    /// bytes 0–2, which the blue, green and red getters read, are 0.
    /// </summary>
    internal static Gdiplus.Color* ColorInitBlack(Gdiplus.Color* a)
    {
        *(int*)a = -16777216;
        return a;
    }

    internal static byte ColorGetA(Gdiplus.Color* a)
    {
        // The ARGB value lies little-endian in memory: blue at byte 0, green at 1, red at 2, alpha
        // at 3. For 0xFF336699 this returns 0xFF.
        return *(byte*)((long)a + 3L);
    }

    internal static byte ColorGetR(Gdiplus.Color* a)
    {
        // Reads the ushort at 2 and keeps its low byte, which on a little-endian layout is byte 2:
        // 0x33 for 0xFF336699.
        return (byte)(*(ushort*)((long)a + 2L));
    }

    internal static byte ColorGetG(Gdiplus.Color* a)
    {
        // Shifting right by 8 moves the green byte to the bottom, and truncation keeps it: 0x66
        // for 0xFF336699.
        return (byte)(*(int*)a >> 8);
    }

    internal static byte ColorGetB(Gdiplus.Color* a)
    {
        // Truncating to a byte keeps the lowest byte: 0x99 for 0xFF336699.
        return (byte)*(int*)a;
    }

    /// <summary>
    /// Writes x at offset 0 and y at offset 4, then returns a so the point can be passed straight
    /// into a call.
    /// </summary>
    internal static Gdiplus.PointF* cup(Gdiplus.PointF* a, float x, float y)
    {
        *(float*)a = x;
        *(float*)((long)a + 4L) = y;
        return a;
    }

    internal static void MatrixDestroy(Gdiplus.Matrix* a)
    {
        Module1.GdipDeleteMatrix(*(int*)a);
    }

    internal static Gdiplus.Status MatrixTranslate(Gdiplus.Matrix* a, float offsetX, float offsetY, Gdiplus.MatrixOrder order)
    {
        // With MatrixOrderPrepend the translation is applied before the matrix's existing
        // transform, and with MatrixOrderAppend after it. Translating by (10, 0) and then rotating
        // 90 degrees puts a point somewhere other than the reverse order does, so this argument
        // changes the result.
        Gdiplus.Status status = Module1.GdipTranslateMatrix(*(int*)a, offsetX, offsetY, order);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// The angle is in degrees. MatrixOrder matters here the same way it does for MatrixTranslate.
    /// </summary>
    internal static Gdiplus.Status MatrixRotate(Gdiplus.Matrix* a, float angle, Gdiplus.MatrixOrder order)
    {
        Gdiplus.Status status = Module1.GdipRotateMatrix(*(int*)a, angle, order);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((long)a + 4L) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Same pattern as PenInit: the handle is zeroed first, then created, with the status kept at
    /// +4.
    /// </summary>
    internal static Gdiplus.StringFormat* StringFormatInit(Gdiplus.StringFormat* a, int formatFlags, ushort language)
    {
        *(int*)a = 0;
        *(int*)((long)a + 4L) = (int)Module1.GdipCreateStringFormat(formatFlags, language, (Gdiplus.GpStringFormat**)a);
        return a;
    }

    internal static void StringFormatDestroy(Gdiplus.StringFormat* a)
    {
        Module1.GdipDeleteStringFormat(*(int*)a);
    }

    /// <summary>
    /// Sets horizontal alignment. StringFormatSetLineAlignment sets vertical (line) alignment, with
    /// the same error handling.
    /// </summary>
    internal static Gdiplus.Status StringFormatSetAlignment(Gdiplus.StringFormat* a, Gdiplus.StringAlignment align)
    {
        // The success test is written the other way round from the Graphics wrappers but works the
        // same way: Ok returns at once, and any failure is stored at 4 and returned.
        Gdiplus.Status statusAlign = Module1.GdipSetStringFormatAlign(*(int*)a, align);
        if (statusAlign == Gdiplus.Status.Ok)
            return Gdiplus.Status.Ok;
        *(int*)((long)a + 4L) = (int)statusAlign;
        return statusAlign;
    }

    internal static Gdiplus.Status StringFormatSetLineAlignment(Gdiplus.StringFormat* a, Gdiplus.StringAlignment align)
    {
        Gdiplus.Status statusLine = Module1.GdipSetStringFormatLineAlign(*(int*)a, align);
        if (statusLine == Gdiplus.Status.Ok)
            return Gdiplus.Status.Ok;
        *(int*)((long)a + 4L) = (int)statusLine;
        return statusLine;
    }

}

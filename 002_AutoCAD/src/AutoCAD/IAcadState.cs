/*
 * COM interface exposing a single read-only IsQuiescent flag.
 */
namespace AutoCAD {
    using System;
    using System.Runtime.InteropServices;
    
    [Guid("82BED8AA-93EE-47A4-8121-86F6EAC2556B")]
    [TypeIdentifier()]
    [ComImport()]
    public interface IAcadState {
        
        [DispId(2)]
        bool IsQuiescent { get; }
    }
}

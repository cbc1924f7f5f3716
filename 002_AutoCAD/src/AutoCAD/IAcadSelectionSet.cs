/*
 * COM interface for a set of entities that can be enumerated. Select takes a mode and optional
 * point and filter arguments, Count and Item read the set, and Clear and Delete take no arguments.
 */
namespace AutoCAD {
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    [Guid("CD3D0B59-36EE-4AEA-B76E-044772C02529")]
    [TypeIdentifier()]
    [ComImport()]
    [DefaultMemberAttribute("Item")]
    public interface IAcadSelectionSet : IEnumerable {
        
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcadEntity Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(1)]
        int Count { get; }
        
        [DispId(9)]
        void Clear();
        
        [DispId(10)]
        void Select([In()] AcSelect Mode, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Point1, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Point2, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object FilterType, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object FilterData);
        
        [DispId(14)]
        void Delete();
    }
}

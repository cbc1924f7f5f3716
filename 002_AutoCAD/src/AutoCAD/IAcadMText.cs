/*
 * COM interface for a multiline-text entity, extending the entity and object interfaces with an
 * Update method and a StyleName property.
 */
namespace AutoCAD {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("D744C21A-CC04-4C77-AE4D-FF03BCB99A45")]
    [TypeIdentifier()]
    [ComImport()]
    public interface IAcadMText : AutoCAD.IAcadEntity, AutoCAD.IAcadObject {
        
        [DispId(1296)]
        void Update();
        
        /// <summary>
        /// Both the getter and the setter pass the style name as a BSTR.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StyleName { get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}

namespace Microsoft.Office.Core {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// The class <c>Microsoft.Office.Core.DocumentProperties</c> describes the COM type <see cref="T:Microsoft.Office.Core.DocumentProperties" />.
    /// </summary>
    /// <remarks>
    /// <para>Object Model Reference</para>
    /// <list type="bullet">
    /// <item>
    /// <description>Microsoft.Office.Core.DocumentProperties:
    /// Represents a collection of built-in and custom document properties.</description>
    /// </item>
    /// </list>
    /// </remarks>
    [ComImport()]
    [Guid("2DF8D04D-5BFA-101B-BDE5-00AA0044DE52")]
    public interface DocumentProperties : IEnumerable {

        /// <summary>
        /// The property of the given name, or null when the collection has none.
        /// </summary>
        DocumentProperty this[object Index] { get; }
        
        /// <summary>
        /// Method <c>DocumentProperties.Add</c> works on instances of the class <c>Microsoft.Office.Core.DocumentProperties</c>.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [LCIDConversion(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentProperty Add([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] bool LinkToContent, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Type, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Value, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object LinkSource);
    }
}

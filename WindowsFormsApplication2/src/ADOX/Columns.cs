/*
 * Declares the COM collection interface for a table's columns, letting managed code enumerate the
 * columns and append a new one.
 */
namespace ADOX
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("0000061D-0000-0010-8000-00AA006D2EA4"), DefaultMember("Item"), TypeIdentifier]
    [ComImport]
    public interface Columns : _Collection, IEnumerable
    {
        /// <summary>
        /// When omitted, Type becomes adVarWChar and DefinedSize becomes 0; Item is marshaled as a
        /// VARIANT.
        /// </summary>
        [DispId(1610809345)]
        void Append([In, MarshalAs(UnmanagedType.Struct)] object Item, [In] DataTypeEnum Type = DataTypeEnum.adVarWChar, [In] int DefinedSize = 0);
    }
}

/*
 * Declares the COM collection interface for tables, with enumeration and a single-argument Append.
 */
namespace ADOX
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, TypeIdentifier, Guid("00000611-0000-0010-8000-00AA006D2EA4"), DefaultMember("Item")]
    public interface Tables : _Collection, IEnumerable
    {
        /// <summary>
        /// Item is marshaled as a VARIANT; unlike Columns.Append, no type or size arguments exist.
        /// </summary>
        [DispId(1610809345)]
        void Append([In, MarshalAs(UnmanagedType.Struct)] object Item);
    }
}

/*
 * Declares an IUnknown-based COM markup collection, where DispIds play no part in binding. Add
 * takes an ISF_MarkupObj passed as its interface pointer, Remove takes an integer index, and
 * ClearMarkups takes no arguments.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Pellenix.mg
{
    [ComImport, Guid("19E84814-6C33-4C76-9F6F-692CA3E20621"), TypeLibType((short) 0xc0), InterfaceType((short) 1)]
    public interface ISF_Markups
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ISF_MarkupObj newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Remove([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void ClearMarkups();
    }
}

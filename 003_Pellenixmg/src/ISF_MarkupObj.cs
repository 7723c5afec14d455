/*
 * Exposes a COM object's read-only integer id through an IUnknown-based vtable; ISF_Markups.Add
 * takes objects of this type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Pellenix.mg
{
    [ComImport, Guid("46D03CBB-8894-435E-BC61-28683285982A"), TypeLibType((short) 0xc0), InterfaceType((short) 1)]
    public interface ISF_MarkupObj
    {
        [DispId(1)]
        int id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}

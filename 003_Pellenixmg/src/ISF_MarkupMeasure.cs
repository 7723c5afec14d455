/*
 * Declares a vtable-only COM interface (InterfaceType 1 is InterfaceIsIUnknown) for unit display
 * and decimal places. With no DispIds, declaration order alone maps each method to its native
 * slot, so that order must not change.
 */
namespace Pellenix.mg
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("BB4E4843-F4B8-4C73-9949-36D1AF693128"), ComImport, InterfaceType((short) 1)]
    public interface ISF_MarkupMeasure
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetShowUnit([In] bool flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetShowUnit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDecimalPlaces([In] int dp);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.I4)]
        int GetDecimalPlaces();
    }
}

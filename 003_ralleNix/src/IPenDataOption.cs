/*
 * Extends IPenData with one 16-bit option value. Because a ComImport interface's vtable lists only
 * its own declarations, all five IPenData properties are redeclared with new, in the same order
 * and with the same dispatch ids. This places option in the slot right after y.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("200041E8-CBEC-4414-A64D-B6600A4D3FF6")]
    public interface IPenDataOption : IPenData
    {
        /// <summary>
        /// These redeclarations must stay first and in IPenData order. Adding one between them, or
        /// dropping one, moves option into a slot the COM object assigns to another member.
        /// </summary>
        [DispId(3329)]
        new bool rdy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3329)]
            get;
        }
        [DispId(3330)]
        new byte sw
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3330)]
            get;
        }
        [DispId(3331)]
        new ushort pressure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3331)]
            get;
        }
        [DispId(3332)]
        new ushort x
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3332)]
            get;
        }
        [DispId(3333)]
        new ushort y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3333)]
            get;
        }
        /// <summary>
        /// option has its own dispatch id. Code holding only an IPenData reference must cast to
        /// this interface to read it.
        /// </summary>
        [DispId(3585)]
        ushort option
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3585)]
            get;
        }
    }
}

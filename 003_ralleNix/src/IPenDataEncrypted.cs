/*
 * Pairs two IPenData samples with a 32-bit sessionId, all read from a COM object. penData1 and
 * penData2 come back as runtime-wrapped interface pointers, so reading x or y on them makes
 * further COM calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20007929-8A2A-49DF-8B6D-38B71F8991AB")]
    public interface IPenDataEncrypted
    {
        [DispId(3841)]
        uint sessionId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3841)]
            get;
        }
        /// <summary>
        /// The returned object is a separate COM object, and callers keep their own reference to
        /// it.
        /// </summary>
        [DispId(3842)]
        IPenData penData1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3842)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(3843)]
        IPenData penData2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3843)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

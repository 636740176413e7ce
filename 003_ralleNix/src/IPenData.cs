/*
 * Describes one pen sample read from a COM object as five read-only properties: the rdy flag, the
 * sw byte, and pressure, x and y as 16-bit unsigned values. The getters have no managed body, so
 * each read becomes a COM call. Each DispId must match the type library for late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20003BCE-8DD9-43AD-819B-F746171CA1EC")]
    public interface IPenData
    {
        /// <summary>
        /// IPenDataOption, IPenDataTimeCountSequence and IPenDataTimeCountSequenceEncrypted each
        /// repeat these five members at their start, in this order.
        /// </summary>
        [DispId(3329)]
        bool rdy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3329)]
            get;
        }
        [DispId(3330)]
        byte sw
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3330)]
            get;
        }
        [DispId(3331)]
        ushort pressure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3331)]
            get;
        }
        [DispId(3332)]
        ushort x
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3332)]
            get;
        }
        [DispId(3333)]
        ushort y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3333)]
            get;
        }
    }
}

/*
 * Extends IPenData with two 16-bit values, timeCount and sequence. The five base properties are
 * redeclared with new, keeping the base order and dispatch ids. This is needed because a ComImport
 * interface's vtable carries only what it declares, so timeCount and sequence take the slots after
 * y. IPenDataTimeCountSequenceEncrypted builds on this layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20009A29-0C7E-44D5-9A06-960958F032FB")]
    public interface IPenDataTimeCountSequence : IPenData
    {
        /// <summary>
        /// Keep this block identical in order to IPenData. Any change here also shifts the slots of
        /// IPenDataTimeCountSequenceEncrypted, which repeats these members.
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
        /// timeCount and sequence both return ushort and take dispatch ids outside the IPenData
        /// range, so they cannot clash with the inherited members.
        /// </summary>
        [DispId(9729)]
        ushort timeCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9729)]
            get;
        }
        [DispId(9730)]
        ushort sequence
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9730)]
            get;
        }
    }
}

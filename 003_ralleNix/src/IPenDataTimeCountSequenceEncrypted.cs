/*
 * Adds a sessionId to IPenDataTimeCountSequence. The vtable of a ComImport interface holds only
 * its own declarations, so all seven inherited properties are redeclared with new: the five from
 * IPenData and then timeCount and sequence. They keep the exact order and dispatch ids of the
 * chain. sessionId therefore sits in the slot after sequence.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20006841-7756-4F96-AF19-A8DD03BE5C3C")]
    public interface IPenDataTimeCountSequenceEncrypted : IPenDataTimeCountSequence
    {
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
        /// timeCount and sequence must follow y here as they do in IPenDataTimeCountSequence.
        /// Placing sessionId earlier would shift both of them.
        /// </summary>
        [DispId(9729)]
        new ushort timeCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9729)]
            get;
        }
        [DispId(9730)]
        new ushort sequence
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9730)]
            get;
        }
        /// <summary>
        /// This sessionId is unrelated to the one on IPenDataEncrypted, because this interface does
        /// not derive from it. Its dispatch id 9985 also differs from the 3841 used there, so code
        /// reading a session id must know which interface it holds.
        /// </summary>
        [DispId(9985)]
        uint sessionId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9985)]
            get;
        }
    }
}

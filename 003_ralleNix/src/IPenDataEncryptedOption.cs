/*
 * Extends IPenDataEncrypted with two 16-bit option values. The vtable of a ComImport interface
 * holds only the members it declares itself. For that reason the three inherited properties are
 * redeclared with new, first and in base order, so option1 and option2 land in the slots after
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("200088A2-DC76-4716-8879-6E6115A1BBE8")]
    public interface IPenDataEncryptedOption : IPenDataEncrypted
    {
        /// <summary>
        /// Removing or reordering these redeclarations shifts option1 and option2 into the wrong
        /// slots, and early-bound calls then reach the wrong members.
        /// </summary>
        [DispId(3841)]
        new uint sessionId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3841)]
            get;
        }
        [DispId(3842)]
        new IPenData penData1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3842)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(3843)]
        new IPenData penData2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3843)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// option1 and option2 get their own dispatch ids. The redeclared properties keep 3841 to
        /// 3843, so late-bound calls still reach the inherited members.
        /// </summary>
        [DispId(4097)]
        ushort option1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4097)]
            get;
        }
        [DispId(4098)]
        ushort option2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4098)]
            get;
        }
    }
}

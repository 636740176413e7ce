/*
 * Declares a single-method COM interface whose predicate returns a bool;
 * IInterfaceQueue.waitGetReportPredicate takes an implementation of it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20008863-5B2A-40BE-8E69-4D2F20303732")]
    public interface IPredicate
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        bool predicate();
    }
}

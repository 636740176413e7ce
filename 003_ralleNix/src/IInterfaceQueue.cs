/*
 * Declares a COM dual interface for a report queue that the runtime binds to an existing COM
 * object, not to managed code. Callers can poll with empty and tryGetReport, or pass an IPredicate
 * object to waitGetReportPredicate. The order of the method declarations fixes their vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20001FFA-3449-4592-8772-C7C00D46499B")]
    public interface IInterfaceQueue
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(513)]
        void clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(514)]
        bool empty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(515)]
        void notify();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(516)]
        void notifyAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(517)]
        bool tryGetReport(out byte[] report);
        /// <summary>
        /// The predicate goes to the COM side as an interface pointer, so a managed IPredicate
        /// implementation is reached through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(518)]
        byte[] waitGetReportPredicate([MarshalAs(UnmanagedType.Interface)][In] IPredicate predicate);
    }
}

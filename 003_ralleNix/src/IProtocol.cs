/*
 * Exposes a device protocol object through COM, mostly as get/set pairs for settings plus
 * argument-free commands such as setClearScreen and setEndCapture. Object-valued settings come
 * back as COM interface pointers, and the matching setters take the same types back. Dispatch ids
 * run from 2305 to 2338 in declaration order. Because declaration order is also vtable order, new
 * members must go at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ralleNix
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20003973-823A-4431-A479-3AA86D58A633")]
    public interface IProtocol
    {
        /// <summary>
        /// Returns the IInterface object this protocol is bound to, wrapped by the runtime.
        /// </summary>
        [DispId(2305)]
        IInterface Interface
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2305)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2306)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStatus getStatus();
        /// <summary>
        /// resetFlag is passed through unchanged as one byte, and the COM object decides which
        /// values it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2307)]
        void setReset([In] byte resetFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2308)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IInformation getInformation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2309)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICapability getCapability();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2310)]
        uint getUid();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2311)]
        void setUid([In] uint uid);
        /// <summary>
        /// Host and device public keys travel as plain byte arrays. Only the host key has a setter
        /// here, while the device key is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2312)]
        byte[] getHostPublicKey();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2313)]
        void setHostPublicKey([In] byte[] publicKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2314)]
        byte[] getDevicePublicKey();
        /// <summary>
        /// sessionId is a uint, the same width as the sessionId properties on the encrypted pen
        /// data interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2315)]
        void setStartCapture([In] uint sessionId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2316)]
        void setEndCapture();
        /// <summary>
        /// The DH prime and base are each read and written as byte arrays, and no length is checked
        /// on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2317)]
        byte[] getDHprime();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2318)]
        void setDHprime([In] byte[] dhPrime);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2319)]
        byte[] getDHbase();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2320)]
        void setDHbase([In] byte[] dhBase);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2321)]
        void setClearScreen();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2322)]
        byte getInkingMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2323)]
        void setInkingMode([In] byte inkingMode);
        /// <summary>
        /// getInkThreshold returns an inkThreshold object, which can be passed back unchanged to
        /// setInkThreshold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2324)]
        inkThreshold getInkThreshold();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2325)]
        void setInkThreshold([In][MarshalAs(UnmanagedType.Interface)] inkThreshold inkThreshold);
        /// <summary>
        /// The interface enforces no order among setStartImageData, setImageDataBlock and
        /// setEndImageData. Any sequence the COM object requires must be kept by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2326)]
        void setStartImageData([In] byte encodingMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2327)]
        void setImageDataBlock([In] byte[] imageDataBlock);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2328)]
        void setEndImageData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2329)]
        handwritingThicknessColor getHandwritingThicknessColor();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2330)]
        void setHandwritingThicknessColor([In][MarshalAs(UnmanagedType.Interface)] handwritingThicknessColor handwritingThicknessColor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2331)]
        ushort getBackgroundColor();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2332)]
        void setBackgroundColor([In] ushort backgroundColor);
        /// <summary>
        /// Rectangle is not System.Drawing.Rectangle, since that namespace isn't imported. It is
        /// marshaled as a COM interface pointer, both when returned and when passed to
        /// setHandwritingDisplayArea.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2333)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rectangle getHandwritingDisplayArea();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2334)]
        void setHandwritingDisplayArea([In][MarshalAs(UnmanagedType.Interface)] Rectangle handwritingDisplayArea);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2335)]
        ushort getBacklightBrightness();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2336)]
        void setBacklightBrightness([In] ushort backlightBrightness);
        /// <summary>
        /// The pen data option mode is a single byte, and its values are interpreted by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2337)]
        byte getPenDataOptionMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2338)]
        void setPenDataOptionMode([In] byte penDataOptionMode);
    }
}

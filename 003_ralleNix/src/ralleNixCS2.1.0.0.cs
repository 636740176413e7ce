/*
 * Declares COM interfaces and delegates that have no bodies of their own. Each call is handed by
 * the runtime to an existing COM object, which is found by the interface GUID and, for late
 * binding, by each member's DispId. IProtocol2 holds get and set pairs whose values are bytes,
 * integers, byte arrays or further interfaces. IStatus and IReport expose read-only results, and
 * ITabletEncryptionHandler takes and returns byte arrays. The two IDispatch event interfaces list
 * the callbacks the COM side invokes by DispId, and each delegate repeats one callback's parameter
 * list.
 */
namespace ralleNix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Marks IProtocol2 as an imported COM interface with no .NET implementation. Casting a COM
    /// object to it makes the runtime query for this GUID, and the cast throws InvalidCastException
    /// if the object lacks it. No member sets PreserveSig, so a failing HRESULT from any call is
    /// thrown as an exception instead of being returned.
    /// </summary>
    [ComImport, TypeLibType(0x10c0), Guid("2000C3D3-538B-485D-ABD8-7D6C89FC0039")]
    public interface IProtocol2 : IProtocol
    {
        /// <summary>
        /// Read-only property whose DispId is put on both the property and its getter, so
        /// late-bound callers and the type library resolve the same number; Interface_2 at 0x923
        /// follows the same pattern.
        /// </summary>
        [DispId(0x901)]
        IInterface Interface { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x901)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns an IStatus interface pointer; its statusCode, lastResultCode and statusWord are
        /// then read by separate calls on the returned object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x902)] [return: MarshalAs(UnmanagedType.Interface)]
        IStatus getStatus();
        [DispId(0x903), MethodImpl(MethodImplOptions.InternalCall)]
        void setReset([In] byte resetFlag);
        [DispId(0x904), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IInformation getInformation();
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x905)]
        ICapability getCapability();
        /// <summary>
        /// getUid and setUid exchange a 32-bit unsigned value, while getUid2 at 0x925 returns a
        /// BSTR that the marshaller turns into a managed string and has no setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x906)]
        uint getUid();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x907)]
        void setUid([In] uint uid);
        /// <summary>
        /// Byte-array members such as this one are marshalled as a SAFEARRAY of VT_UI1, so the
        /// array's length travels with it and no fixed size is declared anywhere in these
        /// signatures.
        /// </summary>
        [DispId(0x908)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] [MethodImpl(MethodImplOptions.InternalCall)]
        byte[] getHostPublicKey();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x909)]
        void setHostPublicKey([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1), In] byte[] publicKey);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] [DispId(0x90a)]
        byte[] getDevicePublicKey();
        /// <summary>
        /// setStartCapture takes a 32-bit session value and setEndCapture takes none; the
        /// declarations impose no pairing or order, so any required sequence is enforced by the COM
        /// object alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90b)]
        void setStartCapture([In] uint sessionId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90c)]
        void setEndCapture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90d)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] getDHprime();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90e)]
        void setDHprime([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1), In] byte[] dhPrime);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] [DispId(0x90f)]
        byte[] getDHbase();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x910)]
        void setDHbase([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] dhBase);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x911)]
        void setClearScreen();
        /// <summary>
        /// Inking mode travels as a single byte in both directions; no range is declared here.
        /// </summary>
        [DispId(0x912), MethodImpl(MethodImplOptions.InternalCall)]
        byte getInkingMode();
        [DispId(0x913), MethodImpl(MethodImplOptions.InternalCall)]
        void setInkingMode([In] byte inkingMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x914)] [return: MarshalAs(UnmanagedType.Interface)]
        inkThreshold getInkThreshold();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x915)]
        void setInkThreshold([MarshalAs(UnmanagedType.Interface), In] inkThreshold inkThreshold);
        /// <summary>
        /// setStartImageData, setImageDataBlock and setEndImageData sit at 0x916 to 0x918; nothing
        /// here limits how many setImageDataBlock calls may come between the start and end calls.
        /// </summary>
        [DispId(0x916), MethodImpl(MethodImplOptions.InternalCall)]
        void setStartImageData([In] byte encodingMode);
        [DispId(0x917), MethodImpl(MethodImplOptions.InternalCall)]
        void setImageDataBlock([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] imageDataBlock);
        /// <summary>
        /// Overloaded by setEndImageData(byte) at 0x928; C# chooses by argument count, but a
        /// late-bound caller must select by DispId, because the two share one name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x918)]
        void setEndImageData();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x919)]
        handwritingThicknessColor getHandwritingThicknessColor();
        [DispId(0x91a), MethodImpl(MethodImplOptions.InternalCall)]
        void setHandwritingThicknessColor([MarshalAs(UnmanagedType.Interface), In] handwritingThicknessColor handwritingThicknessColor);
        /// <summary>
        /// This pair carries the background color in 16 bits, while getBackgroundColor24 and
        /// setBackgroundColor24 use a 32-bit uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91b)]
        ushort getBackgroundColor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91c)]
        void setBackgroundColor([In] ushort backgroundColor);
        /// <summary>
        /// Rectangle is passed as a COM interface pointer, not a struct, so the area is read
        /// through the object behind it; setClearScreenArea and setStartImageDataArea take the same
        /// type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x91d), MethodImpl(MethodImplOptions.InternalCall)]
        Rectangle getHandwritingDisplayArea();
        [DispId(0x91e), MethodImpl(MethodImplOptions.InternalCall)]
        void setHandwritingDisplayArea([MarshalAs(UnmanagedType.Interface), In] Rectangle handwritingDisplayArea);
        /// <summary>
        /// Backlight brightness and, further down, screen contrast are both 16-bit unsigned values
        /// with get and set pairs; no limits are declared.
        /// </summary>
        [DispId(0x91f), MethodImpl(MethodImplOptions.InternalCall)]
        ushort getBacklightBrightness();
        [DispId(0x920), MethodImpl(MethodImplOptions.InternalCall)]
        void setBacklightBrightness([In] ushort backlightBrightness);
        /// <summary>
        /// Pen data option mode is a single byte with a matching setter.
        /// </summary>
        [DispId(0x921), MethodImpl(MethodImplOptions.InternalCall)]
        byte getPenDataOptionMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x922)]
        void setPenDataOptionMode([In] byte penDataOptionMode);
        /// <summary>
        /// DispIds continue upward from 0x923 without reusing any number from 0x901 to 0x922, so
        /// every member keeps a distinct dispatch id.
        /// </summary>
        [DispId(0x923)]
        IInterface2 Interface_2 { [DispId(0x923)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x924)]
        ICapability2 getCapability_2();
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x925)]
        string getUid2();
        [DispId(0x926), MethodImpl(MethodImplOptions.InternalCall)]
        void setClearScreenArea([MarshalAs(UnmanagedType.Interface), In] Rectangle area);
        /// <summary>
        /// Same encoding-mode byte as setStartImageData, with an added Rectangle that limits the
        /// operation to an area.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x927)]
        void setStartImageDataArea([In] byte encodingMode, [MarshalAs(UnmanagedType.Interface), In] Rectangle area);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x928)]
        void setEndImageData([In] byte endImageDataFlag);
        /// <summary>
        /// HandwritingThicknessColor24 is a different type from handwritingThicknessColor used at
        /// 0x919 and 0x91a; both travel as interface pointers.
        /// </summary>
        [DispId(0x929), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        HandwritingThicknessColor24 getHandwritingThicknessColor24();
        [DispId(0x92a), MethodImpl(MethodImplOptions.InternalCall)]
        void setHandwritingThicknessColor24([MarshalAs(UnmanagedType.Interface), In] HandwritingThicknessColor24 handwritingThicknessColor);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92b)]
        uint getBackgroundColor24();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92c)]
        void setBackgroundColor24([In] uint backgroundColor);
        [DispId(0x92d), MethodImpl(MethodImplOptions.InternalCall)]
        ushort getScreenContrast();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92e)]
        void setScreenContrast([In] ushort screenContrast);
        [DispId(0x92f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IEncryptionStatus getEncryptionStatus();
        /// <summary>
        /// getEncryptionCommand selects the command to read by a byte number, while
        /// setEncryptionCommand takes only the command object with no separate number argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x930)] [return: MarshalAs(UnmanagedType.Interface)]
        encryptionCommand getEncryptionCommand([In] byte encryptionCommandNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x931)]
        void setEncryptionCommand([MarshalAs(UnmanagedType.Interface), In] encryptionCommand encryptionCommand);
    }

    /// <summary>
    /// Exposes report contents through one read-only byte-array property; there is no setter, and
    /// no length is declared.
    /// </summary>
    [Guid("2000122F-B55F-40DE-9284-277D32AEE77F"), TypeLibType(0x10c0), ComImport]
    public interface IReport
    {
        [DispId(0x501)]
        byte[] data { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x501)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] get; }
    }

    /// <summary>
    /// Because this is InterfaceIsIDispatch, the COM side calls these methods through
    /// IDispatch::Invoke by DispId, so a sink's DispIds, not its method order, decide which method
    /// receives each callback.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(0x1080), Guid("20004D65-E291-4B63-8062-7E99EBD21BDF")]
    public interface IReportHandlerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1501)]
        void onPenData([MarshalAs(UnmanagedType.Interface), In] IPenData penData);
        [DispId(0x1502), MethodImpl(MethodImplOptions.InternalCall)]
        void onPenDataOption([MarshalAs(UnmanagedType.Interface), In] IPenDataOption penDataOption);
        [DispId(0x1503), MethodImpl(MethodImplOptions.InternalCall)]
        void onPenDataEncrypted([MarshalAs(UnmanagedType.Interface), In] IPenDataEncrypted penDataEncrypted);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1504)]
        void onPenDataEncryptedOption([MarshalAs(UnmanagedType.Interface), In] IPenDataEncryptedOption penDataEncryptedOption);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1505)]
        void onDevicePublicKey([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1), In] byte[] devicePublicKey);
        [DispId(0x1506), MethodImpl(MethodImplOptions.InternalCall)]
        void onDecrypt([MarshalAs(UnmanagedType.Interface), In] IDecrypt data);
    }

    /// <summary>
    /// Reuses DispIds 0x1501 to 0x1506 for the same six methods as IReportHandlerEvents and adds
    /// three at 0x1507 to 0x1509, so a sink built on this interface also answers every callback the
    /// first one defines.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("2000595F-4D16-4988-8D37-9FE46084E26F"), TypeLibType(0x1080)]
    public interface IReportHandlerEvents2
    {
        [DispId(0x1501), MethodImpl(MethodImplOptions.InternalCall)]
        void onPenData([MarshalAs(UnmanagedType.Interface), In] IPenData penData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1502)]
        void onPenDataOption([MarshalAs(UnmanagedType.Interface), In] IPenDataOption penDataOption);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1503)]
        void onPenDataEncrypted([MarshalAs(UnmanagedType.Interface), In] IPenDataEncrypted penDataEncrypted);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1504)]
        void onPenDataEncryptedOption([MarshalAs(UnmanagedType.Interface), In] IPenDataEncryptedOption penDataEncryptedOption);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1505)]
        void onDevicePublicKey([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1), In] byte[] devicePublicKey);
        [DispId(0x1506), MethodImpl(MethodImplOptions.InternalCall)]
        void onDecrypt([MarshalAs(UnmanagedType.Interface), In] IDecrypt data);
        [DispId(0x1507), MethodImpl(MethodImplOptions.InternalCall)]
        void onPenDataTimeCountSequence([MarshalAs(UnmanagedType.Interface), In] IPenDataTimeCountSequence penDataTimeCountSequence);
        [DispId(0x1508), MethodImpl(MethodImplOptions.InternalCall)]
        void onPenDataTimeCountSequenceEncrypted([MarshalAs(UnmanagedType.Interface), In] IPenDataTimeCountSequenceEncrypted penDataTimeCountSequenceEncrypted);
        [DispId(0x1509), MethodImpl(MethodImplOptions.InternalCall)]
        void onEncryptionStatus([MarshalAs(UnmanagedType.Interface), In] IEncryptionStatus encryptionStatus);
    }

    /// <summary>
    /// Each IReportHandlerEvents2_ delegate copies the parameter list of the method it is named
    /// after, nine in all, one per method; ComVisible(false) keeps these delegate types out of what
    /// COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onDecryptEventHandler([MarshalAs(UnmanagedType.Interface), In] IDecrypt data);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onDevicePublicKeyEventHandler([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1), In] byte[] devicePublicKey);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onEncryptionStatusEventHandler([MarshalAs(UnmanagedType.Interface), In] IEncryptionStatus encryptionStatus);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onPenDataEncryptedEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataEncrypted penDataEncrypted);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onPenDataEncryptedOptionEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataEncryptedOption penDataEncryptedOption);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onPenDataEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenData penData);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onPenDataOptionEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataOption penDataOption);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onPenDataTimeCountSequenceEncryptedEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataTimeCountSequenceEncrypted penDataTimeCountSequenceEncrypted);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents2_onPenDataTimeCountSequenceEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataTimeCountSequence penDataTimeCountSequence);

    /// <summary>
    /// The six IReportHandlerEvents_ delegates match the six methods of the first event interface;
    /// the two time-count-sequence callbacks and onEncryptionStatus exist only on
    /// IReportHandlerEvents2, so they have no delegates under this prefix.
    /// </summary>
    [ComVisible(false)]
    public delegate void IReportHandlerEvents_onDecryptEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDecrypt data);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents_onDevicePublicKeyEventHandler([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] devicePublicKey);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents_onPenDataEncryptedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataEncrypted penDataEncrypted);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents_onPenDataEncryptedOptionEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataEncryptedOption penDataEncryptedOption);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents_onPenDataEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenData penData);

    [ComVisible(false)]
    public delegate void IReportHandlerEvents_onPenDataOptionEventHandler([MarshalAs(UnmanagedType.Interface), In] IPenDataOption penDataOption);

    /// <summary>
    /// Every property is get-only; the values come from the object returned by getStatus, and no
    /// member here lets a caller change them.
    /// </summary>
    [Guid("2000F706-6451-4F84-BA53-EA90D9BD52DB"), TypeLibType(0x10c0), ComImport]
    public interface IStatus
    {
        [DispId(0xa01)]
        byte statusCode { [DispId(0xa01), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0xa02)]
        byte lastResultCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa02)] get; }
        [DispId(0xa03)]
        ushort statusWord { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa03)] get; }
    }

    /// <summary>
    /// Declared without InterfaceType, unlike the two event interfaces, so the runtime treats it as
    /// a dual interface by default.
    /// </summary>
    [ComImport, Guid("2000B2ED-AEDA-4E86-8A69-BB987FA3B238"), TypeLibType(0x10c0)]
    public interface ITabletEncryptionHandler
    {
        /// <summary>
        /// reset and clearKeys take no arguments and return nothing, so a failure can reach the
        /// caller only as an exception raised from the returned HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c01)]
        void reset();
        [DispId(0x1c02), MethodImpl(MethodImplOptions.InternalCall)]
        void clearKeys();
        /// <summary>
        /// A bool return without MarshalAs on a COM interface method is marshalled as VARIANT_BOOL,
        /// which the runtime converts to true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c03)]
        bool requireDH();
        /// <summary>
        /// Takes the prime and base together in one call, each as a SAFEARRAY of bytes of the same
        /// type as IProtocol2's getDHprime and getDHbase results.
        /// </summary>
        [DispId(0x1c04), MethodImpl(MethodImplOptions.InternalCall)]
        void setDH([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] dhPrime, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] dhBase);
        /// <summary>
        /// Returns a byte array of the same type as IProtocol2.setHostPublicKey's parameter;
        /// computeSharedKey below takes the same type as getDevicePublicKey and the
        /// onDevicePublicKey callbacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c05)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] generateHostPublicKey();
        [DispId(0x1c06), MethodImpl(MethodImplOptions.InternalCall)]
        void computeSharedKey([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] devicePublicKey);
        /// <summary>
        /// Bytes go in and come out as separate arrays; no relation between the input and output
        /// lengths is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] [DispId(0x1c07), MethodImpl(MethodImplOptions.InternalCall)]
        byte[] decrypt([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] data);
    }
}

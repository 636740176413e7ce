/*
 * Wraps a creatable COM control in a managed class: constructing it with new makes the runtime
 * create the COM object registered under the class Guid, and each extern method forwards to the
 * control member carrying the matching dispatch identifier. No member has a managed body, so all
 * behaviour, state and checking of arguments happen inside the control. Most methods return void,
 * including many whose names begin with Get; for these the class gives no return value and instead
 * declares eleven events at the end, plus GetLastError and GetErrorDetails. Arguments cross as
 * BSTR strings, 16-bit shorts, 32-bit ints and VARIANT objects, and those types fix what values a
 * caller can pass.
 */
namespace BIOPLUGINACTXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Classe BioPlugInActXClass
    ///</summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("05E8280C-D45A-494F-AE42-840A40444AFF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("BIOPLUGINACTXLib._DBioPlugInActXEvents\0\0")]
    [ComImport()]
    public class BioPlugInActXClass : _DBioPlugInActX, BioPlugInActX, _DBioPlugInActXEvents_Event {
        
        /// <summary>
        /// Every method below carries the same two MethodImpl flags. InternalCall means there is no
        /// managed body and the runtime routes the call to the COM object. PreserveSig asks that
        /// the declared signature be used exactly as written. The DispId must equal the number the
        /// control publishes for this member, because late-bound callers reach members by that
        /// number, so changing one would send the call to a different member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void DoProcess();
        
        /// <summary>
        /// Both strings are marshalled as BSTRs, and a null string crosses as a null BSTR. The two
        /// arguments are positional, so swapping action and ID would hand each value to the other
        /// parameter without any error on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ProcessRequest([MarshalAs(UnmanagedType.BStr)] string action, [MarshalAs(UnmanagedType.BStr)] string ID);
        
        /// <summary>
        /// The port crosses as a 32-bit int and is not range-checked on this side, so a value such
        /// as 70000 reaches the control unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetServerInfo([MarshalAs(UnmanagedType.BStr)] string name, int port);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetImageDisplayMode();
        
        /// <summary>
        /// The 16-bit result is handed back as it is, and nothing here turns it into an exception,
        /// so the caller has to inspect the returned short itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern short SaveAsBitmap([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Like the other void methods taking an ID, this one returns nothing to the caller, so any
        /// outcome has to be picked up from the events declared at the end of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void RegisterPrint([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void UpdatePrint([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void RegisterPrintShort([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void UpdatePrintShort([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void RegisterSinglePrint([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void UpdateSinglePrint([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void RegisterSinglePrintShort([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void UpdateSinglePrintShort([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void SetLocationID([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void RegisterControl();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void RegisterCallBack([MarshalAs(UnmanagedType.BStr)] string mechanism);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void VerifyPrint([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void VerifySinglePrint([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void VerifyQuick([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void GetScannerStatus();
        
        /// <summary>
        /// Location is an optional VARIANT. Because the class is a COM import, a C# call that omits
        /// it passes Type.Missing rather than null, and the control receives that as a missing
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void DeletePrint([MarshalAs(UnmanagedType.BStr)] string ID, [Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void ChangeID([MarshalAs(UnmanagedType.BStr)] string Old_ID, [MarshalAs(UnmanagedType.BStr)] string New_ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void IdentifyQuick([MarshalAs(UnmanagedType.BStr)] string Location);
        

        /// <summary>
        /// Takes no arguments, unlike IdentifyQuick and StartActiveIdentification, which take
        /// Location as a plain BSTR string rather than as the optional VARIANT used by the capture
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void Identify();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void StartActiveIdentification([MarshalAs(UnmanagedType.BStr)] string Location);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void StopActiveIdentification();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void RegisterSinglePrintU([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void CancelRegistrationRequest();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void VerifyQuickU([MarshalAs(UnmanagedType.BStr)] string ID);
        
        /// <summary>
        /// Returns void, so whatever this call produces is not handed back here. GetScannerID, by
        /// contrast, returns its string directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void GetScannerCount();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void GetScannerList();
        
        /// <summary>
        /// Location is optional here, as it is for DeletePrint and the capture methods. Omitting it
        /// sends Type.Missing, while passing null sends an empty VARIANT, and the control can tell
        /// these two apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void RefreshCache([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        /// <summary>
        /// The index is a 16-bit short, so values above 32767 cannot be expressed. The BSTR the
        /// control returns becomes a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetScannerID(short index);
        

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void GetLocationID();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void GetServerInfo();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void SetNoMatchFoundValue([MarshalAs(UnmanagedType.BStr)] string Value);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void GetNoMatchFoundValue();
        
        /// <summary>
        /// Location is optional. For the result, GetFingerData returns a VARIANT object, and that
        /// getter sits next to this method in the dispatch numbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void CaptureFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        /// <summary>
        /// The returned VARIANT is turned into whatever managed type matches its variant type. For
        /// example, a SAFEARRAY of VT_UI1 arrives as a byte array, so callers should check the
        /// runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetFingerData();
        
        /// <summary>
        /// The data size travels as a separate 16-bit short. A buffer of 40000 bytes therefore
        /// cannot be described: the cast (short)40000 yields -25536.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void VerifyFingerData([MarshalAs(UnmanagedType.Struct)] object FingerData, short DataSize);
        
        /// <summary>
        /// Takes four data and size pairs in a fixed order: left enroll, right enroll, left
        /// capture, right capture. The arguments are purely positional, so passing a capture buffer
        /// in an enroll slot, or pairing a buffer with the wrong size, is not detected on this
        /// side. Each size is a short, limited to 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void VerifyTemplateData([MarshalAs(UnmanagedType.Struct)] object leftEnrollData, short DataSize1, [MarshalAs(UnmanagedType.Struct)] object rightEnrollData, short DataSize2, [MarshalAs(UnmanagedType.Struct)] object leftCaptureData, short DataSize3, [MarshalAs(UnmanagedType.Struct)] object rightCaptureData, short DataSize4);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void IdentifyFingerData([MarshalAs(UnmanagedType.Struct)] object FingerData, short DataSize);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void IsRegistered([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void SuppressErrorMessages();
        
        /// <summary>
        /// Returns the control's error text as a managed string. It is a separate call from
        /// GetLastError, which returns only a 16-bit code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorDetails();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern short GetLastError();
        
        /// <summary>
        /// For COM interop the bool return is marshalled by default as a VARIANT_BOOL, so any
        /// nonzero value the control reports is read as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern bool IsClientInstalled();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern bool IsClientRunning();
        
        /// <summary>
        /// Shares the signature of UpdateSinglePrint and is reached through its own dispatch
        /// identifier. Calling one never reaches the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void UpdateSinglePrintU([MarshalAs(UnmanagedType.BStr)] string ID);
        

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void RegisterSinglePrintShortU([MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void UpdateSinglePrintShortU([MarshalAs(UnmanagedType.BStr)] string ID);
        
        /// <summary>
        /// Both finger identifiers are 16-bit shorts and are passed in left-then-right order. This
        /// side does not check their range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void SetDefaultFinger(short LeftFingerID, short RightFingerID);
        
        /// <summary>
        /// This method and the GetSafe getters that follow return BSTR strings rather than the
        /// VARIANT objects returned by GetFingerData and the enroll and capture getters. Callers
        /// therefore receive text here, not an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSafeFingerData();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSafeLeftFingerData();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSafeRightFingerData();
                
        /// <summary>
        /// Returns the type as a string. GetLeftFingerType follows with the left and right order
        /// reversed relative to the GetSafe getters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(59)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRightFingerType();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLeftFingerType();
        
        /// <summary>
        /// These capture methods all take the same optional Location VARIANT and return nothing.
        /// Omitting Location passes Type.Missing to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void CaptureRegisterFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern void CaptureRegisterShortFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        


        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void CaptureRegisterSingleFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void CaptureRegisterSingleShortFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void CaptureUpdateFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern void CaptureUpdateShortFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void CaptureUpdateSingleFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern void CaptureUpdateSingleShortFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern void CaptureVerifyShortFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern void CaptureVerifySingleShortFingerData([Optional()] [MarshalAs(UnmanagedType.Struct)] object Location);
        
        /// <summary>
        /// The image data comes back as a BSTR string, unlike SaveAsBitmap and SaveAsImage, which
        /// write to a file and return a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(71)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFingerprintImageData();
        
        /// <summary>
        /// The engine name is passed as a BSTR. GetEngineType and GetAvailableEngines return void,
        /// so the current setting is not handed back by a call here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern void SetEngineType([MarshalAs(UnmanagedType.BStr)] string Engine_Name);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern void GetEngineType();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern void GetAvailableEngines();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSafeLeftCaptureTemplate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSafeRightCaptureTemplate();

        /// <summary>
        /// FileFormatNo and Resolution are 16-bit shorts. A resolution of 500 fits, but 40000
        /// cannot be passed without wrapping to a negative value. The short result is returned
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(78)]
        public virtual extern short SaveAsImage([MarshalAs(UnmanagedType.BStr)] string FileName, short FileFormatNo, short Resolution);

        /// <summary>
        /// The four enroll and capture getters return VARIANT objects of the same declared type as
        /// the data parameters of VerifyEnrollData and VerifyTemplateData. Their results can be
        /// passed straight back to those methods, together with the matching 16-bit sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(79)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetLeftEnrollData();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(80)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetRightEnrollData();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(81)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetLeftCaptureData();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetRightCaptureData();

        /// <summary>
        /// Takes two data and size pairs in left-then-right order. It is the enroll-only
        /// counterpart of VerifyTemplateData's first two pairs, with the same 32767 limit on each
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern void VerifyEnrollData([MarshalAs(UnmanagedType.Struct)] object leftEnrollData, short DataSize1, [MarshalAs(UnmanagedType.Struct)] object rightEnrollData, short DataSize2);
        
        /// <summary>
        /// The events are extern too. Adding a handler makes the runtime connect to the control
        /// through the source interface named in ComSourceInterfaces, and each event's delegate
        /// type fixes the arguments its handlers receive.
        /// </summary>
        public virtual extern event _DBioPlugInActXEvents_SendResultEventHandler SendResult;
        
        public virtual extern event _DBioPlugInActXEvents_OnVerifyEventHandler OnVerify;
        
        public virtual extern event _DBioPlugInActXEvents_OnDeleteEventHandler OnDelete;
        
        public virtual extern event _DBioPlugInActXEvents_OnChangeEventHandler OnChange;
        
        public virtual extern event _DBioPlugInActXEvents_OnIdentifyEventHandler OnIdentify;
        
        public virtual extern event _DBioPlugInActXEvents_OnRegisterEventHandler OnRegister;
        
        public virtual extern event _DBioPlugInActXEvents_OnScannerStatusEventHandler OnScannerStatus;
        
        public virtual extern event _DBioPlugInActXEvents_OnScanEventHandler OnScan;
        
        public virtual extern event _DBioPlugInActXEvents_OnConfigurationEventHandler OnConfiguration;
        
        public virtual extern event _DBioPlugInActXEvents_OnCaptureEventHandler OnCapture;
        
        /// <summary>
        /// The last of the eleven events. Alongside GetLastError and GetErrorDetails, it is the
        /// other channel this class declares through which errors can reach the caller.
        /// </summary>
        public virtual extern event _DBioPlugInActXEvents_OnErrorEventHandler OnError;

    }
}

/*
 * Declares a COM dispatch interface so .NET code can call an ActiveX control by late binding, and
 * turns off the missing-XML-comment warning (1591) for these public members until the restore at
 * the end. The interface has no managed implementation. The runtime gets it from the COM object by
 * its interface ID, and each call becomes an IDispatch invoke keyed by the member's DispId.
 * Strings cross as BSTRs and object-typed values as VARIANTs. Many members are void, so only the
 * string, short, bool and object members return anything through the call itself.
 */
#pragma warning disable 1591

namespace BIOPLUGINACTXLib
{
    /// <summary>
    /// FHidden keeps the interface out of type-library browsers, and FDispatchable marks it as
    /// callable through IDispatch. Because of ComImport, a cast from the COM object to this type
    /// asks the object for the Guid below, and the cast fails with InvalidCastException if the
    /// object does not answer to that ID. InterfaceIsIDispatch makes calls bind by DispId, not by
    /// vtable position. Members can therefore be reordered safely, but changing a DispId sends the
    /// call to a different COM member.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("AD8872CC-7206-4837-97D6-B15A55CEAC76")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DBioPlugInActX
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so this interface gives no way to see its
        /// outcome from the call itself.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        void DoProcess();
        /// <summary>
        /// Both arguments are marshaled as BSTRs. A null managed string is passed as a null BSTR,
        /// not as an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        void ProcessRequest([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string action,
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        /// <summary>
        /// The port goes across as a 32-bit integer. No range check happens on this side, so
        /// out-of-range values reach the COM code unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void SetServerInfo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, System.Int32 port);
        [System.Runtime.InteropServices.DispId(7)]
        void SetImageDisplayMode();
        /// <summary>
        /// The short return is the only feedback this declaration gives about the save. The COM
        /// side defines what its values mean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        short SaveAsBitmap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// This member and the seven after it share one signature, a single BSTR ID, and differ
        /// only in DispId. A wrong DispId among them still compiles and still dispatches, but it
        /// silently runs a sibling method instead of raising an error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        void RegisterPrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(10)]
        void UpdatePrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(11)]
        void RegisterPrintShort([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(12)]
        void UpdatePrintShort([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(13)]
        void RegisterSinglePrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(14)]
        void UpdateSinglePrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(15)]
        void RegisterSinglePrintShort([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(16)]
        void UpdateSinglePrintShort([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        /// <summary>
        /// The argument is a BSTR like the ID methods above, but the call returns nothing, so
        /// callers cannot read the value back through this member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        void SetLocationID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(18)]
        void RegisterControl();
        /// <summary>
        /// The mechanism travels as a plain BSTR. The accepted values are decided by the COM
        /// object, not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        void RegisterCallBack([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string mechanism);
        [System.Runtime.InteropServices.DispId(20)]
        void VerifyPrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(21)]
        void VerifySinglePrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(22)]
        void VerifyQuick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(23)]
        void GetScannerStatus();
        /// <summary>
        /// Location is an optional VARIANT. C# callers may leave it out, and the compiler then
        /// passes Type.Missing, which the marshaler sends as a "parameter not supplied" VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        void DeletePrint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID, 
                         [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        /// <summary>
        /// Both arguments are BSTRs of the same type, so swapping old and new compiles without
        /// complaint. Keep the old-then-new order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        void ChangeID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Old_ID,
                      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string New_ID);
        [System.Runtime.InteropServices.DispId(26)]
        void IdentifyQuick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Location);
        [System.Runtime.InteropServices.DispId(27)]
        void Identify();
        [System.Runtime.InteropServices.DispId(28)]
        void StartActiveIdentification([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Location);
        [System.Runtime.InteropServices.DispId(29)]
        void StopActiveIdentification();
        /// <summary>
        /// Same single-BSTR signature as the register and update group above, reached through its
        /// own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        void RegisterSinglePrintU([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(31)]
        void CancelRegistrationRequest();
        [System.Runtime.InteropServices.DispId(32)]
        void VerifyQuickU([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        /// <summary>
        /// Declared void, so the count does not come back from this call, even though GetScannerID
        /// below takes an index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        void GetScannerCount();
        [System.Runtime.InteropServices.DispId(34)]
        void GetScannerList();
        /// <summary>
        /// The optional Location follows the same omitted-argument rule as in DeletePrint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        void RefreshCache([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        /// <summary>
        /// The index is a 16-bit short, so it cannot address positions past 32767. The ID comes
        /// back as a BSTR and arrives as null if the COM side returns a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(36)]
        string GetScannerID(short index);
        [System.Runtime.InteropServices.DispId(37)]
        void GetLocationID();
        [System.Runtime.InteropServices.DispId(38)]
        void GetServerInfo();
        [System.Runtime.InteropServices.DispId(39)]
        void SetNoMatchFoundValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        [System.Runtime.InteropServices.DispId(40)]
        void GetNoMatchFoundValue();
        [System.Runtime.InteropServices.DispId(41)]
        void CaptureFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        /// <summary>
        /// The result is a VARIANT unwrapped into an object. An array VARIANT arrives as a managed
        /// array and a BSTR as a string, so callers must test the runtime type before casting.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(42)]
        object GetFingerData();
        /// <summary>
        /// The data and its size travel separately. The size is a short, capped at 32767, and
        /// nothing on this side checks that it matches the data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        void VerifyFingerData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FingerData, 
                              short DataSize);
        /// <summary>
        /// Four data/size pairs go in a fixed order: left enroll, right enroll, left capture, right
        /// capture. Every data slot is an object and every size a short, so misordered arguments
        /// still compile and are only caught, if at all, by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        void VerifyTemplateData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object leftEnrollData,
                                short DataSize1,
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object rightEnrollData,
                                short DataSize2,
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object leftCaptureData,
                                short DataSize3,
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object rightCaptureData,
                                short DataSize4);
        [System.Runtime.InteropServices.DispId(45)]
        void IdentifyFingerData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FingerData, 
                                short DataSize);
        [System.Runtime.InteropServices.DispId(46)]
        void IsRegistered([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(47)]
        void SuppressErrorMessages();
        /// <summary>
        /// Returns a BSTR, while the next member returns a short. These are the only members here
        /// that report error state back through their return values.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(48)]
        string GetErrorDetails();
        [System.Runtime.InteropServices.DispId(49)]
        short GetLastError();
        /// <summary>
        /// The bool return crosses IDispatch as a VARIANT_BOOL and is converted to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        bool IsClientInstalled();
        [System.Runtime.InteropServices.DispId(51)]
        bool IsClientRunning();
        [System.Runtime.InteropServices.DispId(52)]
        void UpdateSinglePrintU([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(53)]
        void RegisterSinglePrintShortU([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        [System.Runtime.InteropServices.DispId(54)]
        void UpdateSinglePrintShortU([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
        /// <summary>
        /// Two 16-bit IDs, left first, then right. Both are shorts, so swapping them compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        void SetDefaultFinger(short LeftFingerID, short RightFingerID);
        /// <summary>
        /// This getter and the two after it return BSTRs that arrive as managed strings, or null
        /// when the COM side returns a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(56)]
        string GetSafeFingerData();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(57)]
        string GetSafeLeftFingerData();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(58)]
        string GetSafeRightFingerData();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(59)]
        string GetRightFingerType();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(60)]
        string GetLeftFingerType();
        /// <summary>
        /// Each capture member from here to CaptureVerifySingleShortFingerData takes only the same
        /// optional Location VARIANT and returns nothing. As with the ID group, only the DispId
        /// tells them apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        void CaptureRegisterFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(62)]
        void CaptureRegisterShortFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(63)]
        void CaptureRegisterSingleFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(64)]
        void CaptureRegisterSingleShortFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(65)]
        void CaptureUpdateFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(66)]
        void CaptureUpdateShortFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(67)]
        void CaptureUpdateSingleFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(68)]
        void CaptureUpdateSingleShortFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(69)]
        void CaptureVerifyShortFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        [System.Runtime.InteropServices.DispId(70)]
        void CaptureVerifySingleShortFingerData([System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Location);
        /// <summary>
        /// Image data comes back as a BSTR, that is, as a string rather than a byte array.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(71)]
        string GetFingerprintImageData();
        /// <summary>
        /// The DispId here is 73, not 72. Keep the numbers as they stand, because dispatch finds
        /// members by number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        void SetEngineType([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Engine_Name);
        [System.Runtime.InteropServices.DispId(74)]
        void GetEngineType();
        [System.Runtime.InteropServices.DispId(75)]
        void GetAvailableEngines();
        /// <summary>
        /// Returns a BSTR like the GetSafe getters above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(76)]
        string GetSafeLeftCaptureTemplate();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(77)]
        string GetSafeRightCaptureTemplate();
        /// <summary>
        /// FileFormatNo and Resolution are 16-bit codes whose accepted values are defined on the
        /// COM side. The short return reports the result as in SaveAsBitmap.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        short SaveAsImage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName,
                          short FileFormatNo,
                          short Resolution);
        /// <summary>
        /// This getter and the three after it return VARIANT-wrapped objects. Their type matches
        /// the object parameters of VerifyTemplateData and VerifyEnrollData, so their results can
        /// be passed back in, together with a size.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(79)]
        object GetLeftEnrollData();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(80)]
        object GetRightEnrollData();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(81)]
        object GetLeftCaptureData();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(82)]
        object GetRightCaptureData();
        /// <summary>
        /// Takes the same left/right enroll pairs as the first half of VerifyTemplateData, in the
        /// same data-then-size order, with each size limited to a short.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        void VerifyEnrollData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object leftEnrollData,
                              short DataSize1,
                              [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object rightEnrollData,
                              short DataSize2);
    }

	#pragma warning restore 1591
}

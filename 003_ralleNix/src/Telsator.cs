/*
 * Declares the COM interop surface that managed code uses to reach a tablet component: delegate
 * types shaped like each event method, integer enums for report ids, image encoding, encryption
 * and status values, and imported COM interfaces for events, an encryption handler and USB device
 * lookup. The two event interfaces are IDispatch sinks whose members are matched by DispId, and
 * each has its own group of delegates with one delegate per interface method, using the same
 * argument and marshaling. The other interfaces carry no InterfaceType attribute, so they are
 * imported as dual and their member order fixes vtable slots. No executable logic lives here;
 * every call is carried out by whatever COM object implements these interfaces.
 */
using System.Reflection;

[assembly: AssemblyVersion("2.1.0.0")]

namespace ralleNix {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;
  
  /// <summary>
  /// ComVisible(false) keeps each delegate out of the exported type library. This ITabletEvents2_
  /// group has exactly one delegate per ITabletEvents2 method, with the same single argument and
  /// marshaling.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITabletEvents2_onPenDataEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenData pPenData);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onPenDataOptionEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataOption pPenDataOption);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onPenDataEncryptedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataEncrypted pPenDataEncrypted);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onPenDataEncryptedOptionEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataEncryptedOption pPenDataEncryptedOption);
  
  /// <summary>
  /// Only the ITabletEvents2_ group has the time-count-sequence and encryption-status delegates,
  /// because ITabletEvents declares no such methods.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITabletEvents2_onPenDataTimeCountSequenceEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataTimeCountSequence pPenDataTimeCountSequence);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onPenDataTimeCountSequenceEncryptedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataTimeCountSequenceEncrypted pPenDataTimeCountSequenceEncrypted);
  
  /// <summary>
  /// [In] means the report bytes are marshaled one way only, so changes a handler makes to the
  /// array are not copied back to the caller.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITabletEvents2_onUnhandledReportDataEventHandler([In] byte[] pData);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onGetReportExceptionEventHandler([In, MarshalAs(UnmanagedType.Interface)] ITabletEventsException pException);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onDevicePublicKeyEventHandler([In] byte[] pDevicePublicKey);
  
  [ComVisible(false)]
  public delegate void ITabletEvents2_onEncryptionStatusEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEncryptionStatus pEncryptionStatus);
  
  /// <summary>
  /// This group repeats seven of the ITabletEvents2_ signatures, one for each method of the older
  /// ITabletEvents interface.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITabletEvents_onPenDataEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenData pPenData);
  
  [ComVisible(false)]
  public delegate void ITabletEvents_onPenDataOptionEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataOption pPenDataOption);
  
  [ComVisible(false)]
  public delegate void ITabletEvents_onPenDataEncryptedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataEncrypted pPenDataEncrypted);
  
  [ComVisible(false)]
  public delegate void ITabletEvents_onPenDataEncryptedOptionEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPenDataEncryptedOption pPenDataEncryptedOption);
  
  [ComVisible(false)]
  public delegate void ITabletEvents_onUnhandledReportDataEventHandler([In] byte[] pData);
  
  [ComVisible(false)]
  public delegate void ITabletEvents_onGetReportExceptionEventHandler([In, MarshalAs(UnmanagedType.Interface)] ITabletEventsException pException);
  
  [ComVisible(false)]
  public delegate void ITabletEvents_onDevicePublicKeyEventHandler([In] byte[] pDevicePublicKey);
  
  /// <summary>
  /// Software is 0, so a default or uninitialized resetFlag means a software reset.
  /// </summary>
  public enum resetFlag {
    ResetFlag_Software                     = 0,
    ResetFlag_Hardware                     = 1
  }
  
  public enum inkingMode {
    InkingMode_Off                         = 0,
    InkingMode_On                          = 1
  }
  
  /// <summary>
  /// The base modes are 0, 1, 2 and 4, and each bulk variant is its base plus 0x10.
  /// </summary>
  public enum encodingMode {
    EncodingMode_1bit
    = 0,
    EncodingMode_1bit_Zlib
    = 1,
    EncodingMode_16bit
    = 2,
    EncodingMode_24bit
    = 4,
    /// <summary>
    /// OR-ing EncodingMode_Bulk onto a base mode gives the bulk member, e.g. 0x10 | 2 = 0x12, which
    /// is EncodingMode_16bit_Bulk.
    /// </summary>
    EncodingMode_1bit_Bulk
    = 0x10,
    EncodingMode_16bit_Bulk
    = 0x12,
    EncodingMode_24bit_Bulk
    = 0x14,
    /// <summary>
    /// These names reuse values already defined above (Raw equals 1bit, Zlib equals 1bit_Zlib, Bulk
    /// equals 1bit_Bulk), so converting a value back to a name with ToString may return either
    /// alias.
    /// </summary>
    EncodingMode_Raw                       = 0,
    EncodingMode_Zlib                      = 1,
    EncodingMode_16bit_565                 = 2,
    EncodingMode_Bulk                      = 0x10
  }
  
  /// <summary>
  /// Each value is a distinct power of two, so flags can be combined, e.g. Zlib | 16bit = 5; the
  /// enum has no [Flags] attribute, so ToString of such a combination prints the number.
  /// </summary>
  public enum encodingFlag {
    EncodingFlag_Zlib                      = 1,
    EncodingFlag_1bit                      = 2,
    EncodingFlag_16bit                     = 4,
    EncodingFlag_24bit                     = 8
  }
  
  /// <summary>
  /// Commit is 0, so a default endImageDataFlag commits rather than abandons.
  /// </summary>
  public enum endImageDataFlag {
    EndImageDataFlag_Commit                = 0,
    EndImageDataFlag_Abandon               = 1
  }
  
  public enum penDataOptionMode {
    PenDataOptionMode_None                 = 0,
    PenDataOptionMode_TimeCount            = 1,
    PenDataOptionMode_SequenceNumber       = 2,
    /// <summary>
    /// The value 3 is the bitwise OR of TimeCount (1) and SequenceNumber (2).
    /// </summary>
    PenDataOptionMode_TimeCountSequence    = 3
  }
  
  /// <summary>
  /// This enum and the two that follow start at 0, so their default values are AES128, RSA1024 and
  /// padding None.
  /// </summary>
  public enum symmetricKeyType {
    SymmetricKeyType_AES128                = 0,
    SymmetricKeyType_AES192                = 1,
    SymmetricKeyType_AES256                = 2
  }
  
  public enum asymmetricKeyType {
    AsymmetricKeyType_RSA1024              = 0,
    AsymmetricKeyType_RSA1536              = 1,
    AsymmetricKeyType_RSA2048              = 2
  }
  
  public enum asymmetricPaddingType {
    AsymmetricPaddingType_None             = 0,
    AsymmetricPaddingType_PKCS1            = 1,
    AsymmetricPaddingType_OAEP             = 2
  }
  
  /// <summary>
  /// Numbering starts at 1 and no member is 0, so default(encryptionCommandNumber) is an unnamed
  /// value.
  /// </summary>
  public enum encryptionCommandNumber {
    EncryptionCommandNumber_SetEncryptionType = 1,
    EncryptionCommandNumber_SetParameterBlock = 2,
    EncryptionCommandNumber_GetStatusBlock = 3,
    EncryptionCommandNumber_GetParameterBlock = 4,
    EncryptionCommandNumber_GenerateSymmetricKey = 5
  }
  
  /// <summary>
  /// Each value sets a single bit above the low byte: 0x0100 | 0x40 gives 0x0140, with no overlap
  /// between the parts.
  /// </summary>
  public enum OpDirection {
    OpDirection_Get                        = 0x0100,
    OpDirection_Set                        = 0x0200
  }
  
  /// <summary>
  /// Ready is 0 and every other code sits at the top of the byte range, 250 through 255.
  /// </summary>
  public enum StatusCodeRSA {
    StatusCodeRSA_Ready                    = 0,
    StatusCodeRSA_Calculating              = 250,
    StatusCodeRSA_Even                     = 251,
    StatusCodeRSA_Long                     = 252,
    StatusCodeRSA_Short                    = 253,
    StatusCodeRSA_Invalid                  = 254,
    StatusCodeRSA_NotReady                 = 255
  }
  
  /// <summary>
  /// The four indexes run contiguously from 0 to 3.
  /// </summary>
  public enum encryptionCommandParameterBlockIndex {
    EncryptionCommandParameterBlockIndex_RSAe = 0,
    EncryptionCommandParameterBlockIndex_RSAn = 1,
    EncryptionCommandParameterBlockIndex_RSAc = 2,
    EncryptionCommandParameterBlockIndex_RSAm = 3
  }

  /// <summary>
  /// A separate enum from StatusCodeRSA, with contiguous values 0 through 4.
  /// </summary>
  public enum statusCode {
    StatusCode_Ready                       = 0,
    StatusCode_Image                       = 1,
    StatusCode_Capture                     = 2,
    StatusCode_Calculation                 = 3,
    StatusCode_Image_Boot                  = 4
  }
  
  /// <summary>
  /// A plain int enum: casting an id with no matching member still succeeds, and Enum.IsDefined
  /// then returns false for it.
  /// </summary>
  public enum ReportId {
    ReportId_PenData                       = 1,
    ReportId_Status                        = 3,
    ReportId_Reset                         = 4,
    ReportId_Information                   = 8,
    ReportId_Capability                    = 9,
    ReportId_Uid                           = 10,
    ReportId_Uid2                          = 11,
    ReportId_PenDataEncrypted             = 16,
    ReportId_HostPublicKey                 = 19,
    ReportId_DevicePublicKey               = 20,
    ReportId_StartCapture                  = 21,
    ReportId_EndCapture                    = 22,
    ReportId_DHprime                       = 26,
    ReportId_DHbase                        = 27,
    ReportId_ClearScreen                   = 32,
    ReportId_InkingMode                    = 33,
    ReportId_InkThreshold                  = 34,
    ReportId_ClearScreenArea               = 35,
    ReportId_StartImageDataArea           = 36,
    ReportId_StartImageData               = 37,
    ReportId_ImageDataBlock               = 38,
    ReportId_EndImageData                 = 39,
    ReportId_HandwritingThicknessColor    = 40,
    ReportId_BackgroundColor               = 41,
    ReportId_HandwritingDisplayArea       = 42,
    ReportId_BacklightBrightness           = 43,
    ReportId_ScreenContrast                = 44,
    ReportId_HandwritingThicknessColor24  = 45,
    ReportId_BackgroundColor24             = 46,
    ReportId_BootScreen                    = 47,
    ReportId_PenDataOption                 = 48,
    ReportId_PenDataEncryptedOption       = 49,
    ReportId_PenDataOptionMode             = 50,
    ReportId_PenDataTimeCountSequenceEncrypted
                                           = 51,
    ReportId_PenDataTimeCountSequence      = 52,
    /// <summary>
    /// These four are written in hex, which is 64, 80, 128 and 129 in decimal.
    /// </summary>
    ReportId_EncryptionCommand             = 0x40,
    ReportId_EncryptionStatus              = 0x50,
    ReportId_GetReport                     = 0x80,
    ReportId_SetResult                     = 0x81,
  }
  
  /// <summary>
  /// Stretch is 0 and so is the default Scale.
  /// </summary>
  public enum Scale {
    Scale_Stretch                       = 0,
    Scale_Fit                           = 1,
    Scale_Clip                          = 2
  }
  
  /// <summary>
  /// InterfaceIsIDispatch makes this an IDispatch-only interface, so calls are routed by DispId and not
  /// by vtable slot; changing a DispId breaks event delivery even when the method name stays the
  /// same.
  /// </summary>
  [ComImport,
  Guid("2000C72A-E338-477E-B359-D6D00006D29E"),
  TypeLibType(4224),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ITabletEvents {
    /// <summary>
    /// DispIds 0x1B01 through 0x1B07 here equal those of the same-named ITabletEvents2 members, so
    /// a dispatch call carrying one of these ids names the same event on either interface.
    /// </summary>
    [DispId(0x1B01)]
    void onGetReportException([In, MarshalAs(UnmanagedType.Interface)]
                               ITabletEventsException pException);
    
    [DispId(0x1B02)]
    void onUnhandledReportData([In]
                               byte[] pData);
    
    [DispId(0x1B03)]
    void onPenData([In, MarshalAs(UnmanagedType.Interface)]
                   IPenData pPenData);
    
    [DispId(0x1B04)]
    void onPenDataOption([In, MarshalAs(UnmanagedType.Interface)]
                         IPenDataOption pPenDataOption);
    
    [DispId(0x1B05)]
    void onPenDataEncrypted([In, MarshalAs(UnmanagedType.Interface)]
                            IPenDataEncrypted pPenDataEncrypted);
    
    [DispId(0x1B06)]
    void onPenDataEncryptedOption([In, MarshalAs(UnmanagedType.Interface)]
                                  IPenDataEncryptedOption pPenDataEncryptedOption);
    
    [DispId(0x1B07)]
    void onDevicePublicKey([In]
                           byte[] pDevicePublicKey);
  }
  
  [ComImport,
  Guid("2000CDC6-621B-453D-89E6-46C2BEB326C6"),
  TypeLibType(4224),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ITabletEvents2 {
    /// <summary>
    /// The declaration order differs from ITabletEvents, but shared members keep their DispIds; the
    /// members added in this interface use 0x1B09 to 0x1B0B.
    /// </summary>
    [DispId(0x1B07)]
    void onDevicePublicKey([In]
                           byte[] pDevicePublicKey);
    
    [DispId(0x1B09)]
    void onPenDataTimeCountSequence([In, MarshalAs(UnmanagedType.Interface)]
                                    IPenDataTimeCountSequence pPenDataTimeCountSequence);
    
    [DispId(0x1B0A)]
    void onPenDataTimeCountSequenceEncrypted([In, MarshalAs(UnmanagedType.Interface)]
                                             IPenDataTimeCountSequenceEncrypted pPenDataTimeCountSequenceEncrypted);
    
    [DispId(0x1B0B)]
    void onEncryptionStatus([In, MarshalAs(UnmanagedType.Interface)]
                             IEncryptionStatus pEncryptionStatus);
    
    [DispId(0x1B01)]
    void onGetReportException([In, MarshalAs(UnmanagedType.Interface)]
                               ITabletEventsException pException);
    
    [DispId(0x1B02)]
    void onUnhandledReportData([In]
                               byte[] pData);
    
    [DispId(0x1B03)]
    void onPenData([In, MarshalAs(UnmanagedType.Interface)]
                   IPenData pPenData);
    
    [DispId(0x1B04)]
    void onPenDataOption([In, MarshalAs(UnmanagedType.Interface)]
                         IPenDataOption pPenDataOption);
    
    [DispId(0x1B05)]
    void onPenDataEncrypted([In, MarshalAs(UnmanagedType.Interface)]
                            IPenDataEncrypted pPenDataEncrypted);
    
    [DispId(0x1B06)]
    void onPenDataEncryptedOption([In, MarshalAs(UnmanagedType.Interface)]
                                  IPenDataEncryptedOption pPenDataEncryptedOption);
  }
  
  /// <summary>
  /// With no InterfaceType attribute, this and the remaining interfaces are imported as dual, so
  /// reordering members moves their vtable slots and breaks early-bound calls.
  /// </summary>
  [ComImport,
  Guid("20005380-DA13-492A-A97F-EE5811B49B1C"),
  TypeLibType(4288)]
  public interface ITabletEventsException {
    /// <summary>
    /// Reaches handlers as the argument of onGetReportException on both event interfaces; its only
    /// member takes no argument and returns nothing.
    /// </summary>
    [DispId(0x1D01)]
    void getException();
  }

  /// <summary>
  /// Dual interface: reset keeps the first slot after the IDispatch methods, and each later member
  /// follows in declaration order.
  /// </summary>
  [ComImport,
  Guid("2000AEB7-19C4-42C3-B01E-CE669482FDF4"),
  TypeLibType(4288)]
  public interface ITabletEncryptionHandler2 {
    [DispId(0x2301)]
    void reset();
    
    [DispId(0x2302)]
    void clearKeys();
    
    /// <summary>
    /// These three getters return a single byte each, not one of the enum types above.
    /// </summary>
    [DispId(0x2303)]
    byte getSymmetricKeyType();
    
    [DispId(0x2304)]
    byte getAsymmetricPaddingType();
    
    [DispId(0x2305)]
    byte getAsymmetricKeyType();
    
    /// <summary>
    /// Key material crosses as byte arrays marshaled from COM; the caller receives a new managed
    /// array.
    /// </summary>
    [DispId(0x2306)]
    byte[] getPublicExponent();
    
    [DispId(0x2307)]
    byte[] generatePublicKey();
    
    /// <summary>
    /// [In] means the input bytes are copied one way only; any change the implementation makes is
    /// not copied back into the managed array.
    /// </summary>
    [DispId(0x2308)]
    void computeSessionKey([In]
                           byte[] data);
    
    [DispId(0x2309)]
    byte[] decrypt([In]
                   byte[] data);
  }
  
  /// <summary>
  /// Every property is get-only, so the device description is read-only from managed code.
  /// </summary>
  [ComImport,
  Guid("20006935-F639-4B1E-845F-5B6A6E590E7F"),
  TypeLibType(4288)]
  public interface IUsbDevice {
    [DispId(0x801)]
    ushort idVendor {
      [DispId(0x801)]
      get;
    }
    
    [DispId(0x802)]
    ushort idProduct {
      [DispId(0x802)]
      get;
    }
    
    [DispId(0x803)]
    ushort bcdDevice {
      [DispId(0x803)]
      get;
    }
    
    /// <summary>
    /// The getter returns a COM BSTR, which the marshaler turns into a managed string and then
    /// frees.
    /// </summary>
    [DispId(0x804)]
    string fileName {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0x804)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    
    [DispId(0x805)]
    string bulkFileName {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0x805)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
  }
  
  /// <summary>
  /// Inheriting IEnumerable lets callers use foreach; the new modifier replaces the inherited
  /// GetEnumerator with the COM-marshaled version below.
  /// </summary>
  [ComImport,
  Guid("20008CC2-6576-4665-8411-99291CF18387"),
  TypeLibType(4288)]
  public interface IUsbDevices : IEnumerable {
    /// <summary>
    /// The member is hidden, as is usual for the enumerator slot.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
    
    /// <summary>
    /// DispId 0 makes this the default member; the object index is marshaled as a VARIANT, so
    /// numeric and string keys both pass the interop layer unchanged.
    /// </summary>
    [DispId(0)]
    IUsbDevice this[[In]
                    [MarshalAs(UnmanagedType.Struct)]
                    object index] { [DispId(0)]
                                    [return: MarshalAs(UnmanagedType.Interface)]
                                    get; }
    
    /// <summary>
    /// Count is a separate dispatch property read from the COM object rather than worked out by
    /// enumerating.
    /// </summary>
    [DispId(0x701)]
    int Count {
      [DispId(0x701)]
      get;
    }
  }
}

using System;
using System.Runtime.InteropServices;

namespace ralleNix
{
    // Types that IProtocol, IProtocol2 and the event interfaces pass around. No code here reads a
    // member of any of them, so they declare none.

    /// <summary>
    /// The transport the pad is reached through.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("200049F1-8FB2-46CF-A967-5C253C3D2282")]
    public interface IInterface
    {
    }

    /// <summary>
    /// Newer form of IInterface.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("200004D4-A91A-4109-B0F7-EFCFFC10875F")]
    public interface IInterface2 : IInterface
    {
    }

    /// <summary>
    /// The pad's identity, from getInformation.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("2000B91F-7191-41BA-ACBE-C376FDF169E9")]
    public interface IInformation
    {
    }

    /// <summary>
    /// What the pad can do, from getCapability.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("2000545E-D24E-45AF-8B89-EF750389A46D")]
    public interface ICapability
    {
    }

    /// <summary>
    /// Newer form of ICapability, from getCapability_2.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("2000E7EF-05BF-4D24-B9C5-02F2D1C23027")]
    public interface ICapability2 : ICapability
    {
    }

    /// <summary>
    /// The pressure levels at which inking starts and stops.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("2000904C-029D-475F-8967-F1BB5A6BD2E4")]
    public interface inkThreshold
    {
    }

    /// <summary>
    /// Thickness and 16-bit colour of the handwriting.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20009643-B5F7-4F15-A683-912E8DED602B")]
    public interface handwritingThicknessColor
    {
    }

    /// <summary>
    /// An area of the pad's screen.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("20008212-1576-4E09-A641-3947AE724988")]
    public interface Rectangle
    {
    }

    /// <summary>
    /// Thickness and 24-bit colour of the handwriting.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("2000A0B5-B390-4B70-8614-7F2CB44E3A8F")]
    public interface HandwritingThicknessColor24
    {
    }

    /// <summary>
    /// The pad's encryption state.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("200081A5-BF6F-4126-B959-ED1CE9826C26")]
    public interface IEncryptionStatus
    {
    }

    /// <summary>
    /// An encryption command, kept by the pad under its number.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("2000AC67-952E-449F-972D-95DEAAFFA4C2")]
    public interface encryptionCommand
    {
    }

    /// <summary>
    /// Pen data that an encryption handler decrypted.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("200038E5-7FBB-4B9E-AA89-B5DA11B202A9")]
    public interface IDecrypt
    {
    }
}

// Drives the signature pad through the ralleNix interfaces, here against the stand-in pad in stubs/.
using System;
using System.Numerics;
using System.Security.Cryptography;
using ralleNix;
using Stubs;

IUsbDevices devices = SignaturePad.GetUsbDevices();
Console.WriteLine($"{devices.Count} USB device(s)");
foreach (IUsbDevice device in devices)
    Console.WriteLine($"  {device.idVendor:X4}:{device.idProduct:X4} {device.fileName}");

// The first listed device is opened; the concrete object is kept for the calls that IProtocol2
// lacks.
var standIn = new SignaturePad(devices[0]);
IProtocol2 pad = standIn;
PrintStatus("opened");

pad.setInkingMode((byte)inkingMode.InkingMode_On);
pad.setBackgroundColor24(0x203040);
pad.setHandwritingThicknessColor24(new PadThicknessColor24(2, 0x0000FF));
Console.WriteLine($"inking mode {(inkingMode)pad.getInkingMode()}, background 0x{pad.getBackgroundColor24():X6}, ink {pad.getHandwritingThicknessColor24()}");

pad.setStartImageData((byte)encodingMode.EncodingMode_24bit);
// In 24-bit mode these six bytes make two pixels, each 0x20 0x30 0x40, the bytes of the background
// colour 0x203040.
pad.setImageDataBlock(new byte[] { 0x20, 0x30, 0x40, 0x20, 0x30, 0x40 });
PrintStatus("image started");
pad.setEndImageData((byte)endImageDataFlag.EndImageDataFlag_Commit);
PrintStatus("image committed");

standIn.AddSink(new PrintingSink());
foreach (var mode in new[] { penDataOptionMode.PenDataOptionMode_None, penDataOptionMode.PenDataOptionMode_TimeCountSequence })
{
    pad.setPenDataOptionMode((byte)mode);
    Console.WriteLine($"capture in mode {mode}:");
    pad.setStartCapture(1);
    for (ushort i = 0; i < 3; i++)
        standIn.MovePen((ushort)(1000 + 100 * i), (ushort)(2000 + 50 * i), (ushort)(300 + 200 * i));
    pad.setEndCapture();
}

Console.WriteLine("raw reports in the queue:");
var stopWhenEmpty = new StopWhenEmpty();
// The pattern ends the loop on the first result that is not a byte array, such as null; the first
// byte of each report is read as its ReportId.
while (standIn.Queue.waitGetReportPredicate(stopWhenEmpty) is byte[] report)
    Console.WriteLine($"  {(ReportId)report[0]}: {Convert.ToHexString(report)}");

Console.WriteLine("encrypted capture under a DH handler:");
standIn.SetEncryptionHandler(new DHHandler());
pad.setPenDataOptionMode((byte)penDataOptionMode.PenDataOptionMode_None);
pad.setStartCapture(42);
standIn.MovePen(1500, 2500, 400);
standIn.MovePen(1510, 2520, 450);
pad.setEndCapture();

void PrintStatus(string when)
{
    IStatus status = pad.getStatus();
    // statusWord is printed as the ReportId of the last command.
    Console.WriteLine($"{when}: status {(statusCode)status.statusCode}, last result {status.lastResultCode}, last command {(ReportId)status.statusWord}");
}

class PrintingSink : ITabletEvents2
{
    static string Print(IPenData p) => $"x {p.x}, y {p.y}, pressure {p.pressure}, rdy {p.rdy}";

    public void onPenData(IPenData p) => Console.WriteLine($"  pen data: {Print(p)}");
    public void onPenDataTimeCountSequence(IPenDataTimeCountSequence p) => Console.WriteLine($"  pen data: {Print(p)}, time {p.timeCount} ms, sequence {p.sequence}");
    public void onPenDataEncrypted(IPenDataEncrypted p) => Console.WriteLine($"  decrypted pen data of session {p.sessionId}: {Print(p.penData1)}; {Print(p.penData2)}");
    public void onDevicePublicKey(byte[] key) => Console.WriteLine($"  device public key {Convert.ToHexString(key)}");
    /// <summary>
    /// Only the four handlers above print; the remaining events are accepted and dropped.
    /// </summary>
    public void onPenDataTimeCountSequenceEncrypted(IPenDataTimeCountSequenceEncrypted p) { }
    public void onEncryptionStatus(IEncryptionStatus status) { }
    public void onGetReportException(ITabletEventsException exception) { }
    public void onUnhandledReportData(byte[] data) { }
    public void onPenDataOption(IPenDataOption p) { }
    public void onPenDataEncryptedOption(IPenDataEncryptedOption p) { }
}

class StopWhenEmpty : IPredicate
{
    public bool predicate() => true;
}

class DHHandler : ITabletEncryptionHandler
{
    BigInteger prime, generator, privateKey;
    byte[] key;

    static BigInteger Big(byte[] bytes) => new BigInteger(bytes, true, true);

    /// <summary>
    /// A zero prime left by reset makes ModPow throw DivideByZeroException, so setDH must run again
    /// before a key is generated.
    /// </summary>
    public void reset() => prime = generator = privateKey = 0;
    public void clearKeys() => key = null;
    public bool requireDH() => true;

    public void setDH(byte[] dhPrime, byte[] dhBase)
    {
        prime = Big(dhPrime);
        generator = Big(dhBase);
    }

    public byte[] generateHostPublicKey()
    {
        // Needs setDH first, and computeSharedKey needs this call first, since both use the prime
        // and the private key set here; the private key comes from 16 random bytes.
        privateKey = Big(RandomNumberGenerator.GetBytes(16));
        return BigInteger.ModPow(generator, privateKey, prime).ToByteArray(true, true);
    }

    public void computeSharedKey(byte[] devicePublicKey)
    {
        var shared = BigInteger.ModPow(Big(devicePublicKey), privateKey, prime).ToByteArray(true, true);
        key = new byte[16];
        // The key is the last 16 bytes of the shared secret, right-aligned. A 20-byte secret gives
        // its bytes 4 to 19, and a 10-byte secret fills key bytes 6 to 15 behind six zero bytes.
        shared.AsSpan(Math.Max(0, shared.Length - 16)).CopyTo(key.AsSpan(Math.Max(0, 16 - shared.Length)));
    }

    public byte[] decrypt(byte[] data)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        // ECB without padding needs the data to be a whole number of 16-byte blocks.
        // computeSharedKey must have set the key, because clearKeys leaves it null.
        return aes.DecryptEcb(data, PaddingMode.None);
    }
}

// Stand-in for the signature pad and its vendor library, neither of which is here. The pad's side
// implements IProtocol2 (and so IProtocol); the library's side reads the raw reports that the pad
// sends, queues them on an IInterfaceQueue, fires the pen data and key events to the sinks that the
// application attached, and calls the application's encryption handler.
//
// Its own surface: GetUsbDevices, the constructor that opens a pad on one of those devices, AddSink,
// SetEncryptionHandler, Queue, MovePen (the pen on the pad) and HandleReport (a report arriving
// from the pad, whatever its bytes). A command that the pad refuses throws, leaving lastResultCode
// RefusedValue or RefusedState; statusWord is the ReportId of the last command the pad accepted.
//
// Its wire format: the first byte of a report is its ReportId, numbers are big-endian. A pen sample
// is rdy, sw, pressure, x, y (8 bytes); PenData is id + sample, PenDataOption adds the option,
// PenDataTimeCountSequence adds the time count and sequence. The pad samples every 5 ms: the time
// count is 5 ms a sample since setStartCapture, the sequence counts samples, both 16-bit. Encrypted
// reports are id, session id (4 bytes), one 16-byte AES-ECB block: two samples for PenDataEncrypted,
// and PenDataEncryptedOption then adds the two options; for PenDataTimeCountSequenceEncrypted the
// block is a sample, time count, sequence and four zero bytes. DevicePublicKey is id + the key;
// EncryptionStatus is id + symmetric key type, padding type, asymmetric key type, RSA status code.
// The DH key is the low 16 bytes of the shared secret; the RSA session key is random.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using ralleNix;

namespace Stubs
{
    /// <summary>
    /// Simulates both the pad and its library in one object. Each command checks its value and the
    /// pad's status, then records the result for getStatus. Every report the pad would send goes
    /// straight through Send into HandleReport: pen samples while capturing, and the key exchange
    /// in setStartCapture. So the sinks and the encryption handler are called synchronously, inside
    /// the command or MovePen call that caused them, and setStartCapture and MovePen work only in
    /// the order Ready, Capture, then back to Ready through setEndCapture or setReset.
    /// </summary>
    public class SignaturePad : IProtocol2
    {
        public const byte RefusedValue = 1, RefusedState = 2;
        const int SamplePeriodMs = 5;
        static readonly byte[] DefaultPrime = (BigInteger.Pow(2, 127) - 1).ToByteArray(true, true);

        readonly IUsbDevice device;
        readonly List<object> sinks = new List<object>();
        object handler;

        uint uid;
        byte inkingMode, penDataOptionMode, lastResult;
        ushort backgroundColor, backlight, contrast, statusWord;
        uint backgroundColor24;
        inkThreshold inkThreshold;
        handwritingThicknessColor thicknessColor;
        HandwritingThicknessColor24 thicknessColor24;
        Rectangle displayArea;
        byte[] hostPublicKey, dhPrime, dhBase;
        BigInteger devicePrivateKey;
        Dictionary<encryptionCommandNumber, encryptionCommand> commands;
        IEncryptionStatus encryptionStatus;
        statusCode status;
        uint sessionId;
        int samples;
        byte[] key, pendingSample;

        public SignaturePad(IUsbDevice device)
        {
            this.device = device;
            Reset();
        }

        public static IUsbDevices GetUsbDevices() =>
            new UsbDevices(new UsbDevice(0xFFFF, 0x0001, 0x0100, "/dev/stand-in/pad0", "/dev/stand-in/pad0-bulk", "SP-0001"));

        public IInterfaceQueue Queue { get; } = new ReportQueue();
        public PadCapability Capability { get; } = new PadCapability(9600, 6000, 1023, 800, 480);

        /// <summary>Attaches an ITabletEvents, ITabletEvents2, IReportHandlerEvents or IReportHandlerEvents2 sink.</summary>
        public void AddSink(object sink) => sinks.Add(sink);

        /// <summary>An ITabletEncryptionHandler or ITabletEncryptionHandler2, or null for none.</summary>
        public void SetEncryptionHandler(object encryptionHandler) => handler = encryptionHandler;

        void Reset()
        {
            uid = 0;
            inkingMode = (byte)ralleNix.inkingMode.InkingMode_Off;
            penDataOptionMode = (byte)ralleNix.penDataOptionMode.PenDataOptionMode_None;
            backgroundColor = 0xFFFF;
            backgroundColor24 = 0xFFFFFF;
            backlight = contrast = 0;
            inkThreshold = new PadInkThreshold(21, 17);
            thicknessColor = new PadThicknessColor(1, 0);
            thicknessColor24 = new PadThicknessColor24(1, 0);
            displayArea = new PadRectangle(0, 0, Capability.ScreenWidth, Capability.ScreenHeight);
            hostPublicKey = Array.Empty<byte>();
            dhPrime = DefaultPrime;
            dhBase = new byte[] { 3 };
            devicePrivateKey = new BigInteger(RandomNumberGenerator.GetBytes(16), true, true);
            commands = new Dictionary<encryptionCommandNumber, encryptionCommand>();
            encryptionStatus = new PadEncryptionStatus(0, 0, 0, StatusCodeRSA.StatusCodeRSA_NotReady);
            status = statusCode.StatusCode_Ready;
            key = pendingSample = null;
        }

        // Commands.

        Exception Refuse(byte code, string why)
        {
            lastResult = code;
            return code == RefusedValue ? new ArgumentOutOfRangeException(null, why) : new InvalidOperationException(why);
        }

        void Accept(ReportId command)
        {
            statusWord = (ushort)command;
            lastResult = 0;
        }

        void Defined<TEnum>(int value) where TEnum : struct, Enum
        {
            if (!Enum.IsDefined(typeof(TEnum), value))
                throw Refuse(RefusedValue, $"{value} is no {typeof(TEnum).Name}");
        }

        void InState(statusCode expected, string command)
        {
            if (status != expected)
                throw Refuse(RefusedState, $"{command} while the pad's status is {status}");
        }

        public IInterface Interface => new PadInterface(device);
        public IInterface2 Interface_2 => new PadInterface(device);
        public IStatus getStatus() => new PadStatus((byte)status, lastResult, statusWord);
        public IInformation getInformation() => new PadInformation("stand-in signature pad", "1.0");
        public ICapability getCapability() => Capability;
        public ICapability2 getCapability_2() => Capability;
        public string getUid2() => ((UsbDevice)device).Serial;

        public void setReset(byte resetFlag)
        {
            Defined<resetFlag>(resetFlag);
            if (status == statusCode.StatusCode_Capture)
                EndSession();
            Reset();
            Accept(ReportId.ReportId_Reset);
        }

        public uint getUid() => uid;

        public void setUid(uint uid)
        {
            this.uid = uid;
            Accept(ReportId.ReportId_Uid);
        }

        public byte[] getHostPublicKey() => hostPublicKey;

        public void setHostPublicKey(byte[] publicKey)
        {
            hostPublicKey = publicKey;
            Accept(ReportId.ReportId_HostPublicKey);
        }

        static BigInteger Big(byte[] bytes) => new BigInteger(bytes, true, true);

        public byte[] getDevicePublicKey() => BigInteger.ModPow(Big(dhBase), devicePrivateKey, Big(dhPrime)).ToByteArray(true, true);

        public byte[] getDHprime() => dhPrime;

        public void setDHprime(byte[] dhPrime)
        {
            if (dhPrime == null || Big(dhPrime) < 3)
                throw Refuse(RefusedValue, "the DH prime must be 3 or more");
            this.dhPrime = dhPrime;
            Accept(ReportId.ReportId_DHprime);
        }

        public byte[] getDHbase() => dhBase;

        public void setDHbase(byte[] dhBase)
        {
            this.dhBase = dhBase;
            Accept(ReportId.ReportId_DHbase);
        }

        public void setClearScreen()
        {
            Accept(ReportId.ReportId_ClearScreen);
        }

        public void setClearScreenArea(Rectangle area)
        {
            if (area == null)
                throw Refuse(RefusedValue, "no area to clear");
            Accept(ReportId.ReportId_ClearScreenArea);
        }

        public byte getInkingMode() => inkingMode;

        public void setInkingMode(byte inkingMode)
        {
            Defined<inkingMode>(inkingMode);
            this.inkingMode = inkingMode;
            Accept(ReportId.ReportId_InkingMode);
        }

        public inkThreshold getInkThreshold() => inkThreshold;

        public void setInkThreshold(inkThreshold inkThreshold)
        {
            this.inkThreshold = inkThreshold;
            Accept(ReportId.ReportId_InkThreshold);
        }

        // Image upload: start, blocks, end. The stand-in has no screen, so the image is kept nowhere.

        public void setStartImageData(byte encodingMode) => StartImage(encodingMode, ReportId.ReportId_StartImageData);

        public void setStartImageDataArea(byte encodingMode, Rectangle area)
        {
            if (area == null)
                throw Refuse(RefusedValue, "no area to write the image to");
            StartImage(encodingMode, ReportId.ReportId_StartImageDataArea);
        }

        void StartImage(byte encodingMode, ReportId command)
        {
            Defined<encodingMode>(encodingMode);
            InState(statusCode.StatusCode_Ready, "image upload");
            status = statusCode.StatusCode_Image;
            Accept(command);
        }

        public void setImageDataBlock(byte[] imageDataBlock)
        {
            InState(statusCode.StatusCode_Image, "an image block");
            Accept(ReportId.ReportId_ImageDataBlock);
        }

        public void setEndImageData() => setEndImageData((byte)endImageDataFlag.EndImageDataFlag_Commit);

        public void setEndImageData(byte endImageDataFlag)
        {
            Defined<endImageDataFlag>(endImageDataFlag);
            InState(statusCode.StatusCode_Image, "the end of an image");
            status = statusCode.StatusCode_Ready;
            Accept(ReportId.ReportId_EndImageData);
        }

        // Screen and inking settings.

        public handwritingThicknessColor getHandwritingThicknessColor() => thicknessColor;

        public void setHandwritingThicknessColor(handwritingThicknessColor handwritingThicknessColor)
        {
            thicknessColor = handwritingThicknessColor;
            Accept(ReportId.ReportId_HandwritingThicknessColor);
        }

        public HandwritingThicknessColor24 getHandwritingThicknessColor24() => thicknessColor24;

        public void setHandwritingThicknessColor24(HandwritingThicknessColor24 handwritingThicknessColor)
        {
            thicknessColor24 = handwritingThicknessColor;
            Accept(ReportId.ReportId_HandwritingThicknessColor24);
        }

        public ushort getBackgroundColor() => backgroundColor;

        public void setBackgroundColor(ushort backgroundColor)
        {
            this.backgroundColor = backgroundColor;
            Accept(ReportId.ReportId_BackgroundColor);
        }

        public uint getBackgroundColor24() => backgroundColor24;

        public void setBackgroundColor24(uint backgroundColor)
        {
            if (backgroundColor > 0xFFFFFF)
                throw Refuse(RefusedValue, $"0x{backgroundColor:X} is more than 24 bits");
            backgroundColor24 = backgroundColor;
            Accept(ReportId.ReportId_BackgroundColor24);
        }

        public Rectangle getHandwritingDisplayArea() => displayArea;

        public void setHandwritingDisplayArea(Rectangle handwritingDisplayArea)
        {
            displayArea = handwritingDisplayArea;
            Accept(ReportId.ReportId_HandwritingDisplayArea);
        }

        public ushort getBacklightBrightness() => backlight;

        public void setBacklightBrightness(ushort backlightBrightness)
        {
            backlight = backlightBrightness;
            Accept(ReportId.ReportId_BacklightBrightness);
        }

        public ushort getScreenContrast() => contrast;

        public void setScreenContrast(ushort screenContrast)
        {
            contrast = screenContrast;
            Accept(ReportId.ReportId_ScreenContrast);
        }

        public byte getPenDataOptionMode() => penDataOptionMode;

        public void setPenDataOptionMode(byte penDataOptionMode)
        {
            Defined<penDataOptionMode>(penDataOptionMode);
            this.penDataOptionMode = penDataOptionMode;
            Accept(ReportId.ReportId_PenDataOptionMode);
        }

        // Encryption.

        public IEncryptionStatus getEncryptionStatus() => encryptionStatus;

        public encryptionCommand getEncryptionCommand(byte encryptionCommandNumber)
        {
            Defined<encryptionCommandNumber>(encryptionCommandNumber);
            var number = (encryptionCommandNumber)encryptionCommandNumber;
            return commands.TryGetValue(number, out var command) ? command : new PadEncryptionCommand(number, Array.Empty<byte>());
        }

        public void setEncryptionCommand(encryptionCommand encryptionCommand)
        {
            if (encryptionCommand is not PadEncryptionCommand command)
                throw Refuse(RefusedValue, "the pad reads only its own encryption commands");
            Defined<encryptionCommandNumber>((int)command.Number);
            commands[command.Number] = command;
            Accept(ReportId.ReportId_EncryptionCommand);
        }

        public void setStartCapture(uint sessionId)
        {
            InState(statusCode.StatusCode_Ready, "capture");
            this.sessionId = sessionId;
            samples = 0;
            key = pendingSample = null;
            if (handler is ITabletEncryptionHandler dh)
                ExchangeDH(dh);
            else if (handler is ITabletEncryptionHandler2 rsa)
                ExchangeRSA(rsa);
            status = statusCode.StatusCode_Capture;
            Accept(ReportId.ReportId_StartCapture);
        }

        void ExchangeDH(ITabletEncryptionHandler dh)
        {
            if (!dh.requireDH())
                return;
            dh.setDH(dhPrime, dhBase);
            hostPublicKey = dh.generateHostPublicKey();
            var devicePublicKey = getDevicePublicKey();
            Send(new[] { (byte)ReportId.ReportId_DevicePublicKey }.Concat(devicePublicKey).ToArray());
            dh.computeSharedKey(devicePublicKey);
            var shared = BigInteger.ModPow(Big(hostPublicKey), devicePrivateKey, Big(dhPrime)).ToByteArray(true, true);
            key = new byte[16];
            shared.AsSpan(Math.Max(0, shared.Length - 16)).CopyTo(key.AsSpan(Math.Max(0, 16 - shared.Length)));
        }

        void ExchangeRSA(ITabletEncryptionHandler2 rsa)
        {
            byte symmetric = rsa.getSymmetricKeyType(), padding = rsa.getAsymmetricPaddingType(), asymmetric = rsa.getAsymmetricKeyType();
            Defined<symmetricKeyType>(symmetric);
            Defined<asymmetricPaddingType>(padding);
            Defined<asymmetricKeyType>(asymmetric);
            byte[] exponent = rsa.getPublicExponent(), modulus = rsa.generatePublicKey();
            BigInteger n = Big(modulus);
            long bits = n.GetBitLength(), expected = 1024 + 512 * asymmetric;
            var code = n.IsEven ? StatusCodeRSA.StatusCodeRSA_Even
                     : bits > expected ? StatusCodeRSA.StatusCodeRSA_Long
                     : bits < expected ? StatusCodeRSA.StatusCodeRSA_Short
                     : StatusCodeRSA.StatusCodeRSA_Ready;
            if (code == StatusCodeRSA.StatusCodeRSA_Ready)
            {
                key = RandomNumberGenerator.GetBytes(16 + 8 * symmetric);
                rsa.computeSessionKey(RsaEncrypt(key, modulus, exponent, (asymmetricPaddingType)padding));
            }
            Send(new[] { (byte)ReportId.ReportId_EncryptionStatus, symmetric, padding, asymmetric, (byte)code });
            if (code != StatusCodeRSA.StatusCodeRSA_Ready)
                throw Refuse(RefusedValue, $"the host's RSA key is refused: {code}");
        }

        static byte[] RsaEncrypt(byte[] data, byte[] modulus, byte[] exponent, asymmetricPaddingType padding)
        {
            if (padding == asymmetricPaddingType.AsymmetricPaddingType_None)
            {
                var raw = BigInteger.ModPow(Big(data), Big(exponent), Big(modulus)).ToByteArray(true, true);
                return new byte[modulus.Length - raw.Length].Concat(raw).ToArray();
            }
            using var rsa = RSA.Create();
            rsa.ImportParameters(new RSAParameters { Modulus = modulus, Exponent = exponent });
            return rsa.Encrypt(data, padding == asymmetricPaddingType.AsymmetricPaddingType_PKCS1 ? RSAEncryptionPadding.Pkcs1 : RSAEncryptionPadding.OaepSHA1);
        }

        public void setEndCapture()
        {
            InState(statusCode.StatusCode_Capture, "the end of a capture");
            EndSession();
            status = statusCode.StatusCode_Ready;
            Accept(ReportId.ReportId_EndCapture);
        }

        void EndSession()
        {
            if (pendingSample != null)
                SendEncryptedPair(new byte[8]);
            key = null;
            if (handler is ITabletEncryptionHandler dh)
            {
                dh.reset();
                dh.clearKeys();
            }
            else if (handler is ITabletEncryptionHandler2 rsa)
            {
                rsa.reset();
                rsa.clearKeys();
            }
        }

        // The pen: while capturing, each sample is sent in the form that the option mode and the
        // encryption ask for.

        public void MovePen(ushort x, ushort y, ushort pressure, byte sw = 0)
        {
            if (x > Capability.TabletMaxX || y > Capability.TabletMaxY || pressure > Capability.TabletMaxPressure)
                throw new ArgumentOutOfRangeException(null, "the pen is off the tablet's range");
            if (status != statusCode.StatusCode_Capture)
                return;
            var sample = new byte[8];
            sample[0] = 1;
            sample[1] = sw;
            BinaryPrimitives.WriteUInt16BigEndian(sample.AsSpan(2), pressure);
            BinaryPrimitives.WriteUInt16BigEndian(sample.AsSpan(4), x);
            BinaryPrimitives.WriteUInt16BigEndian(sample.AsSpan(6), y);
            var timeAndSequence = new byte[4];
            BinaryPrimitives.WriteUInt16BigEndian(timeAndSequence, (ushort)(samples * SamplePeriodMs));
            BinaryPrimitives.WriteUInt16BigEndian(timeAndSequence.AsSpan(2), (ushort)samples);
            samples++;
            var mode = (penDataOptionMode)penDataOptionMode;
            var option = mode == ralleNix.penDataOptionMode.PenDataOptionMode_TimeCount ? timeAndSequence[..2] : timeAndSequence[2..];
            if (mode == ralleNix.penDataOptionMode.PenDataOptionMode_TimeCountSequence)
                Send(key == null
                    ? Report(ReportId.ReportId_PenDataTimeCountSequence, sample, timeAndSequence)
                    : Report(ReportId.ReportId_PenDataTimeCountSequenceEncrypted, SessionId(), Encrypt(sample, timeAndSequence, new byte[4])));
            else if (key != null)
            {
                if (pendingSample == null)
                    pendingSample = sample.Concat(option).ToArray();
                else
                    SendEncryptedPair(sample.Concat(option).ToArray());
            }
            else if (mode == ralleNix.penDataOptionMode.PenDataOptionMode_None)
                Send(Report(ReportId.ReportId_PenData, sample));
            else
                Send(Report(ReportId.ReportId_PenDataOption, sample, option));
        }

        void SendEncryptedPair(byte[] second)
        {
            byte[] first = pendingSample;
            pendingSample = null;
            var block = Encrypt(first[..8], second[..8]);
            if (penDataOptionMode == (byte)ralleNix.penDataOptionMode.PenDataOptionMode_None)
                Send(Report(ReportId.ReportId_PenDataEncrypted, SessionId(), block));
            else
                Send(Report(ReportId.ReportId_PenDataEncryptedOption, SessionId(), block, first[8..], second.Length > 8 ? second[8..] : new byte[2]));
        }

        byte[] SessionId()
        {
            var id = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(id, sessionId);
            return id;
        }

        static byte[] Report(ReportId id, params byte[][] parts) => new[] { (byte)id }.Concat(parts.SelectMany(p => p)).ToArray();

        byte[] Encrypt(params byte[][] parts)
        {
            using var aes = Aes.Create();
            aes.Key = key;
            return aes.EncryptEcb(parts.SelectMany(p => p).ToArray(), PaddingMode.None);
        }

        void Send(byte[] report) => HandleReport(report);

        // The library's side: each report from the pad is queued, read, and fired to the sinks.

        public void HandleReport(byte[] report)
        {
            Queue<Action> fire;
            try
            {
                fire = Read(report);
            }
            catch (Exception e)
            {
                var exception = new ReportException(e);
                fire = Fire(t => t.onGetReportException(exception), t => t.onGetReportException(exception), null, null);
            }
            if (report != null)
                ((ReportQueue)Queue).Add(report);
            while (fire.Count > 0)
                fire.Dequeue()();
        }

        Queue<Action> Fire(Action<ITabletEvents> tablet, Action<ITabletEvents2> tablet2,
                           Action<IReportHandlerEvents> handler1, Action<IReportHandlerEvents2> handler2, Queue<Action> fire = null)
        {
            fire ??= new Queue<Action>();
            foreach (var sink in sinks.ToList())
            {
                if (sink is ITabletEvents2 t2)
                    fire.Enqueue(() => tablet2?.Invoke(t2));
                else if (sink is ITabletEvents t1)
                    fire.Enqueue(() => tablet?.Invoke(t1));
                if (sink is IReportHandlerEvents2 h2)
                    fire.Enqueue(() => handler2?.Invoke(h2));
                else if (sink is IReportHandlerEvents h1)
                    fire.Enqueue(() => handler1?.Invoke(h1));
            }
            return fire;
        }

        static PenSample Sample(byte[] data, int at, ushort option = 0, ushort timeCount = 0, ushort sequence = 0, uint sessionId = 0) => new PenSample
        {
            rdy = data[at] != 0,
            sw = data[at + 1],
            pressure = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(at + 2)),
            x = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(at + 4)),
            y = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(at + 6)),
            option = option,
            timeCount = timeCount,
            sequence = sequence,
            sessionId = sessionId,
        };

        static ushort U16(byte[] data, int at) => BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(at));

        static void Length(byte[] report, int length)
        {
            if (report.Length != length)
                throw new FormatException($"report {report[0]} has {report.Length} bytes, not {length}");
        }

        byte[] Decrypt(byte[] report, Queue<Action> fire)
        {
            var block = report[5..21];
            var plain = handler is ITabletEncryptionHandler dh ? dh.decrypt(block)
                      : handler is ITabletEncryptionHandler2 rsa ? rsa.decrypt(block)
                      : throw new InvalidOperationException("an encrypted report with no encryption handler");
            if (plain == null || plain.Length != 16)
                throw new FormatException("the handler's decrypt did not return one 16-byte block");
            var decrypted = new Decrypted(plain);
            Fire(null, null, h => h.onDecrypt(decrypted), h => h.onDecrypt(decrypted), fire);
            return plain;
        }

        Queue<Action> Read(byte[] report)
        {
            if (report == null || report.Length == 0)
                throw new FormatException("an empty report");
            var fire = new Queue<Action>();
            switch ((ReportId)report[0])
            {
                case ReportId.ReportId_PenData:
                    Length(report, 9);
                    var penData = Sample(report, 1);
                    return Fire(t => t.onPenData(penData), t => t.onPenData(penData), h => h.onPenData(penData), h => h.onPenData(penData));
                case ReportId.ReportId_PenDataOption:
                    Length(report, 11);
                    var penDataOption = Sample(report, 1, U16(report, 9));
                    return Fire(t => t.onPenDataOption(penDataOption), t => t.onPenDataOption(penDataOption),
                                h => h.onPenDataOption(penDataOption), h => h.onPenDataOption(penDataOption));
                case ReportId.ReportId_PenDataTimeCountSequence:
                    Length(report, 13);
                    var sequenced = Sample(report, 1, 0, U16(report, 9), U16(report, 11));
                    return Fire(null, t => t.onPenDataTimeCountSequence(sequenced), null, h => h.onPenDataTimeCountSequence(sequenced));
                case ReportId.ReportId_PenDataEncrypted:
                case ReportId.ReportId_PenDataEncryptedOption:
                    bool withOptions = report[0] == (byte)ReportId.ReportId_PenDataEncryptedOption;
                    Length(report, withOptions ? 25 : 21);
                    var plain = Decrypt(report, fire);
                    var encrypted = new EncryptedPenData(BinaryPrimitives.ReadUInt32BigEndian(report.AsSpan(1)), Sample(plain, 0), Sample(plain, 8),
                                                         withOptions ? U16(report, 21) : (ushort)0, withOptions ? U16(report, 23) : (ushort)0);
                    return withOptions
                        ? Fire(t => t.onPenDataEncryptedOption(encrypted), t => t.onPenDataEncryptedOption(encrypted),
                               h => h.onPenDataEncryptedOption(encrypted), h => h.onPenDataEncryptedOption(encrypted), fire)
                        : Fire(t => t.onPenDataEncrypted(encrypted), t => t.onPenDataEncrypted(encrypted),
                               h => h.onPenDataEncrypted(encrypted), h => h.onPenDataEncrypted(encrypted), fire);
                case ReportId.ReportId_PenDataTimeCountSequenceEncrypted:
                    Length(report, 21);
                    var block = Decrypt(report, fire);
                    var sample = Sample(block, 0, 0, U16(block, 8), U16(block, 10), BinaryPrimitives.ReadUInt32BigEndian(report.AsSpan(1)));
                    return Fire(null, t => t.onPenDataTimeCountSequenceEncrypted(sample), null, h => h.onPenDataTimeCountSequenceEncrypted(sample), fire);
                case ReportId.ReportId_DevicePublicKey:
                    var devicePublicKey = report[1..];
                    return Fire(t => t.onDevicePublicKey(devicePublicKey), t => t.onDevicePublicKey(devicePublicKey),
                                h => h.onDevicePublicKey(devicePublicKey), h => h.onDevicePublicKey(devicePublicKey));
                case ReportId.ReportId_EncryptionStatus:
                    Length(report, 5);
                    var status = new PadEncryptionStatus((symmetricKeyType)report[1], (asymmetricPaddingType)report[2],
                                                         (asymmetricKeyType)report[3], (StatusCodeRSA)report[4]);
                    encryptionStatus = status;
                    return Fire(null, t => t.onEncryptionStatus(status), null, h => h.onEncryptionStatus(status));
                default:
                    return Fire(t => t.onUnhandledReportData(report), t => t.onUnhandledReportData(report), null, null);
            }
        }
    }
}

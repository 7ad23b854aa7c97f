// Stand-in for the game's server: its half of the client's TSecureTransport (the server itself can't be had here).
using System;
using System.IO;
using System.Security.Cryptography;
using EVTELIX.Network.Thrift;
using EVTELIX.Util;
using Thrift.Transport;

namespace GameServer
{
    /// <summary>
    /// The first frame of a connection is the client's handshake: a header byte (version in the high
    /// nibble, flags in the low one) and its nonce encrypted with the server's public key; the answer is
    /// the server's MAC seed, and both sides derive the channel secret from the two. After that each
    /// request frame is signed with the client MAC and RC4-encrypted under the client half of the secret,
    /// holding a 2-byte sequence before its LZ4 block; each answer is signed with the server MAC and
    /// encrypted under the server half, with no sequence.
    /// </summary>
    public class ServerSecureTransport : TTransport
    {
        private const byte CLIENT_FLAG_SESSIONED = 1;
        private const byte SESSION_NOT_FOUND = 2;
        private const int RC4_DROP_BYTES = 512;
        private const int HALF_SECRET_LENGTH = 16;
        private const int CHANNEL_IV_LENGTH = 16;
        private const int CHANNEL_SECRET_LENGTH = 32;
        private const int CHANNEL_SECRET_DERIVE_ITERATIONS = 4;
        private const int SERVER_MAC_SEED_LENGTH = 32;
        private const int MAX_FRAME_LENGTH = 0xFFFFFF;

        private readonly TTransport transport;
        private readonly RSA privateKey;
        private readonly Context context = new Context(null);
        private MemoryStream readBuffer;
        private MemoryStream writeBuffer = new MemoryStream();

        public ServerSecureTransport(TTransport transport, RSA privateKey)
        {
            this.transport = transport;
            this.privateKey = privateKey;
        }

        public override bool IsOpen
        {
            get { return transport.IsOpen; }
        }

        public override void Open()
        {
            transport.Open();
        }

        public override void Close()
        {
            transport.Close();
        }

        public override int Read(byte[] buf, int off, int len)
        {
            if (readBuffer != null)
            {
                int bytesRead = readBuffer.Read(buf, off, len);
                if (bytesRead > 0)
                {
                    return bytesRead;
                }
            }
            if (context.ChannelSecret == null)
            {
                AnswerHandshake();
            }
            readBuffer = new MemoryStream(VerifyAndDecrypt(ReadFrame()));
            return readBuffer.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            writeBuffer.Write(buf, off, len);
        }

        public override void Flush()
        {
            byte[] compressed = LZ4.Compress(writeBuffer.GetBuffer(), 0, (int)writeBuffer.Length);
            writeBuffer = new MemoryStream();

            byte[] iv = new byte[CHANNEL_IV_LENGTH];
            Crypto.GetRandomBytes(iv);
            byte[] key = KeyHash(context.ChannelSecret, HALF_SECRET_LENGTH, iv);
            byte[] body = new byte[CHANNEL_IV_LENGTH + compressed.Length];
            Array.Copy(iv, body, CHANNEL_IV_LENGTH);
            Array.Copy(Crypto.RC4(RC4_DROP_BYTES, key, compressed, 0, compressed.Length), 0, body, CHANNEL_IV_LENGTH, compressed.Length);
            byte[] mac = context.ServerMac.ComputeHash(body);

            WriteFrameSize(mac.Length + body.Length);
            transport.Write(mac, 0, mac.Length);
            transport.Write(body, 0, body.Length);
            transport.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                transport.Dispose();
            }
        }

        /// <summary>
        /// The server keeps no sessions, so a sessioned frame is answered "session not found".
        /// </summary>
        private void AnswerHandshake()
        {
            byte[] frame = ReadFrame();
            if ((frame[0] & 0xF) == CLIENT_FLAG_SESSIONED)
            {
                WriteFrameSize(1);
                transport.Write(new[] { SESSION_NOT_FOUND }, 0, 1);
                transport.Flush();
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Session not found.");
            }

            byte[] encryptedNonce = new byte[frame.Length - 1];
            Array.Copy(frame, 1, encryptedNonce, 0, encryptedNonce.Length);
            byte[] clientNonce = privateKey.Decrypt(encryptedNonce, RSAEncryptionPadding.Pkcs1);

            byte[] serverMacSeed = new byte[SERVER_MAC_SEED_LENGTH];
            Crypto.GetRandomBytes(serverMacSeed);
            WriteFrameSize(serverMacSeed.Length);
            transport.Write(serverMacSeed, 0, serverMacSeed.Length);
            transport.Flush();

            context.ChannelSecret = Crypto.DeriveSecret(clientNonce, serverMacSeed, CHANNEL_SECRET_DERIVE_ITERATIONS, CHANNEL_SECRET_LENGTH);
        }

        private byte[] VerifyAndDecrypt(byte[] frame)
        {
            int macLength = context.ClientMac.HashSize / 8;
            byte[] mac = context.ClientMac.ComputeHash(frame, macLength, frame.Length - macLength);
            if (!Crypto.SignatureEqual(mac, 0, frame, 0, macLength))
            {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Signature verification failed.");
            }

            byte[] iv = new byte[CHANNEL_IV_LENGTH];
            Array.Copy(frame, macLength, iv, 0, CHANNEL_IV_LENGTH);
            int offset = macLength + CHANNEL_IV_LENGTH;
            byte[] plain = Crypto.RC4(RC4_DROP_BYTES, KeyHash(context.ChannelSecret, 0, iv), frame, offset, frame.Length - offset);

            int sequence = (plain[0] << 8) | plain[1];
            if (sequence != (context.SequenceIncrementAndGet() & 0xFFFF))
            {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Frame out of sequence: " + sequence);
            }
            byte[] compressed = new byte[plain.Length - 2];
            Array.Copy(plain, 2, compressed, 0, compressed.Length);
            return LZ4.Decompress(compressed);
        }

        private byte[] ReadFrame()
        {
            byte[] size = new byte[3];
            transport.ReadAll(size, 0, 3);
            int length = (size[0] << 16) | (size[1] << 8) | size[2];
            if (length <= 0 || length > MAX_FRAME_LENGTH)
            {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Illegal frame size: " + length);
            }
            byte[] frame = new byte[length];
            transport.ReadAll(frame, 0, length);
            return frame;
        }

        private void WriteFrameSize(int length)
        {
            transport.Write(new[] { (byte)(length >> 16), (byte)(length >> 8), (byte)length }, 0, 3);
        }

        // MD5 of 0, the half secret, 0, the IV, 0: the RC4 key of one frame.
        private static byte[] KeyHash(byte[] secret, int secretOffset, byte[] iv)
        {
            using (MemoryStream ms = new MemoryStream())
            using (MD5 md5 = MD5.Create())
            {
                ms.WriteByte(0x00);
                ms.Write(secret, secretOffset, HALF_SECRET_LENGTH);
                ms.WriteByte(0x00);
                ms.Write(iv, 0, iv.Length);
                ms.WriteByte(0x00);
                return md5.ComputeHash(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }
    }
}

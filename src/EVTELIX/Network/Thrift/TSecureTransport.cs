/*
 * Wraps another Thrift transport so that each message goes out LZ4-compressed, RC4-encrypted under
 * a per-frame key and prefixed with an HMAC, inside a frame with a 3-byte big-endian length.
 * Writes collect in a memory buffer until Flush. If the shared Context holds no session, Flush
 * first negotiates a channel secret through a handshake. Otherwise it prefixes the frame with a
 * sessioned header and the session id, then reads back a one-byte status. Reads fetch a whole
 * frame, verify its MAC with the server MAC, decrypt it, decompress it and serve bytes from the
 * result. Open must be called before writing because it creates the write buffer.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Thrift;
using Thrift.Transport;
using EVTELIX.Util;

namespace EVTELIX.Network.Thrift {
    public class TSecureTransport : TTransport {
        #region Server Exceptions

        /// <summary>
        /// These are shared static instances, so the same exception object is thrown every time.
        /// Flush throws them after clearing the context when the server's one-byte reply rejects a
        /// sessioned frame.
        /// </summary>
        public static readonly Exception ExceptionSessionNotFound = new TTransportException("Session not found or invalidated.");
        public static readonly Exception ExceptionSessionInvalidatedByConcurrentAccess = new TTransportException("Session invalidated by concurrent access.");

        #endregion

        #region Protocol Definition

        private const byte CLIENT_FLAG_NONE = 0;
        private const byte CLIENT_FLAG_SESSIONED = 1;
        /// <summary>
        /// Passed to Crypto.RC4 on both the encrypt and decrypt paths, so both ends must use the
        /// same value.
        /// </summary>
        private const int RC4_DROP_BYTES = 512;
        /// <summary>
        /// Goes in the high four bits of the client header byte, and the flags take the low four
        /// bits.
        /// </summary>
        private const int CLIENT_VERSION = 2;
        /// <summary>
        /// Length of each half of the channel secret. Outgoing keys use bytes 0..15 and incoming
        /// keys use bytes 16..31, which together fill CHANNEL_SECRET_LENGTH.
        /// </summary>
        private const int CLIENT_SECRET_LENGTH = 16;
        /// <summary>
        /// Length of the IV that ReadFrame's path takes from the start of each incoming payload.
        /// The outgoing path allocates its 16-byte IV directly.
        /// </summary>
        private const int CHANNEL_IV_LENGTH = 16;
        private const int CHANNEL_SECRET_LENGTH = 32;
        private const int CHANNEL_SECRET_DERIVE_ITERATIONS = 4;

        /// <summary>
        /// Connected means the transport is open with nothing negotiated yet. Negotiated means a
        /// handshake finished or the session was accepted. After Close the state is Disconnected,
        /// and Flush then throws unless the context still holds a session.
        /// </summary>
        private enum ChannelState { Connected, Negotiated, Disconnected }

        #endregion

        /// <summary>
        /// Created by Open, replaced after every Flush and set to null by Close, so Write needs a
        /// prior Open.
        /// </summary>
        private MemoryStream writeBuffer;
        /// <summary>
        /// Holds the decrypted and decompressed contents of the last frame read. Read drains it
        /// before fetching another frame.
        /// </summary>
        private MemoryStream readBuffer;
        /// <summary>
        /// Upper bound on incoming frame size, checked by ReadFrame. The 3-byte size field can
        /// express at most 16,777,215.
        /// </summary>
        private readonly int maxLength;
        private readonly int initialCapacity;
        private readonly Context context;
        private readonly TTransport transport;
        private ChannelState channelState = ChannelState.Connected;
        private bool isDisposed;

        public TSecureTransport(TTransport transport, Context context, int initialCapacity, int maxLength) {
            this.transport = transport;
            this.context = context;
            this.initialCapacity = initialCapacity;
            this.maxLength = maxLength;
        }

        public override bool IsOpen {
            get { return transport.IsOpen; }
        }

        /// <summary>
        /// Only the two buffers are disposed here; the wrapped transport is not touched. isDisposed
        /// is set even when disposing is false, so a later call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!isDisposed) {
                // dispose managed resources
                if (disposing) {
                    if (readBuffer != null) {
                        readBuffer.Dispose();
                    }
                    if (writeBuffer != null) {
                        writeBuffer.Dispose();
                    }
                }
            }
            isDisposed = true;
        }

        public override void Open() {
            transport.Open();
            // Resetting the state to Connected means the next Flush negotiates again unless the
            // context already holds a session.
            ResetWriteBuffer();
            channelState = ChannelState.Connected;
        }

        public override void Close() {
            transport.Close();
            // Dropping both buffers discards any unflushed writes and any unread bytes of the
            // current frame.
            readBuffer = null;
            writeBuffer = null;
            channelState = ChannelState.Disconnected;
        }

        /// <summary>
        /// Leftover bytes of the current frame are returned first, and a new frame is read only
        /// when none remain, so a single call never spans two frames. For example, a 10-byte frame
        /// read with len 4 yields 4, 4 and 2 bytes, and the fourth call reads the next frame.
        /// </summary>
        public override int Read(byte[] buf, int off, int len) {
            if (readBuffer != null) {
                int bytesRead = readBuffer.Read(buf, off, len);
                if (bytesRead > 0) {
                    return bytesRead;
                }
            }
            ReadFrame();
            return readBuffer.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len) {
            writeBuffer.Write(buf, off, len);
        }

        /// <summary>
        /// Reads a 24-bit big-endian length: the bytes 0x00 0x01 0x02 give 258.
        /// </summary>
        private static int ReadFrameSize(TTransport transport) {
            byte[] size = new byte[3];
            transport.ReadAll(size, 0, 3);
            return ((size[0] & 0xff) << 16) | ((size[1] & 0xff) << 8) | (size[2] & 0xff);
        }

        /// <summary>
        /// The inverse of ReadFrameSize. Because only three bytes are written, only the low 24 bits
        /// of frameSize are sent.
        /// </summary>
        private static void WriteFrameSize(TTransport transport, int frameSize) {
            byte[] buf = new byte[3];
            buf[0] = (byte)(0xff & (frameSize >> 16));
            buf[1] = (byte)(0xff & (frameSize >> 8));
            buf[2] = (byte)(0xff & frameSize);
            transport.Write(buf, 0, 3);
        }

        /// <summary>
        /// Writes the low 16 bits of val in big-endian order, so a sequence of 65537 goes out as
        /// 0x00 0x01.
        /// </summary>
        private static void WriteSequence(byte[] buf, int offset, int val) {
            buf[offset] = (byte)(0xff & (val >> 8));
            buf[offset + 1] = (byte)(0xff & val);
        }

        private void ReadFrame() {
            int size = ReadFrameSize(transport);
            // Zero, negative and oversized lengths are rejected before the frame array is
            // allocated.
            if (size <= 0 || size > maxLength) {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Illegal frame size: " + size);
            }
            byte[] frame = new byte[size];
            transport.ReadAll(frame, 0, size);
            readBuffer = VerifyAndDecrypt(frame);
            // Reached only after VerifyAndDecrypt succeeds, because a bad MAC throws first.
            context.UpdateSessionTime();
        }

        public override void Flush() {
            if (channelState == ChannelState.Connected && !context.ContainsSession) {
                NegotiateChannelSecretUsingHandshake();
            }

            // After a handshake the state is Negotiated. Without one, a stored session still lets
            // the frame go out. With neither, the state is invalid.
            if (channelState == ChannelState.Negotiated || context.ContainsSession) {
                int length = (int)writeBuffer.Length;
                // GetBuffer returns the underlying array, which may be longer than the data, so
                // the length is captured first. ResetWriteBuffer then swaps in a new stream,
                // leaving this array intact for encryption.
                byte[] buffer = writeBuffer.GetBuffer();
                ResetWriteBuffer();

                using (MemoryStream ms = new MemoryStream(length + 256)) {
                    // A session not yet confirmed on this connection sends header byte 0x21
                    // (version 2 in the high nibble, sessioned flag in the low nibble) and the raw
                    // session id ahead of the MAC.
                    if (channelState != ChannelState.Negotiated) {
                        ms.WriteByte(CreateClientHeaderWithFlags(CLIENT_FLAG_SESSIONED));
                        ms.Write(context.SessionId, 0, context.SessionId.Length);
                    }
                    EncryptAndSign(ms, buffer, length);
                    WriteFrameSize(transport, (int)ms.Length);
                    transport.Write(ms.GetBuffer(), 0, (int)ms.Length);
                    transport.Flush();
                }

                // A sessioned frame expects a reply frame holding exactly one status byte. A
                // status of 1 accepts the session and moves the state to Negotiated, so later
                // flushes skip the header. A status of 3 means concurrent access, and any other
                // value means the session was not found. Every rejection clears the context before
                // throwing.
                if (channelState != ChannelState.Negotiated) {
                    int size = ReadFrameSize(transport);
                    if (size != 1) {
                        context.Clear();
                        throw ExceptionSessionNotFound;
                    }

                    byte[] buf = new byte[1];
                    transport.Read(buf, 0, 1);
                    if (buf[0] == 3) {
                        context.Clear();
                        throw ExceptionSessionInvalidatedByConcurrentAccess;
                    } else if (buf[0] == 2 || buf[0] != 1) {
                        context.Clear();
                        throw ExceptionSessionNotFound;
                    }

                    channelState = ChannelState.Negotiated;
                }
            } else {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Invalid channel state.");
            }
        }

        /// <summary>
        /// Example: flags 0 give 0x20 and flags 1 give 0x21, since only the low four flag bits are
        /// kept.
        /// </summary>
        private static byte CreateClientHeaderWithFlags(byte flags) {
            byte header = (byte)(flags & 0xF);
            header |= (CLIENT_VERSION << 4);
            return header;
        }

        /// <summary>
        /// Sends header 0x20 and a random 16-byte nonce encrypted with the context's public key. It
        /// then reads the server's reply and derives the 32-byte channel secret from the nonce and
        /// that reply. The server must derive the same secret, or no later frame will verify or
        /// decrypt.
        /// </summary>
        private void NegotiateChannelSecretUsingHandshake() {
            byte[] clientNonce = new byte[16];
            Crypto.GetRandomBytes(clientNonce);

            using (MemoryStream ms = new MemoryStream(512)) {
                ms.WriteByte(CreateClientHeaderWithFlags(CLIENT_FLAG_NONE));
                byte[] encrypted = Crypto.EncryptWithPublicKey(clientNonce, context.PublicKey);
                ms.Write(encrypted, 0, encrypted.Length);
                WriteFrameSize(transport, (int)ms.Length);
                transport.Write(ms.GetBuffer(), 0, (int)ms.Length);
                transport.Flush();
            }

            int serverMacLength = ReadFrameSize(transport);
            // The reply must be between 1 and 64 bytes before it is read into memory.
            if (serverMacLength <= 0 || serverMacLength > 64) {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Invalid Server Nonce Length");
            }

            byte[] serverMac = new byte[serverMacLength];
            transport.ReadAll(serverMac, 0, serverMacLength);
            context.ChannelSecret = Crypto.DeriveSecret(clientNonce, serverMac, CHANNEL_SECRET_DERIVE_ITERATIONS, CHANNEL_SECRET_LENGTH);

            channelState = ChannelState.Negotiated;
        }

        /// <summary>
        /// The frame layout is MAC first, then IV and ciphertext. The MAC covers everything after
        /// itself and is compared before any decryption. For a 256-bit hash, a 100-byte frame holds
        /// the MAC in bytes 0..31 and 68 bytes of IV plus data.
        /// </summary>
        private MemoryStream VerifyAndDecrypt(byte[] buf) {
            int macLength = context.ServerMac.HashSize / 8;
            byte[] hmac = context.ServerMac.ComputeHash(buf, macLength, buf.Length - macLength);

            if (!Crypto.SignatureEqual(hmac, 0, buf, 0, macLength)) {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, "Signature verification failed.");
            }
            return new MemoryStream(DecryptAndDecompress(buf, macLength, buf.Length - macLength));
        }

        private byte[] DecryptAndDecompress(byte[] buf, int offset, int length) {
            // The incoming key is the MD5 of the second half of the channel secret together with
            // the frame's 16-byte IV.
            byte[] drk = KeyHash(context.ChannelSecret, CLIENT_SECRET_LENGTH, CLIENT_SECRET_LENGTH, buf, offset, CHANNEL_IV_LENGTH);
            byte[] dec = Crypto.RC4(RC4_DROP_BYTES, drk, buf, offset + CHANNEL_IV_LENGTH, length - CHANNEL_IV_LENGTH);
            byte[] decompressed = LZ4.Decompress(dec);
            return decompressed;
        }

        /// <summary>
        /// The output mirrors what VerifyAndDecrypt expects: the client MAC over the IV and
        /// ciphertext, followed by that IV and ciphertext.
        /// </summary>
        private void EncryptAndSign(Stream output, byte[] buf, int length) {
            using (MemoryStream ms = new MemoryStream()) {
                CompressAndEncrypt(ms, buf, length);
                byte[] bufHash = context.ClientMac.ComputeHash(ms.GetBuffer(), 0, (int)ms.Length);
                output.Write(bufHash, 0, bufHash.Length);
                output.Write(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }

        /// <summary>
        /// The plaintext is a 2-byte sequence number from the context followed by the LZ4 output,
        /// so each frame consumes one sequence value. A fresh random IV gives each frame a
        /// different key from the first half of the channel secret.
        /// </summary>
        private void CompressAndEncrypt(Stream output, byte[] buf, int length) {
            byte[] compressed = LZ4.Compress(buf, 0, length);

            buf = new byte[compressed.Length + 2];
            WriteSequence(buf, 0, context.SequenceIncrementAndGet());
            Array.Copy(compressed, 0, buf, 2, compressed.Length);

            byte[] iv = new byte[16];
            Crypto.GetRandomBytes(iv);
            byte[] key = KeyHash(context.ChannelSecret, 0, CLIENT_SECRET_LENGTH, iv, 0, iv.Length);
            output.Write(iv, 0, iv.Length);

            byte[] enc = Crypto.RC4(RC4_DROP_BYTES, key, buf, 0, buf.Length);
            output.Write(enc, 0, enc.Length);
        }

        private void ResetWriteBuffer() {
            writeBuffer = new MemoryStream(initialCapacity);
        }

        /// <summary>
        /// Returns the 16-byte MD5 of 0x00, the key slice, 0x00, the IV slice and 0x00. This length
        /// matches what both RC4 calls receive as their key.
        /// </summary>
        private static byte[] KeyHash(byte[] key, int keyOffset, int keyLength, byte[] iv, int ivOffset, int ivLength) {
            using (MemoryStream ms = new MemoryStream()) {
                ms.WriteByte(0x00);
                ms.Write(key, keyOffset, keyLength);
                ms.WriteByte(0x00);
                ms.Write(iv, ivOffset, ivLength);
                ms.WriteByte(0x00);
                MD5 md5 = MD5.Create();
                return md5.ComputeHash(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Threading;

namespace EVTELIX.Network.Thrift
{
	/// <summary>
	/// The secure channel's state: the server's public key, the negotiated channel secret with the
	/// MACs keyed from its two halves (client to server, server to client), the session and the
	/// sequence of sent frames.
	/// </summary>
	public class Context
	{
		private const int HalfSecretLength = 16;

		private readonly RSA publicKey;
		private byte[] channelSecret;
		private int sequence;

		public Context(RSA publicKey)
		{
			this.publicKey = publicKey;
		}

		public RSA PublicKey
		{
			get { return publicKey; }
		}

		public byte[] SessionId { get; private set; }

		public bool ContainsSession
		{
			get { return SessionId != null && channelSecret != null; }
		}

		public DateTime SessionTime { get; private set; }

		public HMAC ClientMac { get; private set; }

		public HMAC ServerMac { get; private set; }

		public byte[] ChannelSecret
		{
			get { return channelSecret; }
			set
			{
				channelSecret = value;
				sequence = 0;
				ClientMac = new HMACSHA256(Slice(value, 0));
				ServerMac = new HMACSHA256(Slice(value, HalfSecretLength));
			}
		}

		public int SequenceIncrementAndGet()
		{
			return Interlocked.Increment(ref sequence);
		}

		public void UpdateSessionTime()
		{
			SessionTime = DateTime.UtcNow;
		}

		public void Clear()
		{
			SessionId = null;
			channelSecret = null;
			ClientMac = null;
			ServerMac = null;
			sequence = 0;
		}

		private static byte[] Slice(byte[] secret, int offset)
		{
			var half = new byte[HalfSecretLength];
			Array.Copy(secret, offset, half, 0, HalfSecretLength);
			return half;
		}
	}
}

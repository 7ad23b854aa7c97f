using System;
using System.IO;
using System.Security.Cryptography;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network
{
	/// <summary>
	/// The game's connection to its server: compact protocol over the secure transport, driven by
	/// the dispatcher's frames. Send locks the input until the answer and shows the error alert on
	/// failure; SendWithoutLock shows it only when the failure handler returns true. Every answer
	/// goes through the ResponseHandler before the caller gets it.
	/// </summary>
	public class Client : AsyncClient
	{
		private const int InitialFrameCapacity = 1024;
		private const int MaxFrameLength = 0xFFFFFF;

		[Inject]
		private ResponseHandler responseHandler;

		[Inject]
		private UIManager uiManager;

		[Inject]
		private ApplicationEventDispatcher eventDispatcher;

		[Inject]
		private Settings settings;

		private Context context;
		private long userId;

		public Client()
		{
			ReadTimeoutInMillis = 10000;
			WriteTimeoutInMillis = 5000;
			ConnectionTimeoutInMillis = 5000;
			KeepAliveInSeconds = 30;
		}

		// The file under persistentDataPath that holds the server's public key (PEM); the key is not
		// part of the sources.
		public const string PublicKeyFile = "ServerPublicKey.pem";

		// The server's key for the channel handshake, read from PublicKeyFile at start.
		public RSA PublicKey { get; set; }

		/// <summary>
		/// Options.Host holds "host:port", chosen from FirstSceneInitializer.Hosts by the host tag.
		/// </summary>
		private void PostConstruct()
		{
			var hostAndPort = (Options.Host ?? string.Empty).Split(':');
			int port;
			if (hostAndPort.Length == 2 && int.TryParse(hostAndPort[1], out port))
			{
				Host = hostAndPort[0];
				Port = port;
			}
			var keyPath = Path.Combine(UnityEngine.Application.persistentDataPath, PublicKeyFile);
			if (File.Exists(keyPath))
			{
				PublicKey = RSA.Create();
				PublicKey.ImportFromPem(File.ReadAllText(keyPath));
			}
			eventDispatcher.OnUpdate += Update;
		}

		public bool IsSessionValid(long profileId)
		{
			return context != null && context.ContainsSession && userId == profileId;
		}

		public override void ResetTransportState()
		{
			if (context != null)
			{
				context.Clear();
			}
		}

		protected override TProtocol CreateProtocol(TSocket socket)
		{
			if (context == null)
			{
				context = new Context(PublicKey);
			}
			return new TCompactProtocol(new TSecureTransport(socket, context, InitialFrameCapacity, MaxFrameLength));
		}

		public void Send<TRequest, TResponse>(Operation operation, TRequest request, Action<TResponse> onSuccess, Action<Exception> onFailure = null, bool showServerComputationTime = true)
			where TRequest : TBase
			where TResponse : TBase
		{
			SendOperation(operation, request, onSuccess, e =>
			{
				onFailure.Fire(e);
				return true;
			}, uiManager.LockInput(), showServerComputationTime);
		}

		// The failure handler's answer says whether the error is shown.
		public void Send<TRequest, TResponse>(Operation operation, TRequest request, Action<TResponse> onSuccess, Func<Exception, bool> onFailure, bool showServerComputationTime = true)
			where TRequest : TBase
			where TResponse : TBase
		{
			SendOperation(operation, request, onSuccess, onFailure ?? (e => true), uiManager.LockInput(), showServerComputationTime);
		}

		public void SendWithoutLock<TRequest, TResponse>(Operation operation, TRequest request, Action<TResponse> onSuccess, Func<Exception, bool> onFailure = null, bool showServerComputationTime = true)
			where TRequest : TBase
			where TResponse : TBase
		{
			SendOperation(operation, request, onSuccess, onFailure ?? (e => true), null, showServerComputationTime);
		}

		/// <summary>
		/// On success passes the user id the server answered, the password hash the request was made
		/// with, whether it asked for a new profile (no user id) and its version. A request that names
		/// no account registers one, whose profile becomes the active one. A refused privacy policy goes
		/// to onPrivacyPolicyError with the same request and callbacks, for a retry after consent.
		/// </summary>
		public void Login(LoginRequest request, Action<long, byte[], bool, string> onSuccess, Action<Exception> onFailure,
			Action<LoginRequest, Action<long, byte[], bool, string>, Action<Exception>> onPrivacyPolicyError)
		{
			var inputLock = uiManager.LockInput();
			Action<Exception> fail = e =>
			{
				Unlock(inputLock);
				uiManager.Alert.Error(e.Message);
				onFailure.Fire(e);
			};
			Enqueue<LoginRequest, LoginResponse>(Operation.LOGIN, request, response =>
			{
				Unlock(inputLock);
				if (response.__isset.error && response.Error == ResponseError.PRIVACY_POLICY_NOT_AGREED && onPrivacyPolicyError != null)
				{
					// The handler stores the policy to show.
					responseHandler.Handle(request, response, e => { });
					onPrivacyPolicyError(request, onSuccess, onFailure);
					return;
				}
				if (!responseHandler.Handle(request, response, fail))
				{
					return;
				}
				userId = response.UserId;
				if (!request.__isset.userId && !request.__isset.usernameOrEmail && !request.__isset.facebookAccessToken
					&& !request.__isset.googleIdToken && !request.__isset.gameCenterIdentityVerification)
				{
					settings.Profile = new Profile(settings, response.UserId, request.Password);
				}
				if (onSuccess != null)
				{
					onSuccess(response.UserId, request.Password, !request.__isset.userId, request.Version);
				}
			}, fail);
		}

		private void SendOperation<TRequest, TResponse>(Operation operation, TRequest request, Action<TResponse> onSuccess, Func<Exception, bool> onFailure, UIManager.InputLock inputLock, bool showServerComputationTime)
			where TRequest : TBase
			where TResponse : TBase
		{
			var started = DateTime.UtcNow;
			Action<Exception> fail = e =>
			{
				Unlock(inputLock);
				if (onFailure(e))
				{
					uiManager.Alert.Error(e.Message);
				}
			};
			Enqueue<TRequest, TResponse>(operation, request, response =>
			{
				Unlock(inputLock);
				if (showServerComputationTime)
				{
					Log.ReleaseInfoFormat("{0} answered in {1:0} ms", operation, (DateTime.UtcNow - started).TotalMilliseconds);
				}
				if (responseHandler.Handle(request, response, fail))
				{
					onSuccess.Fire(response);
				}
			}, fail);
		}

		// A failing success callback fails the operation too, so a lock may be met twice.
		private static void Unlock(UIManager.InputLock inputLock)
		{
			if (inputLock != null && inputLock.IsValid())
			{
				inputLock.Unlock();
			}
		}
	}
}

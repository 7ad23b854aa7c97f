/*
 * Runs Thrift calls one at a time over a single reused socket, driven by a subclass calling Update
 * with the elapsed seconds. Callers hand requests to Enqueue, which puts them into two locked
 * intake queues. Update moves them into a working list, opens a connection through a Future when
 * none is open, and polls the current operation until its response arrives or it times out. It
 * closes the socket when keep-alive lapses, a login-type operation starts or a call fails.
 * Callbacks fire from inside Update, and a failed open fails every held operation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using Thrift.Protocol;
using Thrift.Transport;

// ReSharper disable once CheckNamespace
namespace EVTELIX.Network.Thrift
{
	public abstract class AsyncClient
	{
		#region Members

		/// <summary>
		/// Working list, touched only from Update's steps; high-priority items go to its front,
		/// normal ones to its back, and ProcessOperations always takes the head.
		/// </summary>
		private readonly LinkedList<ThriftOperation> operations = new LinkedList<ThriftOperation>();

		/// <summary>
		/// Intake for normal-priority calls, locked on itself by Enqueue, EnqueueNewOperations and
		/// ContainsEnqueuedOperation.
		/// </summary>
		private readonly Queue<ThriftOperation> newNormalPriorityOperations = new Queue<ThriftOperation>();

		/// <summary>
		/// Intake for high-priority calls; a linked list so EnqueueNewOperations can drain it from
		/// the tail and keep arrival order at the front of the working list.
		/// </summary>
		private readonly LinkedList<ThriftOperation> newHighPriorityOperations = new LinkedList<ThriftOperation>();

		/// <summary>
		/// Incremented atomically per Enqueue; the value labels the operation in timeout and
		/// callback error messages.
		/// </summary>
		private int operationSequence;

		/// <summary>
		/// Retry back-off in seconds; while positive, ProcessOperations only counts it down by dt
		/// and does nothing else.
		/// </summary>
		private float delayInSeconds;

		/// <summary>
		/// UTC time of the last opened connection or successful response, compared against
		/// KeepAliveInSeconds.
		/// </summary>
		private DateTime connectionLastUse;

		private TSocket currentSocket;

		private TProtocol currentProtocol;

		private ThriftOperation currentOperation;

		/// <summary>
		/// Set when opening a connection fails; the next Update fails every held operation with it
		/// and forces a close.
		/// </summary>
		private volatile Exception abortException;

		/// <summary>
		/// Selects which of Update's three branches runs; starts as ProcessOperations.
		/// </summary>
		private State state;


		/// <summary>
		/// Non-null from launch until CloseConnection collects the result; while set, Update keeps
		/// taking the close branch whatever the state.
		/// </summary>
		private Future<bool> futureConnectionClose;

		private Future<Connection> futureConnectionOpen;

		#endregion

		#region Properties

		public int Port { get; set; }

		public string Host { get; set; }

		public virtual int KeepAliveInSeconds { get; set; }

		public virtual int ReadTimeoutInMillis { get; set; }

		public virtual int WriteTimeoutInMillis { get; set; }

		public virtual int ConnectionTimeoutInMillis { get; set; }

		/// <summary>
		/// Operations still in the intake queues are not counted, only the in-flight one and the
		/// working list.
		/// </summary>
		protected bool Active
		{
			get { return currentOperation != null || operations.Count > 0; }
		}

		private bool IsOpen
		{
			// CloseConnection nulls currentProtocol at once, so this turns false before the socket
			// close finishes.
			get { return currentProtocol != null && currentProtocol.Transport.IsOpen; }
		}

		#endregion

		#region Functionality

		/// <summary>
		/// Called before each forced reconnect (abort and login-type operations) so the subclass
		/// can drop state tied to the old connection.
		/// </summary>
		public abstract void ResetTransportState();

		/// <summary>
		/// Runs once per operation when it is taken from the working list; a retry reuses the
		/// request without calling it again.
		/// </summary>
		protected virtual void PreprocessRequest(TBase request)
		{
		}

		/// <summary>
		/// Matches by Operation value only, checking the in-flight call, the working list, then the
		/// high and normal intake queues; true on the first match.
		/// </summary>
		public bool ContainsEnqueuedOperation(Operation operation)
		{
			if (currentOperation != null && currentOperation.Operation == operation)
			{
				return true;
			}

			foreach (var op in operations)
			{
				if (op.Operation == operation)
				{
					return true;
				}
			}

			lock (newHighPriorityOperations)
			{
				foreach (var op in newHighPriorityOperations)
				{
					if (op.Operation == operation)
					{
						return true;
					}
				}
			}

			lock (newNormalPriorityOperations)
			{
				foreach (var op in newNormalPriorityOperations)
				{
					if (op.Operation == operation)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Nothing is sent here; Update later drains the queue. Timeout is the larger of the read
		/// and write timeouts in seconds, e.g. read 5000 ms and write 10000 ms give 10 s, counted
		/// only while the operation is being polled.
		/// </summary>
		protected virtual void Enqueue<TRequest, TResponse>(Operation operation, TRequest request, Action<TResponse> onSuccess, Action<Exception> onFailure = null, EnqueuePriority order = EnqueuePriority.Normal)
			where TRequest : TBase
			where TResponse : TBase
		{
			var seq = Interlocked.Increment(ref operationSequence);
			var opTimeout = Math.Max(ReadTimeoutInMillis, WriteTimeoutInMillis) / 1000f;

			var thriftOperation = new ThriftOperation(
				operation, seq,
				request, typeof(TResponse),
				response => onSuccess((TResponse) response),
				onFailure,
				opTimeout);

			if (order == EnqueuePriority.Normal)
			{
				lock (newNormalPriorityOperations)
				{
					newNormalPriorityOperations.Enqueue(thriftOperation);
				}
			}
			else if (order == EnqueuePriority.High)
			{
				lock (newHighPriorityOperations)
				{
					newHighPriorityOperations.AddLast(thriftOperation);
				}
			}
		}
		


		#region Private stuff

		/// <summary>
		/// Fails the current and every working-list operation with the stored exception and
		/// schedules a close; operations still in the intake queues are kept. The finally clears
		/// the exception so the abort runs once.
		/// </summary>
		private bool AbortExistingOperationsAndCloseConnectionIfRequested()
		{
			if (abortException == null)
			{
				return false;
			}

			try
			{
				if (currentOperation != null)
				{
					currentOperation.FireOnFailure(abortException);
				}                
				while (operations.Count > 0)
				{
					var first = operations.First;
					operations.Remove(first);
					first.Value.FireOnFailure(abortException);
				}
			}
			finally
			{
				currentOperation = null;
				abortException = null;
				ResetTransportState();

				state = State.CloseConnection;
			}

			return true;
		}

		/// <summary>
		/// High intake is drained from its tail onto the list head, so high A then B ends as A, B
		/// ahead of older work; normal intake is appended in FIFO order.
		/// </summary>
		private void EnqueueNewOperations()
		{
			lock (newHighPriorityOperations)
			{
				while (newHighPriorityOperations.Count > 0)
				{
					var last = newHighPriorityOperations.Last;
					newHighPriorityOperations.Remove(last);
					operations.AddFirst(last.Value);
				}
			}
			lock (newNormalPriorityOperations)
			{
				while (newNormalPriorityOperations.Count > 0)
				{
					operations.AddLast(newNormalPriorityOperations.Dequeue());
				}
			}
		}

		/// <summary>
		/// Polled once per Update until the Future finishes; only then are the socket and protocol
		/// installed or, on failure, abortException set. Either way state returns to
		/// ProcessOperations, where CompleteOperation resumes the waiting operation.
		/// </summary>
		private void OpenConnection()
		{
			if (futureConnectionOpen == null)
			{
				// Launch a future for opening a new connection
				futureConnectionOpen = new Future<Connection>(CreateAndOpenNewConnection);
			}

			if (!futureConnectionOpen.IsDone)
			{
				return;
			}

			try
			{
				var connection = futureConnectionOpen.Get();

				currentSocket = connection.Socket;
				currentProtocol = connection.Protocol;
				connectionLastUse = DateTime.UtcNow;
			}
			catch (Exception ex)
			{
				abortException = ex;
				Log.ReleaseInfo("An error on connection OPEN: " + ex.Message + ":\n" + ex.StackTrace);
			}

			// Wrap up state
			futureConnectionOpen = null;
			state = State.ProcessOperations;
		}


		/// <summary>
		/// Runs inside the open Future: connects with the connection timeout, then disables Nagle
		/// and sets socket send/receive timeouts from the write/read settings; the stopwatch
		/// records how long Open took.
		/// </summary>
		private Connection CreateAndOpenNewConnection()
		{
			var s = new TSocket(Host, Port, ConnectionTimeoutInMillis);
			var p = CreateProtocol(s);
			var timer = new Stopwatch();
			timer.Start();
			p.Transport.Open();
			timer.Stop();

			s.TcpClient.NoDelay = true;
			s.TcpClient.SendTimeout = WriteTimeoutInMillis;
			s.TcpClient.ReceiveTimeout = ReadTimeoutInMillis;

			return new Connection(s, p, timer.ElapsedMilliseconds);
		}

		/// <summary>
		/// The returned protocol's Transport is what gets opened and what IsOpen checks.
		/// </summary>
		protected abstract TProtocol CreateProtocol(TSocket socket);

		/// <summary>
		/// Detaches socket and protocol immediately, then closes the captured socket in a Future;
		/// close errors are only logged, and with no socket the Future yields false.
		/// </summary>
		private void CloseConnection()
		{
			if (futureConnectionClose == null)
			{
				var socket = currentSocket;

				currentSocket = null;
				currentProtocol = null;

				futureConnectionClose = new Future<bool>(() =>
				{                    
					if (socket == null)
					{
						return false;
					}

					socket.Close();
					return true;
				});
			}

			if (!futureConnectionClose.IsDone)
			{
				return;
			}

			try
			{
				futureConnectionClose.Get();
			}
			catch (Exception ex)
			{
				Log.Error("AsyncClient. An error on connection CLOSE: " + ex.Message + ":\n" + ex.StackTrace);
			}

			// Wrap up state
			futureConnectionClose = null;
			state = State.ProcessOperations;

		}

		/// <summary>
		/// One scheduling step: back-off countdown, else poll the current operation, else promote
		/// the next queued one. Once an operation is promoted or none is waiting, an open
		/// connection is closed if KeepAliveInSeconds is 0 or its last use is older, e.g. 30 s
		/// keep-alive and 45 s idle closes it; the next poll reopens.
		/// </summary>
		private void ProcessOperations(float dt)
		{
			if (delayInSeconds > 0f)
			{
				delayInSeconds -= dt;
				return;
			}

			if (currentOperation != null)
			{
				CompleteOperation(dt);
				return;
			}

			if (operations.Count > 0)
			{
				var op = operations.First;
				currentOperation = op.Value;
				operations.Remove(op);

				PreprocessRequest(currentOperation.Request);

				if (currentOperation.Operation == Operation.LOGIN || currentOperation.Operation == Operation.PASSWORD_RECOVERY)
				{
					// Force connection to be restablished with the current operation
					ResetTransportState();
					state = State.CloseConnection;
				}
			}

			// Since CloseConnection() is queued before this call, we cannot assume connection is
			// really closed by this time
			if (IsOpen)
			{
				if (KeepAliveInSeconds == 0 || Math.Abs((DateTime.UtcNow - connectionLastUse).TotalSeconds) > KeepAliveInSeconds)
				{
					state = State.CloseConnection;
				}
			}
		}

		/// <summary>
		/// Opens a connection first if needed; once done, currentOperation is cleared before the
		/// callbacks so they see nothing in flight. Any failure, timeout included, schedules a
		/// close.
		/// </summary>
		private void CompleteOperation(float dt)
		{
			if (!IsOpen)
			{
				state = State.OpenConnection;

				return;
			}

			if (!currentOperation.IsDone(dt, currentProtocol))
			{
				return;
			}

			var op = currentOperation;
			currentOperation = null;

			try
			{
				var response = op.Get();

				connectionLastUse = DateTime.UtcNow;

				op.FireOnSuccess(response);
			}
			catch (Exception ex)
			{
				state = State.CloseConnection;

				bool recoverableConnectionProblem;
				// End-of-file transport errors and messages containing "Write failure" are retried
				// on a new socket up to four times, waiting 1, 2, 3, then 3 seconds; the fifth
				// such failure or any other error goes to the failure callback.
				recoverableConnectionProblem = ex is TTransportException && ((TTransportException) ex).Type == TTransportException.ExceptionType.EndOfFile;

				var isRecoverableConnectionProblem2 = !string.IsNullOrEmpty(ex.Message) && ex.Message.Contains("Write failure");
				if ((recoverableConnectionProblem || isRecoverableConnectionProblem2) && op.RetriesOnBrokenPipe < 4)
				{
					op.RetriesOnBrokenPipe++;
					
					// Delay a bit before retrying.
					delayInSeconds = Math.Min(3f, 1f * op.RetriesOnBrokenPipe);
					currentOperation = op;
				}
				else
				{
					Log.Error(op.Operation + " :: " + ex);
					op.FireOnFailure(ex);
				}
			}
		}

		#endregion



		/// <summary>
		/// Does nothing until Host and a non-zero Port are set. Abort handling comes first, and a
		/// pending close or open Future is finished before operations are processed.
		/// </summary>
		protected void Update(float dt)
		{
			if (Host == null || Port == 0)
			{
				return;
			}

			if (AbortExistingOperationsAndCloseConnectionIfRequested())
			{
				return;
			}

			if (state == State.CloseConnection || futureConnectionClose != null)
			{
				CloseConnection();
			}
			else if (state == State.OpenConnection || futureConnectionOpen != null)
			{
				OpenConnection();
			}
			else if (state == State.ProcessOperations)
			{
				EnqueueNewOperations();
				ProcessOperations(dt);
			}
		}

		#endregion

		protected enum EnqueuePriority
		{
            Normal,
			High
		}

		private enum State
		{
			ProcessOperations,
			OpenConnection,
			CloseConnection
		}

		/// <summary>
		/// Result of the open Future: the socket, its protocol, and how many milliseconds Open
		/// took.
		/// </summary>
		private class Connection
		{
			#region Members

			private readonly TSocket socket;
			private readonly TProtocol protocol;
			private readonly long connectionOpenElapsedMilliseconds;

			#endregion

			#region Constructors

			public Connection(TSocket socket, TProtocol protocol, long connectionOpenElapsedMilliseconds)
			{
				this.socket = socket;
				this.protocol = protocol;
				this.connectionOpenElapsedMilliseconds = connectionOpenElapsedMilliseconds;
			}

			#endregion

			#region Properties

			public TSocket Socket
			{
				get { return socket; }
			}

			public TProtocol Protocol
			{
				get { return protocol; }
			}

			public long ConnectionOpenElapsedMilliseconds
			{
				get { return connectionOpenElapsedMilliseconds; }
			}

			#endregion
		}

		/// <summary>
		/// One queued call with its callbacks and a per-attempt clock that grows by each dt passed
		/// to IsDone and is reset by Get.
		/// </summary>
		private class ThriftOperation
		{
			#region Members

			public readonly int sequence;
			private readonly float timeout;

			private readonly TBase request;
			private readonly Type responseType;
			private readonly Operation operation;
			private readonly Action<TBase> onSuccess;
			private readonly Action<Exception> onFailure;

			private float timeElapsed;
			private Future<TBase> future;

			#endregion

			#region Constructors

			public ThriftOperation(Operation operation, int sequence, TBase request,
				Type responseType, Action<TBase> onSuccess, Action<Exception> onFailure,
				float timeout)
			{
				this.operation = operation;
				this.sequence = sequence;
				this.request = request;
				this.responseType = responseType;
				this.onSuccess = onSuccess;
				this.onFailure = onFailure;
				this.timeout = timeout;
			}

			#endregion

			#region Properties

			public int RetriesOnBrokenPipe { get; set; }

			public TBase Request { get { return request; } }

			public Operation Operation { get { return operation; } }

			/// <summary>
			/// Elapsed seconds of the current attempt as whole milliseconds, e.g. 1.2345 s gives
			/// 1234.
			/// </summary>
			public long TimeElapsed
			{
				get { return (long) (timeElapsed * 1000); }
			}

			#endregion

			#region Functionality

			/// <summary>
			/// Prefers the failure callback; with none, the success callback gets null. Exceptions
			/// thrown by the callback are logged, not propagated.
			/// </summary>
			public void FireOnFailure(Exception ex)
			{
				try
				{
					if (onFailure != null)
					{
						onFailure(ex);
					}
					else if (onSuccess != null)
					{
						onSuccess(null);
					}

				}
				catch (Exception e)
				{
					Log.ErrorFormat("AsyncClient. Unhandled exception during onFailure(...) call on {0}:{1}\n{2}",
						request.GetType(),
						sequence, e);
				}
			}

			/// <summary>
			/// An exception from the success callback is logged and passed to FireOnFailure, so one
			/// response can reach both callbacks.
			/// </summary>
			public void FireOnSuccess(TBase response)
			{
				if (onSuccess == null)
				{
					return;
				}

				try
				{
					onSuccess.Fire(response);
				}
				catch (Exception e)
				{
					Log.ErrorFormat("AsyncClient. Unhandled exception during onSuccess({0}:{1}) call",
						responseType,
						sequence);
					FireOnFailure(e);
				}
			}

			/// <summary>
			/// Throws a TimedOut transport exception once the attempt reached its timeout,
			/// otherwise returns or rethrows the Future's result; the finally resets Future and
			/// clock so a retry starts a new attempt.
			/// </summary>
			public TBase Get()
			{
				try
				{
					if (timeElapsed >= timeout)
					{
						throw new TTransportException(TTransportException.ExceptionType.TimedOut,
							string.Format("Operation ({0}:{3}) timed out after {1:0.##} seconds [timeout {2:0.##}]",
								operation, timeElapsed, timeout, sequence));
					}

					return future.Get();
				}
				finally
				{
					future = null;
					timeElapsed = 0f;
				}
			}

			/// <summary>
			/// The first call within the limit launches the write-then-read Future and returns
			/// false; later calls return true once it finishes or the time reaches the timeout.
			/// With a 10 s timeout and 0.5 s frames, the twentieth call reports done even if the
			/// Future still runs.
			/// </summary>
			public bool IsDone(float dt, TProtocol protocol)
			{
				timeElapsed += dt;

				if (future == null && timeElapsed < timeout)
				{
					future = new Future<TBase>(() =>
					{
						// Write
						protocol.WriteByte((sbyte)operation);
						request.Write(protocol);
						protocol.Transport.Flush();

						if (responseType == null) return null;

						// Read
						var response = (TBase) Activator.CreateInstance(responseType);
						response.Read(protocol);
						return response;
					});
				}
				else if ((future != null && future.IsDone) || timeElapsed >= timeout)
				{
					return true;
				}

				return false;
			}
			#endregion
		}
	}
}

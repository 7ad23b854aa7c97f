using System;
using System.Threading;

namespace EVTELIX.Network.Thrift
{
	/// <summary>
	/// Runs a function on a pool thread and keeps its result or its exception.
	/// </summary>
	public class Future<T>
	{
		private T result;
		private Exception exception;
		private volatile bool isDone;

		public Future(Func<T> function)
		{
			ThreadPool.QueueUserWorkItem(state =>
			{
				try
				{
					result = function();
				}
				catch (Exception ex)
				{
					exception = ex;
				}
				isDone = true;
			});
		}

		public bool IsDone
		{
			get { return isDone; }
		}

		/// <summary>
		/// Waits for the function to end; rethrows its exception.
		/// </summary>
		public T Get()
		{
			while (!isDone)
			{
				Thread.Sleep(1);
			}
			if (exception != null)
			{
				throw exception;
			}
			return result;
		}

		/// <summary>
		/// Passes the result to the callback on the main thread, in the first frame after it is done.
		/// </summary>
		public void Then(ApplicationEventDispatcher dispatcher, Action<T> callback)
		{
			Action<float> onUpdate = null;
			onUpdate = dt =>
			{
				if (!isDone)
				{
					return;
				}
				dispatcher.OnUpdate -= onUpdate;
				if (exception != null)
				{
					Log.Exception(exception);
					return;
				}
				callback(result);
			};
			dispatcher.OnUpdate += onUpdate;
		}
	}
}

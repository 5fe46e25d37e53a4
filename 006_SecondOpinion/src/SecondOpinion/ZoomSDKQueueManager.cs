using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SecondOpinion
{
	public static class ZoomSDKQueueManager
	{
		private static Semaphore semaphore = new Semaphore(1, 1); //semaphore.WaitOne doesnt wait if semaphore is already set to given count (1). Thats how we are sure that only one thread run handler at the same time.

		public static ConcurrentQueue<string> SharedQueue = new ConcurrentQueue<string>();
		static string handlerLocation = SecondOpinionBus.Instance.GetSOZoomLibBinDirectory();
		static string handlerName = "sozoomlibhandler";
		static string originalHandler = Path.Combine(handlerLocation, handlerName + ".exe");

		public class HandlerStartInfo
		{
			public string WorkingHandler { get; set; }
			public string Arguments { get; set; }
		}

		/// <summary>
		/// Returns the first numbered copy (sozoomlibhandler0, 1, …) with no running process of
		/// that name, copying the original if absent. Separate files give each run a distinct
		/// process name. Loops until one is free.
		/// </summary>
		private static string GetHandler()
		{
			int handlerNumber = 0;

			string currentHandlerName = "";
			string currentHandler = "";

			bool done = false;
			while (!done) // in theory, process name should be free at least once in a while
			{
				currentHandlerName = handlerName + handlerNumber;
				currentHandler = Path.Combine(handlerLocation, currentHandlerName + ".exe");

				if (!IsProcessRunning(currentHandlerName))
				{
					if (!File.Exists(currentHandler))
					{
						File.Copy(originalHandler, currentHandler);
					}
					done = true;
				}
				else
				{
					handlerNumber++;
				}
			}
			return currentHandler;
		}

		private static void Run(object startInfo)
		{
			HandlerStartInfo startInfoObj = (HandlerStartInfo)startInfo;

			// Process.Start returns once launched, so the Join below does not wait for the handler
			// to exit; runs can overlap, each on its own copy.
			Process p = Process.Start(new ProcessStartInfo()
			{
				UseShellExecute = false,
				FileName = startInfoObj.WorkingHandler,
				WindowStyle = ProcessWindowStyle.Hidden,
				Arguments = startInfoObj.Arguments
			});
		}

		public static void StartIfStopped()
		{
			bool isFreeHandler = semaphore.WaitOne(0); //wait 0 means do not block if this thread weren't able to decrement and gain true on this semaphore instance
			if (!isFreeHandler) //if there is already a thread running handler, we dont want to create another.
			{
			}
			else
			{
				try
				{

					while (SharedQueue.Count > 0)
					{
						string resultString = "";
						bool didDequeue = SharedQueue.TryDequeue(out resultString);

						// Empty entries, and entries taken while the handler is unavailable, are
						// dropped, not re-queued.
						if (didDequeue && !String.IsNullOrEmpty(resultString))
						{
							if (!String.IsNullOrEmpty(handlerLocation))
							{
								if (File.Exists(originalHandler))
								{
									HandlerStartInfo startInfo = new HandlerStartInfo();
									startInfo.Arguments = resultString;
									startInfo.WorkingHandler = GetHandler();

									Thread th = new Thread(Run);
									th.Start(startInfo);
									th.Join();
								}
							}
						}
					}
				}
				finally
				{
					semaphore.Release(); //increments 
				}
				// Catches items enqueued after the loop's last check but before Release, which
				// other callers skipped at WaitOne(0).
				if (!SharedQueue.IsEmpty)
				{
					StartIfStopped();
				}

			}

		}
		private static bool IsProcessRunning(string processName)
		{
			Process[] p = Process.GetProcessesByName(processName);
			return p.Length > 0;
		}
	}
}

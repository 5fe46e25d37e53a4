using System;
using System.Collections.Generic;
using System.Web;
using log4net;

namespace SecondOpinion.services
{
	/// <summary>
	/// This is an implementation of the singleton pattern. Using this clas makes it impossible
	/// to start the same service twice. The web site needs to have one per AppDomainAppPath, and this
	/// allows us to kee track of that.
	/// </summary>
	public sealed class SOServiceManager
	{
		/// <summary>
		/// volatile keeps other threads from seeing a partly constructed instance through the
		/// unlocked first check in Instance.
		/// </summary>
		private static volatile SOServiceManager instance;
		private static object syncRoot = new Object();		//Used for thread protection of the singleton pattern
		private object lockList = new Object();				//Used for thread protection for the running service list
		private static List<iBaseSOService> runningServiceList = new List<iBaseSOService>();

		#region Constructor
		/// <summary>
		/// A private constructor means the only way to get an instance is through Instance.
		/// </summary>
		private SOServiceManager(){}
		#endregion //Contructor

		#region public properties
		public static SOServiceManager Instance
		{
			get
			{
				if (instance == null)
					lock (syncRoot)
						if (instance == null)
							instance = new SOServiceManager();

				return instance;
			}
		}
		#endregion //Public Properties

		#region Public Methods

		/// <summary>
		/// If the service is not already started, it will be placed in the 
		/// running list and start will be called on it.
		/// </summary>
		/// <param name="aService"></param>
		public void StartService(iBaseSOService aService)
		{

			// The duplicate check, the add and Start all run under one lock, so two threads cannot
			// both start the same service. Contains uses the service's Equals.
			lock (lockList)
			{
				//check for duplicates and exit if found
				if(runningServiceList.Contains(aService))
					return;

				//Add it to the list
				runningServiceList.Add(aService);

				//Start the service
				aService.Start();
			}
		}
		#endregion //Public Methods
	}
}

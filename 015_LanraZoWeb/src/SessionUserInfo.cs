using System;
using System.Collections.Generic;

namespace LanraZo.Web
{
	/// <summary>
	/// What SessionUserInfoList keeps about one session: request headers from its start and its
	/// most recent requests.
	/// </summary>
	[Serializable]
	public class SessionUserInfo
	{
		public string URLReferrer { get; set; }
		public string UserAgent { get; set; }
		public string HostAddress { get; set; }
		public string HostName { get; set; }
		public string UserLanguages { get; set; }
		public List<SessionRequestInfo> Requests { get; } = new List<SessionRequestInfo>();
		public int TotalBytes { get; set; }
		public DateTime LastRequestDt { get; set; }
	}
}

/*
 * Holds four facts about a request (URL, HTTP method, and authenticated and secure-connection
 * flags) as plain get/set properties, marked Serializable for runtime serialization.
 */
using System;

namespace LanraZo.Web
{
	[Serializable]
	public class SessionRequestInfo
	{
		private string _HttpMethod;
		private string _Url;
		private bool   _IsAuthenticated;
		private bool   _IsSecureConnection;

		public string Url
		{
			get { return _Url; }
			set { _Url = value; }
		}

		public string HttpMethod
		{
			get { return _HttpMethod; }
			set { _HttpMethod = value; }
		}

		public bool IsAuthenticated
		{
			get { return _IsAuthenticated; }
			set { _IsAuthenticated = value; }
		}

		public bool IsSecureConnection
		{
			get { return _IsSecureConnection; }
			set { _IsSecureConnection = value; }
		}
	}
}

/*
 * Configures a `WebClient` with one cookie container per instance, the login proxy or the system
 * default, no caching, and UTF-8 text. Unless `MxdsAuth` is "NAUTH", it adds the available auth
 * headers. Timeouts default to 30000 ms and are applied to each HTTP request as it is created.
 */
using System;
using System.Net;
using System.Net.Cache;

namespace Core
{
	public class CWC : WebClient
	{
		/// <summary>
		/// The same container is attached to every `HttpWebRequest`, so cookies persist across
		/// calls on this instance.
		/// </summary>
		public CookieContainer CookieContainer { get; private set; }

		private int _reqTimeout = 30000;
		private int _readwriteTimeout = 30000;

		public CWC()
		{
			CookieContainer = new CookieContainer();

			if (LoginManager.IsProxyUsed)
				Proxy = LoginManager.ProxyServer;
			else
				Proxy = WebRequest.DefaultWebProxy;

			RequestCachePolicy c = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
			CachePolicy = c;
			Encoding = System.Text.Encoding.UTF8;

			// `MxdsAuth` is compared upper-cased, so "nauth" also suppresses both the X-Authz and
			// Bearer headers.
			if (!string.IsNullOrEmpty(LoginManager.AuthKey) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
			{
				Headers.Add("X-Authz", LoginManager.AuthKey);
			}

		    if (!string.IsNullOrEmpty(LoginManager.DartsToken) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
		    {
		        Headers.Add("Authorization", "Bearer " + LoginManager.DartsToken);
		    }
		}

		/// <summary>
		/// The value is read when each request is built, so a change applies to the next request.
		/// </summary>
		public int RequestTimeout
		{
			get { return _reqTimeout; }
			set { _reqTimeout = value; }
		}

		public int ReadWriteTimeout
		{
			get { return _readwriteTimeout; }
			set { _readwriteTimeout = value; }
		}

		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest request = base.GetWebRequest(address);

			// Only exact `HttpWebRequest` instances get the timeouts and cookies; other schemes
			// keep their defaults.
			if (request.GetType() == 
				typeof(HttpWebRequest))
			{
				((HttpWebRequest)request).Timeout = _reqTimeout;
				((HttpWebRequest)request).ReadWriteTimeout = _readwriteTimeout;
				((HttpWebRequest)request).CookieContainer = CookieContainer;

			}

			return request;
		}
	}
}

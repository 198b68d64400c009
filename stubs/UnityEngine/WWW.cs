// Stand-in for the Unity engine: WWW, an HTTP GET through HttpClient, done when the constructor returns.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		public bool isDone;
		public string text, error;

		public WWW(string url)
		{
			try
			{
				using (var http = new HttpClient())
				{
					var response = http.GetAsync(url).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}

		// The HttpClient is already released in the constructor; nothing more is held.
		public void Dispose() { }
	}
}

namespace UnityEngine.Networking
{
	// Unity's request class lives here; InstallADD imports the namespace but uses WWW.
	class UnityWebRequest { }
}

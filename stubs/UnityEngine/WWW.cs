// Stand-in for the Unity engine's WWW download (see README): http(s) through .NET's HttpClient in
// the background, file addresses and plain paths (from the program's folder) read from disk at once.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> load;

		public WWW(string url)
		{
			if (url.StartsWith("http://") || url.StartsWith("https://"))
				load = Task.Run(async () =>
				{
					HttpResponseMessage response = await client.GetAsync(url);
					if (!response.IsSuccessStatusCode) throw new IOException((int)response.StatusCode + " " + response.ReasonPhrase);
					return await response.Content.ReadAsByteArrayAsync();
				});
			else
			{
				string path = url.StartsWith("file://") ? new Uri(url).LocalPath : Path.Combine(AppContext.BaseDirectory, url);
				try { load = Task.FromResult(File.ReadAllBytes(path)); }
				catch (Exception e) { load = Task.FromException<byte[]>(e); }
			}
		}

		public bool isDone { get { return load.IsCompleted; } }

		/// <summary>Null on success, else what went wrong.</summary>
		public string error
		{
			get
			{
				if (!load.IsCompleted || load.Status == TaskStatus.RanToCompletion) return null;
				Exception e = load.Exception.GetBaseException();
				return e.Message;
			}
		}

		public byte[] bytes { get { return isDone && error == null ? load.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return Texture2D.FromFile(bytes); } }
	}
}

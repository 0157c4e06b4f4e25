// Stand-in for Batte.CodeProject.Download.FileDownloader (Batte downloader library): downloads one file by HTTP GET
// into a folder, under the URL's file name, on the calling thread, reporting progress; BatchDownloader uses it per file.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Batte.CodeProject.Download
{
	public class FileDownloader : IDisposable
	{
		public event DownloadProgressHandler ProgressChanged;
		public event DownloadProgressHandler StateChanged;

		// Returns false when cancelEvent was set before the file was complete (the partial file is removed).
		public bool Download(string url, string destinationFolder, WaitHandle cancelEvent)
		{
			string path = Path.Combine(destinationFolder, Path.GetFileName(url));
			OnStateChanged("Connecting");
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			using(WebResponse response = request.GetResponse())
			using(Stream input = response.GetResponseStream())
			{
				long total = response.ContentLength, done = 0;
				int percent = -1, n;
				byte[] buffer = new byte[8192];
				OnStateChanged("Downloading");
				using(FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
				{
					while((n = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						if(cancelEvent != null && cancelEvent.WaitOne(0, false))
						{
							output.Close();
							File.Delete(path);
							OnStateChanged("Cancelled");
							return false;
						}
						output.Write(buffer, 0, n);
						done += n;
						// 100 only once the file is written and closed
						int p = total > 0 ? (int)Math.Min(99, done * 100 / total) : 0;
						if(p != percent)
							OnProgressChanged(percent = p);
					}
				}
			}
			OnProgressChanged(100);
			OnStateChanged("Completed");
			return true;
		}

		protected void OnProgressChanged(int percent)
		{
			if(ProgressChanged != null)
				ProgressChanged(this, new DownloadEventArgs(percent, ""));
		}

		protected void OnStateChanged(string state)
		{
			if(StateChanged != null)
				StateChanged(this, new DownloadEventArgs(0, state));
		}

		public void Dispose()
		{
		}
	}
}

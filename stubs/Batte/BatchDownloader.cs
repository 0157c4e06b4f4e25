// Stand-in for Batte.CodeProject.Download.BatchDownloader (Batte downloader library): downloads a list of URLs in order,
// on the calling thread, into one folder, reporting the file name, each file's progress and the whole batch's progress.
using System;
using System.IO;
using System.Threading;

namespace Batte.CodeProject.Download
{
	public class BatchDownloader : IDisposable
	{
		public event DownloadProgressHandler CurrentProgressChanged;
		public event DownloadProgressHandler StateChanged;
		public event DownloadProgressHandler FileChanged;
		public event DownloadProgressHandler TotalProgressChanged;

		private int index, count, totalPercent;

		// cancelEvent may be null; exceptions (e.g. a WebException for a missing file) reach the caller.
		public void Download(string[] urls, string destinationFolder, ManualResetEvent cancelEvent)
		{
			count = urls.Length;
			totalPercent = -1;
			for(index = 0; index < count; index++)
			{
				if(FileChanged != null)
					FileChanged(this, new DownloadEventArgs(index * 100 / count, Path.GetFileName(urls[index])));
				using(FileDownloader dl = new FileDownloader())
				{
					dl.ProgressChanged += new DownloadProgressHandler(FileProgressChanged);
					dl.StateChanged += new DownloadProgressHandler(FileStateChanged);
					if(!dl.Download(urls[index], destinationFolder, cancelEvent))
						return;
				}
				// the file is written and closed: the batch reaches 100 only after the last one
				OnTotalProgressChanged((index + 1) * 100 / count);
			}
		}

		private void FileProgressChanged(object sender, DownloadEventArgs e)
		{
			if(CurrentProgressChanged != null)
				CurrentProgressChanged(this, e);
			if(e.PercentDone < 100)
				OnTotalProgressChanged((index * 100 + e.PercentDone) / count);
		}

		private void FileStateChanged(object sender, DownloadEventArgs e)
		{
			if(StateChanged != null)
				StateChanged(this, e);
		}

		private void OnTotalProgressChanged(int percent)
		{
			if(percent == totalPercent)
				return;
			totalPercent = percent;
			if(TotalProgressChanged != null)
				TotalProgressChanged(this, new DownloadEventArgs(percent, ""));
		}

		public void Dispose()
		{
		}
	}
}

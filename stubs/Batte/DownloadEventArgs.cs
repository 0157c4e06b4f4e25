// Stand-in for Batte.CodeProject.Download.DownloadEventArgs and DownloadProgressHandler (Batte downloader library):
// what the downloaders report to selnoVik's progress handlers.
using System;

namespace Batte.CodeProject.Download
{
	public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);

	public class DownloadEventArgs : EventArgs
	{
		private int percentDone;
		private string downloadState;

		public DownloadEventArgs(int percentDone, string downloadState)
		{
			this.percentDone = percentDone;
			this.downloadState = downloadState;
		}

		// Percentage 0..100 (of the current file, or of the whole batch).
		public int PercentDone
		{
			get { return percentDone; }
		}

		// The file name (FileChanged) or a status text (StateChanged).
		public string DownloadState
		{
			get { return downloadState; }
		}
	}
}

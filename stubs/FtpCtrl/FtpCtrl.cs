// Stand-in for FtpCtrl.FtpCtrl, an outside FTP control (not in the code base) placed on the server transfer screens
// (FormSendToServer, FormGetFromServer). It transfers files for real through the framework's FTP client (FtpWebRequest).
// Only the members the program calls. Transfers run to the end before the call returns; getStatus() then gives 100.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace FtpCtrl
{
	public class FtpCtrl : UserControl
	{
		bool ib_passive;
		bool ib_connected;
		int ii_status;
		string is_server = "";
		NetworkCredential i_credential;

		public void SetPassiveMode(bool ab_passive)
		{
			ib_passive = ab_passive;
		}

		// logs in once to see that the server answers and takes the account; IsConnect() tells the result
		public void ConnectToServer(string as_host, int ai_port, string as_user, string as_password)
		{
			is_server = "ftp://" + as_host + ":" + ai_port + "/";
			i_credential = new NetworkCredential(as_user, as_password);
			try
			{
				using (Request("", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse()) { }
				ib_connected = true;
			}
			catch (WebException)
			{
				ib_connected = false;
			}
		}

		public bool IsConnect()
		{
			return ib_connected;
		}

		public void Disconnect()
		{
			ib_connected = false;
		}

		// percent of the files of the last transfer done
		public int getStatus()
		{
			return ii_status;
		}

		// sends localDir + name to remoteDir + name for each name, making the remote folders that are missing
		public void uploadFiles(string as_remoteDir, string as_localDir, ArrayList aarr_files)
		{
			ii_status = 0;
			string ls_dir = "";
			foreach (string ls_part in as_remoteDir.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				ls_dir += ls_part + "/";
				try
				{
					using (Request(ls_dir, WebRequestMethods.Ftp.MakeDirectory).GetResponse()) { }
				}
				catch (WebException) { }	// already there
			}
			for (int li_file = 0; li_file < aarr_files.Count; li_file++)
			{
				string ls_name = (string)aarr_files[li_file];
				FtpWebRequest lreq_put = Request(as_remoteDir + ls_name, WebRequestMethods.Ftp.UploadFile);
				using (FileStream lfs_local = File.OpenRead(LocalPath(as_localDir + ls_name)))
				using (Stream ls_remote = lreq_put.GetRequestStream())
					lfs_local.CopyTo(ls_remote);
				using (lreq_put.GetResponse()) { }
				ii_status = (li_file + 1) * 100 / aarr_files.Count;
			}
			ii_status = 100;
		}

		// fetches remoteDir + name into localDir + name for each name; a file the server lacks throws (WebException)
		public void downloadFiles(string as_remoteDir, string as_localDir, ArrayList aarr_files)
		{
			ii_status = 0;
			for (int li_file = 0; li_file < aarr_files.Count; li_file++)
			{
				string ls_name = (string)aarr_files[li_file];
				using (WebResponse lres_get = Request(as_remoteDir + ls_name, WebRequestMethods.Ftp.DownloadFile).GetResponse())
				using (Stream ls_remote = lres_get.GetResponseStream())
				using (FileStream lfs_local = File.Create(LocalPath(as_localDir + ls_name)))
					ls_remote.CopyTo(lfs_local);
				ii_status = (li_file + 1) * 100 / aarr_files.Count;
			}
			ii_status = 100;
		}

		FtpWebRequest Request(string as_path, string as_method)
		{
			FtpWebRequest lreq = (FtpWebRequest)WebRequest.Create(is_server + as_path);
			lreq.Method = as_method;
			lreq.Credentials = i_credential;
			lreq.UsePassive = ib_passive;
			lreq.UseBinary = true;
			lreq.KeepAlive = false;
			return lreq;
		}

		// the screens give Windows paths (backslashes, doubled separators)
		static string LocalPath(string as_path)
		{
			string ls_path = as_path.Replace('\\', Path.DirectorySeparatorChar);
			string ls_double = new string(Path.DirectorySeparatorChar, 2);
			while (ls_path.Contains(ls_double)) ls_path = ls_path.Replace(ls_double, Path.DirectorySeparatorChar.ToString());
			return ls_path;
		}
	}
}

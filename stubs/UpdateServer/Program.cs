// Stand-in for the update server selnoVik talks to (http://updates.example/lanrerelAccountNote/...; an /etc/hosts
// line points updates.example at 127.0.0.1). Serves the files of the folder given on the command line under
// /lanrerelAccountNote/: UpdateNotice.txt, UpdateFileList.txt, Version.htm and updateFile/<name>, as they are on disk
// (read anew on each request), to GET and to the POSTs (empty bodies) the updater sends.
//   mono UpdateServer.exe <folder> [prefix...]   prefixes default: http://updates.example:80/ http://127.0.0.1:80/
// (HttpListener answers only the host names of its prefixes; with the hosts line both listen on 127.0.0.1:80.)
using System;
using System.IO;
using System.Net;

namespace UpdateServer
{
	class Program
	{
		const string Root = "/lanrerelAccountNote/";

		static int Main(string[] args)
		{
			if(args.Length < 1)
			{
				Console.Error.WriteLine("usage: UpdateServer.exe <folder> [http://updates.example:80/ http://127.0.0.1:80/]");
				return 2;
			}
			string folder = Path.GetFullPath(args[0]);
			HttpListener listener = new HttpListener();
			string[] prefixes = args.Length > 1 ? args : new string[] { folder, "http://updates.example:80/", "http://127.0.0.1:80/" };
			for(int i = 1; i < prefixes.Length; i++)
				listener.Prefixes.Add(prefixes[i].TrimEnd('/') + Root);
			listener.Start();
			Console.WriteLine("serving " + folder);
			while(true)
			{
				HttpListenerContext context = listener.GetContext();
				HttpListenerRequest request = context.Request;
				HttpListenerResponse response = context.Response;
				try
				{
					// the request body (empty for the updater's POSTs) is read and dropped
					request.InputStream.CopyTo(Stream.Null);
					string name = Uri.UnescapeDataString(request.Url.AbsolutePath);
					string path = name.StartsWith(Root) ? Path.GetFullPath(Path.Combine(folder, name.Substring(Root.Length))) : null;
					if(request.HttpMethod != "GET" && request.HttpMethod != "POST")
						response.StatusCode = 405;
					else if(path == null || !File.Exists(path))
						response.StatusCode = 404;
					else
					{
						byte[] body = File.ReadAllBytes(path);
						response.ContentType = "application/octet-stream";
						response.ContentLength64 = body.Length;
						response.OutputStream.Write(body, 0, body.Length);
					}
					Console.WriteLine(request.HttpMethod + " " + name + " " + response.StatusCode);
				}
				catch(Exception ex)
				{
					Console.Error.WriteLine(ex.Message);
				}
				try { response.Close(); } catch(Exception) { }
			}
		}
	}
}

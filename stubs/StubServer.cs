// Stand-in for the file exchange web service; checks no credentials
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
namespace ZalbeRen
{
	public static class StubServer
	{
		public static void Main(String[] args)
		{
			Start(args[0], args[1]);
			Thread.Sleep(Timeout.Infinite);
		}
		public static void Start(String prefix, String folder)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			HashSet<String> downloaded = new HashSet<String>();
			ThreadPool.QueueUserWorkItem(state =>
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					String name = Uri.UnescapeDataString(context.Request.Url.Segments.Last());
					Byte[] reply = { };
					if (name == "manifests")
					{
						using (FileStream file = File.Create(folder + "/" + context.Request.QueryString["filename"]))
							context.Request.InputStream.CopyTo(file);
						reply = Encoding.UTF8.GetBytes(Guid.NewGuid() + "\n" + DateTime.Now.ToString("o"));
					}
					else if (name == "files")
						reply = Encoding.UTF8.GetBytes(String.Join("\n", Directory.GetFiles(folder).Select(Path.GetFileName).Where(n => context.Request.QueryString["notDownloaded"] != "true" || !downloaded.Contains(n)).OrderBy(n => n)));
					else if (context.Request.RawUrl.Contains("/files/") && File.Exists(folder + "/" + name))
					{
						reply = File.ReadAllBytes(folder + "/" + name);
						downloaded.Add(name);
					}
					else
						context.Response.StatusCode = 404;
					context.Response.Close(reply, true);
				}
			});
		}
	}
}

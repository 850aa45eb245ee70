/*
 * Wraps a file-exchange web service whose base address comes from an environment variable: one
 * class lists outbound files, one downloads a file to disk and one uploads a manifest. Each
 * operation passes its request as a lambda to the shared Send, which builds a WebClient with the
 * Username and Password credentials and resolves the address. Send runs the lambda and turns the
 * outcome into a Boolean, storing the message in Error and a status in ResponseCode instead of
 * throwing. Results are read from each instance's properties after its call, and they hold only
 * the state of that instance's calls.
 */
using System;
using System.IO;
using System.Net;
namespace ZalbeRen
{
	public abstract class FileExchangeClient
	{
		public String Username { get; set; }
		public String Password { get; set; }
		public Boolean IsTest { get; set; }
		public String Error { get; set; }
		protected String ResponseCode;
		/// <summary>
		/// Returns true only if the lambda finishes without throwing; any exception, including a
		/// missing address, is caught here and gives false. On success ResponseCode is set to the
		/// fixed string "200" rather than read from the response.
		/// </summary>
		protected Boolean Send(Action<WebClient, String> request)
		{
			try
			{
				WebClient client = new WebClient { Credentials = new NetworkCredential(Username, Password) };
				String address = Environment.GetEnvironmentVariable(IsTest ? "PRILALIO_TEST_URL" : "PRILALIO_URL") ?? throw new InvalidOperationException("No address set");
				request(client, address);
				ResponseCode = "200";
				Error = String.Empty;
				return true;
			}
			catch (Exception e)
			{
				Error = e.Message;
				// Formatting with "D" gives the numeric code, so NotFound becomes "404".
				// Exceptions that are not web errors with a response, such as IO errors or a
				// missing address, leave ResponseCode null.
				ResponseCode = ((e as WebException)?.Response as HttpWebResponse)?.StatusCode.ToString("D");
				return false;
			}
		}
	}
	public class ViewOutboundFiles : FileExchangeClient, IViewOutboundFiles
	{
		/// <summary>
		/// Starts empty, so GetFileCount is 0 before any list. A failed request leaves the previous
		/// list in place, because the array is only replaced after DownloadString returns.
		/// </summary>
		private String[] _Files = { };
		public String MailerID { get; set; }
		public Boolean GetOnlyNewFiles { get; set; }
		public String GetFilesResponseCode => ResponseCode;
		public String GetFilesRawResponse { get; set; }
		public Int32 GetFileCount => _Files.Length;
		public Boolean RequestFileList()
		{
			return Send((client, address) =>
			{
				client.QueryString = new ViewOutboundFiles_Request { environment = MailerID, notDownloaded = GetOnlyNewFiles }.BuildValueCollection();
				GetFilesRawResponse = client.DownloadString(address + "files");
				// Splitting on both CR and LF with empty entries removed handles "\n" and "\r\n"
				// line ends: "a.txt\r\nb.txt\r\n" gives two entries.
				_Files = GetFilesRawResponse.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			});
		}
		/// <summary>
		/// The index must be in 0 to GetFileCount - 1. This call is outside Send, so a bad index
		/// throws to the caller.
		/// </summary>
		public String GetFile(Int32 index) => _Files[index];
	}
	public class DownloadOutboundFile : FileExchangeClient, IDownloadOutboundFile
	{
		public String FileID { get; set; }
		public String DestinationFolder { get; set; }
		public String DestinationFilename { get; set; }
		public Boolean OverwriteExistingFile { get; set; }
		public Boolean CreateMissingPath { get; set; }
		public String RawRequest { get; set; }
		public String RawResponse { get; set; }
		public String DownloadResponseCode => ResponseCode;
		public Double DownloadFileSize { get; set; }
		public Boolean DownloadFile()
		{
			return Send((client, address) =>
			{
				String path = Path.Combine(DestinationFolder, DestinationFilename);
				// Both local checks run before any request, so an existing file or a missing
				// folder fails without network traffic.
				if (File.Exists(path) && !OverwriteExistingFile)
					throw new IOException(path + " exists");
				if (!Directory.Exists(DestinationFolder) && !CreateMissingPath)
					throw new DirectoryNotFoundException(DestinationFolder + " is missing");
				RawRequest = address + "files/" + FileID;
				Byte[] data = client.DownloadData(RawRequest);
				RawResponse = client.ResponseHeaders.ToString();
				// The folder is created only after the download succeeds; when the folder already
				// exists this does nothing.
				Directory.CreateDirectory(DestinationFolder);
				File.WriteAllBytes(path, data);
				DownloadFileSize = data.Length;
			});
		}
	}
	public class UploadManifests : FileExchangeClient, IUploadManifests
	{
		public String LocalFilename { get; set; }
		public String RemoteFilename { get; set; }
		public String UploadResponseCode => ResponseCode;
		public String UploadID { get; set; }
		public String UploadCreatedTime { get; set; }
		public String UploadSentTime { get; set; }
		public Boolean UploadFile()
		{
			return Send((client, address) =>
			{
				UploadSentTime = DateTime.Now.ToString("o");
				String[] lines = client.Encoding.GetString(client.UploadData(address + "manifests?filename=" + Uri.EscapeDataString(RemoteFilename), File.ReadAllBytes(LocalFilename))).Split('\n');
				UploadID = lines[0].Trim();
				UploadCreatedTime = lines[1].Trim();
			});
		}
	}
}

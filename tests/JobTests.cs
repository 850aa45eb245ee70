/*
 * Integration tests that start the stub server on a fixed local port. The server serves a fresh
 * temp directory that is also the working directory, so uploads, downloads and the list all touch
 * the same files. The static constructor runs once before the tests, and the server's record of
 * downloaded files is shared by all of them.
 */
using System;
using System.IO;
using Xunit;
namespace ZalbeRen
{
	public class JobTests
	{
		static JobTests()
		{
			Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
			File.WriteAllText("a.txt", "abc");
			File.WriteAllText("b.txt", "b");
			StubServer.Start("http://127.0.0.1:8766/", ".");
			// Only the non-test variable is set, so clients here must keep IsTest false.
			Environment.SetEnvironmentVariable("PRILALIO_URL", "http://127.0.0.1:8766/");
		}
		private static DownloadOutboundFile Download(String id, String folder) => new DownloadOutboundFile { FileID = id, DestinationFolder = folder, DestinationFilename = id };
		[Fact]
		public void Upload()
		{
			UploadManifests upload = new UploadManifests { LocalFilename = "a.txt", RemoteFilename = "m.txt" };
			Assert.True(upload.UploadFile());
			Assert.Equal("abc", File.ReadAllText("m.txt"));
			Assert.NotEmpty(upload.UploadID);
		}
		[Fact]
		public void List()
		{
			ViewOutboundFiles list = new ViewOutboundFiles();
			Assert.True(list.RequestFileList());
			// The list is sorted by name. m.txt from Upload sorts after b.txt, and new/a.txt sits
			// in a subfolder the stub does not list, so the first two entries stay the same in any
			// test order.
			Assert.Equal("a.txt b.txt", list.GetFile(0) + " " + list.GetFile(1));
		}
		[Fact]
		public void DownloadThenListNewFiles()
		{
			DownloadOutboundFile download = Download("a.txt", "new");
			download.CreateMissingPath = true;
			Assert.True(download.DownloadFile());
			Assert.Equal("abc", File.ReadAllText("new/a.txt"));
			Assert.Equal(3, download.DownloadFileSize);
			ViewOutboundFiles list = new ViewOutboundFiles { GetOnlyNewFiles = true };
			list.RequestFileList();
			Assert.DoesNotContain("a.txt", list.GetFilesRawResponse);
		}
		[Fact]
		public void DownloadFailures()
		{
			DownloadOutboundFile unknown = Download("none", ".");
			// The three cases fail in turn because a.txt exists with overwrite off, because folder
			// "no" is missing with CreateMissingPath off, and because the server has no "none".
			// The || stops at the first true.
			Assert.False(Download("a.txt", ".").DownloadFile() || Download("a.txt", "no").DownloadFile() || unknown.DownloadFile());
			// Only the server-side failure yields a code; the two local failures leave it null.
			Assert.Equal("404", unknown.DownloadResponseCode);
			Assert.NotEmpty(unknown.Error);
		}
	}
}

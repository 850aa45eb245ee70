using System;
using System.Runtime.InteropServices;
namespace ZalbeRen
{
	// ============== RequestOutboundFiles (Get list of waiting files) Interface ================== //
	[Guid("E3A2715A-79EB-463C-8CD6-866808D096EF")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IViewOutboundFiles // Get list of waiting files
	{
		/// <summary>
		/// Member order fixes the dual interface's vtable layout, and COM clients bind by this
		/// Guid, so reordering or inserting members breaks compiled callers; add new members at the
		/// end only.
		/// </summary>
		String Username { get; set; }
		// Mailer Password/Authentication Token change periodically on schedule
		String Password { get; set; }
		// Mailer ID for targeted environment
		String MailerID { get; set; }
		// False = Use Production Endpoints
		// True = Use Test Endpoints
		Boolean IsTest { get; set; }
		// False = Return all FileIDs on server
		// True = Only return FileIDs that haven't been downloaded
		Boolean GetOnlyNewFiles { get; set; }
        /// <summary>
        /// Read-only results, filled in by RequestFileList.
        /// </summary>
        String Error { get; }
        String GetFilesResponseCode { get; }
        String GetFilesRawResponse { get;  }
        /// <summary>
        /// Number of entries GetFile can be asked for after RequestFileList.
        /// </summary>
        Int32 GetFileCount { get; }
		// Call this first - it performs the request
		Boolean RequestFileList();
        // Get File ID using index
        String GetFile(Int32 index);
	}
	// ============== DownloadFile Interface ================== //
	[Guid("D192026E-9627-46E4-87B9-AE29B7F390D4")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDownloadOutboundFile
	{
		/// <summary>
		/// Same rule as IViewOutboundFiles: the Guid and member order form the COM contract.
		/// </summary>
		String Username { get; set; }
		// Mailer Password/Authentication Token change periodically on schedule
		String Password { get; set; }
		String FileID { get; set; }
		Boolean IsTest { get; set; }
		String DestinationFolder { get; set; }
		String DestinationFilename { get; set; }
		Boolean OverwriteExistingFile { get; set; }
		Boolean CreateMissingPath { get; set; }
        /// <summary>
        /// Read-only outcome of DownloadFile.
        /// </summary>
        String Error { get; }
        String RawRequest { get; }
        String RawResponse { get; }
        String DownloadResponseCode { get; }
        Double DownloadFileSize { get; }
		Boolean DownloadFile();
	}
	// ============== UploadDestinationManifest Interface ================== //
	[Guid("2FD0B313-40B3-4111-A07F-8CF7D2D75E7A")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IUploadManifests
	{
		String Username { get; set; }
		// Mailer Password/Authentication Token change periodically on schedule
		String Password { get; set; }
		// Fully qualified local path and Filename of the file to Upload
		String LocalFilename { get; set; }
		// Remote file name
		String RemoteFilename { get; set; }
		// False = Use Production Endpoints
		// True = Use Test Endpoints
		Boolean IsTest { get; set; }
        /// <summary>
        /// Read-only results of the last UploadFile call.
        /// </summary>
        String Error { get; }
        String UploadResponseCode { get; }
        String UploadID { get; }
		// Time the UploadFile File was recived on the server
        String UploadCreatedTime { get; }
		// Time the user uploaded the file to the server
        String UploadSentTime { get; }
		// Call this to process the upload
		Boolean UploadFile();
	}
}

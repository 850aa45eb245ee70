/*
 * Holds an environment name, page number, page size and not-downloaded flag, and turns them into
 * string name/value pairs through BuildValueCollection.
 */
using System;
using System.Web;
using System.Collections.Specialized;
namespace ZalbeRen
{
	class ViewOutboundFiles_Request
	{
		private String _Environment;
		private Boolean _NotDownloaded;
		private Int32 _PageNumber;
		private Int32 _PageSize;
		/// <summary>
		/// Defaults are page 0, page size 100, an empty environment and the not-downloaded flag
		/// set.
		/// </summary>
		public ViewOutboundFiles_Request()
		{
			_Environment = String.Empty;
			_NotDownloaded = true;
			_PageNumber = 0;
			_PageSize = 100;
		}
		public String environment
		{
			get
			{
				return _Environment;
			}
			set
			{
				_Environment = value;
			}
		}
		public Int32 pageNumber
		{
			get
			{
				return _PageNumber;
			}
			set
			{
				_PageNumber = value;
			}
		}
		public Int32 pageSize
		{
			get
			{
				return _PageSize;
			}
			set
			{
				_PageSize = value;
			}
		}
		public Boolean notDownloaded
		{
			get
			{
				return _NotDownloaded;
			}
			set
			{
				_NotDownloaded = value;
			}
		}
		public NameValueCollection BuildValueCollection()
		{
			NameValueCollection v = new NameValueCollection();
			// Only the environment is URL-encoded, since the numbers need no encoding.
			v.Add("environment", HttpUtility.UrlEncode(_Environment));
			v.Add("pageNumber", _PageNumber.ToString());
			v.Add("pageSize", _PageSize.ToString());
			// Writes lowercase "true" or "false"; Boolean.ToString would give "True" or "False".
			if (_NotDownloaded)
				v.Add("notDownloaded", "true");
			else
				v.Add("notDownloaded", "false");
			return v;
		}
	}
}

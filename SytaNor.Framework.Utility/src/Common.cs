/*
 * Declares the argument types raised with file open, play, pause, stop, close and error events,
 * plus one static text test. Only the open and error arguments carry data: the file name or the
 * error number, each fixed when the object is built.
 */
using System;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Imaging;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Timestamp;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Security.Tokens;
using Microsoft.Web.Services2.Messaging;
using Microsoft.Web.Services2.Security.X509;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.IO;


using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.Utility
{
	#region Event arguments


	/// <summary>
	/// FileName is readonly, so a handler sees exactly the name passed to the constructor and
	/// cannot replace it.
	/// </summary>
	public class OpenFileEventArgs : System.EventArgs
	{
		public readonly string FileName;

		public OpenFileEventArgs(string filename)
		{
			FileName = filename;
		}
	}

	public class PlayFileEventArgs : System.EventArgs
	{
		public PlayFileEventArgs()
		{
		}
	}
	public class PauseFileEventArgs : System.EventArgs
	{
		public PauseFileEventArgs()
		{
		}
	}
	public class StopFileEventArgs : System.EventArgs
	{
		public StopFileEventArgs()
		{
		}
	}
	public class CloseFileEventArgs : System.EventArgs
	{
		public CloseFileEventArgs()
		{
		}
	}
	/// <summary>
	/// The error number is a long, set once by the constructor and never changed afterwards.
	/// </summary>
	public class ErrorEventArgs : System.EventArgs
	{
		public readonly long ErrNum;

		public ErrorEventArgs(long Err)
		{
			ErrNum = Err;
		}
	}

	#endregion

	public static class Common
	{
		/// <summary>
		/// True when the text reads as a number in the current culture, sign included
		/// (e.g. "+393331234567"); false for null, empty or any other text.
		/// </summary>
		public static bool IsNumeric(string Value)
		{
			double number;
			// The parse uses double's default number styles and the current culture, so " 12 ",
			// "1e3" and "1,000" in an English culture also count as numeric; the parsed value is
			// thrown away.
			return double.TryParse(Value, out number);
		}
	}
}

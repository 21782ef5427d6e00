using System.Net;
using System.IO;
using System.Runtime.CompilerServices;
namespace Common
{
	public static class FtpHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UploadFile(string url, string user, string password, byte[] data)
		{
			// Sends the whole buffer in one request; data must not be null because its length is
			// read first.
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
			request.Method = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3376);
			request.Credentials = new NetworkCredential(user, password);
			// ContentLength has to be set before GetRequestStream opens the upload.
			request.ContentLength = data.Length;
			Stream requestStream = request.GetRequestStream();
			requestStream.Write(data, 0, data.Length);
			requestStream.Close();
			// Getting the response completes the transfer, and server errors surface here as
			// WebException.
			FtpWebResponse response = (FtpWebResponse)request.GetResponse();
			response.Close();
		}
	}
}

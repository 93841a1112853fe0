/*
 * Uploads a local file to a URL with an HTTP PUT under the caller's default credentials, exposed
 * to COM. HTTPUpload buffers the whole file and sends it as the request body. It then stores the
 * server's status in ErrorCode and ErrorMessage, which keep the outcome of the last call for the
 * caller to read.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
namespace MelvoRix
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WebTool
    {
        private string errormessage;
        private int errorcode;
		public WebTool()
		{
			errormessage = "";
		}
		
        public string ErrorMessage
        {
            get { return errormessage; }
            set
            {
                errormessage = value;
            }
        }
        public int ErrorCode
        {
            get { return errorcode; }
            set
            {
                errorcode = value;
            }
        }
		
		[ComVisible(true)]
		public bool HTTPUpload(string sourcePath, string destinationURL)
		{
			try
			{
				FileStream stream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
				// The buffer is sized to the file length, so the whole file is held in memory.
				byte[] array = new byte[stream.Length];
				stream.Read (array, 0, System.Convert.ToInt32(stream.Length));
				stream.Close();

				// create request
				WebRequest myWebRequest = WebRequest.Create(destinationURL);
				myWebRequest.Credentials = CredentialCache.DefaultCredentials;
				myWebRequest.Method="PUT";
			
				// This must be set before GetRequestStream and match the bytes written.
				myWebRequest.ContentLength = array.Length;
				System.IO.BinaryWriter writer = new System.IO.BinaryWriter(myWebRequest.GetRequestStream());
				try
				{
					writer.Write(array, 0, array.Length);
				}
				finally
				{
					// Closing the writer ends the request body, which must happen before
					// GetResponse.
					writer.Close();
				}

				// get response
				HttpWebResponse myHttpWebResponse = (HttpWebResponse)myWebRequest.GetResponse();
				ErrorMessage = myHttpWebResponse.StatusDescription;
				// The numeric status is stored, e.g. OK becomes 200.
				ErrorCode = System.Convert.ToInt32(myHttpWebResponse.StatusCode);
        		myHttpWebResponse.Close();
			}
			catch(WebException e)
			{
               	HttpWebResponse errorResponse = e.Response as HttpWebResponse;
				// There is no HTTP response when the server could not be reached.
				if (errorResponse == null)
				{
					ErrorCode = -1;
					ErrorMessage = e.Message;
					return false;
				}
				// HTTP error statuses land here and still reach return true.
				ErrorMessage = errorResponse.StatusDescription;
				ErrorCode = System.Convert.ToInt32(errorResponse.StatusCode);
				errorResponse.Close();
			}
			catch(Exception e)
			{
				// -1 marks failures with no HTTP status, such as a missing source file.
				ErrorCode = -1;
				ErrorMessage = e.Message;
				return false;
			}
			return true;
		}
    }
}

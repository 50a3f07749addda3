/*
 * Static helpers with no shared state: write a line to a file with retries, convert text to the
 * current culture's OEM code page, and parse loosely written boolean settings.
 */
using System;
using System.Text;
using System.Threading;

namespace CommonFunctions
{
	class Common
	{
		/* Common functions to use in multiple classes */
		public static bool WriteToFile(string FileName, string msg, System.Text.Encoding encoding, System.IO.FileMode fileMode = System.IO.FileMode.Append, System.IO.FileAccess fileAccess = System.IO.FileAccess.Write, int retries = 3)
		{
			int cont_retries = 0;
			bool success = false;
			while (true)
			{
				try
				{
					success = false;
					using (System.IO.FileStream file = new System.IO.FileStream(FileName, fileMode, fileAccess))
					using (System.IO.StreamWriter writer = new System.IO.StreamWriter(file, encoding))
					{
						writer.WriteLine(msg);
						writer.Flush();
						// flush - The changes made in the output stream of the file writer object are getting written to the FileWriter.
					}
					success = true;
				}
				catch(Exception ex)
				{
					success = false;
					cont_retries++;
					// With the default of 3, a failing write is tried three times, 400 ms apart,
					// before false is returned.
					if(cont_retries < retries )
					{
						Thread.Sleep(400);
						continue;
					}
				}
				break;
			} // while(true)
			return success;
		}
		public static int CharToOEMIntValue(char c)
		{
			// Only the first encoded byte is returned, as 0 to 255, so characters that need
			// several bytes lose the rest.
			return System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage).GetBytes(c.ToString())[0];
		}
		public static string ConvAnsiToOem(string source)
		{
			string result = "";
			// Convert ansi string to OEM
			try
			{
				// The OEM bytes are read back with the default encoding; if either step throws,
				// the source is returned unchanged.
				byte[] temp = System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage).GetBytes(source);
				result = System.Text.Encoding.Default.GetString(temp);
			}
			catch (Exception ex)
			{
				result = source;
			}
			return result;
		}
		public static bool StringToBool(string strBool, bool defVal)
		{
			bool result = defVal;
			// Matching ignores case; empty text keeps defVal, and any other unlisted text, such as
			// "no" or "2", gives false.
			if (strBool.Length <= 0)
			{
				result = defVal;
			}
			else if (strBool.ToUpper().Equals("TRUE") ||
					 strBool.ToUpper().Equals("YES") ||
					 strBool.ToUpper().Equals("ON") ||
					 strBool.ToUpper().Equals("1") ||
					 strBool.ToUpper().Equals("-1"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}

using System;

namespace SOLVEREN
{
	/// <summary>
	/// A file path as the callers build it (Windows form, backslashes).
	/// </summary>
	public class FilePath
	{
		private String path;

		public FilePath(String path)
		{
			this.path = path;
		}

		/// <summary>
		/// The same path with this system's separator.
		/// </summary>
		public FilePath MakeOSPath()
		{
			return new FilePath(path?.Replace('\\', System.IO.Path.DirectorySeparatorChar));
		}

		public static implicit operator String(FilePath fp)
		{
			return fp?.path;
		}

		public override String ToString()
		{
			return path;
		}
	}
}

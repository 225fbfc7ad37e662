namespace StripPhoric
{
	/// <summary>
	/// Counts the files that stripping made smaller and the bytes it saved, for the summary of a batch.
	/// </summary>
	public static class Metrics
	{
		private static int files;
		private static long bytesSaved;

		public static int Files
		{
			get { return files; }
		}

		public static long BytesSaved
		{
			get { return bytesSaved; }
		}

		public static void Reset()
		{
			files = 0;
			bytesSaved = 0;
		}

		public static void AddResult(long saved)
		{
			files++;
			bytesSaved += saved;
		}
	}
}

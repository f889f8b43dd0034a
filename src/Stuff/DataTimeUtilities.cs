using System;

namespace Stuff
{
	public static class DataTimeUtilities
	{
		/// <summary>
		/// Time left until the given moment; negative once it has passed.
		/// </summary>
		public static TimeSpan TimeSpanTo(DateTime time)
		{
			return time - DateTime.Now;
		}
	}
}

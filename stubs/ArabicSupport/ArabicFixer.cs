// Stand-in for ArabicSupport (the Arabic text reshaper package, not available here).
using System;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str) { throw new NotImplementedException(); }
	}
}

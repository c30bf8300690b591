// Stand-in for ArabicSupport (the Arabic text reshaper package, not available here): Arabic letters
// take their joined presentation forms and Arabic runs are reversed for a left-to-right renderer.
using System;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		/// <summary>
		/// Forms each letter U+0621..U+064A has in Presentation Forms-B (in letter order from U+FE80:
		/// isolated, final, initial, medial); 2 = joins only the letter before, 0 = none.
		/// </summary>
		const string Forms = "122224242444442222444444440000004444444224";
		const string Alefs = "\u0622\u0623\u0625\u0627";

		static int FormCount(char c) { return c >= '\u0621' && c <= '\u064A' ? Forms[c - '\u0621'] - '0' : -1; }

		static bool IsArabic(char c) { return FormCount(c) >= 0 || c >= '\uFE70' && c <= '\uFEFF'; }

		public static string Fix(string str)
		{
			if (string.IsNullOrEmpty(str)) return str;
			StringBuilder shaped = new StringBuilder();
			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				int count = FormCount(c);
				if (count <= 0)
				{
					shaped.Append(c);
					continue;
				}
				bool before = count > 1 && i > 0 && FormCount(str[i - 1]) == 4;
				int alef = c == '\u0644' && i + 1 < str.Length ? Alefs.IndexOf(str[i + 1]) : -1;
				if (alef >= 0)
				{
					shaped.Append((char)(0xFEF5 + 2 * alef + (before ? 1 : 0)));
					i++;
					continue;
				}
				bool after = count == 4 && i + 1 < str.Length && FormCount(str[i + 1]) > 1;
				int isolated = 0xFE80;
				for (int k = 0; k < c - '\u0621'; k++) isolated += Forms[k] - '0';
				shaped.Append((char)(isolated + (before ? (after ? 3 : 1) : (after ? 2 : 0))));
			}
			char[] text = shaped.ToString().ToCharArray();
			for (int start = 0; start < text.Length; start++)
			{
				if (!IsArabic(text[start])) continue;
				int end = start;
				for (int j = start; j < text.Length && (IsArabic(text[j]) || text[j] == ' '); j++)
					if (IsArabic(text[j])) end = j;
				Array.Reverse(text, start, end - start + 1);
				start = end;
			}
			return new string(text);
		}
	}
}

using System.Runtime.CompilerServices;
using System;
namespace Common
{
	public static class Levenshtein
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static unsafe int UnsafeVectorLevenshtein(string s, string t)
		{
			fixed (char* s_wrk = s)
			{
				fixed (char* t_wrk = t)
				{
					int len_s = s.Length;
					int len_t = t.Length;
					if (len_s == 0) return len_t == 0 ? 0 : 100;
					if (len_t == 0) return 100;

					int cost;

					// Only two rows, each the length of s plus one, are kept on the stack, so
					// stack use grows with the length of s.
					int* prev_offset = stackalloc int[len_s + 1];
					int* curr_offset = stackalloc int[len_s + 1];

					for (int j = 1; j <= len_s; ++j)
						prev_offset[j] = j;

					for (int i = 1; i <= len_t; i++)
					{
						curr_offset[0] = i;

						for (int j = 1; j <= len_s; j++)
						{
							cost = (s_wrk[j - 1] == t_wrk[i - 1] ? 0 : 1);

							int minimum = prev_offset[j] + 1;
							int nval = curr_offset[j - 1] + 1;
							if (nval < minimum) minimum = nval;
							int cval = prev_offset[j - 1] + cost;
							if (cval < minimum) minimum = cval;

							curr_offset[j] = minimum;
						}

						// After the swap, the row just computed is prev_offset. That is why the
						// result is read from prev_offset.
						int* swap = prev_offset;
						prev_offset = curr_offset;
						curr_offset = swap;
					}
					int maxLen;
					maxLen = Math.Max(s.Length, t.Length);
					//same as below
					return 100 * prev_offset[len_s] / (maxLen);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ComputeOld(string sRow, string sCol)
		{
			int iRows;
			int iCols;

			iRows = sRow.Length;
			iCols = sCol.Length;

			if (Math.Max(sRow.Length, sCol.Length) > Math.Pow(2, 31))
			{
				throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3568) + Math.Pow(2, 31)
					+ MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3662) + Math.Max(sRow.Length, sCol.Length) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2902));
			}

			if (iRows == 0)
				return iCols == 0 ? 0 : 100;

			if (iCols == 0)
				return 100;

			int nRowIter, nColIter;
			char sCurrCol;
			int nCost;
			// Rows are sized by sRow, and the outer loop walks sCol. Swapping the arrays keeps
			// memory at two rows.
			int[] prevRow = new int[iRows + 1], currRow = new int[iRows + 1], swap;		// stores part of the matrix
			nRowIter = 1;
			while (nRowIter <= iRows)
			{
				prevRow[nRowIter] = nRowIter;
				nRowIter++;
			}
			var nValue = 0;			// stores next value to populate
			nColIter = 1;
			while (nColIter <= iCols)
			{
				currRow[0] = nColIter;
				sCurrCol = sCol[nColIter - 1];
				nRowIter = 1;
				while (nRowIter <= iRows)
				{
					if (sRow[nRowIter - 1] == sCurrCol) nCost = 0;
					else nCost = 1;

					var nDeletion = prevRow[nRowIter] + 1;
					var nInsertion = currRow[nRowIter - 1] + 1;
					var nSubstitution = prevRow[nRowIter - 1] + nCost;

					if (nInsertion < nDeletion) nValue = nInsertion;
					else nValue = nDeletion;
					if (nSubstitution < nValue) nValue = nSubstitution;
					currRow[nRowIter] = nValue;
					nRowIter++;
				}
				swap = prevRow;
				prevRow = currRow;
				currRow = swap;
				nColIter++;
			}
			var maxLen = Math.Max(iRows, iCols);
			// The same scaling as UnsafeVectorLevenshtein. Equal strings give 0.
			return 100 * prevRow[iRows] / (maxLen);
		}
	}
}

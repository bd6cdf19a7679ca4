/*
 * Checks identity numbers and names one rule at a time, returning false at the first rule that
 * fails. IsValidIdNumber accepts 15 or 18 characters, checks the digits, the region prefix and the
 * birth-date fields, and for 18 characters also a weighted check character. It reads three lookup
 * tables held by the shared instance. IsValidChineseName allows only CJK ideographs plus one
 * optional dot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Identity
{
    internal class IdentityValidator : SingletonTemplate<IdentityValidator>
    {
        Dictionary<int, string> regionCodes;
        int[] checkCodes;
        int[] digitWeights;

        public bool IsValidIdNumber(string idNumber)
        {
            if (idNumber == null)
            {
                return false;
            }
            if (idNumber.Length != 15 && idNumber.Length != 18)
            {
                return false;
            }

            char[] chars = idNumber.ToUpper().ToCharArray();
            int sum = 0;
            // Every character must be a digit except a final 'X'. Each character before the last
            // adds its digit times digitWeights[i], so an 18-character number needs 17 weights; a
            // leading 4 with weight 7 adds 28.
            for (int i = 0; i < chars.Length; i++)
            {
                if (i == chars.Length - 1 && chars[i] == 'X')
                {
                    break;
                }
                if (chars[i] < '0' || chars[i] > '9')
                {
                    return false;
                }
                if (i < chars.Length - 1)
                {
                    sum += (chars[i] - '0') * digitWeights[i];
                }
            }

            if (!regionCodes.ContainsKey(int.Parse(idNumber.Substring(0, 2))))
            {
                return false;
            }

            // A 15-character number keeps a two-digit year at index 6, completed with a looked-up
            // prefix, while 18 characters keep four digits there, moving month and day two places
            // right.
            string yearText = idNumber.Length == 15
                ? VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(107002) + idNumber.Substring(6, 2)
                : idNumber.Substring(6, 4);
            int year = int.Parse(yearText);
            if (year < 1900 || year > DateTime.Now.Year)
            {
                return false;
            }

            string monthText = idNumber.Length == 15 ? idNumber.Substring(8, 2) : idNumber.Substring(10, 2);
            int month = int.Parse(monthText);
            if (month < 1 || month > 12)
            {
                return false;
            }

            string dayText = idNumber.Length == 15 ? idNumber.Substring(10, 2) : idNumber.Substring(12, 2);
            int day = int.Parse(dayText);
            if (day < 1 || day > 31)
            {
                return false;
            }

            if (idNumber.Length == 15)
            {
                return true;
            }

            // sum % 11 selects one of 11 check codes, compared against the final char by its
            // numeric code.
            return chars[chars.Length - 1] == checkCodes[sum % 11];
        }

        public bool IsValidChineseName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            char[] chars = name.ToArray<char>();
            int dotCount = 0;
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                // Only the first U+00B7 middle dot is skipped; a second one fails the ideograph
                // range test below.
                if (c == 0xB7 && dotCount == 0)
                {
                    dotCount++;
                    continue;
                }
                if (c < 0x4E00 || c > 0x9FA5)
                {
                    return false;
                }
            }
            return true;
        }
    }
}

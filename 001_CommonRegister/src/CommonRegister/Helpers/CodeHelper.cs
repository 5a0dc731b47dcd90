/*
 * Validates registration codes by shape and checksum, each static method working alone with no
 * shared state. Two hyphen-separated layouts are recognised: four six-character groups plus an
 * eight-character group, or five five-character groups. QuickCheckSN requires a 29-character code
 * whose last character is a letter derived from the sum of the others.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CommonRegister.Helpers
{
    internal class CodeHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsOldVertifyCode(string code)
        {
            // Exactly five parts are required, for example AAAAAA-BBBBBB-CCCCCC-DDDDDD-EEEEEEEE,
            // with lengths 6, 6, 6, 6 and 8.
            string[] array = code.Split(new char[] { '-' });
            if (array.Count() != 5)
            {
                return false;
            }
            if (array[0].Length != 6)
            {
                return false;
            }
            if (array[1].Length != 6)
            {
                return false;
            }
            if (array[2].Length != 6)
            {
                return false;
            }
            if (array[3].Length != 6)
            {
                return false;
            }
            if (array[4].Length != 8)
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNewVertifyCode(string code)
        {
            string[] listcode = code.Split(new char[] { '-' });
            if (listcode.Count() != 5)
            {
                return false;
            }
            // Five groups of five plus four hyphens make 29 characters, the length QuickCheckSN
            // expects.
            foreach (var item in listcode)
            {
                if (item.Length != 5)
                {
                    return false;
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QuickCheckSN(string code)
        {
            if (String.IsNullOrWhiteSpace(code))
            {
                return false;
            }
            if (code.Length != 29)
            {
                return false;
            }

            try
            {
                // Uppercasing first makes lowercase input give the same sum and match the check
                // letter.
                code = code.ToUpper();
                byte sum = 0;
                for (int i = 0; i < 28; i++)
                {
                    if (code[i] == '-')
                    {
                        continue;
                    }
                    sum += (byte)code[i];
                }
                // Hyphens are skipped and the byte sum wraps at 256; a sum of 100 gives 100 % 26 =
                // 22, so the last character must be 'W'.
                char c = (char)('A' + sum % 26);

                return code[28] == c;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

// Stand-in for the ArabicSupport library's ArabicFixer: a plain one. It only puts Arabic text in
// right-to-left display order (the characters reversed); letter shaping (joined letter forms),
// tashkeel and Hindu digits are not done.
using System.Linq;

namespace ArabicSupport
{
    /// <summary>
    /// Turns stored Arabic text into the order a left-to-right Text component shows correctly.
    /// Text without Arabic letters comes back unchanged.
    /// </summary>
    public class ArabicFixer
    {
        public static string Fix(string str)
        {
            return Fix(str, false, true);
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (!str.Any(IsArabic))
            {
                return str;
            }
            char[] chars = str.ToCharArray();
            System.Array.Reverse(chars);
            return new string(chars);
        }

        static bool IsArabic(char c)
        {
            return (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFEFF');
        }
    }
}

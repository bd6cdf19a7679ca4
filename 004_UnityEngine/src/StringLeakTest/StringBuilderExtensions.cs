using System.Text;

namespace StringLeakTest
{
    public static class StringBuilderExtensions
    {
        /// <summary>Appends the formatted text to the builder and returns the builder.</summary>
        public static StringBuilder ConcatFormat(this StringBuilder builder, string format, params object[] args)
        {
            return builder.AppendFormat(format, args);
        }
    }
}

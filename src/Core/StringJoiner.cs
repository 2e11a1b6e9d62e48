using System.Text;

namespace ZendeRia.Tools.Translate.Core
{
    public class StringJoiner
    {
        private readonly StringBuilder builder = new StringBuilder();

        public static implicit operator StringJoiner(string text)
        {
            var joiner = new StringJoiner();
            joiner.builder.Append(text);
            return joiner;
        }

        public static StringJoiner operator +(StringJoiner joiner, string text)
        {
            joiner.builder.Append(text);
            return joiner;
        }

        public override string ToString()
        {
            return builder.ToString();
        }
    }
}

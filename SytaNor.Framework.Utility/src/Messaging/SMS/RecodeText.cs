using System.Text;

namespace SytaNor.Framework.Utility.Messaging.SMS
{
    /// <summary>
    /// Prepares a message text for sending: the typographic characters that editors put in (curly
    /// quotes, long dashes, ellipsis, non-breaking space, tab) become their plain forms, which the
    /// GSM 7-bit alphabet of SMS holds.
    /// </summary>
    public class RecodeText
    {
        // GSM 03.38: the default alphabet, then the extension table.
        private const string Gsm7 = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?"
            + "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà" + "\f^{}\\[~]|€";

        private static readonly string[,] Plain = {
            { "\u2018", "'" }, { "\u2019", "'" }, { "\u201A", "'" }, { "\u00B4", "'" }, { "`", "'" },
            { "\u201C", "\"" }, { "\u201D", "\"" }, { "\u201E", "\"" }, { "\u00AB", "\"" }, { "\u00BB", "\"" },
            { "\u2013", "-" }, { "\u2014", "-" }, { "\u2026", "..." }, { "\u00A0", " " }, { "\t", " " } };

        /// <summary>
        /// [0] the recoded text; [1] the characters of [0] that the GSM 7-bit alphabet lacks, each
        /// once (empty when the text fits in it).
        /// </summary>
        public string[] Recode(string Text)
        {
            StringBuilder text = new StringBuilder(Text ?? string.Empty);
            for (int i = 0; i < Plain.GetLength(0); i++)
                text.Replace(Plain[i, 0], Plain[i, 1]);

            string recoded = text.ToString();
            StringBuilder missing = new StringBuilder();
            foreach (char c in recoded)
            {
                if (Gsm7.IndexOf(c) < 0 && missing.ToString().IndexOf(c) < 0)
                    missing.Append(c);
            }

            return new string[] { recoded, missing.ToString() };
        }
    }
}

namespace Forms.Module.Common.Localized
{
    /// <summary>
    /// A label in the user's language. It is handed on wherever a plain string is expected, such
    /// as the label of a nomenclature item written by Convention; a null text gives a null string.
    /// </summary>
    public sealed class LocalizedText
    {
        private readonly string m_text;

        public LocalizedText(string text)
        {
            m_text = text;
        }

        public static implicit operator string(LocalizedText text)
        {
            return text == null ? null : text.m_text;
        }
    }
}

/*
 * Small string helpers: a trim that turns null or empty input into an empty string, and escaping
 * of ampersands, apostrophes and double quotes into XML entity form.
 */
namespace DarkTonic.MasterAudio {
    public static class UtilStrings
    {
        public static string TrimSpace(string untrimmed) {
            if (string.IsNullOrEmpty(untrimmed)) {
                return string.Empty;
            }

            return untrimmed.Trim();
        }
        
        public static string ReplaceUnsafeChars(string source) {
            // Ampersands are replaced first so that the "&" in the entities added on the next
            // lines is not escaped a second time.
            source = source.Replace("&", "&amp;");
            source = source.Replace("'", "&apos;");
            source = source.Replace("\"", "&quot;");
            return source;
        }
    }
}

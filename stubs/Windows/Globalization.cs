// Stand-in for the Windows API (Windows.Globalization), which these machines lack; OCR is handed to tesseract.
namespace Windows.Globalization
{
    public class Language
    {
        public Language(string languageTag)
        {
            LanguageTag = languageTag;
        }

        public string LanguageTag { get; }
    }
}

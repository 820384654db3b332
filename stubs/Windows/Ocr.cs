// Stand-in for the Windows API (Windows.Media.Ocr, Windows.Foundation), which these machines lack; recognition is
// handed to tesseract (Debian's tesseract-ocr and tesseract-ocr-rus).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Graphics.Imaging;

namespace Windows.Foundation
{
    public struct Rect
    {
        public Rect(double x, double y, double width, double height)
        {
            Left = x;
            Top = y;
            Right = x + width;
            Bottom = y + height;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }
}

namespace Windows.Media.Ocr
{
    public class OcrWord
    {
        public string Text { get; internal set; }
        public Rect BoundingRect { get; internal set; }
    }

    public class OcrLine
    {
        internal OcrLine(IReadOnlyList<OcrWord> words)
        {
            Words = words;
        }

        public IReadOnlyList<OcrWord> Words { get; }
    }

    public class OcrResult
    {
        internal OcrResult(IReadOnlyList<OcrLine> lines)
        {
            Lines = lines;
        }

        /// <summary>Tesseract reports no skew angle, so this stays null.</summary>
        public double? TextAngle { get; }
        public IReadOnlyList<OcrLine> Lines { get; }
    }

    public class OcrEngine
    {
        private readonly string tesseractLanguage;

        private OcrEngine(string tesseractLanguage)
        {
            this.tesseractLanguage = tesseractLanguage;
        }

        /// <summary>The tesseract code is the tag's three-letter ISO name: ru-RU gives rus, en-US gives eng.</summary>
        public static OcrEngine TryCreateFromLanguage(Globalization.Language language)
        {
            return new OcrEngine(new CultureInfo(language.LanguageTag).ThreeLetterISOLanguageName);
        }

        /// <summary>
        /// Runs tesseract on the bitmap and keeps its level-5 (word) rows with text, one line for each
        /// (block_num, par_num, line_num) in tesseract's order. A non-zero exit (not an image, a language that is
        /// not installed) throws.
        /// </summary>
        public async Task<OcrResult> RecognizeAsync(SoftwareBitmap bitmap)
        {
            var start = new ProcessStartInfo("tesseract")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            foreach (var argument in new[] { "stdin", "stdout", "-l", tesseractLanguage, "tsv" })
            {
                start.ArgumentList.Add(argument);
            }
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            await process.StandardInput.BaseStream.WriteAsync(bitmap.Bytes);
            process.StandardInput.Close();
            await process.WaitForExitAsync();
            if (process.ExitCode != 0)
            {
                throw new InvalidOperationException($"tesseract exited with {process.ExitCode}: {await error}");
            }

            var lines = new List<OcrLine>();
            List<OcrWord> words = null;
            string lineKey = null;
            foreach (var row in (await output).Split('\n'))
            {
                // level page_num block_num par_num line_num word_num left top width height conf text
                var cells = row.TrimEnd('\r').Split('\t');
                if (cells.Length < 12 || cells[0] != "5" || string.IsNullOrWhiteSpace(cells[11]))
                {
                    continue;
                }
                var key = $"{cells[2]} {cells[3]} {cells[4]}";
                if (key != lineKey)
                {
                    words = new List<OcrWord>();
                    lines.Add(new OcrLine(words));
                    lineKey = key;
                }
                words.Add(new OcrWord
                {
                    Text = cells[11],
                    BoundingRect = new Rect(double.Parse(cells[6]), double.Parse(cells[7]),
                        double.Parse(cells[8]), double.Parse(cells[9]))
                });
            }
            return new OcrResult(lines);
        }
    }
}

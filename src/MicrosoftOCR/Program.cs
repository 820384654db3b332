/*
 * Runs Windows OCR on one image file and writes the recognized words as JSON, nested as results,
 * results, pages, blocks, lines and words, with each word's rectangle stored as four corner
 * vertices. Main reads the image path, result path and language string from the command line,
 * starts a worker thread and blocks on a shared ManualResetEvent. The worker picks Russian or
 * English recognition, decodes the image, recognizes text, builds the object tree, serializes it
 * with JsonConvert and writes the result file. Its finally block then writes a ".end" marker next
 * to the result file and sets the event so Main can return.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Windows.Globalization;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Windows.Storage;
using System.Threading;
using System.IO;
using System.Globalization;

namespace MicrosoftOCR
{
    public class JsonYandexVision
    {
        public class Vertex
        {
            /// <summary>
            /// Coordinates are strings; Processed formats them with the invariant culture, so 12.5
            /// is written as "12.5", never "12,5".
            /// </summary>
            public string x { get; set; }
            public string y { get; set; }
        }

        public class BoundingBox
        {
            public List<Vertex> vertices { get; set; }
        }

        /// <summary>
        /// Vertex, Vertex2 and Vertex3 have the same shape; Processed fills only Vertex3, through
        /// word bounding boxes.
        /// </summary>
        public class Vertex2
        {
            public string x { get; set; }
            public string y { get; set; }
        }

        public class BoundingBox2
        {
            public List<Vertex2> vertices { get; set; }
        }

        public class Vertex3
        {
            public string x { get; set; }
            public string y { get; set; }
        }

        public class BoundingBox3
        {
            public List<Vertex3> vertices { get; set; }
        }

        public class Language
        {
            public string languageCode { get; set; }
            public double confidence { get; set; }
        }

        public class Word
        {
            public BoundingBox3 boundingBox { get; set; }
            public List<Language> languages { get; set; }
            public string text { get; set; }
            public double confidence { get; set; }
        }

        public class Line
        {
            /// <summary>
            /// Processed sets neither this box nor confidence, so every line is serialized with a
            /// null box and a confidence of 0.
            /// </summary>
            public BoundingBox2 boundingBox { get; set; }
            public List<Word> words { get; set; }
            public double confidence { get; set; }
        }

        public class Block
        {
            public BoundingBox boundingBox { get; set; }
            public List<Line> lines { get; set; }
        }

        public class Page
        {
            public List<Block> blocks { get; set; }
            public string width { get; set; }
            public string height { get; set; }
        }

        public class TextDetection
        {
            public List<Page> pages { get; set; }
        }

        public class Result2
        {
            public TextDetection textDetection { get; set; }
        }

        public class Result
        {
            public List<Result2> results { get; set; }
        }

        public class RootObject
        {
            public List<Result> results { get; set; }
            /// <summary>
            /// A null TextAngle from the engine is also stored as 0.
            /// </summary>
            public double textAngle { get; set; } = 0;
        }
    }
    static class Program
    {
        /// <summary>
        /// Starts unsignaled; only the finally block of Processed sets it, which is what lets Main
        /// return after a run.
        /// </summary>
        static ManualResetEvent resetevent = new ManualResetEvent(false);
        static string imageFile;
        static string resultFile;
        static string languages;
        [STAThread]
        static void Main()
        {
            try
            {
                // Element 0 is the program path, so three arguments are required; with fewer, the
                // indexing throws, the empty catch swallows it and the process exits without
                // recognizing anything.
                string[] args = Environment.GetCommandLineArgs();
                imageFile = args[1];
                resultFile = args[2];
                languages = args[3];
                resetevent.Reset();
                // Processed is async void, so this thread ends at its first awaited call;
                // completion is therefore signalled through the event, not by joining the thread.
                new Thread(Processed).Start();
                resetevent.WaitOne();
            }
            catch
            {

            }
        }
        static async void Processed()
        {
            try
            {
                JsonYandexVision.RootObject yandexVision = new JsonYandexVision.RootObject();

                OcrEngine ocr;
                // Case-sensitive substring test: "rus+eng" selects Russian, while "RUS" or "eng"
                // falls back to English.
                if (languages.Contains("rus"))
                {
                    // TryCreateFromLanguage returns null when the language is unavailable;
                    // RecognizeAsync then throws, the catch swallows it, and only the end marker
                    // is written.
                    ocr = OcrEngine.TryCreateFromLanguage(new Windows.Globalization.Language("ru-RU"));
                }
                else
                {
                    ocr = OcrEngine.TryCreateFromLanguage(new Windows.Globalization.Language("en-US"));
                }

                StorageFile file = await StorageFile.GetFileFromPathAsync(imageFile);
                // The stream is disposed when the try block is left, including on exceptions.
                using var stream = await file.OpenAsync(FileAccessMode.Read);

                var decoder = await BitmapDecoder.CreateAsync(stream);
                var bitmap = await decoder.GetSoftwareBitmapAsync();
                var result = await ocr.RecognizeAsync(bitmap);
                yandexVision.textAngle = result.TextAngle ?? 0;
                // The output always has exactly one Result, one Result2, one Page and one Block;
                // every recognized line goes into that single block.
                yandexVision.results = new List<JsonYandexVision.Result>();
                JsonYandexVision.Result jsonYandexVisionResultObject = new JsonYandexVision.Result()
                {
                    results = new List<JsonYandexVision.Result2>()
                };
                yandexVision.results.Add(jsonYandexVisionResultObject);
                JsonYandexVision.Result2 jsonYandexVisionResult2Object = new JsonYandexVision.Result2()
                {
                    textDetection = new JsonYandexVision.TextDetection()
                };
                jsonYandexVisionResult2Object.textDetection.pages = new List<JsonYandexVision.Page>();
                jsonYandexVisionResultObject.results.Add(jsonYandexVisionResult2Object);
                JsonYandexVision.Page jsonYandexVisionPageObject = new JsonYandexVision.Page()
                {
                    blocks = new List<JsonYandexVision.Block>()
                };
                jsonYandexVisionResult2Object.textDetection.pages.Add(jsonYandexVisionPageObject);
                JsonYandexVision.Block jsonYandexVisionBlockObject = new JsonYandexVision.Block()
                {
                    lines = new List<JsonYandexVision.Line>()
                };
                jsonYandexVisionPageObject.blocks.Add(jsonYandexVisionBlockObject);
                // Each OCR line becomes one Line and each word one Word, in the order the engine
                // returns them.
                foreach (var line in result.Lines)
                {
                    JsonYandexVision.Line jsonYandexVisionLineObject = new JsonYandexVision.Line()
                    {
                        words = new List<JsonYandexVision.Word>()
                    };
                    foreach (var word in line.Words)
                    {
                        // Only the word's text and box are set, so languages is serialized as null
                        // and confidence as 0.
                        JsonYandexVision.Word jsonYandexVisionWordObject = new JsonYandexVision.Word()
                        {
                            boundingBox = new JsonYandexVision.BoundingBox3()
                            {
                                vertices = new List<JsonYandexVision.Vertex3>()
                            },
                            text = word.Text
                        };
                        // Corners go clockwise from top-left; for Left 10, Top 20, Width 30,
                        // Height 5 they are (10,20), (40,20), (40,25), (10,25).
                        jsonYandexVisionWordObject.boundingBox.vertices.Add(new JsonYandexVision.Vertex3()
                        {
                            x = word.BoundingRect.Left.ToString(CultureInfo.InvariantCulture),
                            y = word.BoundingRect.Top.ToString(CultureInfo.InvariantCulture)
                        });
                        jsonYandexVisionWordObject.boundingBox.vertices.Add(new JsonYandexVision.Vertex3()
                        {
                            x = word.BoundingRect.Right.ToString(CultureInfo.InvariantCulture),
                            y = word.BoundingRect.Top.ToString(CultureInfo.InvariantCulture)
                        });
                        jsonYandexVisionWordObject.boundingBox.vertices.Add(new JsonYandexVision.Vertex3()
                        {
                            x = word.BoundingRect.Right.ToString(CultureInfo.InvariantCulture),
                            y = word.BoundingRect.Bottom.ToString(CultureInfo.InvariantCulture)
                        });
                        jsonYandexVisionWordObject.boundingBox.vertices.Add(new JsonYandexVision.Vertex3()
                        {
                            x = word.BoundingRect.Left.ToString(CultureInfo.InvariantCulture),
                            y = word.BoundingRect.Bottom.ToString(CultureInfo.InvariantCulture)
                        });
                        jsonYandexVisionLineObject.words.Add(jsonYandexVisionWordObject);
                    }
                    jsonYandexVisionBlockObject.lines.Add(jsonYandexVisionLineObject);
                }
                // Default settings write unset members as null, so the JSON keeps the full shape
                // even where values are empty.
                string json = JsonConvert.SerializeObject(yandexVision);
                // Overwrites any existing result file.
                File.WriteAllText(resultFile, json);
                
            }
            catch
            {

            }
            finally
            {
                try
                {
                    // The marker has the fixed name ".end" in the result file's directory, so each
                    // run overwrites it, and it appears whether or not the JSON was written.
                    string endFile = Path.Combine(Path.GetDirectoryName(resultFile), ".end");
                    File.WriteAllText(endFile, "end");
                }
                catch { }
                // Set last, so Main returns only after the marker write has been attempted.
                resetevent.Set();
            }
        }
    }
}

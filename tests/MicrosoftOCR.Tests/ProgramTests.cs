/*
 * Tests run the built program as a child process through dotnet, each in its own new temp folder,
 * and judge it only by the files it leaves there. Run goes first in every test, and the folder it
 * returns is what Result and the file checks read. Result parses result.json with Newtonsoft's
 * JSON LINQ, and Lines follows the fixed chain down to the first block's lines. The cases are
 * words grouped into lines with corner boxes, a language list containing rus, a blank image, a
 * missing image and too few arguments.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MicrosoftOCR.Tests
{
    /// <summary>Runs the built program as its own process, as a calling program does, and reads what it wrote.</summary>
    public class ProgramTests
    {
        private static string Run(params string[] arguments)
        {
            string folder = Directory.CreateTempSubdirectory("microsoftocr").FullName;
            // The temp folder is also the working directory, so a relative output path, as in the
            // two-argument test, would land in it.
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MicrosoftOCR.dll"));
            foreach (string argument in arguments)
            {
                // Each {folder} placeholder becomes this run's folder, so the output path points
                // inside it.
                start.ArgumentList.Add(argument.Replace("{folder}", folder));
            }
            using var process = Process.Start(start);
            // The exit code is never checked; after waiting up to 60 seconds, only the written
            // files decide the result.
            Assert.True(process.WaitForExit(60000), "the program did not exit");
            return folder;
        }

        private static string Image(string name) => Path.Combine(AppContext.BaseDirectory, "images", name);

        private static JToken Lines(JObject result) =>
            result.SelectToken("results[0].results[0].textDetection.pages[0].blocks[0].lines");

        private static JObject Result(string folder) =>
            JObject.Parse(File.ReadAllText(Path.Combine(folder, "result.json")));

        [Fact]
        public void EnglishImageGivesItsWordsInTheirLinesWithCornerBoxes()
        {
            string folder = Run(Image("english.png"), "{folder}/result.json", "eng");

            var result = Result(folder);
            var lines = Lines(result);
            Assert.Equal(new[] { "Hello brave world", "Second line here" },
                lines.Select(line => string.Join(" ", line["words"].Select(word => (string)word["text"]))));
            foreach (var word in lines.SelectMany(line => line["words"]))
            {
                var vertices = word["boundingBox"]["vertices"].ToArray();
                Assert.Equal(4, vertices.Length);
                // Coordinates are written as JSON strings, not numbers, so they are parsed with
                // int.Parse below.
                Assert.All(vertices, vertex => Assert.Equal(JTokenType.String, vertex["x"].Type));
                int[] x = vertices.Select(vertex => int.Parse((string)vertex["x"])).ToArray();
                int[] y = vertices.Select(vertex => int.Parse((string)vertex["y"])).ToArray();
                // Corners go clockwise from top-left: x = {10, 50, 50, 10} with y = {5, 5, 20, 20}
                // passes both checks.
                Assert.True(x[0] == x[3] && x[1] == x[2] && x[0] < x[1], "left, right, right, left");
                Assert.True(y[0] == y[1] && y[2] == y[3] && y[0] < y[2], "top, top, bottom, bottom");
            }
            Assert.Equal(0, (double)result["textAngle"]);
            Assert.Equal("end", File.ReadAllText(Path.Combine(folder, ".end")));
        }

        [Fact]
        public void LanguagesContainingRusPickRussian()
        {
            string folder = Run(Image("russian.png"), "{folder}/result.json", "rus+eng");

            Assert.Equal(new[] { "Привет", "мир" }, Lines(Result(folder)).SelectMany(line => line["words"]).Select(word => (string)word["text"]));
        }

        [Fact]
        public void BlankImageWritesTheWholeChainWithNoLines()
        {
            string folder = Run(Image("blank.png"), "{folder}/result.json", "eng");

            var lines = Lines(Result(folder));
            // SelectToken gives null if any step of the chain is missing, so this check requires
            // the whole chain, ending in an empty lines array.
            Assert.NotNull(lines);
            Assert.Empty(lines);
        }

        [Fact]
        public void MissingImageWritesOnlyTheEndMarker()
        {
            string folder = Run(Image("missing.png"), "{folder}/result.json", "eng");

            // When the image is missing, no result is written, but the .end marker still is.
            Assert.False(File.Exists(Path.Combine(folder, "result.json")));
            Assert.Equal("end", File.ReadAllText(Path.Combine(folder, ".end")));
        }

        [Fact]
        public void FewerThanThreeArgumentsWriteNothing()
        {
            string folder = Run(Image("english.png"), "result.json");

            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }
    }
}

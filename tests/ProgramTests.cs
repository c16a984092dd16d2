using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ConsoleApplication1
{
    public class ProgramTests
    {
        [Fact]
        public void RewritesBothVersionLinesInPlaceAndPrintsBeforeAndAfter()
        {
            // The directory is removed at the end only if every assertion passes.
            string dir = Directory.CreateTempSubdirectory().FullName;
            string path = Path.Combine(dir, "build.gradle");
            // CRLF endings and a trailing comment let the test check that the rewritten lines lose
            // both.
            string before = "android {\r\n    compileSdkVersion 23 // old\r\n    buildToolsVersion \"23.0.1\"\r\n    minSdkVersion 15\r\n}\r\n";
            File.WriteAllText(path, before);
            StringWriter console = new StringWriter();
            TextWriter stdout = Console.Out;
            // Console output is captured here, and the finally block restores it even if the
            // program throws.
            Console.SetOut(console);
            try
            {
                // Runs the program as from the command line, with the file path as its only
                // argument.
                Assembly.Load("Program").EntryPoint.Invoke(null, new object[] { new[] { path } });
            }
            finally
            {
                Console.SetOut(stdout);
            }

            // Only the two version lines change, and they become tab-indented, while every line of
            // the result ends in LF.
            string after = "android {\n\tcompileSdkVersion 26\n\tbuildToolsVersion \"26.0.0\"\n    minSdkVersion 15\n}\n";
            string nl = Environment.NewLine;
            Assert.Equal(after + nl, File.ReadAllText(path));
            // No separate output file may remain beside the original.
            Assert.False(File.Exists(Path.Combine(dir, "build-new.gradle")));
            Assert.Equal("Current Gradle Build File" + nl + before.Replace("\r\n", nl)
                + "Modified Gradle Build File" + nl + after.Replace("\n", nl) + nl, console.ToString());
            Directory.Delete(dir, true);
        }
    }
}

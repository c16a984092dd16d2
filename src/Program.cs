/*
 * Rewrites the Gradle build file given as the first argument: any line containing
 * "compileSdkVersion " or "buildToolsVersion " becomes a fixed setting, the result goes to
 * build-new.gradle beside it, and that file then replaces the original, with both versions
 * printed.
 */
using System;
using System.Linq;
using System.IO;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            string line;
            string wline = "";
            StreamReader reader = new StreamReader(args[0]);
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Contains("compileSdkVersion "))
                {
                    // The whole line is replaced, so anything else on it is dropped.
                    line = "\tcompileSdkVersion 26";
                }
                if (line.Contains("buildToolsVersion "))
                {
                    line = "\tbuildToolsVersion \"26.0.0\"";
                }

                // Each line ends with "\n", and the WriteLine below adds one more line ending
                // after the last line.
                wline = wline + line + "\n";
            }
            reader.Close();
            StreamWriter writer = new StreamWriter(Path.Combine(Path.GetDirectoryName(args[0]), "build-new.gradle"));
            writer.WriteLine(wline);
            writer.Close();
            System.Console.WriteLine("Current Gradle Build File");
            reader = new StreamReader(args[0]);
            while ((line = reader.ReadLine()) != null)
            {
                System.Console.WriteLine(line);
            }
            reader.Close();
            // The original is deleted first because File.Move throws when the target file already
            // exists.
            System.IO.File.Delete(args[0]);
            System.IO.File.Move(Path.Combine(Path.GetDirectoryName(args[0]), "build-new.gradle"), args[0]);
            System.Console.WriteLine("Modified Gradle Build File");
            reader = new StreamReader(args[0]);
            while ((line = reader.ReadLine()) != null)
            {
                System.Console.WriteLine(line);
            }
            reader.Close();

        }
    }
}

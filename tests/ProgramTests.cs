using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MultiTranslator.Tests
{
    /// <summary>
    /// Starts the program as its users do and answers its box with xdotool.
    /// </summary>
    public class ProgramTests
    {
        private static Process Start(string fileName, string arguments)
        {
            return Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        }

        private static string Run(string fileName, string arguments)
        {
            using (Process process = Start(fileName, arguments))
            {
                if (!process.WaitForExit(20000))
                {
                    process.Kill();
                }
                return process.StandardOutput.ReadToEnd().Trim();
            }
        }

        [Fact]
        public void StartShowsTheBoxForTheWordAndWritesTheAnswer()
        {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiTranslator.exe");
            Assert.StartsWith("Usage:", Run("mono", "\"" + program + "\" \"A line alone\""));

            using (Process process = Start("mono", "\"" + program + "\" \"We rented a summerhouse by the sea\" summerhouse"))
            {
                try
                {
                    // The boxes that other tests show in this process have titles of their own.
                    string window = Run("xdotool", "search --sync --onlyvisible --name \"^Multi Translator$\"");
                    // Keys that come before the box is ready are lost, so the answer is given again
                    // until the program ends.
                    for (int tries = 0; tries < 10 && !process.HasExited; tries++)
                    {
                        Run("xdotool", "key --window " + window + " ctrl+a");
                        Run("xdotool", "type --window " + window + " sommerhaus");
                        Run("xdotool", "key --window " + window + " Return");
                        process.WaitForExit(2000);
                    }
                    Assert.True(process.HasExited);
                    Assert.Equal("OK: sommerhaus", process.StandardOutput.ReadToEnd().Trim());
                }
                finally
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }
    }
}

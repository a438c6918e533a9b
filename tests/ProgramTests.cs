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
                    string window = Run("xdotool", "search --sync --onlyvisible --name \"Multi Translator\"");
                    Run("xdotool", "type --window " + window + " sommerhaus");
                    Run("xdotool", "key --window " + window + " Return");
                    Assert.True(process.WaitForExit(20000));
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

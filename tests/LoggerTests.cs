/*
 * Tests Logger.RecordString, which writes to a file named by today's date plus "screen.log" inside
 * the Log folder under the application base directory. The constructor and Dispose run the same
 * cleanup. So each test starts and ends with no Log folder, no file named Log and no copy of
 * today's log in the base directory.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace JALVINO.Tool.Common.Tests
{
    public class LoggerTests : IDisposable
    {
        static readonly string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string logDir = Path.Combine(baseDir, "Log");
        readonly string name = DateTime.Now.ToString("yyyyMMdd") + "screen.log";
        readonly string todaysLog;

        public LoggerTests()
        {
            todaysLog = Path.Combine(logDir, name);
            Dispose();
        }

        public void Dispose()
        {
            if (Directory.Exists(logDir))
            {
                Directory.Delete(logDir, true);
            }
            // Removes a plain file named Log left by the swallowing test; File.Delete does nothing
            // when the path is absent.
            File.Delete(logDir);
            File.Delete(Path.Combine(baseDir, name));
        }

        static void AssertLine(string line, string text)
        {
            Assert.EndsWith("  " + text, line);
            // A line must be a parseable time, two spaces, then the text; Parse throws on a bad
            // prefix and fails the test.
            DateTime.Parse(line.Substring(0, line.Length - text.Length - 2));
        }

        [Fact]
        public void AppendsTimeAndTextToTodaysLogInLogFolder()
        {
            Logger.RecordString("hello");
            Logger.RecordString("second");

            var lines = File.ReadAllLines(todaysLog);
            Assert.Equal(2, lines.Length);
            AssertLine(lines[0], "hello");
            AssertLine(lines[1], "second");
        }

        [Fact]
        public void PastFiveMegabytesCopiesToBaseDirectoryAndStartsFresh()
        {
            Directory.CreateDirectory(logDir);
            File.WriteAllText(todaysLog, new string('x', 5 * 1024 * 1024 + 1));

            Logger.RecordString("fresh");

            Assert.Equal(5 * 1024 * 1024 + 1, new FileInfo(Path.Combine(baseDir, name)).Length);
            var lines = File.ReadAllLines(todaysLog);
            Assert.Single(lines);
            AssertLine(lines[0], "fresh");
        }

        [Fact]
        public void KeepsOnlySixMostRecentlyCreatedScreenLogs()
        {
            Directory.CreateDirectory(logDir);
            for (int i = 1; i <= 7; i++)
            {
                var path = Path.Combine(logDir, string.Format("2000010{0}screen.log", i));
                File.WriteAllText(path, "old");
                // Creation times run from nine days ago (i = 1) to three days ago (i = 7). With
                // today's log that makes eight files, so the two oldest, 20000101 and 20000102,
                // are the ones expected gone.
                File.SetCreationTime(path, DateTime.Now.AddDays(i - 10));
            }
            File.WriteAllText(todaysLog, "");

            Logger.RecordString("prune");

            var left = Directory.GetFiles(logDir).Select(Path.GetFileName).OrderBy(p => p).ToList();
            Assert.Equal(new[] { "20000103screen.log", "20000104screen.log", "20000105screen.log", "20000106screen.log", "20000107screen.log", name }, left);
        }

        [Fact]
        public void FileNamedLogIsSwallowed()
        {
            File.WriteAllText(logDir, "");

            // There is no assertion, so the test passes as long as RecordString throws nothing
            // while Log is a file.
            Logger.RecordString("ignored");
        }
    }
}

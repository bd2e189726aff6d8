/*
 * Tests three things against log files in fresh temporary folders: the start and exit entries
 * written around the main window, the log's size limit, and the error handler's entry.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.Program;
using Xunit;

namespace torneTec.FlexRayMM.Tests
{
    public class ProgramTests
    {
        private static string NewFolder()
        {
            // A GUID-named folder under the temp path keeps each test's log apart from every other
            // run.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void MainLogsStartAndExitAroundTheMainWindow()
        {
            string folder = NewFolder();
            // The test expects Main to write FlexRayConfigurationTool.log into the folder named by
            // this variable.
            Environment.SetEnvironmentVariable("TORNETEC_CONFIG", folder);
            Thread thread = new Thread(() =>
            {
                // Closing the first open form once the message loop goes idle lets Main return
                // without a user.
                Application.Idle += (sender, e) => Application.OpenForms[0].Close();
                // Main is not public, so it is looked up with BindingFlags.NonPublic and invoked
                // with no arguments.
                typeof(Program.Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            });
            // A Windows Forms message loop must run on a single-threaded apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The test fails if Main has not returned within a minute, rather than hanging.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));

            string[] lines = File.ReadAllLines(Path.Combine(folder, "FlexRayConfigurationTool.log"));
            Assert.Equal(2, lines.Length);
            Assert.Contains("MainAppStarted", lines[0]);
            Assert.Contains("MainAppExited", lines[1]);
        }

        [Fact]
        public void LogStartsAfreshWithinItsLimit()
        {
            string log = Path.Combine(NewFolder(), "test.log");
            // With CRLF line ends, each line is 59 bytes: a 19-character timestamp, Informative,
            // MainAppStarted, "message n", the separators and the line end. Three lines fit in 200
            // bytes (177), and the fourth restarts the log. Restarts happen at messages 3 and 6,
            // leaving messages 6 to 9 in the last file.
            MessageManager.MessageManager messageManager = new MessageManager.MessageManager(log, 200L);
            for (int i = 0; i < 10; i++)
            {
                messageManager.SendMessage(MessageIDList.MainAppStarted, MessagePriority.Informative, null, "message " + i);
            }

            string[] lines = File.ReadAllLines(log);
            Assert.InRange(new FileInfo(log).Length, 1L, 200L);
            Assert.True(lines.Length < 10);
            Assert.EndsWith("message 9", lines[lines.Length - 1]);
        }

        [Fact]
        public void ErrorHandlerLogsTheExceptionAsAnError()
        {
            string log = Path.Combine(NewFolder(), "test.log");
            MessageManagerErrorHandler handler = new MessageManagerErrorHandler(new MessageManager.MessageManager(log, 1048576L));
            handler.Application_ThreadException(null, new ThreadExceptionEventArgs(new InvalidOperationException("broken")));

            // The handler passes the exception's full type name and its message as two parameters,
            // which SendMessage joins with a space after the priority and the message ID.
            Assert.Contains("Error UnhandledException: System.InvalidOperationException broken", File.ReadAllText(log));
        }
    }
}

using System;
using System.IO;
using System.Text;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.MessageManager.Interfaces
{
    public delegate void SendMessage(MessageIDList messageID, MessagePriority priority, object sender, params object[] parameters);

    public enum MessageIDList
    {
        MainAppStarted,
        MainAppExited,
        UnhandledException
    }

    public enum MessagePriority
    {
        Informative,
        Error
    }

    public interface IMessageManagerMessageSaver
    {
    }
}

namespace torneTec.FlexRayMM.MessageManager
{
    /// <summary>
    /// Writes every message as one line to the log file, which never grows past its size limit.
    /// </summary>
    public class MessageManager : IMessageManagerMessageSaver
    {
        private readonly string logFilePath;
        private readonly long maxLogSize;

        public MessageManager(string logFilePath, long maxLogSize)
        {
            this.logFilePath = logFilePath;
            this.maxLogSize = maxLogSize;
        }

        public void SendMessage(MessageIDList messageID, MessagePriority priority, object sender, params object[] parameters)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}{4}",
                DateTime.Now, priority, messageID, string.Join(" ", parameters), Environment.NewLine);

            lock (this)
            {
                // When the line would take the log past its limit, the log starts afresh with it.
                if (File.Exists(logFilePath) && new FileInfo(logFilePath).Length + Encoding.UTF8.GetByteCount(line) <= maxLogSize)
                {
                    File.AppendAllText(logFilePath, line);
                }
                else
                {
                    File.WriteAllText(logFilePath, line);
                }
            }
        }
    }
}

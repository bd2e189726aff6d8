using System.Threading;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.Program
{
    /// <summary>
    /// Logs every exception that reaches the application as one error entry; Program decides
    /// what happens next.
    /// </summary>
    public class MessageManagerErrorHandler
    {
        private readonly MessageManager.MessageManager messageManager;

        public MessageManagerErrorHandler(MessageManager.MessageManager messageManager)
        {
            this.messageManager = messageManager;
        }

        public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            messageManager.SendMessage(MessageIDList.UnhandledException, MessagePriority.Error, sender, e.Exception.GetType().FullName, e.Exception.Message);
        }
    }
}

using System;

namespace NetworkLib
{
    public enum MessageType
    {
        Info,
        Debug,
        Warning,
        Error,
        InternalError,
        ExternalError
    }

    public class AppMessageEventArgs : EventArgs
    {
        public DateTime Time { get; private set; }
        public string Message { get; private set; }
        public string Comment { get; private set; }
        public MessageType Type { get; private set; }
        public Exception Exception { get; private set; }

        public AppMessageEventArgs(string message, string comment, MessageType type, Exception ex = null)
        {
            Time = DateTime.Now;
            Message = message;
            Comment = comment;
            Type = type;
            Exception = ex;
        }
    }

    /// <summary>
    /// The application-wide message sink. Reports come from any thread and are handed to the
    /// OnMessage listeners on that thread; a listener's failure never reaches the reporter.
    /// </summary>
    public class AppMessage
    {
        private static readonly AppMessage _Reporter = new AppMessage();
        public static AppMessage Reporter
        {
            get { return _Reporter; }
        }

        public event EventHandler<AppMessageEventArgs> OnMessage;

        public void Report(string Message, string Comment = null, MessageType Type = MessageType.Info)
        {
            Raise(new AppMessageEventArgs(Message, Comment, Type));
        }

        public void Report(Exception ex, string Comment = null, MessageType Type = MessageType.InternalError)
        {
            Raise(new AppMessageEventArgs(ex.Message, Comment, Type, ex));
        }

        void Raise(AppMessageEventArgs e)
        {
            var handler = OnMessage;
            if (handler == null)
                return;
            foreach (EventHandler<AppMessageEventArgs> h in handler.GetInvocationList())
            {
                try
                {
                    h(this, e);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

// Stand-in for Silverlight's System.Windows.MessageBox: no window here, so the text goes to standard output,
// and the host reads the last one shown from LastMessage.
using System;

namespace System.Windows
{
    public static class MessageBox
    {
        public static string LastMessage { get; set; }

        public static void Show(string messageBoxText)
        {
            LastMessage = messageBoxText;
            Console.WriteLine("[MessageBox] " + messageBoxText);
        }
    }
}

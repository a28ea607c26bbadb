/*
 * Serilog sink that renders each log event with the formatter it was given and writes the text to
 * System.Diagnostics.Debug output.
 */
using System.IO;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Bratero.CustomerAuditApplication.ClientServices.Managers
{
    public class DebugSink : ILogEventSink
    {
        private readonly ITextFormatter _textFormatter;

        public DebugSink(ITextFormatter textFormatter)
        {
            if (textFormatter == null) throw new System.ArgumentNullException("textFormatter");

            _textFormatter = textFormatter;
        }

        public void Emit(LogEvent logEvent)
        {
            if (logEvent == null) throw new System.ArgumentNullException("logEvent");

            // A new writer per event keeps concurrent calls from sharing a buffer; Debug.Write
            // adds no newline, so line breaks come only from the formatter.
            var renderSpace = new StringWriter();
            _textFormatter.Format(logEvent, renderSpace);

            System.Diagnostics.Debug.Write(renderSpace.ToString());
        }
    }
}

// Stands in for the device's touch input as it comes: a thread of its own reads standard input, one line
// a touch, so that the main thread runs the app's posted work while the user has not typed yet. It is
// the program's standard input from then on, so a question the app asks (Acr.UserDialogs') takes its
// answer from the next line too.
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace RalmeMex.Host
{
    internal sealed class InputLines : TextReader
    {
        private readonly BlockingCollection<string> _lines = new BlockingCollection<string>();

        public InputLines(TextReader input)
        {
            new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    _lines.Add(line);
                }

                _lines.CompleteAdding();
            }) { IsBackground = true, Name = "input" }.Start();
        }

        /// <summary>True when the input has ended and every line was taken.</summary>
        public bool Ended => _lines.IsCompleted;

        /// <summary>Takes the next line if one has come; false when none has.</summary>
        public bool TryReadLine(out string line) => _lines.TryTake(out line);

        /// <summary>Waits for the next line; null at the end of input.</summary>
        public override string ReadLine() => _lines.TryTake(out var line, Timeout.Infinite) ? line : null;
    }
}

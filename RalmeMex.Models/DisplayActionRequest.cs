/*
 * Describes a prompt with a header, a message and two button labels; Result is a callback that
 * takes a bool.
 */
using System;

namespace RalmeMex.Models
{
    public class DisplayActionRequest
    {
        public string Header { get; set; }
        public string Message { get; set; }
        public string AcceptedText { get; set; }
        public string DeclinedText { get; set; }
        public Action<bool> Result { get; set; }
    }
}

// Stands in for ZXing.Result: what a scan read.
namespace ZXing
{
    public class Result
    {
        public Result(string text, byte[] rawBytes, ResultPoint[] resultPoints, BarcodeFormat format)
        {
            Text = text;
        }

        public string Text { get; }
    }
}

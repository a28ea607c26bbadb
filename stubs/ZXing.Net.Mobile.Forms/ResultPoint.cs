// Stands in for ZXing.ResultPoint: a point of the code in the camera's picture (none is found here).
namespace ZXing
{
    public class ResultPoint
    {
    }
}

namespace RalmeMex.Controls
{
    /// <summary>
    /// Sender of the barcode values that the device scanner (DataWedge) reads; entries waiting for
    /// a scan subscribe to its messages.
    /// </summary>
    public interface IDataWedgeResultReceiver
    {
    }
}

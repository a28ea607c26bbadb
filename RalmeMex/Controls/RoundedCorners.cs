/*
 * Four choices of corner rounding: none, left, right or all.
 */
using Xamarin.Forms;
namespace RalmeMex.Controls
{
    public enum RoundedCorners
    {
        None,
        Left,
        Right,
        All
    }
}

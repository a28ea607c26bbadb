/*
 * Measures like Editor but limits the requested height to between 100 and 250, or between 100 and
 * 400 on tablets, leaving the width unchanged.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class CustomEditor : Editor
    {
        public CustomEditor()
        {
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var calNewSize = base.OnMeasure(widthConstraint, heightConstraint);
            // A phone's measured 320 becomes 250; a tablet's 60 becomes 100.
            return new SizeRequest(new Size(calNewSize.Request.Width, global::System.Math.Max(100.0, Device.Idiom == TargetIdiom.Tablet ? calNewSize.Request.Height > 400.0 ? 400.0 : calNewSize.Request.Height : calNewSize.Request.Height > 250.0 ? 250.0 : calNewSize.Request.Height)));
        }
    }
}

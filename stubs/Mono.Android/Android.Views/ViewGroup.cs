// Stands in for Android.Views.ViewGroup: a native view holding others.
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    /// <summary>
    /// Re-adding a child is allowed; Android throws when it has a parent.
    /// </summary>
    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public virtual void AddView(View child)
        {
            _children.Add(child);
            OnViewAdded(child);
        }

        public virtual void RemoveView(View child)
        {
            if (_children.Remove(child))
            {
                OnViewRemoved(child);
            }
        }

        public virtual void OnViewAdded(View child)
        {
        }

        public virtual void OnViewRemoved(View child)
        {
        }
    }
}

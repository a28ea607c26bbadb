// Stands in for Android.Content.Res.AssetManager: the app's assets are the files in the Assets folder
// beside the program.
using System;
using System.IO;

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
        }
    }
}

using System;
using System.IO;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// The application's folders; the directories end with a separator because file names are
    /// appended to them directly.
    /// </summary>
    public static class PathHelper
    {
        public static readonly string AppDir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string AppLocalInfoPath = Path.Combine(AppDir, "autoUpdate", "Local.xml");
        public static readonly string AppTemporaryDir = Path.Combine(AppDir, "Temporary") + Path.DirectorySeparatorChar;
        public static readonly string AppTempCopeDir = Path.Combine(AppDir, "TempCope") + Path.DirectorySeparatorChar;
        public static readonly string AppTempCopeDirByReport = Path.Combine(AppTempCopeDir, "Report") + Path.DirectorySeparatorChar;
        public static readonly string AppTemplatesDir = Path.Combine(AppDir, "Templates") + Path.DirectorySeparatorChar;
    }
}

using Microsoft.Win32;

namespace QUANETIX.FT.App.Register
{
    public class FileTypeRegInfo
    {
        public string ExePath { get; set; }
        /// <summary>The extension with its dot, e.g. ".ZBWJ".</summary>
        public string ExtendName { get; set; }
        public string IcoPath { get; set; }
        public string Description { get; set; }
    }

    public static class FileTypeRegister
    {
        /// <summary>
        /// Associates the extension with the program under the current user's classes: its icon,
        /// its description and the open command that passes the file path.
        /// </summary>
        public static void RegisterFileType(FileTypeRegInfo info)
        {
            var progId = info.ExtendName.TrimStart('.') + "_file";
            using (var ext = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + info.ExtendName))
                ext.SetValue("", progId);
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + progId))
            {
                key.SetValue("", info.Description ?? string.Empty);
                using (var icon = key.CreateSubKey("DefaultIcon")) icon.SetValue("", info.IcoPath ?? string.Empty);
                using (var command = key.CreateSubKey(@"shell\open\command")) command.SetValue("", "\"" + info.ExePath + "\" \"%1\"");
            }
        }
    }
}

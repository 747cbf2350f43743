// Stands in for the product's native library cliLib (cli.dll): its string expander, with the
// tlbimp-style names StringExpander / StringExpanderClass.
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace cliLib
{
    public interface StringExpander
    {
        string Expand(string text);
    }

    /// <summary>
    /// Replaces %NAME% with a folder macro of the product or an environment variable. Unknown
    /// names, and %AttachedStor% (resolved only when a task runs), stay as they are. On a system
    /// whose separator is '/', the backslashes of the Windows-style paths the callers write are
    /// turned into '/', and %PATH% is listed with ';' as on Windows.
    /// </summary>
    public class StringExpanderClass : StringExpander
    {
        static readonly Regex s_reMacro = new Regex(@"%([^%\s]+)%");

        public string Expand(string text)
        {
            if (text == null)
                return null;
            string result = s_reMacro.Replace(text, delegate(Match m)
            {
                string value = GetMacroValue(m.Groups[1].Value);
                return value ?? m.Value;
            });
            if (Path.DirectorySeparatorChar != '\\')
                result = result.Replace('\\', Path.DirectorySeparatorChar);
            return result;
        }

        /// <summary>
        /// Null for an unknown name.
        /// </summary>
        static string GetMacroValue(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "appdata": return Folder(Environment.SpecialFolder.ApplicationData, null);
                case "desktop": return Folder(Environment.SpecialFolder.DesktopDirectory, null);
                case "mydocuments": return Folder(Environment.SpecialFolder.MyDocuments, null);
                case "mymusic": return Folder(Environment.SpecialFolder.MyMusic, null);
                case "mypictures": return Folder(Environment.SpecialFolder.MyPictures, null);
                case "myvideo": return Folder(Environment.SpecialFolder.MyVideos, null);
                case "templates": return Folder(Environment.SpecialFolder.Templates, null);
                // Where Mono has no such folder, the place Windows gives it below the user's
                // folders is taken.
                case "favorites":
                    return Folder(Environment.SpecialFolder.Favorites,
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Favorites"));
                case "sendto":
                    return Folder(Environment.SpecialFolder.SendTo,
                        Path.Combine(WindowsUserFolder(), "SendTo"));
                case "startmenu":
                    return Folder(Environment.SpecialFolder.StartMenu,
                        Path.Combine(WindowsUserFolder(), "Start Menu"));
                case "programs":
                    return Folder(Environment.SpecialFolder.Programs,
                        Path.Combine(GetMacroValue("StartMenu"), "Programs"));
                case "startup":
                    return Folder(Environment.SpecialFolder.Startup,
                        Path.Combine(GetMacroValue("Programs"), "Startup"));
                case "admintools":
                    return Folder(Environment.SpecialFolder.AdminTools,
                        Path.Combine(GetMacroValue("Programs"), "Administrative Tools"));
                case "quicklaunch":
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "Microsoft", "Internet Explorer", "Quick Launch");
                case "programfiles":
                    return Folder(Environment.SpecialFolder.ProgramFiles, "/opt");
                case "windowsfolder":
                    return WindowsFolder();
                case "systemfolder":
                    return Path.Combine(WindowsFolder(), "System32");
            }
            string value = Environment.GetEnvironmentVariable(name);
            if (value != null && name.ToUpperInvariant() == "PATH" && Path.PathSeparator != ';')
                value = value.Replace(Path.PathSeparator, ';');
            return value;
        }

        static string Folder(Environment.SpecialFolder folder, string fallback)
        {
            string path = Environment.GetFolderPath(folder);
            return path.Length != 0 ? path : fallback;
        }

        static string WindowsUserFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Microsoft", "Windows");
        }

        /// <summary>
        /// The stand-in Windows folder, "Windows" beside the programs. The code base is used
        /// rather than the location, so that a shadow copy still finds it.
        /// </summary>
        static string WindowsFolder()
        {
            Assembly assembly = typeof(StringExpanderClass).Assembly;
            string file = assembly.Location;
            try
            {
                file = new Uri(assembly.CodeBase).LocalPath;
            }
            catch (Exception)
            {
            }
            return Path.Combine(Path.GetDirectoryName(file), "Windows");
        }
    }
}

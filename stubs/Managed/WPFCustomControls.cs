// Stands in for the host's WPF controls library: the ribbon control with its main tooltip, and the
// welcome screen window with its show-at-start-up setting, read from a settings file (SettingsFile;
// a line "ShowAtStartup=false" turns it off; no file or no such line means on).
using System;
using System.IO;

namespace WPFCustomControls
{
    /// <summary>The host's ribbon; only built, since WPF does not run here.</summary>
    public class MaxRibbonControl : Autodesk.Windows.RibbonControl
    {
        public bool IsMainToolTipOpen { get; set; }
    }

    public class WelcomeScreenWindow
    {
        public static string SettingsFile { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WelcomeScreen", "settings.ini");

        public IntPtr Owner { get; set; }
        public bool IsVisible { get; private set; }

        public static bool GetShowAtStartupSetting()
        {
            if (!File.Exists(SettingsFile))
                return true;
            foreach (string line in File.ReadAllLines(SettingsFile))
            {
                string[] pair = line.Split('=');
                if (pair.Length == 2 && pair[0].Trim() == "ShowAtStartup")
                    return !bool.TryParse(pair[1].Trim(), out bool show) || show;
            }
            return true;
        }

        public void Show()
        {
            IsVisible = true;
        }
    }
}

namespace MELTAZA.ELNOREN.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// Machine settings (shared by all users, in SettingsFolder\NAME) and the current user's settings
    /// (in SettingsFolder\USERNAME\NAME), where NAME is the assembly's name + ".config" or the file name
    /// given. Each file is XML: &lt;settings&gt;&lt;setting name="..." value="..." /&gt;&lt;/settings&gt;.
    /// The files are read when the object is made and by ReadSettings, and written by WriteSettings.
    /// </summary>
    public class ApplicationSettings
    {
        /// <summary>The folder of all settings files: the program's folder unless set (tests set their own).</summary>
        public static string SettingsFolder = AppDomain.CurrentDomain.BaseDirectory;

        private readonly string machineFile, userFile;
        private readonly Dictionary<string, string> machine = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> user = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ApplicationSettings(AssemblyName assemblyName) : this(assemblyName, assemblyName.Name + ".config") { }

        public ApplicationSettings(AssemblyName assemblyName, string configFileName)
        {
            machineFile = Path.Combine(SettingsFolder, configFileName);
            userFile = Path.Combine(SettingsFolder, Environment.UserName, configFileName);
            ReadSettings();
        }

        /// <summary>Whether the machine (all users) settings file exists.</summary>
        public bool ConfigFileExistAllUser() { return File.Exists(machineFile); }

        /// <summary>Replaces the settings held with those in the files.</summary>
        public void ReadSettings()
        {
            Read(machineFile, machine);
            Read(userFile, user);
        }

        /// <summary>Writes the machine and the user settings to their files.</summary>
        public void WriteSettings()
        {
            Write(machineFile, machine);
            Write(userFile, user);
        }

        #region Machine settings
        /// <summary>The setting's text, "" when it is not set.</summary>
        public string GetMachineSetting(string name) { return GetMachineSetting(name, ""); }

        /// <summary>The setting's text, or the default when it is not set or empty.</summary>
        public string GetMachineSetting(string name, string defaultValue)
        {
            string v;
            return machine.TryGetValue(name, out v) && v != "" ? v : defaultValue;
        }

        public void SetMachineSetting(string name, object value) { machine[name] = Convert.ToString(value, CultureInfo.InvariantCulture); }

        public bool getMachineSettingBoolean(string name, bool defaultValue)
        {
            bool b;
            return bool.TryParse(GetMachineSetting(name), out b) ? b : defaultValue;
        }

        public double getMachineSettingDouble(string name, double defaultValue)
        {
            double d;
            return double.TryParse(GetMachineSetting(name), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : defaultValue;
        }

        public int getMachineSettingInt(string name, int defaultValue)
        {
            int i;
            return int.TryParse(GetMachineSetting(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
        }
        #endregion

        #region User settings
        public bool GetUserSettingBool(string name, bool defaultValue)
        {
            string v;
            bool b;
            return user.TryGetValue(name, out v) && bool.TryParse(v, out b) ? b : defaultValue;
        }

        public void SetUserSetting(string name, object value) { user[name] = Convert.ToString(value, CultureInfo.InvariantCulture); }
        #endregion

        private static void Read(string file, Dictionary<string, string> values)
        {
            values.Clear();
            if (!File.Exists(file)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement e in doc.SelectNodes("/settings/setting")) values[e.GetAttribute("name")] = e.GetAttribute("value");
        }

        private static void Write(string file, Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("settings");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> kv in values)
            {
                XmlElement e = doc.CreateElement("setting");
                e.SetAttribute("name", kv.Key);
                e.SetAttribute("value", kv.Value);
                root.AppendChild(e);
            }
            doc.Save(file);
        }
    }
}

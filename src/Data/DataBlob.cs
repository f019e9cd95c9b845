namespace MELTAZA.ELNOREN.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// A job's values: its own ([Job]), its parent records ([Parent]), its order ([Order]) and the
    /// other editors' values (one section each, such as [Components]), kept in a job file of
    /// "Name=Value" lines under "[Section]" lines. Print and state values live only in memory.
    /// </summary>
    public class DataBlob : IDataAccessible
    {
        private const string JobSection = "Job", ParentSection = "Parent", OrderSection = "Order";
        private readonly Dictionary<string, Dictionary<string, object>> sections = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> printValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> stateValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The other jobs of the same patient (DataBlobs), for comparison.</summary>
        public ArrayList HistoricalJobBlobs { get; } = new ArrayList();

        /// <summary>Whether a job value has changed since the job was loaded or saved.</summary>
        public bool JobDataDirty { get; private set; }

        /// <summary>The file the job was last loaded from or saved to.</summary>
        public string FileName { get; private set; }

        /// <summary>One line naming the job: patient, job reference, job type and order (the file name when these are missing).</summary>
        public string SummaryString
        {
            get
            {
                string s = String.Join(" ", new[] { GetParentValue(ParentDataLevel.All, "LastName", ""), GetParentValue(ParentDataLevel.All, "CustomersJobRef", ""),
                    GetParentValue(ParentDataLevel.All, "JobType", ""), GetOrderValue("OrderID", "") }.Select(v => v.ToString()).Where(v => v != ""));
                return s != "" ? s : FileName ?? "";
            }
        }

        #region Job values
        public object GetJobValue(string name) { return GetJobValue(name, null); }

        public object GetJobValue(string name, object defaultValue) { return GetValue(JobSection, name, defaultValue); }

        /// <summary>Reads a value of another editor (editorName) from its section of the job.</summary>
        public object GetJobValue(string name, object defaultValue, string editorName, string section)
        {
            return GetValue(section, name, defaultValue);
        }

        public void SetJobValue(string name, object value)
        {
            if (!Equals(GetValue(JobSection, name, null), value)) JobDataDirty = true;
            Section(JobSection)[name] = value;
        }

        public bool JobValueExists(string name) { return Section(JobSection).ContainsKey(name); }

        public void DeleteJobValue(string name)
        {
            if (Section(JobSection).Remove(name)) JobDataDirty = true;
        }
        #endregion

        #region Parent, order, print and state values
        /// <summary>The parent records of all levels are kept together in [Parent].</summary>
        public object GetParentValue(ParentDataLevel level, string name) { return GetParentValue(level, name, null); }

        public object GetParentValue(ParentDataLevel level, string name, object defaultValue) { return GetValue(ParentSection, name, defaultValue); }

        public void SetParentValue(ParentDataLevel level, string name, object value) { Section(ParentSection)[name] = value; }

        public object GetOrderValue(string name, object defaultValue) { return GetValue(OrderSection, name, defaultValue); }

        /// <summary>Sets an order value; it is written with the job at its next save either way (saveWithJob).</summary>
        public void SetOrderValue(string name, object value, bool saveWithJob) { Section(OrderSection)[name] = value; }

        /// <summary>A value for the printed report (text or image).</summary>
        public void SetPrintValue(string name, object value) { printValues[name] = value; }

        public object GetPrintValue(string name) { object v; return printValues.TryGetValue(name, out v) ? v : null; }

        /// <summary>A value shared between the editors and the host while the job is open.</summary>
        public void SetStateValue(string name, object value, Category category) { stateValues[name] = value; }

        public object GetStateValue(string name) { object v; return stateValues.TryGetValue(name, out v) ? v : null; }
        #endregion

        #region Job file
        /// <summary>Reads a job file: "true"/"false" become bool, whole numbers int where the number writes back as the same text, anything else text.</summary>
        public void Load(string path)
        {
            sections.Clear();
            Dictionary<string, object> current = Section(JobSection);
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]")) current = Section(line.Substring(1, line.Length - 2).Trim());
                else if (eq > 0) current[line.Substring(0, eq).Trim()] = Parse(line.Substring(eq + 1).Trim());
            }
            FileName = path;
            JobDataDirty = false;
        }

        /// <summary>Writes the job file: [Job], [Parent] and [Order] first, then the other editors' sections.</summary>
        public void Save(string path)
        {
            StringBuilder sb = new StringBuilder();
            List<string> names = new List<string> { JobSection, ParentSection, OrderSection };
            foreach (string s in sections.Keys) if (!names.Contains(s, StringComparer.OrdinalIgnoreCase)) names.Add(s);
            foreach (string s in names)
            {
                sb.Append('[').Append(s).Append(']').AppendLine();
                foreach (KeyValuePair<string, object> kv in Section(s)) sb.Append(kv.Key).Append('=').Append(Format(kv.Value)).AppendLine();
            }
            File.WriteAllText(path, sb.ToString());
            FileName = path;
            JobDataDirty = false;
        }

        private static object Parse(string text)
        {
            int i;
            if (text == "true" || text == "false") return text == "true";
            if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i) && i.ToString(CultureInfo.InvariantCulture) == text) return i;
            return text;
        }

        private static string Format(object value)
        {
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is DateTime) return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        #endregion

        private Dictionary<string, object> Section(string name)
        {
            Dictionary<string, object> s;
            if (!sections.TryGetValue(name, out s)) sections[name] = s = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            return s;
        }

        private object GetValue(string section, string name, object defaultValue)
        {
            Dictionary<string, object> s;
            object v;
            return sections.TryGetValue(section, out s) && s.TryGetValue(name, out v) ? v : defaultValue;
        }
    }
}

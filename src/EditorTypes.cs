namespace MELTAZA.ELNOREN
{
    using System;

    /// <summary>Markers for "no value" in integer and double measures.</summary>
    public static class Constants
    {
        public const int OBNOVALUEINT = 10001;
        public const double OBNOVALUEDOUBLE = 10001.0;
    }

    /// <summary>An error of the program meant for the user: the message, advice on what to do, and the technical detail.</summary>
    public class OBException : Exception
    {
        public OBException(string message) : base(message) { }

        public OBException(string message, string advice, string detail, Exception inner) : base(message, inner)
        {
            Advice = advice;
            Detail = detail;
        }

        /// <summary>What the user can do about it ("" when nothing).</summary>
        public string Advice { get; private set; }

        /// <summary>The technical detail, such as the inner error's message.</summary>
        public string Detail { get; private set; }
    }

    /// <summary>Marks an editor class that a tab host may load.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LoadableEditorAttribute : Attribute
    {
        public LoadableEditorAttribute(bool loadable) { Loadable = loadable; }

        public bool Loadable { get; private set; }
    }

    /// <summary>Whether an editor's values are fit to be saved; the higher value wins when combined.</summary>
    public enum ValidStatus { Valid = 0, Invalid = 1 }

    /// <summary>Collects the names of the elements that make an editor invalid.</summary>
    public interface IInvalidElementCollection
    {
        void AddInvalidElement(string description);
    }

    /// <summary>Job data that an editor can be given (DataBlob).</summary>
    public interface IDataAccessible { }

    /// <summary>Which parent record of the job a parent value belongs to.</summary>
    public enum ParentDataLevel { All, Current, Job, Temporary }

    /// <summary>What an editor asks its host to save.</summary>
    public enum SaveData { Mine, TemporaryData }

    /// <summary>The outcome of a save.</summary>
    public enum SuccessFlags { OK, Failed }

    /// <summary>The printouts an editor can ask its host for.</summary>
    public enum PrintoutType { OrderForm }

    /// <summary>An editor's request to switch to another tab.</summary>
    public class TabSwitchRequestedEventArgs : EventArgs
    {
        public TabSwitchRequestedEventArgs(string targetTab, bool forced)
        {
            TargetTab = targetTab;
            Forced = forced;
        }

        /// <summary>The name of the tab to switch to.</summary>
        public string TargetTab { get; private set; }

        /// <summary>Whether the switch must happen even if the current tab's values are invalid.</summary>
        public bool Forced { get; private set; }
    }

    /// <summary>Loading progress: step Current of Total.</summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int current, int total)
        {
            Current = current;
            Total = total;
        }

        public int Current { get; private set; }

        public int Total { get; private set; }
    }

    /// <summary>A report that an editor offers for printing.</summary>
    public class PrintableReportDetails
    {
        public PrintableReportDetails(Editor2 editor, string reportID, string displayName)
        {
            Editor = editor;
            ReportID = reportID;
            DisplayName = displayName;
        }

        public Editor2 Editor { get; private set; }

        public string ReportID { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>Where the report stands in the host's list of reports (lower first).</summary>
        public int SelectionDisplayOrder { get; set; }
    }
}

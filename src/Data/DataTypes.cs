namespace MELTAZA.ELNOREN.Data
{
    /// <summary>The kind of a state value: Linked values are calculated by one editor for the others.</summary>
    public enum Category { None, Linked }

    /// <summary>Gives the text of an id in the user's language.</summary>
    public interface IOBTranslation
    {
        /// <summary>The text of the id, or a marker such as "#90007" when there is none.</summary>
        string GetTranslation(int id);

        /// <summary>The text of the id, or the given text when there is none.</summary>
        string GetTranslation(int id, string defaultText);
    }

    /// <summary>Names a job value that an editor needs from historical jobs.</summary>
    public class PropertyDescriptor
    {
        public PropertyDescriptor(string name) { Name = name; }

        public string Name { get; private set; }
    }
}

// Stand-in for Tulpep.ActiveDirectoryObjectPicker (the Windows Active Directory object picker): no directory
// is reachable here, so the dialog returns Cancel and nothing is selected.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Tulpep.ActiveDirectoryObjectPicker
{
    [Flags]
    public enum ObjectTypes { None = 0, Users = 1, Groups = 2, Computers = 4, Contacts = 8, BuiltInGroups = 16, WellKnownPrincipals = 32, All = 63 }

    [Flags]
    public enum Locations { None = 0, LocalComputer = 1, JoinedDomain = 2, EnterpriseDomain = 4, GlobalCatalog = 8, ExternalDomain = 16, Workgroup = 32, UserEntered = 64, All = 127 }

    public class DirectoryObject
    {
        public DirectoryObject(string name, string path, string schemaClassName, string upn, object[] fetchedAttributes)
        {
            Name = name;
            Path = path;
            SchemaClassName = schemaClassName;
            Upn = upn;
            FetchedAttributes = fetchedAttributes;
        }

        public string Name { get; private set; }
        public string Path { get; private set; }
        public string SchemaClassName { get; private set; }
        public string Upn { get; private set; }
        public object[] FetchedAttributes { get; private set; }
    }

    public class DirectoryObjectPickerDialog : IDisposable
    {
        public ObjectTypes AllowedObjectTypes { get; set; }
        public ObjectTypes DefaultObjectTypes { get; set; }
        public Locations AllowedLocations { get; set; }
        public Locations DefaultLocations { get; set; }
        public bool MultiSelect { get; set; }
        public bool ShowAdvancedView { get; set; }
        public Collection<string> AttributesToFetch { get; } = new Collection<string>();
        public DirectoryObject SelectedObject { get; private set; }
        public DirectoryObject[] SelectedObjects { get; private set; } = new DirectoryObject[0];

        /// <summary>No directory to pick from: the dialog is cancelled.</summary>
        public DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return ShowDialog();
        }

        public void Dispose() { }
    }
}

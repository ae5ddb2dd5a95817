/*
 * Declares enums for language choice, settings scope levels, and yes/no flags, one of which adds
 * an inherited option.
 */
namespace TelreTia.Common.Settings
{
    public enum Languages
    {
        System = 0,
        English,
        Norsk,
        Dansk,
        Romana,
        Svenska,
        Polsku,
        Deutsch,
        Pycckий,
        Français,
        Español,
        Finnish,
        Jp,
    }

    public enum SettingsGroups
    { 
        Application = 0,
        Company,
        Department,
        User,
        Machine,
    }

    public enum BooleanExtended
    { 
        /// <summary>
        /// Kept negative so No and Yes stay 0 and 1 and cast directly to
        /// BooleanExtendedNoInherited.
        /// </summary>
        Inherited = -1,
        No = 0,
        Yes = 1,
    }

    public enum BooleanExtendedNoInherited
    { 
        No = 0,
        Yes = 1,
    }
}

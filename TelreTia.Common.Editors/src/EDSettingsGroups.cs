namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The levels an application setting can be kept on, searched from Machine up to Application
    /// (the same levels, in the same order, as the settings editor's groups).
    /// </summary>
    public enum EDSettingsGroups
    {
        Application = 0,
        Company,
        Department,
        User,
        Machine,
    }
}

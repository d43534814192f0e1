namespace OnLineLive.DBF
{
    /// <summary>
    /// Properties way to asces table values
    /// </summary>
    public enum setting_keys
    {
        /// <summary>
        /// Members are used by name through ToString, so renaming one changes the stored key.
        /// </summary>
        OpenWebInNewWindows,
        OnStartGoMedia,
        BlokledkAdult,
        PIN,
        DontShowIntro,
        DaysUsed,
        Filtres,
        repeat,
        mute,
    }
}

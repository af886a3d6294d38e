/*
 * Holds one parameter's settings as public fields and writes them as named values into a registry
 * key the caller supplies and keeps ownership of. The type field is stored as a plain int.
 */
using Microsoft.Win32;

class DRParameter
{
    public enum DRParameterType
    {
        /// <summary>
        /// typeManual is pinned to 0 and the rest follow as 1 to 5, so reordering members changes
        /// what saved type values mean.
        /// </summary>
        typeManual = 0,
        typeIncremental,
        typeDate,
        typeUser,
        typePopup,
        typeCounter
    }

    public string name;
    public int type;
    public string defaultVal;
    public string value;
    public bool folderBreak;
    public bool historyEnabled;
    public string[] historyItems;
    public bool useInPath;
    public bool locked;
    public bool cannotBeEmpty;
    public string prefix;
    public string suffix;

    public DRParameter()
    {
    }

    /// <summary>
    /// Null strings are skipped, which leaves any older registry value of that name untouched.
    /// Booleans pass through SetValue as objects and are stored as strings such as True. History is
    /// written as a multi-string only when enabled and non-null.
    /// </summary>
    public void SaveSettings(RegistryKey regKey)
    {
        if(name != null) { regKey.SetValue("name", name); }
        regKey.SetValue("type", type);
        if(defaultVal != null) { regKey.SetValue("defaultVal", defaultVal); }
        if(value != null) { regKey.SetValue("value", value); }
        regKey.SetValue("folderBreak", folderBreak);
        regKey.SetValue("historyEnabled", historyEnabled);
        regKey.SetValue("useInPath", useInPath);
        regKey.SetValue("locked", locked);
        regKey.SetValue("cannotBeEmpty", cannotBeEmpty);
        if(prefix != null) { regKey.SetValue("prefix", prefix); }
        if(suffix != null) { regKey.SetValue("suffix", suffix); }
        
        if(historyEnabled)
        {
            if(historyItems != null)
            {
                regKey.SetValue("history", historyItems, RegistryValueKind.MultiString);
            }
        }
    }
}

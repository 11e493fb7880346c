//Languages, in the order of the menu's flags
public enum Lang
{
    /// <summary>
    /// Values are stored as ints under PlayerPrefs "lang". Reordering them changes every saved
    /// choice.
    /// </summary>
    ENLISH,
    TURKISH,
    GERMAN,
    RUSSIAN,
    SPANISH,
    FRENCH,
    PORTUGUESE,
    ARABIC
}

/*
 * Checks that Language.t picks texts by the stored lang pref and that, with no pref, getLang takes
 * the UI culture's language and stores it.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class LanguageTests : HostTest
{
    [Fact]
    public void TextsFollowTheLangPrefAndAFirstStartTakesTheSystemLanguage()
    {
        PlayerPrefs.SetInt("lang", (int)Lang.GERMAN);
        Assert.Equal("Ja", Language.t("yes"));
        PlayerPrefs.SetInt("lang", (int)Lang.PORTUGUESE);
        Assert.Equal("Essa área não é permitida.", Language.t("warning4"));

        // With the pref removed, the Turkish culture decides.
        PlayerPrefs.DeleteKey("lang");
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        Assert.Equal((int)Lang.TURKISH, Language.getLang());
        Assert.Equal("Evet", Language.t("yes"));
        Assert.Equal((int)Lang.TURKISH, PlayerPrefs.GetInt("lang"));
    }
}

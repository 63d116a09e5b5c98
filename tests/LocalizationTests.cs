/*
 * Checks that Localization.Get gives English text by default, the text of the language set last
 * after SetLanguage, and the key itself when no entry exists.
 */
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void GetAnswersInTheLanguageSetLastAndGivesBackUnknownKeys()
    {
        TestState.Fresh();
        Assert.Equal("Full", Localization.Get("ui.full"));
        Localization.SetLanguage("id");
        Assert.Equal("Penuh", Localization.Get("ui.full"));
        Assert.Equal("no.such.key", Localization.Get("no.such.key"));
    }
}

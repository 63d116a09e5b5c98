using System.Collections.Generic;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void GetAnswersInTheLanguageSetLastAndGivesBackUnknownKeys()
    {
        TestState.Fresh();
        var changes = new List<string>();
        System.Action<Localization> onChange = localization => changes.Add(localization.id);
        Localization.onChangeLanguage += onChange;
        try
        {
            Assert.Equal("Full", Localization.Get("ui.full"));
            Localization.SetLanguage("id");
            Assert.Equal("Penuh", Localization.Get("ui.full"));
            Localization.SetLanguage("ja");
            Assert.Equal("満タン", Localization.Get("ui.full"));
            Assert.Equal("no.such.key", Localization.Get("no.such.key"));
            Assert.Equal(new[] { "id", "ja" }, changes);
        }
        finally
        {
            Localization.onChangeLanguage -= onChange;
        }
    }
}

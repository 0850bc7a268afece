/*
 * Checks the main menu and the UI samples by clicking, choosing, sliding and typing through host
 * commands, then reading the resulting widget and screen state. Most tests stay in the menu scene.
 * The phone validator rows call the validator directly, one character at a time.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void PlayLoadsTheLevel()
    {
        Level();
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.NotNull(Player);
    }

    [Fact]
    public void QuitLogsAndQuits()
    {
        Play("click Quit");
        Assert.Contains("Quit !", Output);
        Assert.True(Host.quit);
    }

    [Fact]
    public void SettingsListResolutionsAndSetScreenVolumeAndFullscreen()
    {
        var resolutions = Get<Dropdown>("Resolution");
        // The three options are listed smallest first, and index 2 is selected because the test
        // host starts the screen at 1920 x 1080.
        Assert.Equal(new[] { "1280 x 720", "1600 x 900", "1920 x 1080" }, resolutions.options.Select(o => o.text));
        Assert.Equal(2, resolutions.value);
        // Choosing index 0 sets 1280 x 720, the slider writes the listener volume directly, and
        // clicking Fullscreen leaves full-screen mode.
        Play("choose Resolution 0", "slide Volume 0.4", "click Fullscreen", "wait 0.02");
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void DropdownSampleShowsTheSelectionOrAsksForOne()
    {
        // Submitting with neither dropdown chosen shows the error; after choosing 1 and 2, the
        // text lists both values.
        Play("click Submit");
        Assert.Equal("Error: Please make a selection", Get<TextMeshProUGUI>("Selection").text);
        Play("choose Dropdown 1", "choose DropdownWithPlaceholder 2", "click Submit");
        Assert.Equal("Selected values:\n1 - 2", Get<TextMeshProUGUI>("Selection").text);
    }

    [Fact]
    public void FieldsKeepDigitsAndBuildAPhoneNumber()
    {
        // Non-digits are dropped, so 4a2- keeps only 42, and 555x1234567 loses the x and is
        // grouped as (555) 123-4567.
        Play("type DigitField 4a2-", "type PhoneField 555x1234567");
        Assert.Equal("42", Get<TMP_InputField>("DigitField").text);
        Assert.Equal("(555) 123-4567", Get<TMP_InputField>("PhoneField").text);
    }

    // Typing from empty passes lengths 0, 2, 3, 6 to 8 and 10 to 13; these begin elsewhere.
    [Theory]
    [InlineData("(", '1', "(1", 2)]
    [InlineData("(123", '4', "(123) 4", 7)]
    [InlineData("(123)", '4', "(123) 4", 7)]
    [InlineData("(123) 456", '7', "(123) 456-7", 11)]
    [InlineData("(123) 456-7890", '1', "(123) 456-7890", 14)]
    public void PhoneValidatorAddsAMissingSeparatorAndStopsAt14(string text, char ch, string expected, int pos)
    {
        // The caret starts at the end, as if the character were typed after the existing text.
        // Validate must hand back the same character it received.
        int caret = text.Length;
        Assert.Equal(ch, new TMP_PhoneNumberValidator().Validate(ref text, ref caret, ch));
        // The rows trace the separators: (123 plus 4 gains ") " and reaches caret 7, (123) gains
        // only the space, (123) 456 gains the dash, and a full 14-character number is left
        // unchanged with the caret at 14.
        Assert.Equal((expected, pos), (text, caret));
    }
}

/*
 * Checks two helpers directly, without starting the example: ToolFile.UnicodeToString on empty and
 * malformed input, and how EventHandler registers names.
 */
using Xunit;

/// <summary>The rules the hall's load rests on: the visitor names, the event table.</summary>
public class RulesTest
{
    [Fact]
    public void UnicodeEscapesBecomeText()
    {
        // Empty input gives an empty string.
        Assert.Equal(string.Empty, ToolFile.UnicodeToString(string.Empty));
        // A valid escape followed by a malformed one must not yield 张.
        Assert.DoesNotContain("张", ToolFile.UnicodeToString("\\u5f20\\uzz"));
    }

    [Fact]
    public void RegisteringANameAgainReplacesItsHandler()
    {
        EventHandler events = new EventHandler();
        string seen = null;
        events.addEventHandler("loadModel", o => seen = "first");
        // The same name is registered a second time with a new handler.
        events.addEventHandler("loadModel", o => seen = "second " + o);
        events.EventTable["loadModel"]("x");
        // The table keeps one entry for the name.
        Assert.Single(events.EventTable);
        // The call reaches only the second handler, which gets the passed argument.
        Assert.Equal("second x", seen);
    }
}

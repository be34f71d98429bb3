/*
 * Runs Program.Main on typed input and checks the screen heads it prints until the input ends.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class ExampleTests : GameTest
{
    [Fact]
    public void StartsInCaveAndPlaysTypedKeysUntilTheEndOfInput()
    {
        TextWriter output = Console.Out;
        var screen = new StringWriter();
        Console.SetIn(new StringReader("scroll 5\nRightArrow 25\nEscape 3\nscroll -0.3\n"));
        Console.SetOut(screen);
        try { Program.Main(); }
        finally { Console.SetOut(output); }
        // Lines indented by two spaces are screen bodies; the rest are heads and messages.
        string[] heads = Array.FindAll(screen.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries), line => !line.StartsWith("  "));
        Assert.StartsWith("== Cave | player (-5.00, -0.18) facing RIGHT | zoom ", heads[0]);
        // Scroll 5 leaves the zoom at its 0.80 floor, and twenty-five steps right move one unit.
        // Escape 3 prints a single unknown-key line, and scroll -0.3 raises 0.80 to 1.10.
        Assert.Equal(new[] {
            "== Cave | player (-5.00, -0.18) facing RIGHT | zoom 0.80 | items: ",
            "== Cave | player (-4.00, -0.18) facing RIGHT | zoom 0.80 | items: ",
            "Unknown key: Escape",
            "== Cave | player (-4.00, -0.18) facing RIGHT | zoom 1.10 | items: " },
            heads.Skip(1));
    }
}

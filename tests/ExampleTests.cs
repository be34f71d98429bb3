using System;
using System.IO;
using Xunit;

public class ExampleTests : GameTest
{
    [Fact]
    public void StartsInCaveAndPlaysTypedKeysUntilTheEndOfInput()
    {
        TextWriter output = Console.Out;
        var screen = new StringWriter();
        Console.SetIn(new StringReader("RightArrow 25\nEscape 3\nwait 2\n"));
        Console.SetOut(screen);
        try { Program.Main(); }
        finally { Console.SetOut(output); }
        Assert.Equal(new[] {
            "== Cave | player (-5.00, -0.18) facing RIGHT | items: ",
            "== Cave | player (-4.00, -0.18) facing RIGHT | items: ",
            "Unknown key: Escape",
            "== Cave | player (-4.00, -0.18) facing RIGHT | items: " },
            Array.FindAll(screen.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries), line => !line.StartsWith("  ")));
    }
}

/*
 * Tests the static WindowHistory stack of screen types. The history is cleared first because its
 * state persists between tests. Pushing the type already on top adds nothing, and popping an empty
 * history returns null.
 */
using Xunit;

public class WindowHistoryTests
{
    class ScreenA { }
    class ScreenB { }
    class ScreenC { }

    [Fact]
    public void PushSkipsConsecutiveDuplicatesAndPopWalksBack()
    {
        WindowHistory.ClearHistoryOnlyForTests();
        WindowHistory.Push(typeof(ScreenA));
        WindowHistory.Push(typeof(ScreenB));
        // A second consecutive ScreenB is skipped, so only one B is popped before A.
        WindowHistory.Push(typeof(ScreenB));
        Assert.Equal(typeof(ScreenB), WindowHistory.Pop());
        Assert.Equal(typeof(ScreenA), WindowHistory.Pop());
        Assert.Null(WindowHistory.Pop());
    }

    [Fact]
    public void PopFromHistoryDropsDepthMinusOneEntries()
    {
        WindowHistory.ClearHistoryOnlyForTests();
        WindowHistory.Push(typeof(ScreenA));
        WindowHistory.Push(typeof(ScreenB));
        WindowHistory.Push(typeof(ScreenC));
        // With A, B, C stored, depth 3 discards C and B and returns A, leaving the history empty.
        Assert.Equal(typeof(ScreenA), WindowHistory.PopFromHistory(3));
        Assert.Null(WindowHistory.PopFromHistory(2));
        // Peek on an empty history throws rather than returning null as Pop does.
        Assert.Throws<System.InvalidOperationException>(() => WindowHistory.Peek());
    }
}

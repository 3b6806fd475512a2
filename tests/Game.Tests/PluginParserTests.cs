using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginParserTests
{
    [Fact]
    public void ReadersTakeOneFieldEachInTurn()
    {
        string res = "7$-9000000000$2.5$true$5$a$b$c$0$$no$";
        int i = 0; long l = 0; double d = 0; bool b = false; string s = null, empty = null;
        Assert.True(HSPUnityPlugin.GetIntValue(ref res, ref i));
        Assert.True(HSPUnityPlugin.GetLongValue(ref res, ref l));
        Assert.True(HSPUnityPlugin.GetDoubleValue(ref res, ref d));
        Assert.True(HSPUnityPlugin.GetBoolValue(ref res, ref b));
        Assert.True(HSPUnityPlugin.GetStringValue(ref res, ref s));
        Assert.True(HSPUnityPlugin.GetStringValue(ref res, ref empty));
        Assert.Equal((7, -9000000000L, 2.5, true, "a$b$c", ""), (i, l, d, b, s, empty));
        // Anything but "true" reads false; a missing field leaves the value as it was.
        Assert.True(HSPUnityPlugin.GetBoolValue(ref res, ref b));
        Assert.False(b);
        Assert.False(HSPUnityPlugin.GetIntValue(ref res, ref i));
        Assert.Equal(7, i);
    }
}

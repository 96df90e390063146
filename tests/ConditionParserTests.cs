using Dortario.Framework;
using Xunit;

// The stand-in engine is one single-threaded world: tests that drive it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConditionParserTests
{
    [Fact]
    public void ParsesUnlockExpressionIntoTreeWithVariables()
    {
        Assert.True(SymbolParseHelper.TryParse("(lv>=12|vip)&3", out SymbolLinkedNode root));
        Assert.Equal(OpearatorType.And, root.Operator);
        Assert.Equal(3, root.Right.Value);
        var or = root.Left;
        Assert.Equal(OpearatorType.Or, or.Operator);
        Assert.Equal(OpearatorType.BiggerEqualThan, or.Left.Operator);
        Assert.Equal("lv", or.Left.Left.VariableName);
        Assert.Equal(12, or.Left.Right.Value);
        Assert.Equal("vip", or.Right.VariableName);

        // Without brackets the comparisons bind tighter than the and.
        Assert.True(SymbolParseHelper.TryParse("lv>=12&vip<3", out SymbolLinkedNode both));
        Assert.Equal(OpearatorType.And, both.Operator);
        Assert.Equal(OpearatorType.BiggerEqualThan, both.Left.Operator);
        Assert.Equal(OpearatorType.SmallThan, both.Right.Operator);
    }

    [Theory]
    [InlineData("(a|b")]   // brackets that don't match
    [InlineData("a b")]    // a character no symbol takes
    public void RejectsMalformedExpressions(string text)
    {
        Assert.False(SymbolParseHelper.TryParse(text, out _));
    }
}

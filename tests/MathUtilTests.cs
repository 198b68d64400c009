/*
 * Checks that PowNatural gives 1 for a zero or negative exponent, and that MaxAbs returns the
 * argument of largest size with its sign, the first one on a tie, and 0 with no arguments.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MathUtilTests
{
	[Fact]
	public void PowNaturalAndMaxAbs()
	{
		Assert.Equal(1, MathUtil.PowNatural(3, 0));
		Assert.Equal(3, MathUtil.PowNatural(3, 1));
		Assert.Equal(9, MathUtil.PowNatural(3, 2));
		Assert.Equal(81, MathUtil.PowNatural(3, 4));
		Assert.Equal(1, MathUtil.PowNatural(3, -2));
		Assert.Equal(-5, MathUtil.MaxAbs(-5, 3));
		Assert.Equal(4, MathUtil.MaxAbs(4, -4));
		Assert.Equal(0, MathUtil.MaxAbs());
	}
}

/*
 * Checks arithmetic problem generators by calling each one repeatedly and asserting on the public
 * fields it leaves behind. Each assertion reads fields set by the call just before it, so every
 * call and its assertion must stay paired.
 */
using Xunit;

// The scripts keep static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VolumeUtilsTests
{
    /// <summary>
    /// Each call is checked on one problem only, so many repetitions are needed to cover varied
    /// outputs.
    /// </summary>
    const int Draws = 2000;

    [Fact]
    public void AdditionAndSubtractionKeepTheirCarryAndBorrowRules()
    {
        VolumeUtils v = new VolumeUtils();
        for (int i = 0; i < Draws; i++)
        {
            v.DontCarryAdd();
            Assert.True(v.numA % 10 + v.numB % 10 < 10 && v.numA + v.numB < 100, v.numA + "+" + v.numB);
            v.CarryAdd();
            // Carry case, e.g. 27+45: units 7+5=12, total 72 under 100.
            Assert.True(v.numA % 10 + v.numB % 10 >= 10 && v.numA + v.numB < 100, v.numA + "+" + v.numB);
            v.AbdicateSubtract();
            // Borrow case, e.g. 42-17: units 2<7, difference 25 above zero.
            Assert.True(v.numA % 10 < v.numB % 10 && v.numA - v.numB > 0, v.numA + "-" + v.numB);
            v.MulAndSub_1();
            Assert.True(v.divisionA * v.divisionB - v.divisionC > 0, v.divisionA + "×" + v.divisionB + "-" + v.divisionC);
        }
    }

    [Fact]
    public void DivisionsDivideExactlyAndRemaindersStayBelowTheDivisor()
    {
        VolumeUtils v = new VolumeUtils();
        for (int i = 0; i < Draws; i++)
        {
            v.UseMultiplicationGetValueOne();
            Assert.Equal(0, v.divisionA % v.divisionB);
            v.UseMultiplicationGetValueTwo();
            Assert.Equal(0, v.divisionA % v.divisionB);
            v.DivAddRemainder();
            int remainder = v.divisionA % v.divisionB;
            // For 17÷5=3, the remainder 2 lies in 1..4 and integer division gives 3.
            Assert.True(remainder > 0 && remainder < v.divisionB && v.divisionA / v.divisionB == v.divisionC,
                v.divisionA + "÷" + v.divisionB + "=" + v.divisionC);
            v.TenThousandAdd();
            Assert.True(v.divisionA + v.divisionB < 10000, v.divisionA + "+" + v.divisionB);
        }
    }
}

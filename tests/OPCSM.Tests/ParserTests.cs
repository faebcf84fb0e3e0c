using System;
using System.Globalization;
using Mathos.Parser;
using Xunit;

namespace OPCSM.Tests
{
    public class ParserTests
    {
        private static decimal Parse(string expression)
        {
            MathParser p = new MathParser(true, true, true);
            p.LocalVariables.Add("A", 4m);
            return p.Parse(expression);
        }

        [Theory]
        [InlineData("1.5 + 2 * 3", "7.5")]
        [InlineData("(1 + 2) * 3", "9")]
        [InlineData("7 - 2 - 1", "4")]
        [InlineData("1 / 4 + 7 % 4", "3.25")]
        [InlineData("2 ^ 3 ^ 2", "512")]
        [InlineData("-2 ^ 2", "-4")]
        [InlineData("2 ^ -1", "0.5")]
        [InlineData("1 + 1 > 1", "1")]
        [InlineData("3 < 3", "0")]
        [InlineData("3 <= 3", "1")]
        [InlineData("2 >= 3", "0")]
        [InlineData("3 = 3", "1")]
        [InlineData("3 != 3", "0")]
        [InlineData("0 & 0 | 1", "1")]
        [InlineData("A * 2 > 7 & A < 5", "1")]
        [InlineData("abs(-3) + sqrt(16) + min(4, 2, 8) + max(1, 5)", "14")]
        public void EvaluatesArithmeticComparisonsLogicVariablesAndFunctions(string expression, string expected)
        {
            Assert.Equal(decimal.Parse(expected, CultureInfo.InvariantCulture), Parse(expression));
        }

        [Theory]
        [InlineData("1 +", typeof(ArgumentException))]
        [InlineData("(1 + 2", typeof(ArgumentException))]
        [InlineData("1 2", typeof(ArgumentException))]
        [InlineData("B + 1", typeof(ArgumentException))]
        [InlineData("foo(1)", typeof(ArgumentException))]
        [InlineData("1 / 0", typeof(DivideByZeroException))]
        public void RejectsMalformedExpressionsUnknownNamesAndDivisionByZero(string expression, Type error)
        {
            Assert.Throws(error, () => Parse(expression));
        }
    }
}

/*
 * Checks Evaluator.Eval on precedence, association, brackets and signs, on reading a point as the
 * decimal separator whatever the thread culture, and on rejecting an operand that is not a number.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Selnobex.D2Draw.Tests
{
    public class EvaluatorTests
    {
        /// <summary>
        /// Subtraction and division group to the left, so 8-3-2 is 3, while power groups to the
        /// right, so 2^3^2 is 2^9 = 512, not 64.
        /// </summary>
        [Theory]
        [InlineData("2+3*4", 14)]
        [InlineData("8-3-2", 3)]
        [InlineData("8/4/2", 1)]
        [InlineData("2^3^2", 512)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("(1)+(2)", 3)]
        [InlineData("-3+5", 2)]
        [InlineData("2*-3", -6)]
        [InlineData("1--1", 2)]
        public void Eval_FollowsPrecedenceAssociationBracketsAndSigns(string expression, double expected)
        {
            Assert.Equal(expected, (double)Evaluator.Eval(expression));
        }

        [Fact]
        public void Eval_ReadsPointAsDecimalUnderCommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, and the finally block restores the old culture
            // for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(3, (double)Evaluator.Eval("1.5*2"));
                Assert.Equal(15, (double)Evaluator.Eval("1.5e1"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Eval_OperandThatIsNotANumber_Throws()
        {
            Assert.Throws<FormatException>(() => Evaluator.Eval("1+a"));
        }
    }
}

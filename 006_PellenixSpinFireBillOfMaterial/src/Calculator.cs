/*
 * Evaluates integer arithmetic by recursive descent: a sum is products joined by + or -, a product
 * is factors joined by * or /, and a factor is a number, a negated factor or a parenthesised sum.
 * The parsers share one position index passed by reference, each moving it past what it reads, and
 * only the entry point turns failures into 0.
 */
using System;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// Evaluates the integer formulas of the report templates ("pageWidth - 200" once the page
    /// values are put in): numbers, + - * /, unary minus and parentheses.
    /// </summary>
    internal static class Calculator
    {
        /// <summary>
        /// The value of the expression; 0 when it is empty or cannot be evaluated.
        /// </summary>
        internal static int EvaluateIgnoreErrors(string expression)
        {
            // Empty text, a null string, a zero divisor or a number too big for int all throw
            // somewhere below and end here as 0.
            try
            {
                int position = 0;
                int result = ParseSum(expression, ref position);
                // Trailing spaces are skipped first, so "5 " gives 5, while "12 3" stops before
                // the 3 and gives 0.
                SkipSpaces(expression, ref position);
                // Anything left over (an unknown name, a stray parenthesis) makes the formula invalid.
                if (position != expression.Length)
                    return 0;
                return result;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #region private methods

        private static int ParseSum(string text, ref int position)
        {
            int value = ParseProduct(text, ref position);
            while (true)
            {
                SkipSpaces(text, ref position);
                if (position >= text.Length || (text[position] != '+' && text[position] != '-'))
                    return value;
                char operation = text[position++];
                int operand = ParseProduct(text, ref position);
                // Each result feeds the next step, so operators of one level run left to right: 10
                // - 3 - 2 gives 5, not 9.
                value = operation == '+' ? value + operand : value - operand;
            }
        }

        private static int ParseProduct(string text, ref int position)
        {
            int value = ParseFactor(text, ref position);
            while (true)
            {
                SkipSpaces(text, ref position);
                if (position >= text.Length || (text[position] != '*' && text[position] != '/'))
                    return value;
                // Example: 7 / 2 * 2 gives 6, since 7 / 2 truncates to 3 before the multiply.
                char operation = text[position++];
                int operand = ParseFactor(text, ref position);
                // Integer division; a division by zero throws and the formula gives 0.
                value = operation == '*' ? value * operand : value / operand;
            }
        }

        private static int ParseFactor(string text, ref int position)
        {
            SkipSpaces(text, ref position);
            if (position >= text.Length)
                throw new FormatException("Operand expected");

            // Unary minus takes just one factor, so -2 * 3 is (-2) * 3 and --4 gives 4.
            if (text[position] == '-')
            {
                position++;
                return -ParseFactor(text, ref position);
            }
            if (text[position] == '(')
            {
                position++;
                // A parenthesis restarts at the sum level, so (1 + 2) * 3 gives 9.
                int value = ParseSum(text, ref position);
                SkipSpaces(text, ref position);
                if (position >= text.Length || text[position] != ')')
                    throw new FormatException("')' expected");
                position++;
                return value;
            }

            int start = position;
            // Only digits are read here, with no sign or decimal point, so a name left in the text
            // such as pageWidth fails with Number expected.
            while (position < text.Length && char.IsDigit(text[position]))
                position++;
            if (start == position)
                throw new FormatException("Number expected");
            return int.Parse(text.Substring(start, position - start));
        }

        private static void SkipSpaces(string text, ref int position)
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
        }

        #endregion
    }
}

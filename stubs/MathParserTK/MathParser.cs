// Stand-in for MathParserTK's MathParser: evaluates numbers with + - * / ^, unary signs and
// brackets (the arithmetic the program's formulas hold; isRadians matters only to trigonometric
// functions, which this stand-in does not read).
using System;
using System.Globalization;

namespace MathParserTK
{
    public class MathParser
    {
        private string text;
        private int at;

        public double Parse(string expression, bool isRadians = true)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                throw new ArgumentException("The expression is empty.");
            }
            text = expression;
            at = 0;
            double value = Sum();
            Skip();
            if (at < text.Length)
            {
                throw new ArgumentException("Unexpected '" + text[at] + "' at position " + at + ".");
            }
            return value;
        }

        private double Sum()
        {
            double value = Product();
            while (true)
            {
                if (Take('+')) value += Product();
                else if (Take('-')) value -= Product();
                else return value;
            }
        }

        private double Product()
        {
            double value = Power();
            while (true)
            {
                if (Take('*')) value *= Power();
                else if (Take('/')) value /= Power();
                else return value;
            }
        }

        private double Power()
        {
            double value = Unary();
            // Right-associative: 2^3^2 is 2^9.
            return Take('^') ? Math.Pow(value, Power()) : value;
        }

        private double Unary()
        {
            if (Take('-')) return -Unary();
            if (Take('+')) return Unary();
            return Atom();
        }

        private double Atom()
        {
            Skip();
            if (Take('('))
            {
                double inner = Sum();
                if (!Take(')')) throw new ArgumentException("A bracket is not closed.");
                return inner;
            }
            int start = at;
            while (at < text.Length && (char.IsDigit(text[at]) || text[at] == '.')) at++;
            double number;
            if (at == start || !double.TryParse(text.Substring(start, at - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("A number was expected at position " + start + ".");
            }
            return number;
        }

        private bool Take(char c)
        {
            Skip();
            if (at < text.Length && text[at] == c)
            {
                at++;
                return true;
            }
            return false;
        }

        private void Skip()
        {
            while (at < text.Length && char.IsWhiteSpace(text[at])) at++;
        }
    }
}

// Small stand-in for the outside library Mathos.Parser.MathParser, written for this project from
// its callers (src/wCommandEditor.cs). It is not that library's code: it only offers what OPCSM
// uses, an evaluator of arithmetic, comparison and logic expressions on decimals.

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mathos.Parser
{
    /// <summary>
    /// Evaluates expressions such as "X1>=3" or "max(A,B)*2" on decimals, using the variables in
    /// LocalVariables and the functions in LocalFunctions. Precedence from lowest: | ; & ;
    /// comparisons ; + - ; * / % ; unary + - ; ^ (right-associative). Comparisons and logic give
    /// 1 or 0, and any nonzero value counts as true.
    /// </summary>
    public class MathParser
    {
        /// <summary>
        /// The usual functions (abs, sqrt, sin, ...) are added when loadPreDefinedFunctions is
        /// true, and pi and e when loadPreDefinedVariables is true. The operators are always
        /// available, so loadPreDefinedOperators is accepted only for the callers.
        /// </summary>
        public MathParser(bool loadPreDefinedFunctions = true, bool loadPreDefinedOperators = true,
            bool loadPreDefinedVariables = true)
        {
            // Mathos.Parser's MathParser has an Operators dictionary that callers can change. This
            // stub has no such table: its operators are fixed inside the reader and cannot be
            // added or replaced.
            LocalFunctions = new Dictionary<string, Func<decimal[], decimal>>();
            LocalVariables = new Dictionary<string, decimal>();

            if (loadPreDefinedFunctions)
            {
                AddDefaultFunctions();
            }

            if (loadPreDefinedVariables)
            {
                LocalVariables.Add("pi", 3.14159265358979323846264338m);
                LocalVariables.Add("e", 2.71828182845904523536028747m);
            }
        }

        /// <summary>
        /// Functions by name, called as name(arg, arg, ...). Names are plain identifiers.
        /// </summary>
        public Dictionary<string, Func<decimal[], decimal>> LocalFunctions { get; set; }

        /// <summary>
        /// Variables by exact name (letters, digits and '_').
        /// </summary>
        public Dictionary<string, decimal> LocalVariables { get; set; }

        /// <summary>
        /// Evaluates the expression. A malformed expression or an unknown name throws
        /// ArgumentException; division by zero throws DivideByZeroException, and a result outside
        /// the decimal range throws OverflowException.
        /// </summary>
        public decimal Parse(string expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            return new Reader(this, expression).ReadAll();
        }

        private void AddDefaultFunctions()
        {
            LocalFunctions.Add("abs", a => Math.Abs(One(a, "abs")));
            LocalFunctions.Add("sqrt", a => ToDecimal(Math.Sqrt((double)One(a, "sqrt"))));
            LocalFunctions.Add("sin", a => ToDecimal(Math.Sin((double)One(a, "sin"))));
            LocalFunctions.Add("cos", a => ToDecimal(Math.Cos((double)One(a, "cos"))));
            LocalFunctions.Add("tan", a => ToDecimal(Math.Tan((double)One(a, "tan"))));
            LocalFunctions.Add("exp", a => ToDecimal(Math.Exp((double)One(a, "exp"))));
            LocalFunctions.Add("floor", a => Math.Floor(One(a, "floor")));
            LocalFunctions.Add("ceiling", a => Math.Ceiling(One(a, "ceiling")));
            LocalFunctions.Add("ceil", a => Math.Ceiling(One(a, "ceil")));
            LocalFunctions.Add("min", a => MinMax(a, "min", false));
            LocalFunctions.Add("max", a => MinMax(a, "max", true));
            LocalFunctions.Add("pow", a => Power(Arg(a, 2, "pow")[0], a[1]));
            LocalFunctions.Add("round", Round);
            LocalFunctions.Add("log", Log);
        }

        /// <summary>
        /// round(x) rounds to an integer and round(x, n) to n decimals, halves away from zero.
        /// </summary>
        private static decimal Round(decimal[] a)
        {
            if (a.Length == 2)
            {
                return Math.Round(a[0], (int)a[1], MidpointRounding.AwayFromZero);
            }

            return Math.Round(One(a, "round"), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// log(x) is the natural logarithm and log(x, b) the logarithm in base b.
        /// </summary>
        private static decimal Log(decimal[] a)
        {
            if (a.Length == 2)
            {
                return ToDecimal(Math.Log((double)a[0], (double)a[1]));
            }

            return ToDecimal(Math.Log((double)One(a, "log")));
        }

        private static decimal MinMax(decimal[] a, string name, bool max)
        {
            if (a.Length == 0)
            {
                throw new ArgumentException(name + " needs at least one argument.");
            }

            decimal result = a[0];
            foreach (decimal v in a)
            {
                if (max ? v > result : v < result)
                {
                    result = v;
                }
            }

            return result;
        }

        private static decimal One(decimal[] a, string name)
        {
            return Arg(a, 1, name)[0];
        }

        private static decimal[] Arg(decimal[] a, int count, string name)
        {
            if (a.Length != count)
            {
                throw new ArgumentException(name + " takes " + count + " argument(s), not " + a.Length + ".");
            }

            return a;
        }

        /// <summary>
        /// NaN and infinity (for example sqrt(-1) or log(0)) throw OverflowException.
        /// </summary>
        private static decimal ToDecimal(double value)
        {
            return (decimal)value;
        }

        /// <summary>
        /// Whole exponents are worked exactly by repeated squaring; others go through double.
        /// </summary>
        private static decimal Power(decimal b, decimal e)
        {
            if (e != decimal.Truncate(e) || Math.Abs(e) > long.MaxValue)
            {
                return ToDecimal(Math.Pow((double)b, (double)e));
            }

            long n = (long)Math.Abs(e);
            decimal result = 1m;
            decimal x = b;
            while (n > 0)
            {
                if ((n & 1) == 1)
                {
                    result *= x;
                }

                n >>= 1;
                if (n > 0)
                {
                    x *= x;
                }
            }

            return e < 0 ? 1m / result : result;
        }

        /// <summary>
        /// Recursive-descent reader over one expression; one level per precedence step.
        /// </summary>
        private sealed class Reader
        {
            private static readonly string[] comparisons = { "<=", ">=", "<>", "!=", "==", "<", ">", "=" };

            private readonly MathParser owner;
            private readonly string text;
            private int pos;

            public Reader(MathParser owner, string text)
            {
                this.owner = owner;
                this.text = text;
            }

            public decimal ReadAll()
            {
                decimal value = ReadOr();
                SkipSpaces();
                if (pos < text.Length)
                {
                    throw Error("unexpected '" + text[pos] + "'");
                }

                return value;
            }

            private decimal ReadOr()
            {
                decimal left = ReadAnd();
                while (Accept("|"))
                {
                    decimal right = ReadAnd();
                    left = (left != 0m || right != 0m) ? 1m : 0m;
                }

                return left;
            }

            private decimal ReadAnd()
            {
                decimal left = ReadComparison();
                while (Accept("&"))
                {
                    decimal right = ReadComparison();
                    left = (left != 0m && right != 0m) ? 1m : 0m;
                }

                return left;
            }

            private decimal ReadComparison()
            {
                decimal left = ReadSum();
                while (true)
                {
                    string op = AcceptAny(comparisons);
                    if (op == null)
                    {
                        return left;
                    }

                    decimal right = ReadSum();
                    bool result;
                    switch (op)
                    {
                        case "<": result = left < right; break;
                        case ">": result = left > right; break;
                        case "<=": result = left <= right; break;
                        case ">=": result = left >= right; break;
                        case "<>":
                        case "!=": result = left != right; break;
                        default: result = left == right; break;
                    }

                    left = result ? 1m : 0m;
                }
            }

            private decimal ReadSum()
            {
                decimal left = ReadProduct();
                while (true)
                {
                    if (Accept("+"))
                    {
                        left += ReadProduct();
                    }
                    else if (Accept("-"))
                    {
                        left -= ReadProduct();
                    }
                    else
                    {
                        return left;
                    }
                }
            }

            private decimal ReadProduct()
            {
                decimal left = ReadUnary();
                while (true)
                {
                    if (Accept("*"))
                    {
                        left *= ReadUnary();
                    }
                    else if (Accept("/"))
                    {
                        left /= ReadUnary();
                    }
                    else if (Accept("%"))
                    {
                        left %= ReadUnary();
                    }
                    else
                    {
                        return left;
                    }
                }
            }

            private decimal ReadUnary()
            {
                if (Accept("-"))
                {
                    return -ReadUnary();
                }

                if (Accept("+"))
                {
                    return ReadUnary();
                }

                return ReadPower();
            }

            /// <summary>
            /// The exponent is read as a unary, so 2^-1 works and 2^3^2 is 2^(3^2).
            /// </summary>
            private decimal ReadPower()
            {
                decimal value = ReadPrimary();
                if (Accept("^"))
                {
                    return Power(value, ReadUnary());
                }

                return value;
            }

            private decimal ReadPrimary()
            {
                SkipSpaces();
                if (pos >= text.Length)
                {
                    throw Error("unexpected end");
                }

                char c = text[pos];
                if (char.IsDigit(c) || c == '.')
                {
                    return ReadNumber();
                }

                if (char.IsLetter(c) || c == '_')
                {
                    string name = ReadName();
                    if (Accept("("))
                    {
                        return CallFunction(name);
                    }

                    decimal value;
                    if (owner.LocalVariables == null || !owner.LocalVariables.TryGetValue(name, out value))
                    {
                        throw Error("unknown variable '" + name + "'");
                    }

                    return value;
                }

                if (Accept("("))
                {
                    decimal value = ReadOr();
                    Expect(")");
                    return value;
                }

                throw Error("unexpected '" + c + "'");
            }

            private decimal CallFunction(string name)
            {
                Func<decimal[], decimal> function;
                if (owner.LocalFunctions == null || !owner.LocalFunctions.TryGetValue(name, out function))
                {
                    throw Error("unknown function '" + name + "'");
                }

                List<decimal> args = new List<decimal>();
                if (!Accept(")"))
                {
                    do
                    {
                        args.Add(ReadOr());
                    }
                    while (Accept(","));

                    Expect(")");
                }

                return function(args.ToArray());
            }

            private decimal ReadNumber()
            {
                int start = pos;
                while (pos < text.Length && char.IsDigit(text[pos]))
                {
                    pos++;
                }

                if (pos < text.Length && text[pos] == '.')
                {
                    pos++;
                    while (pos < text.Length && char.IsDigit(text[pos]))
                    {
                        pos++;
                    }
                }

                string number = text.Substring(start, pos - start);
                if (number == ".")
                {
                    throw Error("'.' is not a number");
                }

                return decimal.Parse(number, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }

            private string ReadName()
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
                {
                    pos++;
                }

                return text.Substring(start, pos - start);
            }

            private void SkipSpaces()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                {
                    pos++;
                }
            }

            /// <summary>
            /// Consumes the symbol if it comes next (after any whitespace).
            /// </summary>
            private bool Accept(string symbol)
            {
                SkipSpaces();
                if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) == 0)
                {
                    pos += symbol.Length;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Tries the symbols in order, so longer ones must come before their prefixes.
            /// </summary>
            private string AcceptAny(string[] symbols)
            {
                foreach (string symbol in symbols)
                {
                    if (Accept(symbol))
                    {
                        return symbol;
                    }
                }

                return null;
            }

            private void Expect(string symbol)
            {
                if (!Accept(symbol))
                {
                    throw Error("expected '" + symbol + "'");
                }
            }

            private ArgumentException Error(string message)
            {
                return new ArgumentException("Cannot parse \"" + text + "\" at " + pos + ": " + message + ".");
            }
        }
    }
}

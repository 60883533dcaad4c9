/*
 * Evaluates one expression string at a time by recursive descent. CalExpress puts the string in
 * text, sets pos to 0 and calls Sum, which descends through Term, Unary and Primary; each level
 * reads at pos and moves it past what it consumed. Any malformed token or wrong operand type
 * throws ExpressException, and CalExpress turns that into false. Variables stored by SetVar stay
 * in vars until Reset and can be used by later SetVar or CalExpress calls, so the order of
 * assignments matters. Section areas stay in caiLiao until ClearCaiLiao.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace 数据结构
{
    /// <summary>
    /// Evaluates the label expressions of the templates. Grammar:
    ///   sum     = term { ("+" | "-") term }
    ///   term    = unary { ("*" | "/") unary }
    ///   unary   = "-" unary | primary
    ///   primary = number | "string" | name | name "(" sum ")" | "(" sum ")"
    /// Values are doubles or strings; "+" joins when either side is a string. Names are letters,
    /// digits and "_", not starting with a digit. Functions: sqrt, sin, cos, tan (radians) and
    /// JieMianJi(spec), the section area registered for spec. PI is a constant.
    /// </summary>
    public class CalculateExpress
    {
        /// <summary>
        /// Thrown only inside the parse methods, and caught by CalExpress.
        /// </summary>
        private class ExpressException : Exception
        {
        }

        /// <summary>
        /// Values are always the double or string results of CalExpress. Names are looked up here
        /// before PI, so a variable named PI hides the constant.
        /// </summary>
        private Dictionary<string, object> vars = new Dictionary<string, object>();
        /// <summary>
        /// Spec to section area. Only the JieMianJi function reads it.
        /// </summary>
        private Dictionary<string, double> caiLiao = new Dictionary<string, double>();
        private string text;
        /// <summary>
        /// Cursor into text that all parse methods share. Each method is entered with pos at its
        /// first unread character.
        /// </summary>
        private int pos;

        public void Reset()
        {
            vars.Clear();
        }
        public void ClearCaiLiao()
        {
            caiLiao.Clear();
        }
        public void AddCaiLiaoJieMianJi(string spec, double area)
        {
            caiLiao[spec] = area;
        }
        /// <summary>
        /// "name = expr": the right side is evaluated now. If it fails, nothing is stored.
        /// </summary>
        public void SetVar(string assign)
        {
            // Splits at the first '='. Any later '=' stays in the right side, which the grammar
            // cannot parse, so nothing is stored.
            int i = assign.IndexOf('=');
            if (i < 0)
            {
                // A line without '=' is ignored.
                return;
            }
            string name = assign.Substring(0, i).Trim();
            object value;
            if (CalExpress(assign.Substring(i + 1), out value))
            {
                // Overwrites an earlier value of the same name.
                vars[name] = value;
            }
        }
        /// <summary>
        /// Returns true with a double or a string in result, false on any error.
        /// </summary>
        public bool CalExpress(string expr, out object result)
        {
            result = null;
            text = expr;
            pos = 0;
            try
            {
                object v = Sum();
                SkipSpace();
                // Text left over means the expression did not parse completely. For example, "2 3"
                // parses 2, stops at '3' and returns false.
                if (pos != text.Length)
                {
                    return false;
                }
                result = v;
                return true;
            }
            catch (ExpressException)
            {
                // result stays null.
                return false;
            }
        }

        private object Sum()
        {
            object left = Term();
            while (true)
            {
                SkipSpace();
                if (Peek() == '+')
                {
                    pos++;
                    object right = Term();
                    // Evaluates left to right. For example, 1+2+"a" gives 3 first and then "3a". A
                    // double is turned into text by ToString in the current culture.
                    if (left is string || right is string)
                    {
                        left = left.ToString() + right.ToString();
                    }
                    else
                    {
                        left = (double)left + (double)right;
                    }
                }
                else if (Peek() == '-')
                {
                    pos++;
                    // Subtraction needs two doubles. A string on either side throws.
                    left = Number(left) - Number(Term());
                }
                else
                {
                    return left;
                }
            }
        }
        private object Term()
        {
            object left = Unary();
            while (true)
            {
                SkipSpace();
                if (Peek() == '*')
                {
                    pos++;
                    left = Number(left) * Number(Unary());
                }
                else if (Peek() == '/')
                {
                    pos++;
                    // Division uses double arithmetic, so 1/0 gives Infinity and is still a
                    // successful result.
                    left = Number(left) / Number(Unary());
                }
                else
                {
                    return left;
                }
            }
        }
        private object Unary()
        {
            SkipSpace();
            if (Peek() == '-')
            {
                pos++;
                // Recursive, so --2 is 2. It binds tighter than * and /, so -2*3 is (-2)*3.
                return -Number(Unary());
            }
            return Primary();
        }
        private object Primary()
        {
            SkipSpace();
            char c = Peek();
            if (c == '(')
            {
                pos++;
                object v = Sum();
                Expect(')');
                return v;
            }
            if (c == '"')
            {
                // There is no escape: the next quote ends the string, and "" gives an empty
                // string.
                int end = text.IndexOf('"', pos + 1);
                if (end < 0)
                {
                    throw new ExpressException();
                }
                string s = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return s;
            }
            // A leading '.' starts a number, so .5 is 0.5.
            if (char.IsDigit(c) || c == '.')
            {
                return ReadNumber();
            }
            // Digits were handled above, so a name never starts with a digit here.
            if (IsNameChar(c))
            {
                int start = pos;
                while (pos < text.Length && IsNameChar(text[pos]))
                {
                    pos++;
                }
                string name = text.Substring(start, pos - start);
                // Spaces are allowed between a function name and '('.
                SkipSpace();
                if (Peek() == '(')
                {
                    pos++;
                    object arg = Sum();
                    Expect(')');
                    return CallFunction(name, arg);
                }
                object v;
                if (vars.TryGetValue(name, out v))
                {
                    return v;
                }
                if (name == "PI")
                {
                    return Math.PI;
                }
            }
            // Reached for an unknown name, a stray character, or the end of text, where Peek
            // returns '\0'.
            throw new ExpressException();
        }
        private object CallFunction(string name, object arg)
        {
            switch (name)
            {
                case "sqrt":
                    return Math.Sqrt(Number(arg));
                case "sin":
                    return Math.Sin(Number(arg));
                case "cos":
                    return Math.Cos(Number(arg));
                case "tan":
                    return Math.Tan(Number(arg));
                case "JieMianJi":
                    double area;
                    // The argument is used as text. A string spec is used unchanged, and a number
                    // argument is looked up by its ToString form.
                    if (caiLiao.TryGetValue(arg.ToString(), out area))
                    {
                        return area;
                    }
                    // An unknown spec leaves the switch and throws, the same as an unknown
                    // function name.
                    break;
            }
            throw new ExpressException();
        }
        /// <summary>
        /// Digits with an optional fraction and exponent, as double.ToString() writes them.
        /// </summary>
        private object ReadNumber()
        {
            int start = pos;
            // Digits and dots are taken greedily, so "1.2.3" is read whole and then fails
            // TryParse.
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
            {
                pos++;
            }
            if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
            {
                int e = pos + 1;
                if (e < text.Length && (text[e] == '+' || text[e] == '-'))
                {
                    e++;
                }
                // The exponent is taken only when digits follow it. In "2e" the 'e' is left
                // unread, and CalExpress then returns false.
                if (e < text.Length && char.IsDigit(text[e]))
                {
                    pos = e;
                    while (pos < text.Length && char.IsDigit(text[pos]))
                    {
                        pos++;
                    }
                }
            }
            double v;
            // Invariant culture makes '.' the decimal point on every locale. No sign is allowed
            // here because Unary handles minus. For example, 1.5e-3 parses to 0.0015.
            if (!double.TryParse(text.Substring(start, pos - start), NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture, out v))
            {
                throw new ExpressException();
            }
            return v;
        }
        private static double Number(object v)
        {
            if (v is double)
            {
                return (double)v;
            }
            throw new ExpressException();
        }
        private void Expect(char c)
        {
            SkipSpace();
            if (Peek() != c)
            {
                throw new ExpressException();
            }
            pos++;
        }
        private char Peek()
        {
            // '\0' marks the end, so every operator test fails there.
            return pos < text.Length ? text[pos] : '\0';
        }
        private void SkipSpace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }
        private static bool IsNameChar(char c)
        {
            // char.IsLetterOrDigit accepts any Unicode letter, so Chinese parameter names are
            // valid.
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}

/*
 * Evaluates arithmetic text in two steps. InFixToPostFix runs the shunting-yard method: operators
 * wait on a stack while digits and separators pass into a character queue, and the queue is then
 * cut into number and operator tokens. CalculatePostFixExpression evaluates those tokens with an
 * operand stack. Both rely on Operators for recognition, precedence and associativity. Only
 * digits, '.', parentheses and + - * / ^ are accepted, and spaces are not.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TelreTia.Common.Tools
{
    /// <summary>
    /// use shuntingyard algorithm to calculate the result of mathematics expression
    /// </summary>
    public static class Calculator
    {

        /// <summary>
        /// Converts an infix expression into an array of postfix tokens.
        /// </summary>
        /// <param name="input"></param>
        /// <returns>null if the expression cannot be converted</returns>
        public static string[] InFixToPostFix(string input)
        {
            List<String> output = new List<String>();
            char[] chars = input.ToCharArray();
            // Holds operators and open parentheses until operator precedence or a closing
            // parenthesis releases them.
            Stack<Char> stack = new Stack<char>(); //use in and manipulate tactics
            // Collects digits and operators as characters, with ' ' marking where one token ends
            // and the next begins.
            Queue<Char> queue = new Queue<char>(); // reads in and out tactics

            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {
                    case '(':
                        stack.Push(chars[i]);
                        break;
                    case ')':
                        // A ')' with no matching '(' makes the whole conversion return null.
                        if (stack.Count == 0)
                            return null;
                        while (stack.Peek() != '(')
                        {
                            queue.Enqueue(' ');
                            queue.Enqueue(stack.Pop());
                            if (stack.Count == 0)
                                return null;
                        }
                        // The matching '(' is discarded, because parentheses never appear in
                        // postfix.
                        if (stack.Peek() == '(')
                        {
                            char c = stack.Pop();
                        }
                        break;
                    case '^':
                    case '*':
                    case '/':
                    case '+':
                    case '-':
                        if (stack.Count != 0)
                        {
                            if (Operators.IsOperator(stack.Peek()))
                            {
                                // Pops while the top binds tighter, or binds equally and is
                                // left-associative. For "2^3^2" the right-associative '^' is not
                                // popped, which gives 2 3 2 ^ ^ = 512. When the top is '(', the
                                // comparison returns -2 and popping stops.
                                while (Operators.CompareOperatorPrecedence(stack.Peek(), chars[i]) == 1
                                    || (Operators.CompareOperatorPrecedence(stack.Peek(), chars[i]) == 0
                                        && (Operators.GetAssociation(stack.Peek()) == Operators.Operator.Association.Left && stack.Peek() != '(')))
                                {
                                    queue.Enqueue(' ');
                                    queue.Enqueue(stack.Pop());

                                    if (stack.Count == 0)
                                        break;
                                }

                            }
                        }

                        stack.Push(chars[i]);
                        // The separator ends the number read before this operator.
                        queue.Enqueue(' ');

                        break;
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case '.':
                        queue.Enqueue(chars[i]);
                        break;
                    // Any other character, including a space or a letter, rejects the expression.
                    default:
                        return null;

                }
            }

            // Remaining operators are emitted in stack order. "1+2*3" leaves the queue as 1 2 3 *
            // + separated by spaces.
            while (stack.Count != 0)
            {
                queue.Enqueue(' ');
                queue.Enqueue(stack.Pop());
            }
            string current = string.Empty;
            while (queue.Count != 0)
            {
                // An operator in the queue always follows a ' ', so current is already empty here
                // and only the operator is added.
                if (Operators.IsOperator(queue.Peek()))
                {
                    // Add current number, and then operator
                    if (current != string.Empty) output.Add(current);
                    output.Add(queue.Dequeue().ToString());
                }
                else if (queue.Peek() == ' ')
                {
                    // Add current number to list
                    if (current != string.Empty) output.Add(current);
                    current = string.Empty;
                    queue.Dequeue();
                }
                else
                    current += queue.Dequeue().ToString();
            }

            return output.ToArray();
        }

        /// <summary>
        /// Numbers are pushed as strings. Each operator pops two of them, applies itself and pushes
        /// the result, so "3 4 -" gives -1. Fewer than two operands for an operator throws
        /// InvalidOperationException.
        /// </summary>
        public static double CalculatePostFixExpression(string[] expression)
        {
            Stack<string> stack = new Stack<string>();
            foreach (string token in expression)
            {
                // A result such as "-1" is two characters long, so it is not taken for the '-'
                // operator.
                if (!Operators.IsOperator(token))
                {
                    stack.Push(token);
                    continue;
                }

                // The right operand is popped first, which keeps order-sensitive operators
                // correct. For "8 2 /" that is 8/2, not 2/8.
                double right = double.Parse(stack.Pop(), CultureInfo.InvariantCulture);
                double left = double.Parse(stack.Pop(), CultureInfo.InvariantCulture);
                double result = 0;
                switch (token)
                {
                    case "+":
                        result = left + right;

                        break;
                    case "-":
                        result = left - right;

                        break;
                    case "*":
                        result = left * right;

                        break;
                    case "/":
                        // This is double division, so dividing by zero gives infinity or NaN
                        // rather than throwing.
                        result = left / right;
                        break;
                    case "^":
                        result = Math.Pow(left, right);
                        break;


                }

                // Round-trip "R" formatting with the invariant culture lets the parse above read
                // back exactly the same double.
                stack.Push(result.ToString("R", CultureInfo.InvariantCulture));

            }
            // The value left on top of the stack is the result.
            return double.Parse(stack.Pop(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// contain the available operators
        /// </summary>
        public static class Operators
        {
            public class Operator
            {
                public int precedence;
                public char symbol;
                public Association association;
                
                public Operator(int precedence, char symbol, Association association)
                {
                    this.precedence = precedence;
                    this.symbol = symbol;
                    this.association = association;
                }

                public enum Association
                {
                    Left,
                    Right
                }
            }

            /// <summary>
            /// The fixed operator table: + and - have precedence 2, * and / have 3, and ^ has 4 and
            /// is the only right-associative one.
            /// </summary>
            private static List<Operator> operators;

            static Operators()
            {
                operators = new List<Operator>(){
                new Operator(2,'+',Operator.Association.Left),
                new Operator(2,'-',Operator.Association.Left),
                new Operator(3,'*',Operator.Association.Left),
                new Operator(3,'/',Operator.Association.Left),
                new Operator(4,'^',Operator.Association.Right)};
            }

            public static bool IsOperator(char c)
            {
                if (operators.Find(x => x.symbol == c) != null)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Only single-character strings can be operators, so multi-digit or negative numbers
            /// never match.
            /// </summary>
            public static bool IsOperator(string s)
            {
                if (s.Length != 1)
                    return false;
                return IsOperator(s.ToCharArray()[0]);
            }

            /// <summary>
            /// returns 1 if c1 > c2, 0 if equals, -1 if c1 < c2, and -2 if cannot compare i.e. 1 or more chars are not operator
            /// </summary>
            /// <param name="c1"></param>
            /// <param name="c2"></param>
            /// <returns>-2 if 1 char or both passed to this method are not operator</returns>
            public static int CompareOperatorPrecedence(char c1, char c2)
            {
                // Returns -2 when either character is not an operator, for example '(', which ends
                // the popping loop in InFixToPostFix.
                if (IsOperator(c1) && IsOperator(c2))
                {
                    Operator op1 = operators.Find(x => x.symbol == c1);
                    Operator op2 = operators.Find(x => x.symbol == c2);

                    if (op1.precedence > op2.precedence)
                        return 1;
                    else if (op1.precedence < op2.precedence)
                        return -1;
                    else
                        return 0;
                }
                else
                {
                    //not recognise operator passed
                    return -2;
                }
            }

            /// <summary>
            /// Returns null for non-operators, so a null result never equals Left in
            /// InFixToPostFix.
            /// </summary>
            public static Operator.Association? GetAssociation(char c1)
            {
                if (IsOperator(c1))
                    return operators.Find(x => x.symbol == c1).association;
                else
                    return null;
            }
        }
    }
}

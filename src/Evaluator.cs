using System;
using System.Globalization;

namespace Selnobex.D2Draw
{
	public class Evaluator
	{
		/// <summary>
		/// Evaluate numbers, NOT boolean.
		/// </summary>
		public static object Eval(string statement)
		{
			string s = statement.Replace(" ", "");
			s = combine_signs(s);

			return new Evaluator().EvalBracket(s);
		}

		#region IMPLEMENTATION
		private object EvalBracket(string statement)
		{
			double n;
			int i, index, rank, r, brackets;
			char c;

			statement = Operand(statement);

			// Parsing uses the invariant culture, so '.' is the decimal point on every machine.
			if(double.TryParse(statement, NumberStyles.Number, CultureInfo.InvariantCulture, out n))
				return n;

			// 找出最外层优先级最低的运算符
			index = -1;
			rank = int.MaxValue;
			brackets = 0;
			for(i=0; i<statement.Length; i++)
			{
				c = statement[i];

				if(c == '(')
				{
					brackets ++;
					continue;
				}
				if(c == ')')
				{
					brackets --;
					continue;
				}
				if(brackets != 0 || "+-*×/^".IndexOf(c) < 0)
					continue;

				// 单目正负号
				if((c == '+' || c == '-') && (i == 0 || "+-*×/^(".IndexOf(statement[i-1]) >= 0))
					continue;

				r = GetRank(c);
				// Among equal ranks a later operator wins, except for '^'. So + - * / split at the
				// rightmost one and group left, while '^' splits at the leftmost one and groups
				// right: 8-3-2 gives (8-3)-2 = 3, and 2^3^2 gives 2^9 = 512.
				if(r < rank || (r == rank && c != '^'))
				{
					rank = r;
					index = i;
				}
			}

			if(index == -1)
			{
				if(statement.Length > 1 && statement[0] == '-')
					return -(double)EvalBracket(statement.Substring(1));
				if(statement.Length > 1 && statement[0] == '+')
					return EvalBracket(statement.Substring(1));

				return Convert.ToDouble(statement, CultureInfo.InvariantCulture);
			}

			double v1, v2;
			v1 = (double)EvalBracket(statement.Substring(0, index));
			v2 = (double)EvalBracket(statement.Substring(index + 1));

			switch(statement[index])
			{
				case '+': return v1 + v2;
				case '-': return v1 - v2;
				case '×':
				case '*': return v1 * v2;
				case '/': return v1 / v2;
				case '^': return Math.Pow(v1, v2);

				default: 
					throw new Exception(string.Format("{0} is a bad operator.", statement[index]));
			}
		}

		private string Operand(string o)
		{
			if(o == "")
				return o;

			// 去掉包住整个表达式的括号 e.g. ((-1))
			while(o.Length >= 2 && o[0] == '(' && o[o.Length - 1] == ')')
			{
				int brackets = 0;
				int i;

				for(i=0; i<o.Length; i++)
				{
					if(o[i] == '(')
						brackets ++;
					else if(o[i] == ')')
						brackets --;

					if(brackets == 0)
						break;
				}

				// Stripping stops when the first '(' closes before the end, so (1)+(2) is kept
				// whole.
				if(i != o.Length - 1)
					break;

				o = o.Substring(1, o.Length - 2);
			}

			return o;
		}

		private static int GetRank(char op)
		{
			switch(op)
			{
				case ' ': return 0;
				case '(':
				case ')': return 1;
				case '+':
				case '-': return 2;
				case '*':
                case '×':
				case '/':
				case 'D':
				case 'm': return 3;
				case '^': return 4;
				default: throw new Exception(string.Format(op + " is a bad operator."));
			}
		}

		private static string combine_signs(string o)
		{
			string s;

			//1. 负负为正  e.g.: 1--1 == 2
			do
			{
				s = o;

				// Repeats until nothing changes, so 1---1 becomes 1-1.
				o = o.Replace("+-", "-");
				o = o.Replace("--", "+");
				o = o.Replace("-+", "-");
				o = o.Replace("++", "+");
			}while(o != s);

			return o;
		}
		#endregion
	}
}

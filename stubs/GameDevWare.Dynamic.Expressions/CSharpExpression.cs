// Stand-in for the expression library the scripts use (not its code): evaluates C# expressions
// by handing on to DynamicExpresso.
using DynamicExpresso;

namespace GameDevWare.Dynamic.Expressions.CSharp
{
    public static class CSharpExpression
    {
        public static T Evaluate<T>(string expression)
        {
            return new Interpreter().Eval<T>(expression);
        }
    }
}

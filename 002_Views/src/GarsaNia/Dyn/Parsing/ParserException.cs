/*
 * Exception for expression parsing errors that can carry the failing position and expression text,
 * with -1 as the position when none is given.
 */
using System;
using System.Runtime.Serialization;

namespace GARSANIA.Dyn.Parsing
{
    [Serializable]
    internal sealed class ParserException : ApplicationException
    {
        public int Position { get; private set; }
        public string Expression { get; private set; }

        public ParserException()
        {
            this.Position = -1;
        }

        /// <summary>
        /// The only constructor that records a position and the expression.
        /// </summary>
        public ParserException(int position, string expression, string message)
            : base(message)
        {
            this.Position = position;
            this.Expression = expression;
        }

        public ParserException(string message)
            : base(message)
        {
            this.Position = -1;
        }

        public ParserException(string message, Exception inner)
            : base(message, inner)
        {
            this.Position = -1;
        }

        /// <summary>
        /// Serialization constructor used when a [Serializable] exception is rebuilt from
        /// serialized data.
        /// </summary>
        protected ParserException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

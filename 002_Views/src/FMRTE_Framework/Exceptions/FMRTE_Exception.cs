/*
 * Exception carrying its own copy of the message and an Exception_Type, which defaults to ERROR.
 */
using GarsaNia.Managers;

namespace FMRTE_Framework.Exceptions
{
    using System;

    public class FMRTE_Exception : Exception
    {
        public FMRTE_Exception(string message, Exception_Type exceptionType = Exception_Type.ERROR) : base(message)
        {
            this.message = message;
            this.exceptionType = exceptionType;
        }

        private Exception_Type exceptionType;
        public Exception_Type ExceptionType
        {
            get { return exceptionType; }
            set { exceptionType = value; }
        }

        private string message;
        /// <summary>
        /// This hides Exception.Message rather than overriding it. Code holding the object as
        /// Exception still sees the constructor's message, even after a new one is set here.
        /// </summary>
        public new string Message
        {
            get { return message; }
            set { message = value; }
        }
    }

}

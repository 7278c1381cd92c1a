using System;

namespace ExceptionUtils
{
    /// <summary>
    /// Base of the project's own exceptions.
    /// </summary>
    public class ExceptionBase : Exception
    {
        public ExceptionBase(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Thrown when a load by primary key does not find exactly one row; carries the id.
    /// </summary>
    public class NoElementFoundException : ExceptionBase
    {
        public long ID { get; private set; }

        public NoElementFoundException(long id) : base("no element found with id " + id)
        {
            ID = id;
        }
    }
}

/*
 * Exception that carries one extra string alongside its message, fixed once constructed.
 */
namespace ExceptionUtils
{
    public class ExceptionProperty : ExceptionBase
    {
        public string Property { get; private set; }

        public ExceptionProperty(string message, string property) : base(message)
        {
            // Stored as given, without checks, so a null argument stays null.
            Property = property;
        }
    }
}

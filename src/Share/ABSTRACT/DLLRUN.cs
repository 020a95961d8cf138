/*
 * Declares an abstract base whose subclasses each supply one parameterless action.
 */
namespace SHARE.ABSTRACT
{
    abstract class DLLRUN
    {
        public abstract void abstractMethod();
    }
}

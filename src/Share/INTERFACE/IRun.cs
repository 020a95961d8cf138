/*
 * A contract for a unit that is run with an argument array and returns an object.
 */
namespace SHARE.INTERFACE
{
    public interface IRun
    {
        object Run(object[] parms);
    }
}

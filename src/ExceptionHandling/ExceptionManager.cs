namespace ExceptionHandling
{
    /// <summary>
    /// The exception handling namespace, which the DAL classes import (Share.DAL.ShareStatusDB). Nothing
    /// of it is called: their errors go up to the caller as they are.
    /// </summary>
    public static class ExceptionManager
    {
    }
}

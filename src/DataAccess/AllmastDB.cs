namespace DataAccess
{
    /// <summary>The general masters (AllMast); the party code only creates it.</summary>
    public class AllmastDB
    {
    }
}

namespace DataAccess
{
    /// <summary>The company's data; the party code only creates it.</summary>
    public class CompanyDB
    {
    }
}

/*
 * Declares an empty class with a parameterless constructor and no behaviour.
 */
namespace SHARE.AGENT
{
	public class MSWorkBook2Excel
	{
		public MSWorkBook2Excel()
		{
		}
	}
}

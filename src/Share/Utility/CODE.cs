/*
 * Holds shared constants, two text labels and an integer pair where ON is 1 and OFF is 0.
 */
namespace SHARE.Utility
{
	/// <summary>
	/// 共用常數
	/// </summary>
	public class CODE
	{
		public const string FEOI_ALERT = "ALERT FEOI SYSERRORLOG";
		public const string FEOISYS = "FEOISYS";
		public const int ON = 1;
		public const int OFF = 0;

		public CODE()
		{
		}
	}
}

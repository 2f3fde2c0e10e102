/*
 * Holds a found position, -1 when unset, and its completed text.
 */
#region using
#endregion

namespace HERO_Controls
{
	internal class FindWordResult
	{
		public int Pos =-1;
		public string CompleteText="";

		public FindWordResult()
		{
		}
	}
}

namespace EasyMotion2D
{
	/// <summary>
	/// A count shared by reference.
	/// </summary>
	public class IntHolder
	{
		public int value;

		public IntHolder(int value)
		{
			this.value = value;
		}
	}
}

namespace millionaireMain
{
	/// <summary>
	/// EVATBuildingDepeciation에 대한 요약 설명입니다.
	/// </summary>
	public class EVATBuildingDepeciation
	{
		/// <summary>
		/// Holds no data and writes nothing.
		/// </summary>
		public EVATBuildingDepeciation()
		{
			
		}
	}
}

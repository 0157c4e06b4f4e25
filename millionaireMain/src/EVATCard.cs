namespace millionaireMain
{
	/// <summary>
	/// EVATCard에 대한 요약 설명입니다.
	/// </summary>
	public class EVATCard
	{
		/// <summary>
		/// Holds no data and writes nothing.
		/// </summary>
		public EVATCard()
		{
			
		}
	}
}

/*
 * Builds one fixed-layout income line from eight fields kept as character arrays. The constructor
 * passes the marker "INIT" for every field except 3, and SetValue swaps it for a default, so a new
 * object already writes a full line; callers then overwrite fields by position.
 */
using System;
using System.IO;

namespace millionaireMain
{
	/// <summary>
	/// EVATIncome에 대한 요약 설명입니다.
	/// </summary>
	public class EVATIncome
	{
		private char[] vi_1 = new char[2];
		private char[] vi_2 = new char[4];
		private char vi_3 = '1';
		private char[] vi_4 = new char[30];
		private char[] vi_5 = new char[50];
		private char[] vi_6 = new char[7];
		private char[] vi_7 = new char[15];
		private char[] vi_8 = new char[41];

		public EVATIncome()
		{
			String ls_init = "INIT";
			for(int i = 1; i <= 8; i++)
			{
				if(i != 3) {this.SetValue(i, ls_init);}
				else {this.SetValue(i, '1');}
			}
		}

		
		public void SetValue(int index, String item)
		{
			switch(index)
			{
				case 1:
					if(item.Equals("INIT")) {item = "15";}
					vi_1 = item.ToCharArray();
					break;
				case 2:
					if(item.Equals("INIT")) {item = "V101";}
					vi_2 = item.ToCharArray();
					break;
				case 4:
					// For fields 4 to 6 the default keeps the marker and pads it with spaces, e.g.
					// 4 + 26 = 30 characters; other values' lengths are not checked.
					if(item.Equals("INIT")) { for(int i = 0; i < 26; i++) {item += " ";}}
					vi_4 = item.ToCharArray();
					break;
				case 5:
					if(item.Equals("INIT")) { for(int i = 0; i < 46; i++) {item += " ";}}
					vi_5 = item.ToCharArray();
					break;
				case 6:
					if(item.Equals("INIT")) { for(int i = 0; i < 3; i++) {item += " ";}}
					vi_6 = item.ToCharArray();
					break;
				case 7:
					if(item.Equals("INIT")) { item = ""; for(int i = 0; i < 15; i++) {item += "0";}}
					vi_7 = item.ToCharArray();
					break;
				case 8:
					if(item.Equals("INIT")) { item = ""; for(int i = 0; i < 41; i++) {item += " ";}}
					vi_8 = item.ToCharArray();
					break;
			}
		}

		/// <summary>
		/// The index is ignored: this overload always sets field 3.
		/// </summary>
		public void SetValue(int index, char item)
		{
			vi_3 = item;
		}

		public void WriteToFile(StreamWriter sw)
		{
			sw.Write(vi_1);
			sw.Write(vi_2);
			sw.Write(vi_3);
			sw.Write(vi_4);
			sw.Write(vi_5);
			sw.Write(vi_6);
			sw.Write(vi_7);
			// With defaults the line is 2+4+1+30+50+7+15+41 = 150 characters.
			sw.WriteLine(vi_8);
		}
		
	}
}

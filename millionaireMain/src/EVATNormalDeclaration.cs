/*
 * Builds one fixed-layout text record of 116 numbered fields and writes it out as a single line.
 * The constructor sends a default request for every field through the two SetNDValue overloads.
 * Callers then use the same overloads to replace fields by number: the char overload for four
 * one-character fields and the string overload for the other 112. GetTotalLength sums the encoded
 * byte width of whatever the fields hold now, and WriteToFile emits them in number order and then
 * a newline. No field enforces a width, so the layout is right only when callers pass text of the
 * right length.
 */
using System;
using System.IO;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for EVATNormalDeclaration.
	/// </summary>
	public class EVATNormalDeclaration
	{
		private const bool ib_dbg_prefix = false;
		/// <summary>
		/// SetNDValue replaces each of these arrays with whatever text it stores. The written width
		/// therefore comes from the stored text, not from the sizes declared here. The constructor
		/// overwrites every field before any caller can use the object.
		/// </summary>
		char[]		vnd_1 = new char[2];
		/// <summary>
		/// Fields 1 and 2 are the only text fields whose INIT default is fixed text. The 4 declared
		/// here matches the four characters of field 2's default, and the 2 above matches field
		/// 1's.
		/// </summary>
		char[]		vnd_2 = new char[4];
		/// <summary>
		/// Fifteen is also the number of zeros the string setter builds for field 3 on INIT, so the
		/// array has this length after construction. A caller may still replace it with any length.
		/// </summary>
		char[]		vnd_3 = new char[15];
		/// <summary>
		/// Most fields from here on are declared with 13 characters, the same count of zeros their
		/// INIT default produces. Ninety fields follow that pattern.
		/// </summary>
		char[]		vnd_4 = new char[13];
		char[]		vnd_5 = new char[13];
		char[]		vnd_6 = new char[13];
		char[]		vnd_7 = new char[13];
		char[]		vnd_8 = new char[13];
		char[]		vnd_9 = new char[13];
		char[]		vnd_10 = new char[13];
		char[]		vnd_11 = new char[13];
		char[]		vnd_12 = new char[13];
		char[]		vnd_13 = new char[13];
		char[]		vnd_14 = new char[13];
		char[]		vnd_15 = new char[13];
		char[]		vnd_16 = new char[15];
		char[]		vnd_17 = new char[13];
		char[]		vnd_18 = new char[13];
		char[]		vnd_19 = new char[13];
		char[]		vnd_20 = new char[13];
		char[]		vnd_21 = new char[13];
		char[]		vnd_22 = new char[13];
		char[]		vnd_23 = new char[13];
		char[]		vnd_24 = new char[13];
		char[]		vnd_25 = new char[13];
		char[]		vnd_26 = new char[13];
		char[]		vnd_27 = new char[13];
		char[]		vnd_28 = new char[15];
		char[]		vnd_29 = new char[13];
		char[]		vnd_30 = new char[13];
		char[]		vnd_31 = new char[13];
		char[]		vnd_32 = new char[13];
		char[]		vnd_33 = new char[13];
		char[]		vnd_34 = new char[13];
		char[]		vnd_35 = new char[15];		
		char[]		vnd_36 = new char[13];
		char[]		vnd_37 = new char[13];
		char[]		vnd_38 = new char[13];
		char[]		vnd_39 = new char[13];
		char[]		vnd_40 = new char[13];
		char[]		vnd_41 = new char[13];
		char[]		vnd_42 = new char[13];
		char[]		vnd_43 = new char[13];
		char[]		vnd_44 = new char[13];
		char[]		vnd_45 = new char[13];
		char[]		vnd_46 = new char[13];
		char[]		vnd_47 = new char[13];
		char[]		vnd_48 = new char[13];
		char[]		vnd_49 = new char[13];
		char[]		vnd_50 = new char[15];
		char[]		vnd_51 = new char[13];
		char[]		vnd_52 = new char[13];
		/// <summary>
		/// Field 53 is a plain char with no initializer, so it starts as character zero until the
		/// constructor sets it to '0'. GetTotalLength counts it as one byte whatever it holds.
		/// </summary>
		char		vnd_53;
		char[]		vnd_54 = new char[13];
		char[]		vnd_55 = new char[13];
		char[]		vnd_56 = new char[13];
		char[]		vnd_57 = new char[13];
		char[]		vnd_58 = new char[13];
		char[]		vnd_59 = new char[13];
		char[]		vnd_60 = new char[13];
		char[]		vnd_61 = new char[13];
		char[]		vnd_62 = new char[13];
		char[]		vnd_63 = new char[13];
		char[]		vnd_64 = new char[13];
		char[]		vnd_65 = new char[13];
		char[]		vnd_66 = new char[13];
		char[]		vnd_67 = new char[13];
		char[]		vnd_68 = new char[13];
		char[]		vnd_69 = new char[13];
		char[]		vnd_70 = new char[13];
		char[]		vnd_71 = new char[13];
		char[]		vnd_72 = new char[13];
		char[]		vnd_73 = new char[13];
		char[]		vnd_74 = new char[13];
		char[]		vnd_75 = new char[13];
		char[]		vnd_76 = new char[15];
		char[]		vnd_77 = new char[15];
		char[]		vnd_78 = new char[15];
		char[]		vnd_79 = new char[15];
		/// <summary>
		/// Fields 80 to 83 are declared with 2, 20, 7 and 30 characters, but INIT replaces each one
		/// with an empty array, so these sizes never reach the output. For example, setting field
		/// 81 to 20 characters raises a fresh object's total from 1438 to 1458.
		/// </summary>
		char[]		vnd_80 = new char[2];
		char[]		vnd_81 = new char[20];
		char[]		vnd_82 = new char[7];
		char[]		vnd_83 = new char[30];
		char[]		vnd_84 = new char[15];
		/// <summary>
		/// The 8 and 3 declared for fields 85 and 86 match the number of spaces their INIT default
		/// produces.
		/// </summary>
		char[]		vnd_85 = new char[8];
		char[]		vnd_86 = new char[3];
		/// <summary>
		/// Declared as 'N', the same value the char setter supplies as this field's default.
		/// </summary>
		char		vnd_87 = 'N';
		/// <summary>
		/// Fields 88 and 89 are 15 wide and default to zeros; field 87 sits between 86 and 88 as a
		/// single char.
		/// </summary>
		char[]		vnd_88 = new char[15];
		char[]		vnd_89 = new char[15];
		char[]		vnd_90 = new char[13];
		char[]		vnd_91 = new char[13];
		char[]		vnd_92 = new char[13];
		char[]		vnd_93 = new char[13];
		char[]		vnd_94 = new char[13];
		char[]		vnd_95 = new char[13];
		char[]		vnd_96 = new char[13];
		char[]		vnd_97 = new char[13];
		char[]		vnd_98 = new char[13];
		char[]		vnd_99 = new char[13];
		char[]		vnd_100 = new char[13];
		char[]		vnd_101 = new char[15];
		/// <summary>
		/// Fields 102 and 103 are plain chars with no initializer. The constructor's character-zero
		/// call turns each of them into '0'.
		/// </summary>
		char		vnd_102;
		char		vnd_103;
		char[]		vnd_104 = new char[13];
		char[]		vnd_105 = new char[13];
		char[]		vnd_106 = new char[13];
		char[]		vnd_107 = new char[13];
		char[]		vnd_108 = new char[13];
		char[]		vnd_109 = new char[13];
		char[]		vnd_110 = new char[13];
		char[]		vnd_111 = new char[13];
		char[]		vnd_112 = new char[13];
		char[]		vnd_113 = new char[13];
		char[]		vnd_114 = new char[13];
		char[]		vnd_115 = new char[13];
		/// <summary>
		/// Field 116 is the widest field and the last one written. Its 52 declared characters match
		/// the 52 spaces INIT builds for it, and WriteToFile ends the line right after it.
		/// </summary>
		char[]		vnd_116 = new char[52];

		/// <summary>
		/// Resets every field by passing "INIT", or character zero for the four single-character
		/// fields, through the same setters that callers use. This keeps every default in one
		/// place: the SetNDValue overloads.
		/// </summary>
		public EVATNormalDeclaration()
		{
			// This text is the sentinel the string setter treats as a request for a field's
			// default rather than as a value to store.
			string		ls_val;
			ls_val	= "INIT";
			
			// The upper bound must equal the highest field number, 116. A field number skipped
			// here keeps its declared value, which for the arrays is a run of character zero.
			for(int i = 1;i <= 116;i++)
			{
				// The loop visits every field number once, so the two overloads are each called
				// only for the numbers they handle.
				switch(i)
				{
					// These four fields hold a single character each and go through the char
					// overload, because the string overload ignores their numbers.
					case 53:
					case 87:
					case 102:
					case 103:
						// Passing character zero instead of a literal default leaves the choice
						// between '0' and 'N' to the char setter, so each default is written in
						// one place.
						SetNDValue(i,'\0');
						break;
					default:
						// Every other number from 1 to 116 goes to the string overload. That
						// overload has a case for each of those 112 numbers, so all text fields
						// get their INIT default here.
						SetNDValue(i,ls_val);	
						break;
				}
			}
		}
		
		/// <summary>
		/// Returns the byte length of the line as it stands, without the newline that WriteToFile
		/// appends. Each text field is counted in Encoding.Default, the system ANSI code page on
		/// .NET Framework, so a character outside ASCII can add more than one byte. Each
		/// single-character field counts as exactly 1. A freshly constructed object gives 1438:
		/// ninety 13-character fields make 1170, thirteen 15-character fields make 195, and the
		/// rest make 73.
		/// </summary>
		public int GetTotalLength()
		{
			// This is the running sum in bytes. It starts at zero and gains one term per field, in
			// the same order that WriteToFile writes the fields.
			int		li_total_length = 0;

			// No array is null here, because the constructor has already stored a ToCharArray
			// result in every text field. An empty array, as in fields 80 to 83 after INIT, adds
			// 0.
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_1);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_2);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_3);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_4);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_5);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_6);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_7);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_8);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_9);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_10);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_11);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_12);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_13);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_14);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_15);
			// Field 16 adds 15 on a fresh object. It is one of the thirteen 15-wide fields that
			// make up 195 of the 1438.
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_16); 
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_17);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_18);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_19);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_20);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_21);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_22);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_23);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_24);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_25);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_26);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_27);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_28);	
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_29);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_30);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_31);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_32);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_33);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_34);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_35);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_36);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_37);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_38);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_39);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_40);		
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_41);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_42);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_43);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_44);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_45);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_46);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_47);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_48);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_49);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_50);	
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_51);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_52);
			// Field 53 is a single char, counted as one byte rather than through the encoder.
			// Write(char) in WriteToFile emits exactly one character for it.
			li_total_length			+= 1;
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_54);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_55);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_56);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_57);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_58);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_59);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_60);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_61);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_62);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_63);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_64);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_65);	
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_66);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_67);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_68);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_69);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_70);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_71);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_72);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_73);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_74);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_75);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_76);	
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_77);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_78);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_79);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_80);
			// Fields 80 to 83 add nothing after construction. Each adds the byte count of its text
			// once a caller sets it.
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_81);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_82);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_83);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_84);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_85);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_86);
			// Field 87 is a single char, counted as one byte.
			li_total_length			+= 1;
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_88);									
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_89);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_90);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_91);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_92);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_93);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_94);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_95);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_96);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_97);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_98);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_99);	
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_100);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_101);
			// Fields 102 and 103 are single chars, one byte each.
			li_total_length			+= 1;
			li_total_length			+= 1;
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_104);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_105);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_106);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_107);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_108);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_109);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_110);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_111);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_112);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_113);	
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_114);
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_115);
			// Field 116 adds 52 on a fresh object, the largest single term.
			li_total_length			+= System.Text.Encoding.Default.GetByteCount(vnd_116);
			
			// The result measures the content only. A fresh object gives 1438. If a caller stores
			// the 3-character text "123" in the 13-wide field 4, the result drops to 1428, and
			// that is how a wrong width shows up in this number.
			return li_total_length;
		}
		
		/// <summary>
		/// Writes all 116 fields back to back in field-number order, with no separators, then the
		/// writer's newline after field 116. The bytes on disk follow the writer's own encoding, so
		/// they match GetTotalLength only when that writer encodes the same way as
		/// Encoding.Default. The writer is neither flushed nor closed here; that stays with the
		/// caller.
		/// </summary>
		public void WriteToFile(StreamWriter sw)
		{
			int		li_total_length;
			
			li_total_length			= GetTotalLength();

			// Each text field goes through Write(char[]), which emits the array's characters with
			// nothing between them, so fields are told apart only by the widths of their contents.
			// A null writer throws at this first Write, before any field reaches the stream.
			sw.Write(vnd_1);
			sw.Write(vnd_2);
			sw.Write(vnd_3);
			sw.Write(vnd_4);
			sw.Write(vnd_5);
			sw.Write(vnd_6);
			sw.Write(vnd_7);
			sw.Write(vnd_8);
			sw.Write(vnd_9);
			sw.Write(vnd_10);
			sw.Write(vnd_11);
			sw.Write(vnd_12);
			sw.Write(vnd_13);
			sw.Write(vnd_14);
			sw.Write(vnd_15);
			sw.Write(vnd_16);
			sw.Write(vnd_17);
			sw.Write(vnd_18);
			sw.Write(vnd_19);
			sw.Write(vnd_20);
			sw.Write(vnd_21);
			sw.Write(vnd_22);
			sw.Write(vnd_23);
			sw.Write(vnd_24);
			sw.Write(vnd_25);
			sw.Write(vnd_26);
			sw.Write(vnd_27);
			sw.Write(vnd_28);
			sw.Write(vnd_29);
			sw.Write(vnd_30);
			sw.Write(vnd_31);
			sw.Write(vnd_32);
			sw.Write(vnd_33);
			sw.Write(vnd_34);
			sw.Write(vnd_35);
			sw.Write(vnd_36);
			sw.Write(vnd_37);
			sw.Write(vnd_38);
			sw.Write(vnd_39);
			sw.Write(vnd_40);
			sw.Write(vnd_41);
			sw.Write(vnd_42);
			sw.Write(vnd_43);
			sw.Write(vnd_44);
			sw.Write(vnd_45);
			sw.Write(vnd_46);
			sw.Write(vnd_47);
			sw.Write(vnd_48);
			sw.Write(vnd_49);
			sw.Write(vnd_50);
			sw.Write(vnd_51);
			sw.Write(vnd_52);
			// vnd_53 is a char, so Write(char) emits exactly one character here. That matches the
			// 1 that GetTotalLength adds for this field.
			sw.Write(vnd_53);
			sw.Write(vnd_54);
			sw.Write(vnd_55);
			sw.Write(vnd_56);
			sw.Write(vnd_57);
			sw.Write(vnd_58);
			sw.Write(vnd_59);
			sw.Write(vnd_60);
			sw.Write(vnd_61);
			sw.Write(vnd_62);
			sw.Write(vnd_63);
			sw.Write(vnd_64);
			sw.Write(vnd_65);
			sw.Write(vnd_66);
			sw.Write(vnd_67);
			sw.Write(vnd_68);
			sw.Write(vnd_69);
			sw.Write(vnd_70);
			sw.Write(vnd_71);
			sw.Write(vnd_72);
			sw.Write(vnd_73);
			sw.Write(vnd_74);
			sw.Write(vnd_75);
			sw.Write(vnd_76);
			sw.Write(vnd_77);
			sw.Write(vnd_78);
			sw.Write(vnd_79);
			sw.Write(vnd_80);
			sw.Write(vnd_81);
			sw.Write(vnd_82);
			sw.Write(vnd_83);
			sw.Write(vnd_84);
			sw.Write(vnd_85);
			sw.Write(vnd_86);
			// Field 87 is written as one character, which is 'N' after construction unless a
			// caller has changed it.
			sw.Write(vnd_87);
			sw.Write(vnd_88);
			sw.Write(vnd_89);
			sw.Write(vnd_90);
			sw.Write(vnd_91);
			sw.Write(vnd_92);
			sw.Write(vnd_93);
			sw.Write(vnd_94);
			sw.Write(vnd_95);
			sw.Write(vnd_96);
			sw.Write(vnd_97);
			sw.Write(vnd_98);
			sw.Write(vnd_99);
			sw.Write(vnd_100);
			sw.Write(vnd_101);
			// Fields 102 and 103 are each written as one character, '0' after construction.
			sw.Write(vnd_102);
			sw.Write(vnd_103);
			sw.Write(vnd_104);
			sw.Write(vnd_105);			
			sw.Write(vnd_106);
			sw.Write(vnd_107);
			sw.Write(vnd_108);
			sw.Write(vnd_109);
			sw.Write(vnd_110);
			sw.Write(vnd_111);
			sw.Write(vnd_112);
			sw.Write(vnd_113);
			sw.Write(vnd_114);
			sw.Write(vnd_115);
			// WriteLine on the last field ends the record. Its newline is not included in
			// GetTotalLength.
			sw.WriteLine(vnd_116);			
		}
		
		/// <summary>
		/// Sets one of the four single-character fields: 53, 87, 102 or 103. Character zero means
		/// use the field's default: 'N' for 87, and '0' for 53, 102 and 103. Any other number is
		/// ignored without error, including the numbers of the text fields.
		/// </summary>
		public void SetNDValue(int li_index,char lc_value)
		{
			// Only the four cases below store anything. With no default branch, a number such as 1
			// or 116 leaves every field as it was.
			switch(li_index)
			{
				case 53:			
					// For this field the default is '0'. After construction field 53 holds that
					// character until a caller sets another one.
					if(lc_value == 0)
						lc_value = '0';
					vnd_53 = lc_value;
					break;
				case 87:
					// 'N' is also the value this field is declared with, so the default agrees
					// with the declaration.
					if(lc_value == 0)
						lc_value = 'N';
					vnd_87 = lc_value;
					break;
				// Field 102 follows the same rule as 53: character zero becomes '0', and any other
				// character, a space included, is stored as given.
				case 102:
					if(lc_value == 0)
						lc_value = '0';
					vnd_102 = lc_value;
					break;
				// Field 103 also defaults to '0', so after construction fields 102 and 103 are
				// written as two zeros in a row.
				case 103:
					if(lc_value == 0)
						lc_value = '0';
					vnd_103 = lc_value;
					break;
			
			} // ND-value end
		}

		/// <summary>
		/// Stores the text as given, with no padding, trimming or width check, so the caller must
		/// pass exactly the field's width or every later field in the line shifts. Only the exact
		/// text "INIT" selects the field's default, so that literal can never be stored as a value.
		/// A null value throws on the Equals call. The numbers 53, 87, 102 and 103, and any number
		/// outside 1 to 116, match no case and are ignored without error.
		/// </summary>
		public void SetNDValue(int li_index,string ls_value)
		{
			// Each case tests for INIT, puts the field's default text in its place when it finds
			// it, and then stores the characters. String.Equals here is an ordinal, case-sensitive
			// comparison, so "init" or "INIT " is stored as literal text of 4 or 5 characters.
			switch(li_index)
			{
				case 1:
					// Fields 1 and 2 default to fixed text rather than zeros. Their widths are 2
					// and 4.
					if(ls_value.Equals("INIT"))
						ls_value = "17";
					vnd_1 = ls_value.ToCharArray();
					break;
				case 2:
					if(ls_value.Equals("INIT"))
						ls_value = "V101";
					vnd_2 = ls_value.ToCharArray();
					break;
				case 3:
					// INIT builds a run of zeros as wide as the field: 15 here, and 13 for most of
					// the numeric fields below.
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						// The loop bound alone sets this field's default width. After INIT the
						// array holds 15 characters, and GetTotalLength counts 15 bytes for it.
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_3 = ls_value.ToCharArray();
					break;
				case 4:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						// Field 4 is the first of the 13-wide fields. Each of them gets 13 zeros,
						// so a fresh object adds 13 bytes for every such field.
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_4 = ls_value.ToCharArray();
					break;
				case 5:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_5 = ls_value.ToCharArray();
					break;
				case 6:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_6 = ls_value.ToCharArray();
					break;
				case 7:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_7 = ls_value.ToCharArray();
					break;
				case 8:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_8 = ls_value.ToCharArray();
					break;
				case 9:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_9 = ls_value.ToCharArray();
					break;
				case 10:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_10 = ls_value.ToCharArray();
					break;
				case 11:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_11 = ls_value.ToCharArray();
					break;
				case 12:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_12 = ls_value.ToCharArray();
					break;
				case 13:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_13 = ls_value.ToCharArray();
					break;
				case 14:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_14 = ls_value.ToCharArray();
					break;
				case 15:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_15 = ls_value.ToCharArray();
					break;
				// Field 16 breaks the run of 13-wide fields with a 15-wide default, like fields 3,
				// 28, 35 and 50.
				case 16:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_16 = ls_value.ToCharArray();
					break;
				case 17:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_17 = ls_value.ToCharArray();
					break;
				case 18:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_18 = ls_value.ToCharArray();
					break;
				case 19:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_19 = ls_value.ToCharArray();
					break;
				case 20:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_20 = ls_value.ToCharArray();
					break;
				case 21:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_21 = ls_value.ToCharArray();
					break;
				case 22:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_22 = ls_value.ToCharArray();
					break;
				case 23:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_23 = ls_value.ToCharArray();
					break;
				case 24:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_24 = ls_value.ToCharArray();
					break;
				case 25:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_25 = ls_value.ToCharArray();
					break;
				case 26:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_26 = ls_value.ToCharArray();
					break;
				case 27:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_27 = ls_value.ToCharArray();
					break;
				// Field 28 is another 15-wide default among the 13-wide fields.
				case 28:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_28 = ls_value.ToCharArray();
					break;
				case 29:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_29 = ls_value.ToCharArray();
					break;
				case 30:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_30 = ls_value.ToCharArray();
					break;
				case 31:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_31 = ls_value.ToCharArray();
					break;
				case 32:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_32 = ls_value.ToCharArray();
					break;
				case 33:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_33 = ls_value.ToCharArray();
					break;
				case 34:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_34 = ls_value.ToCharArray();
					break;
				case 35:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_35 = ls_value.ToCharArray();
					break;
				case 36:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_36 = ls_value.ToCharArray();
					break;
				case 37:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_37 = ls_value.ToCharArray();
					break;
				case 38:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_38 = ls_value.ToCharArray();
					break;
				case 39:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_39 = ls_value.ToCharArray();
					break;
				case 40:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_40 = ls_value.ToCharArray();
					break;
				case 41:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_41 = ls_value.ToCharArray();
					break;
				case 42:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_42 = ls_value.ToCharArray();
					break;
				case 43:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_43 = ls_value.ToCharArray();
					break;
				case 44:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_44 = ls_value.ToCharArray();
					break;
				case 45:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_45 = ls_value.ToCharArray();
					break;
				case 46:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_46 = ls_value.ToCharArray();
					break;
				case 47:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_47 = ls_value.ToCharArray();
					break;
				case 48:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_48 = ls_value.ToCharArray();
					break;
				case 49:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_49 = ls_value.ToCharArray();
					break;
				// Field 50 builds 15 zeros, the last 15-wide default before field 76.
				case 50:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_50 = ls_value.ToCharArray();
					break;
				case 51:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_51 = ls_value.ToCharArray();
					break;
				case 52:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_52 = ls_value.ToCharArray();
					break;
				// There is no case 53 between 52 and 54. Field 53 is a char, so a string sent for
				// that number falls through the switch and changes nothing.
				case 54:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_54 = ls_value.ToCharArray();
					break;
				case 55:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_55 = ls_value.ToCharArray();
					break;
				case 56:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_56 = ls_value.ToCharArray();
					break;
				case 57:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_57 = ls_value.ToCharArray();
					break;
				case 58:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_58 = ls_value.ToCharArray();
					break;
				case 59:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_59 = ls_value.ToCharArray();
					break;
				case 60:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_60 = ls_value.ToCharArray();
					break;
				case 61:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_61 = ls_value.ToCharArray();
					break;
				case 62:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_62 = ls_value.ToCharArray();
					break;
				case 63:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_63 = ls_value.ToCharArray();
					break;
				case 64:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_64 = ls_value.ToCharArray();
					break;
				case 65:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_65 = ls_value.ToCharArray();
					break;
				case 66:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_66 = ls_value.ToCharArray();
					break;
				case 67:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_67 = ls_value.ToCharArray();
					break;
				case 68:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_68 = ls_value.ToCharArray();
					break;
				case 69:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_69 = ls_value.ToCharArray();
					break;
				case 70:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_70 = ls_value.ToCharArray();
					break;
				case 71:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_71 = ls_value.ToCharArray();
					break;
				case 72:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_72 = ls_value.ToCharArray();
					break;
				case 73:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_73 = ls_value.ToCharArray();
					break;
				case 74:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_74 = ls_value.ToCharArray();
					break;
				case 75:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_75 = ls_value.ToCharArray();
					break;
				// Fields 76 to 79 form a run of four 15-wide fields, each set to 15 zeros on INIT,
				// adding 60 bytes to a fresh total.
				case 76:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_76 = ls_value.ToCharArray();
					break;
				case 77:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_77 = ls_value.ToCharArray();
					break;
				case 78:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_78 = ls_value.ToCharArray();
					break;
				case 79:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_79 = ls_value.ToCharArray();
					break;
				// Unlike the other fields, INIT leaves fields 80 to 83 empty. Each of them adds 0
				// to GetTotalLength until a caller sets it.
				case 80:
					// On INIT the value becomes empty and ToCharArray yields a zero-length array.
					// This field then writes nothing, and after construction field 84 follows
					// field 79 directly in the output.
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
					}
					vnd_80 = ls_value.ToCharArray();
					break;
				case 81:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
					}
					vnd_81	= ls_value.ToCharArray();
					break;
				case 82:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
					}
					vnd_82	= ls_value.ToCharArray();
					break;
				case 83:
					if(ls_value.Equals("INIT"))
					{
						ls_value	 = "";
					}
					vnd_83	= ls_value.ToCharArray();
					break;
				// Field 84 goes back to a 15-wide default of zeros.
				case 84:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_84 = ls_value.ToCharArray();
					break;
				case 85:
					// Fields 85, 86 and 116 default to spaces rather than zeros: 8, 3 and 52 of
					// them.
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						// Field 85 defaults to spaces, not zeros, so after INIT it is 8 blanks.
						for(int i = 0; i < 8; i++)
							ls_value += " ";
					}
					vnd_85 = ls_value.ToCharArray();
					break;
				case 86:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 3; i++)
							ls_value += " ";
					}
					vnd_86 = ls_value.ToCharArray();
					break;
				// There is no case 87 here because the char overload handles that field. A string
				// sent for 87 changes nothing.
				case 88:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_88 = ls_value.ToCharArray();
					break;
				case 89:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_89 = ls_value.ToCharArray();
					break;
				// From field 90 to field 100 the 13-wide default of zeros applies again.
				case 90:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_90 = ls_value.ToCharArray();
					break;
				case 91:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_91 = ls_value.ToCharArray();
					break;
				case 92:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_92 = ls_value.ToCharArray();
					break;
				case 93:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_93 = ls_value.ToCharArray();
					break;
				case 94:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_94 = ls_value.ToCharArray();
					break;
				case 95:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_95 = ls_value.ToCharArray();
					break;
				case 96:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_96 = ls_value.ToCharArray();
					break;
				case 97:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_97 = ls_value.ToCharArray();
					break;
				case 98:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_98 = ls_value.ToCharArray();
					break;
				case 99:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_99 = ls_value.ToCharArray();
					break;
				case 100:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_100 = ls_value.ToCharArray();
					break;
				// Field 101 has a 15-wide default of zeros. Cases 102 and 103 are skipped after it
				// because those fields are chars.
				case 101:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 15; i++)
							ls_value += "0";
					}
					vnd_101 = ls_value.ToCharArray();
					break;
				// Fields 104 to 115 are the last run of 13-wide fields. Field 116, which defaults
				// to spaces, follows them.
				case 104:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_104 = ls_value.ToCharArray();
					break;
				case 105:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_105 = ls_value.ToCharArray();
					break;
				case 106:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_106 = ls_value.ToCharArray();
					break;
				case 107:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_107 = ls_value.ToCharArray();
					break;
				case 108:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_108 = ls_value.ToCharArray();
					break;
				case 109:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_109 = ls_value.ToCharArray();
					break;
				case 110:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_110 = ls_value.ToCharArray();
					break;
				case 111:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_111 = ls_value.ToCharArray();
					break;
				case 112:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_112 = ls_value.ToCharArray();
					break;
				case 113:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_113 = ls_value.ToCharArray();
					break;
				case 114:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_114 = ls_value.ToCharArray();
					break;
				case 115:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						for(int i = 0; i < 13; i++)
							ls_value += "0";
					}
					vnd_115 = ls_value.ToCharArray();
					break;
				// Any number outside 1 to 116, including zero and negative numbers, matches no
				// case and leaves the object unchanged, just like the four char field numbers.
				case 116:
					if(ls_value.Equals("INIT"))
					{
						ls_value = "";
						// The loop adds one space per pass and builds a 52-character string, the
						// longest default of any field.
						for(int i = 0; i < 52; i++)
							ls_value += " ";
					}
					vnd_116 = ls_value.ToCharArray();
					break;
			}
			
		} // ND-value END	
	}
}

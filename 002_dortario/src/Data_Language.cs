/*
 * Holds one localized text entry. Column 0 is the lookup key in the lowercase-named id field.
 * Columns 1 through 16 hold the same text in sixteen languages, in the order the fields are
 * declared. Every column is read as a plain string.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Language
{
	public String id;
	public String ChineseSimplified;
	public String ChineseTraditional;
	public String English;
	public String Japanese;
	public String Korean;
	public String German;
	public String French;
	public String Spanish;
	public String Italian;
	public String Portuguese;
	public String Turkish;
	public String Indonesian;
	public String Thai;
	public String Vietnamese;
	public String Arabic;
	public String Russian;

	/// <summary>
	/// Seventeen fixed indices mean the row needs at least 17 entries. Adding a language takes both
	/// a new field and a column at the matching index, because nothing here matches columns by
	/// header name.
	/// </summary>
	public Data_Language(string[] dataStrs)
	{
		id = ConfigConvertExtend.ParseString(dataStrs[0]);
		ChineseSimplified = ConfigConvertExtend.ParseString(dataStrs[1]);
		ChineseTraditional = ConfigConvertExtend.ParseString(dataStrs[2]);
		English = ConfigConvertExtend.ParseString(dataStrs[3]);
		Japanese = ConfigConvertExtend.ParseString(dataStrs[4]);
		Korean = ConfigConvertExtend.ParseString(dataStrs[5]);
		German = ConfigConvertExtend.ParseString(dataStrs[6]);
		French = ConfigConvertExtend.ParseString(dataStrs[7]);
		Spanish = ConfigConvertExtend.ParseString(dataStrs[8]);
		Italian = ConfigConvertExtend.ParseString(dataStrs[9]);
		Portuguese = ConfigConvertExtend.ParseString(dataStrs[10]);
		Turkish = ConfigConvertExtend.ParseString(dataStrs[11]);
		Indonesian = ConfigConvertExtend.ParseString(dataStrs[12]);
		Thai = ConfigConvertExtend.ParseString(dataStrs[13]);
		Vietnamese = ConfigConvertExtend.ParseString(dataStrs[14]);
		Arabic = ConfigConvertExtend.ParseString(dataStrs[15]);
		Russian = ConfigConvertExtend.ParseString(dataStrs[16]);
	}

}

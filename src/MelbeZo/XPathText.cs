/*
 * Builds an XPath string literal: single quotes, else double quotes, else concat pieces, e.g.
 * a'b"c gives concat('a',"'",'b"c').
 */
using System;

namespace MelbeZo
{
	internal sealed class XPathText
	{
		private XPathText()
		{
		}

		public static string Literal(string value)
		{
			if(value == null){
				return "''";}
			if(value.IndexOf("'") == -1){
				return "'" + value + "'";}
			if(value.IndexOf("\"") == -1){
				return "\"" + value + "\"";}
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}
	}
}

/*
 * Paragraph is one node of a page's paragraph tree, holding its type, id, free-form style string,
 * text and child paragraphs. Parent, Index and sibling links are filled in by
 * Page.SetParentAndSiblings. Attr parses the style string into an HTML attribute string. As side
 * effects it sets the encode and nobr flags read by HtmlText and the columnWidth array read by
 * ColumnWidth, so Attr has to be read first for those to match the current style. ColumnText
 * splits the text into table cells using a separator found in this paragraph's or an ancestor's
 * style.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace Ikaru
{
	/// <summary>
	/// 段落
	/// </summary>
	public class Paragraph
	{
		private ParagraphType paragraphType;
		private string id = "";
		private string style = "";
		private string text = "";
		private Paragraph parent = null;
		private int index = 0;
		private Paragraph prevSibling = null;
		private Paragraph nextSibling = null;
		private List<Paragraph> paragraphList = new List<Paragraph>();
		private Rectangle rect;
		private string[] columnWidth = null;
		private bool encode = false;
		private bool nobr = false;

		public ParagraphType ParagraphType
		{
			get { return paragraphType; }
			set { paragraphType = value; }
		}
		public string ID
		{
			get { return id; }
			set { id = value; }
		}
		public string Style
		{
			get { return style; }
			set { style = value; }
		}
		public string Text
		{
			get { return text; }
			set { text = value; }
		}
		public Paragraph Parent
		{
			get { return parent; }
			set { parent = value; }
		}
		public int Index
		{
			get { return index; }
			set { index = value; }
		}
		public Paragraph PrevSibling
		{
			get { return prevSibling; }
			set { prevSibling = value; }
		}
		public Paragraph NextSibling
		{
			get { return nextSibling; }
			set { nextSibling = value; }
		}
		public List<Paragraph> ParagraphList
		{
			get { return paragraphList; }
		}
		public Rectangle Rect
		{
			get { return rect; }
			set { rect = value; }
		}

		public string Attr
		{
			get
			{
				// Reset on every read so a style that no longer contains @ENCODE or @NOBR turns
				// the flags off.
				encode = false;
				nobr = false;

				// idを変換
				string attr = (id == string.Empty ? "" : $" id=\"{id}\"");

				// styleを変換
				if (style == string.Empty)
				{
					// With no style, only the id attribute is produced.
					return attr;
				}

				// Working copy of the style: each stage removes what it matched so later stages do
				// not see it again.
				string rest = style;
				List<string> attributes = new List<string>();

				// property="value"で終わるものはそのまま残す
				MatchCollection mc = Regex.Matches(rest, "(^| )[a-z][-_a-z0-9]*\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^ ]*)");
				// Matches name=value pairs whose value is double-quoted, single-quoted or runs up
				// to the next space. For example, title="a b" is kept whole.
				foreach (Match m in mc)
				{
					attributes.Add(m.Value.Trim());
				}

				// 処理済の部分を削除
				for (int i = mc.Count - 1; i >= 0; i--)
				{
					// Removing from the last match backwards keeps the Index values of earlier
					// matches valid.
					rest = rest.Remove(mc[i].Index, mc[i].Length);
				}

				// property: valueはスタイルにする
				mc = Regex.Matches(rest, "(^|;| )([a-z][-_a-z0-9]*\\s*:\\s*.*?)(;|(?= )|$)");
				// Each name: value pair ends at a semicolon, before a space, or at the end. For
				// example, "color: red; margin: 0" gives style="color: red; margin: 0;".
				if (mc.Count > 0)
				{
					string str = "";
					foreach (Match m in mc)
					{
						str += m.Groups[2].Value.Trim() + "; ";
					}
					for (int i = mc.Count - 1; i >= 0; i--)
					{
						rest = rest.Remove(mc[i].Index, mc[i].Length);
					}
					attributes.Add($"style=\"{str.TrimEnd()}\"");
				}

				// @コマンド列
				mc = Regex.Matches(rest, "(^| )(@ENCODE|@NOBR|@HIDE)(?=( |$))", RegexOptions.IgnoreCase);
				// Matched case-insensitively as whole words. @HIDE is removed here but sets no
				// flag.
				if (mc.Count > 0)
				{
					for (int i = mc.Count - 1; i >= 0; i--)
					{
						if (mc[i].Value.ToUpper().Contains("@ENCODE"))
						{
							encode = true;
						}
						else if (mc[i].Value.ToUpper().Contains("@NOBR"))
						{
							nobr = true;
						}
						rest = rest.Remove(mc[i].Index, mc[i].Length);
					}
				}

				// 矩形の対応
				Match match = Regex.Match(rest, @"(^| )(\d+)\s*x\s*(\d+)($| )");
				// Only the first WxH token is used. For example, "3x2" adds colspan="3" and
				// rowspan="2", while "1x1" adds nothing but is still removed.
				if (match.Success)
				{
					int width = int.Parse(match.Groups[2].Value);
					int height = int.Parse(match.Groups[3].Value);
					if (width > 1)
					{
						attributes.Add($"colspan=\"{width}\"");
					}
					if (height > 1)
					{
						attributes.Add($"rowspan=\"{height}\"");
					}
					rest = rest.Remove(match.Index, match.Length);
				}

				// class
				mc = Regex.Matches(rest, "(^| )[a-z][-_a-z0-9]*($|(?= ))");
				// Any bare lowercase word left over becomes a class. For example, "note wide"
				// gives class="note wide".
				if (mc.Count > 0)
				{
					string str = "";
					foreach (Match m in mc)
					{
						str += m.Value.Trim() + " ";
					}
					attributes.Add($"class=\"{str.TrimEnd()}\"");
				}
				for (int i = mc.Count - 1; i >= 0; i--)
				{
					rest = rest.Remove(mc[i].Index, mc[i].Length);
				}

				// Attributes follow the id in stage order: name=value pairs, style,
				// colspan/rowspan, then class.
				for (int i = 0; i < attributes.Count; i++)
				{
					attr += " " + attributes[i];
				}

				// テーブルの列幅
				match = Regex.Match(rest, @"(\d+(px|%)?)(\s*,\s*(\d+(px|%)?))*");
				// Takes the first comma-separated run of numbers left over. For example, "100px,
				// 50%" splits into "100px" and " 50%", with the space kept.
				columnWidth = match.Success ? match.Value.Split(',') : null;

				return attr;
			}
		}

		/// <summary>
		/// テーブル作成用の列幅配列(指定がなければnull)
		/// </summary>
		public string[] ColumnWidth
		{
			get { return columnWidth; }
		}

		public string[] ColumnText
		{
			get
			{
				string columnSeparator = null;
				for (Paragraph p = this; p != null; p = p.Parent)
				{
					// The separator must be one or more non-lowercase characters. If a quote opens
					// it, the same quote must close it. For example, @SEP="|" yields "|".
					Match match = Regex.Match(p.style, "(^| )@SEP\\s*=\\s*(\"|')?([^a-z]+?)(?(2)\\2|( |$))");
					if (match.Success)
					{
						columnSeparator = match.Groups[3].Value;
						break;
					}
					// テーブル段落にあたったら終了(テーブルの中にテーブルを含む場合に対応)
					if (p.ParagraphType == ParagraphType.ntable || p.ParagraphType == ParagraphType.htable)
					{
						// The table paragraph's own style is checked before stopping, so a nested
						// table never uses an outer table's separator.
						break;
					}
				}
				// columnSeparator stays null when no @SEP is found up to the table paragraph.
				return text.Split(new string[] { columnSeparator }, StringSplitOptions.None);
			}
		}

		public string HtmlText
		{
			get
			{
				string html = text;

				// htmlタグをエンコードする
				if (encode)
				{
					// encode is only set by reading Attr.
					html = HttpUtility.HtmlEncode(html);
				}

				// Spaces outside tags become &nbsp; so runs of spaces survive in HTML; text
				// between '<' and '>' is copied as is so attribute spacing is kept. Preformatted
				// and data paragraphs skip this.
				if (paragraphType != ParagraphType.pretext && paragraphType != ParagraphType.data)
				{
					// 半角スペースを&nbsp;に変換する
					int p = 0;
					string str = "";
					int ptr;
					for (; p < html.Length; p = ptr)
					{
						// For example, a b<i class="x">c d</i> becomes a&nbsp;b<i
						// class="x">c&nbsp;d</i>. Each later pass starts at the '>' and copies it
						// along with the text that follows.
						ptr = html.IndexOf('<', p);
						if (ptr < 0)
						{
							ptr = html.Length;
						}
						str += html.Substring(p, ptr - p).Replace(" ", "&nbsp;");
						if (ptr >= html.Length)
						{
							break;
						}

						p = ptr;
						ptr = html.IndexOf('>', p);
						// An unclosed '<' copies the rest of the text unchanged.
						if (ptr < 0)
						{
							ptr = html.Length;
						}
						str += html.Substring(p, ptr - p);
					}
					html = str;

					// 改行
					if (!nobr)
					{
						// Only carriage returns are matched, so "\r\n" becomes "<br>\r\n".
						html = html.Replace("\r", "<br>\r");
					}
				}

				if (paragraphType == ParagraphType.pretext)
				{
					// Preformatted text gets no space or line-break conversion, but it is still
					// HTML-encoded when encode is set.
					html = "<pre>" + html + "</pre>\r\n";
				}

				return html;
			}
		}
	}
}

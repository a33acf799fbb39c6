/*
 * Page holds one page's settings (title, output file name, template names, the noindex flag,
 * scroll position and an undo manager), its paragraph tree and its child pages.
 * SetParentAndSiblings walks the paragraph tree depth-first. It fills in each paragraph's Parent,
 * Index, PrevSibling and NextSibling. It uses siblingsList as the shared per-depth record of the
 * last paragraph seen.
 */
using System;
using System.Collections.Generic;
using static Ikaru.PageEditor;

namespace Ikaru
{
	
	public class Page
	{
		private string pageTitle = "";
		private string outputFileName = "";
		/// <summary>
		/// Filled by the constructor with purposeCount empty strings, so every index below
		/// purposeCount exists before any name is assigned.
		/// </summary>
		private List<string> templateNameList = new List<string>();
		private List<Variable> variableList = new List<Variable>();
		private List<Paragraph> paragraphList = new List<Paragraph>();
		private List<Page> childPageList = new List<Page>();
		private List<Paragraph> siblingsList = new List<Paragraph>();      // 各階層の兄弟ポインタ保持用
		private bool noIndex = false;
		private bool propertyModified = false;
		private Paragraph currentParagraph = null;
		private int scrollPosition = 0;

		private UndoManager undoManager = new UndoManager();


		public string PageTitle {
			get { return pageTitle; }
			set { pageTitle=value; }
		}
		public string OutputFileName {
			get { return outputFileName; }
			set { outputFileName=value; }
		}
		public List<string> TemplateNameList {
			get { return templateNameList; }
			set { templateNameList=value; }
		}
		public List<Variable> VariableList {
			get { return variableList; }
		}
		public List<Paragraph> ParagraphList {
			get { return paragraphList; }
		}
		public List<Page> ChildPageList {
			get { return childPageList; }
			set { childPageList=value; }
		}
		public bool NoIndex {
			get { return noIndex; }
			set { noIndex=value; }
		}
		public bool PropertyModified {
			get { return propertyModified; }
			set { propertyModified=value; }
		}
		public Paragraph CurrentParagraph {
			get { return currentParagraph; }
			set { currentParagraph=value; }
		}
		public int ScrollPosition {
			get { return scrollPosition; }
			set { scrollPosition=value; }
		}

		/// <summary>
		/// Display name that falls back to a fixed placeholder when no title has been set.
		/// </summary>
		public string Title {
			get { return pageTitle == string.Empty ? "新しいページ" : pageTitle; }
		}

		public UndoManager UndoManager{
			get { return undoManager; }
		}


		public Page( int purposeCount )
		{
			for ( int i = 0; i < purposeCount; i++ ){
				templateNameList.Add("");
			}
		}

		/// <summary>
		/// 親子、兄弟のポインタを設定する。
		/// </summary>
		public void SetParentAndSiblings()
		{
			// Must be emptied first, or links left from an earlier pass would become the previous
			// sibling of the first paragraph at each depth.
			siblingsList.Clear();

			for ( int i = 0; i < paragraphList.Count; i++ )
			{
				Paragraph p = paragraphList[i];
				// Top-level paragraphs have no parent, and their Index is their position in the
				// page's own list.
				p.Parent = null;
				p.Index = i;
				SetParentAndSiblings( 0, p );
			}
		}
		/// <summary>
		/// 指定した段落以下の親、兄弟ポインタを設定する。ページオブジェクトの親子、兄弟リストはクリアされている必要がある。
		/// </summary>
		/// <param name="level"></param>
		/// <param name="paragraph"></param>
		private void SetParentAndSiblings( int level, Paragraph paragraph )
		{
			// 昇段時
			if ( level == siblingsList.Count ){
				// Depth grows by one per recursive call, so level is at most siblingsList.Count
				// and one Add is enough to open the new slot.
				siblingsList.Add(null);
			}

			// 同じレベルの兄弟要素の種付け
			paragraph.PrevSibling = siblingsList[level];
			// Cleared so the last sibling at a depth ends with null even if it was linked during
			// an earlier pass.
			paragraph.NextSibling = null;
			if( paragraph.PrevSibling != null ){
				paragraph.PrevSibling.NextSibling = paragraph;
			}
			// 新たな親を登録
			siblingsList[level] = paragraph;
			// 子要素の兄弟はこの段落の子に限る
			if ( level + 1 < siblingsList.Count ){
				// Clears the child slot so this paragraph's first child gets a null PrevSibling.
				// For top-level A(A1, A2) and B(B1): A2 links back to A1, but B1 is not linked to
				// A2.
				siblingsList[level + 1] = null;
			}

			// 子要素の親子、兄弟ポインタを設定
			for ( int i = 0; i < paragraph.ParagraphList.Count; i++ )
			{
				Paragraph p = paragraph.ParagraphList[i];
				p.Parent = paragraph;
				p.Index = i;
				SetParentAndSiblings( level + 1, p );
			}
		}
	}
}

/*
 * Keeps a book's settings, output purposes and page tree in memory, and turns them into XML,
 * tab-separated imports and HTML fragments. SaveFile and LoadFile write and read one XML document:
 * book settings, then Variables, then Purposes, then Pages. LoadFile hands the Purposes and Pages
 * subtrees to private loaders that each stop at their own end element. SavePage and LoadPageList
 * share the Page layout, so SerializePage and DeserializePage reuse them for a single page.
 * CreateContents walks a page's paragraph tree recursively through CreateParagraphHTML and
 * getColumnString to build markup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualBasic.FileIO;

/// <summary>
/// Each name is written as text by ParagraphType.ToString in SaveParagraph and matched back by the
/// same spelling in LoadParagraph and ImportFile; SaveParagraph omits auto.
/// </summary>
public enum ParagraphType { auto, htable, ntable, row, ulist, olist, clogList, division, pretext, data };

namespace Ikaru
{
    public class Book
    {
        /// <summary>
        /// Path of the file last saved or loaded successfully, or empty for a new book;
        /// SerializePage and DeserializePage use it as the base folder for relative template paths.
        /// </summary>
        private string fileName = "";
        private string bookTitle = "";
        /// <summary>
        /// These variable names get their defaults from SystemSetting in Clear and are saved and
        /// loaded together inside the VariableName element.
        /// </summary>
        private string bookTitleVariableName = "";
        private string pageTitleVariableName = "";
        private string contentsVariableName = "";
        private string bookIndexVariableName = "";
        private string partialIndexVariableName = "";
        private string pageIndexVariableName = "";

        /// <summary>
        /// Book-level variables, output purposes and top-level pages; pages nest further through
        /// each page's ChildPageList.
        /// </summary>
        private List<Variable> variableList = new List<Variable>();
        private List<Purpose> purposeList = new List<Purpose>();
        private List<Page> pageList = new List<Page>();
        /// <summary>
        /// Clear and LoadFile set the index and the object so that selectedPurpose is
        /// purposeList[selectedPurposeIndex]; the two setters do not keep each other in step.
        /// </summary>
        private int selectedPurposeIndex = 0;
        private Purpose selectedPurpose = null;

        public string FileName    { get { return fileName;    } set { fileName    = value; } }
        public string BookTitle   { get { return bookTitle;   } set { bookTitle   = value; } }
        public string BookTitleVariableName { get { return bookTitleVariableName; } set { bookTitleVariableName = value; } }
        public string PageTitleVariableName { get { return pageTitleVariableName; } set { pageTitleVariableName = value; } }
        public string ContentsVariableName { get { return contentsVariableName; } set { contentsVariableName = value; } }
        public string BookIndexVariableName { get { return bookIndexVariableName; } set { bookIndexVariableName = value; } }
        public string PartialIndexVariableName { get { return partialIndexVariableName; } set { partialIndexVariableName = value; } }
        public string PageIndexVariableName { get { return pageIndexVariableName; } set { pageIndexVariableName = value; } }

        public List<Variable> VariableList { get { return variableList; } }
        public List<Purpose>  PurposeList  { get { return purposeList;  } }
        public List<Page>     PageList     { get { return pageList;     } }

        public int     SelectedPurposeIndex { get { return selectedPurposeIndex; } set { selectedPurposeIndex = value; } }
        public Purpose SelectedPurpose      { get { return selectedPurpose;      } set { selectedPurpose = value;      } }

        /// <summary>
        /// Clear resets both flags, and LoadFile resets them through Clear; SaveFile leaves them
        /// unchanged, so callers must reset them after saving.
        /// </summary>
        private bool propertyModified = false;
        public bool PropertyModified { get { return propertyModified; } set { propertyModified = value; } }

        private bool modified = false;
        public bool Modified { get { return modified; } set { modified = value; } }

        /// <summary>
        /// Falls back to a fixed placeholder title when no title is set, so the shown title is
        /// never empty.
        /// </summary>
        public string Title { get { return (bookTitle == string.Empty ? "新しい文書" : bookTitle); } }

        /// <summary>
        /// Restores the state of a new book, with default variable names and exactly one purpose
        /// named "Web" selected at index 0.
        /// </summary>
        public void Clear()
        {
            fileName = "";
            bookTitle = "";
            bookTitleVariableName    = SystemSetting.BookTitleVariableName;
            pageTitleVariableName    = SystemSetting.PageTitleVariableName;
            contentsVariableName     = SystemSetting.ContentsVariableName;
            bookIndexVariableName    = SystemSetting.BookIndexVariableName;
            partialIndexVariableName = SystemSetting.PartialIndexVariableName;
            pageIndexVariableName    = SystemSetting.PageIndexVariableName;
            variableList.Clear();
            purposeList.Clear();
            pageList.Clear();

            // The default purpose keeps selectedPurpose non-null; GetOutputFileName and SavePage
            // read it directly. A file that has no Purposes element keeps this purpose.
            Purpose purpose = new Purpose();
            purpose.PurposeName = "Web";
            purposeList.Add(purpose);
            selectedPurposeIndex = 0;
            selectedPurpose      = purpose;

            propertyModified = false;
            modified = false;
        }

        /// <summary>
        /// Writes the whole book to fileName as indented UTF-8 XML. Purposes come before Pages
        /// because LoadPageList sizes each page's template list from the purposes already loaded.
        /// </summary>
        public void SaveFile(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;
            settings.IndentChars = "    ";
            settings.NewLineChars = "\r\n";

            // The writer is disposed by the using block whether or not writing fails, which
            // flushes and closes the file.
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                try
                {
                    writer.WriteStartElement("Book");
                    writer.WriteElementString("BookTitle", bookTitle);

                    writer.WriteStartElement("VariableName");
                    writer.WriteElementString("BookTitleVariableName", bookTitleVariableName);
                    writer.WriteElementString("PageTitleVariableName", pageTitleVariableName);
                    writer.WriteElementString("ContentsVariableName" , contentsVariableName);
                    writer.WriteElementString("BookIndexVariableName", bookIndexVariableName);
                    writer.WriteElementString("PartialIndexVariableName", partialIndexVariableName);
                    writer.WriteElementString("PageIndexVariableName", pageIndexVariableName);
                    writer.WriteEndElement();

                    // Variables is written only when there are variables; LoadFile simply finds no
                    // Variable elements when it is absent.
                    if (variableList.Count > 0)
                    {
                        writer.WriteStartElement("Variables");
                        foreach (Variable variable in variableList)
                        {
                            writer.WriteStartElement("Variable");
                            writer.WriteElementString("Name" , variable.Name );
                            writer.WriteElementString("Value", variable.Value);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    // Template and output paths are first made absolute with FileInfo.FullName; an
                    // empty path stays empty rather than resolving to the current folder.
                    if (purposeList.Count > 0)
                    {
                        writer.WriteStartElement("Purposes");
                        foreach (Purpose purpose in purposeList)
                        {
                            // The appended backslash makes FullName end with a separator, for
                            // example C:\docs\ for C:\docs\book.xml, so the prefix strip below
                            // leaves no leading separator.
                            string rootFolder  = new FileInfo(Path.GetDirectoryName(fileName) + @"\").FullName;
                            string templateName = (purpose.TemplateName == string.Empty ? "" : new FileInfo(purpose.TemplateName).FullName);
                            string outputFolder = (purpose.OutputFolder  == string.Empty ? "" : new FileInfo(purpose.OutputFolder ).FullName);
                            // With SaveRelative, C:\docs\tpl\page.html becomes tpl\page.html; a
                            // path outside the book's folder stays absolute. LoadPurposeList
                            // rejoins relative paths to the book's folder.
                            if (purpose.SaveRelative)
                            {
                                if (templateName.StartsWith(rootFolder, StringComparison.OrdinalIgnoreCase)) templateName = templateName.Substring(rootFolder.Length);
                                if (outputFolder.StartsWith(rootFolder, StringComparison.OrdinalIgnoreCase)) outputFolder = outputFolder.Substring(rootFolder.Length);
                            }
                            writer.WriteStartElement("Purpose");
                            writer.WriteElementString("PurposeName"     , purpose.PurposeName);
                            writer.WriteElementString("TemplateName"    , templateName);
                            writer.WriteElementString("OutputFolder"    , outputFolder);
                            writer.WriteElementString("Extention"       , purpose.Extention);
                            writer.WriteElementString("WebSiteUrl"      , purpose.WebSiteUrl);
                            writer.WriteElementString("SaveRelative"    , purpose.SaveRelative.ToString());
                            writer.WriteElementString("FtpHostAddress"  , purpose.FtpHostAddress);
                            writer.WriteElementString("FtpRemoteFolder" , purpose.FtpRemoteFolder);
                            writer.WriteElementString("FtpUserName"     , purpose.FtpUserName);
                            writer.WriteElementString("FtpPassword"     , purpose.FtpPassword);
                            writer.WriteElementString("FtpPassiveMode"  , purpose.FtpPassiveMode.ToString());
                            writer.WriteElementString("CreateWithUpload", purpose.CreateWithUpload.ToString());
                            writer.WriteEndElement();
                        }
                        // The selected index is stored inside Purposes after the Purpose elements,
                        // where LoadPurposeList reads it; when there are no purposes it is not
                        // written.
                        writer.WriteElementString("SelectedPurposeIndex", selectedPurposeIndex.ToString());
                        writer.WriteEndElement();
                    }

                    // Pages is always written, even empty, and each page recurses into its own
                    // child pages through SavePage.
                    writer.WriteStartElement("Pages");
                    foreach (Page page in pageList)
                    {
                        SavePage(writer, page, fileName);
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                    // The stored file name changes only after every element has been written, so a
                    // failed save keeps the old name.
                    this.fileName = fileName;
                }
                catch (Exception e)
                {
                    // Any failure while writing is rethrown as an ApplicationException that
                    // carries the original exception as its inner exception.
                    throw new ApplicationException("文書の保存に失敗しました", e);
                }
            }
        }

        /// <summary>
        /// Clears the book, then scans the XML one element at a time, filling book fields directly
        /// and handing Purposes and Pages to their loaders. Any failure is wrapped in an
        /// ApplicationException after Clear has already discarded the previous contents.
        /// </summary>
        public void LoadFile(string fileName)
        {
            Clear();
            Variable variable = null;

            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                // With no resolver, the reader fetches no external DTD or entity while parsing.
                reader.XmlResolver = null;
                try
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Name and Value are used only inside a Variable element; when no
                            // Variable is open they are skipped, so they never reach a null
                            // variable.
                            if (variable == null && (reader.Name == "Name" || reader.Name == "Value")) continue;
                            switch (reader.Name)
                            {
                                case "BookTitle": bookTitle = reader.ReadString(); continue;
                                case "BookTitleVariableName": bookTitleVariableName = reader.ReadString(); continue;
                                case "PageTitleVariableName": pageTitleVariableName = reader.ReadString(); continue;
                                case "ContentsVariableName" : contentsVariableName  = reader.ReadString(); continue;
                                case "BookIndexVariableName": bookIndexVariableName = reader.ReadString(); continue;
                                case "PartialIndexVariableName": partialIndexVariableName = reader.ReadString(); continue;
                                case "PageIndexVariableName": pageIndexVariableName = reader.ReadString(); continue;
                                // A new Variable becomes the target for the Name and Value
                                // elements that follow, until its end element clears it.
                                case "Variable"     : variable = new Variable(); variableList.Add(variable) ; continue;
                                case "Name"         : variable.Name                           = reader.ReadString(); continue;
                                case "Value"        : variable.Value                          = reader.ReadString(); continue;
                                // LoadPurposeList returns on the Purposes end element, so this
                                // loop resumes after the whole Purposes subtree.
                                case "Purposes"     : LoadPurposeList(reader, fileName);                             continue;
                                // LoadPageList consumes the whole Pages subtree, including nested
                                // page Name and Value elements, so those never reach the
                                // book-level variable handling above.
                                case "Pages"        : LoadPageList(reader, fileName, pageList);                      continue;
                            }
                        }
                        else
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                if (reader.Name == "Variable") variable = null;
                            }
                        }
                    }
                    this.fileName = fileName;
                    // When the file has no SelectedPurposeIndex, the index stays 0 from Clear. An
                    // index outside the purpose list throws, and the catch wraps that error.
                    selectedPurpose = purposeList[selectedPurposeIndex];
                }
                catch (Exception e)
                {
                    throw new ApplicationException("文書ファイルの読込に失敗しました", e);
                }
            }
        }

        /// <summary>
        /// Builds pages from a Shift_JIS tab-separated file without touching this book. Each row
        /// starts a page, adds a variable to the current page, or adds a paragraph whose column
        /// position gives its depth in the tree.
        /// </summary>
        public static List<Page> ImportFile(string fileName, int purposeCount)
        {
            List<Page> pageList = new List<Page>();
            Page page = null;

            // Fields are split on tabs only.
            using (TextFieldParser parser = new TextFieldParser(fileName, Encoding.GetEncoding("shift_jis")))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                while (parser.EndOfData == false)
                {
                    string[] fields = parser.ReadFields();
                    // Every field is trimmed and each $br$ marker becomes a newline before the row
                    // is classified.
                    for (int i = 0; i < fields.Length; i++)
                        fields[i] = fields[i].Trim().Replace("$br$", "\n");
                    // last counts the fields up to the last non-empty one; for example "Title",
                    // "", "" gives last = 1.
                    int last = fields.Length;
                    while (last > 0 && fields[last - 1] == string.Empty) last--;

                    // Rows that are empty or only tabs are skipped.
                    if (last <= 0) continue;
                    // A non-empty first column starts a new page titled with that text. Rows
                    // before the first titled row have no page and are ignored.
                    if (fields[0] != string.Empty)
                    {
                        page = new Page(purposeCount);
                        // Every imported page gets the same output name, the import file's base
                        // name plus .html.
                        page.OutputFileName = Path.GetFileNameWithoutExtension(fileName) + ".html";
                        page.PageTitle = fields[0];
                        pageList.Add(page);
                    }
                    else if (page != null)
                    {
                        // A row like "", "[name]", "value" adds a page variable called name, with
                        // the text between the brackets trimmed and the third column as its value.
                        if (last > 2 && fields[1].StartsWith("[") && fields[1].EndsWith("]"))
                        {
                            Variable variable = new Variable(fields[1].Substring(1, fields[1].Length - 2).Trim(), fields[2]);
                            page.VariableList.Add(variable);
                        }
                        else
                        {
                            if (last > 4)   // 段落
                            {
                                // The first non-empty column from index 4 on holds the text, and
                                // its offset from 4 is the depth. For example, text in column 6
                                // gives t = 6, which is depth 2.
                                int t = 4;
                                while (t < last && fields[t].Trim() == string.Empty) t++;
                                if (t < last)
                                {
                                    Paragraph paragraph = new Paragraph();
                                    paragraph.ID = fields[1];
                                    paragraph.Style = fields[2];
                                    // Type names that match no case leave ParagraphType as the new
                                    // Paragraph's default; "precode" is read as pretext.
                                    switch (fields[3])
                                    {
                                        case "htable"       : paragraph.ParagraphType = ParagraphType.htable;  break;
                                        case "ntable"       : paragraph.ParagraphType = ParagraphType.ntable;  break;
                                        case "row"          : paragraph.ParagraphType = ParagraphType.row;     break;
                                        case "ulist"        : paragraph.ParagraphType = ParagraphType.ulist;   break;
                                        case "olist"        : paragraph.ParagraphType = ParagraphType.olist;   break;
                                        case "division"     : paragraph.ParagraphType = ParagraphType.division;break;
                                        case "precode":
                                        case "pretext"      : paragraph.ParagraphType = ParagraphType.pretext; break;
                                        case "data"         : paragraph.ParagraphType = ParagraphType.data ; break;
                                    }
                                    paragraph.Text = fields[t].Replace("\n", "\r\n");
                                    // The text "[untitled]" marks a paragraph with no text.
                                    if (paragraph.Text == "[untitled]") paragraph.Text = "";

                                    List<Paragraph> paragraphList = page.ParagraphList;
                                    // Descends t - 4 levels through the last paragraph at each
                                    // level, so the rows above must already have created a
                                    // paragraph at every shallower depth.
                                    for (int i = 4; i < t; i++) paragraphList = paragraphList[paragraphList.Count - 1].ParagraphList;
                                    paragraphList.Add(paragraph);

                                    // Every non-empty-counted column after the text becomes a
                                    // child paragraph holding just that text, as used for table
                                    // cells.
                                    while (++t < last)
                                    {
                                        Paragraph childParagraph = new Paragraph();
                                        childParagraph.Text = fields[t].Replace("\n", "\r\n");
                                        paragraph.ParagraphList.Add(childParagraph);
                                    }
                                }
                            }
                        }
                    }
                }
                parser.Close();
            }

            // Parent and sibling links are set once all rows are read, after the whole paragraph
            // tree exists.
            for (int i = 0; i < pageList.Count; i++)
                pageList[i].SetParentAndSiblings();

            return pageList;
        }

        /// <summary>
        /// Writes one Page element, including its paragraphs and child pages, through the same
        /// SavePage used by SaveFile, and returns it as a string.
        /// </summary>
        public string SerializePage(Page page)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "    ";
                settings.NewLineChars = "\r\n";

                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    SavePage(writer, page, fileName);
                }
                // The writer has already been disposed, which flushes it, so rewinding here lets
                // the reader see the complete XML.
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Rebuilds a page from SerializePage output using this book's purpose count and file
        /// folder; returns null when the text holds no Page element.
        /// </summary>
        public Page DeserializePage(string pageXml)
        {
            using (XmlTextReader reader = new XmlTextReader(new StringReader(pageXml)))
            {
                reader.XmlResolver = null;
                List<Page> pageList = new List<Page>();
                // The input has no enclosing Pages end element, so LoadPageList reads until the
                // input runs out.
                LoadPageList(reader, fileName, pageList);
                return (pageList.Count > 0 ? pageList[0] : null);
            }
        }

        /// <summary>
        /// Serializes one paragraph and its children in the same layout SaveParagraph writes inside
        /// a page.
        /// </summary>
        public string SerializeParagraph(Paragraph paragraph)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "    ";
                settings.NewLineChars = "\r\n";

                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    SaveParagraph(writer, paragraph);
                }
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
        /// <summary>
        /// Parses the given XML with LoadParagraph into a new Paragraph and returns it.
        /// </summary>
        public Paragraph DeserializeParagraph(string pageXml)
        {
            using (XmlTextReader reader = new XmlTextReader(new StringReader(pageXml)))
            {
                reader.XmlResolver = null;
                Paragraph paragraph = new Paragraph();
                LoadParagraph(reader, paragraph);
                return paragraph;
            }
        }

        /// <summary>
        /// Renders each top-level paragraph of the page at heading level 1 and joins the results.
        /// </summary>
        public string CreateContents(Page page)
        {
            string contents = "";
            for (int i = 0; i < page.ParagraphList.Count; i++)
                contents += CreateParagraphHTML(1, page.ParagraphList[i], ParagraphType.auto);
            return contents;
        }
        /// <summary>
        /// Renders only the children of the first top-level paragraph whose text equals name; it
        /// returns an empty string when none matches.
        /// </summary>
        public string CreateContents(Page page, string name)
        {
            string contents = "";
            for (int i = 0; i < page.ParagraphList.Count; i++)
            {
                if (page.ParagraphList[i].Text == name)
                {
                    Paragraph paragraph = page.ParagraphList[i];
                    for (int j = 0; j < paragraph.ParagraphList.Count; j++)
                        contents += CreateParagraphHTML(1, paragraph.ParagraphList[j], paragraph.ParagraphList[j].ParagraphType);
                    break;
                }
            }
            return contents;
        }

        /// <summary>
        /// Adds the selected purpose's extension only when the name has none. For example, "index"
        /// becomes "index.html" when the extension is "html", and "index.htm" is kept as is.
        /// </summary>
        public string GetOutputFileName(string fileName)
        {
            if (Path.GetExtension(fileName) == string.Empty) fileName = fileName + "." + selectedPurpose.Extention;
            return fileName;
        }

        /// <summary>
        /// Writes one Page element and recurses into its child pages. Optional elements are written
        /// only when they hold a value, which matches LoadPageList skipping absent ones.
        /// </summary>
        private void SavePage(XmlWriter writer, Page page, string fileName)
        {
            // Relative paths are taken from the folder of the file being written; with none (an
            // unsaved book) the empty prefix leaves them absolute.
            string rootFolder  = (fileName == string.Empty ? "" : new FileInfo(Path.GetDirectoryName(fileName) + @"\").FullName);
            // Template names, one per purpose, are joined with "|" in purpose order, so their
            // positions line up with the purposes on load.
            string templateNameList = "";
            for (int i = 0; i < page.TemplateNameList.Count; i++)
            {
                string templateName = (page.TemplateNameList[i] == string.Empty ? "" : new FileInfo(page.TemplateNameList[i]).FullName);
                // The selected purpose's SaveRelative flag applies to the templates of every
                // purpose.
                if (templateName != string.Empty && selectedPurpose.SaveRelative && templateName.StartsWith(rootFolder, StringComparison.OrdinalIgnoreCase)) templateName = templateName.Substring(rootFolder.Length);
                templateNameList += templateName + "|";
            }

            writer.WriteStartElement("Page");
            if (page.PageTitle != string.Empty)     writer.WriteElementString("PageTitle", page.PageTitle);
            // Each entry adds at least one "|", so the total is longer than the entry count only
            // if some name is non-empty. For example, three empty names give "|||", which is not
            // written, while "a||" becomes "a".
            if (templateNameList.Length > page.TemplateNameList.Count) writer.WriteElementString("TemplateName", templateNameList.TrimEnd('|'));
            if (page.OutputFileName != string.Empty)writer.WriteElementString("OutputFileName", page.OutputFileName);

            if (page.VariableList.Count > 0)
            {
                writer.WriteStartElement("Variables");
                foreach (Variable variable in page.VariableList)
                {
                    writer.WriteStartElement("Variable");
                    writer.WriteElementString("Name" , variable.Name );
                    writer.WriteElementString("Value", variable.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            foreach (Paragraph paragraph in page.ParagraphList)
                SaveParagraph(writer, paragraph);

            if (page.ChildPageList.Count > 0)
            {
                writer.WriteStartElement("Pages");
                foreach (Page childPage in page.ChildPageList)
                    SavePage(writer, childPage, fileName);
                writer.WriteEndElement();
            }
            // NoIndex is written only when true, so a missing element leaves the page's default.
            if (page.NoIndex) writer.WriteElementString("NoIndex", page.NoIndex.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the text before the child Paragraph elements, the order LoadParagraph reads it
        /// in. Attributes are left out when they hold their empty or auto value.
        /// </summary>
        private void SaveParagraph(XmlWriter writer, Paragraph paragraph)
        {
            writer.WriteStartElement("Paragraph");
            if (paragraph.ParagraphType != ParagraphType.auto) writer.WriteAttributeString("Type" , paragraph.ParagraphType.ToString());
            if (paragraph.ID    != string.Empty) writer.WriteAttributeString("ID"   , paragraph.ID   );
            if (paragraph.Style != string.Empty) writer.WriteAttributeString("Style", paragraph.Style);

            writer.WriteString(paragraph.Text);

            foreach (Paragraph childParagraph in paragraph.ParagraphList)
                SaveParagraph(writer, childParagraph);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Replaces the default purpose list with the Purpose elements from the file, leaving the
        /// reader at the Purposes end element.
        /// </summary>
        private void LoadPurposeList(XmlTextReader reader, string fileName)
        {
            // An empty Purposes element has no end element to stop at, so it returns at once and
            // keeps the default purpose from Clear.
            if (reader.IsEmptyElement) return;
            // Removes the default purpose from Clear, so only the purposes in the file remain.
            purposeList.Clear();
            Purpose p = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Only Purpose and SelectedPurposeIndex are handled outside a Purpose element;
                    // field elements there would have no purpose to set.
                    if (p == null && reader.Name != "Purpose" && reader.Name != "SelectedPurposeIndex") continue;
                    switch (reader.Name)
                    {
                        case "Purpose"          :
                            p = new Purpose();
                            purposeList.Add(p);
                            continue;
                        case "PurposeName"      :
                            p.PurposeName = reader.ReadString();
                            continue;
                        case "TemplateName"     :
                            p.TemplateName = reader.ReadString();
                            // Relative paths saved by SaveFile are joined back onto the folder of
                            // the book file being loaded.
                            if (p.TemplateName != string.Empty && Path.IsPathRooted(p.TemplateName) == false)
                                p.TemplateName = Path.Combine(Path.GetDirectoryName(fileName), p.TemplateName);
                            continue;
                        case "OutputFolder"     :
                            p.OutputFolder = reader.ReadString();
                            if (p.OutputFolder != string.Empty && Path.IsPathRooted(p.OutputFolder) == false)
                                p.OutputFolder = Path.Combine(Path.GetDirectoryName(fileName), p.OutputFolder);
                            continue;
                        case "Extention"        :
                            p.Extention = reader.ReadString();
                            // An empty extension falls back to html, so GetOutputFileName always
                            // has something to append.
                            if (p.Extention == string.Empty) p.Extention = "html";
                            continue;
                        case "WebSiteUrl"       :
                            p.WebSiteUrl = reader.ReadString();
                            continue;
                        case "SaveRelative"     :
                            // bool.Parse accepts the True/False text written by bool.ToString and
                            // throws on anything else, which LoadFile reports as a load failure.
                            p.SaveRelative = bool.Parse(reader.ReadString());
                            continue;
                        case "FtpHostAddress"   :
                            p.FtpHostAddress = reader.ReadString();
                            continue;
                        case "FtpRemoteFolder"  :
                            p.FtpRemoteFolder = reader.ReadString();
                            continue;
                        case "FtpUserName"      :
                            p.FtpUserName = reader.ReadString();
                            continue;
                        case "FtpPassword"      :
                            p.FtpPassword = reader.ReadString();
                            continue;
                        case "FtpPassiveMode"   :
                            p.FtpPassiveMode = bool.Parse(reader.ReadString());
                            continue;
                        case "CreateWithUpload"   :
                            p.CreateWithUpload = bool.Parse(reader.ReadString());
                            continue;
                        case "SelectedPurposeIndex":
                            selectedPurposeIndex = int.Parse(reader.ReadString());
                            continue;
                    }
                }
                else
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        if (reader.Name == "Purpose"  ) p = null;
                        // Returning at the Purposes end element hands control back to LoadFile at
                        // the right place.
                        if (reader.Name == "Purposes" ) return;
                    }
                }
            }
        }

        /// <summary>
        /// Appends each Page element to pageList, recursing for nested Pages into the page's
        /// children and returning at the matching Pages end element.
        /// </summary>
        private void LoadPageList(XmlTextReader reader, string fileName, List<Page> pageList)
        {
            if (reader.IsEmptyElement) return;
            Page page = null;
            Variable variable = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // && binds tighter than ||. Elements are skipped when they come before any
                    // Page other than Page itself, or when they are Name or Value outside a
                    // Variable.
                    if (page == null && reader.Name != "Page" || variable == null && (reader.Name == "Name" || reader.Name == "Value")) continue;
                    switch (reader.Name)
                    {
                        case "Page": 
                            {
                                // One empty template slot per purpose lets the TemplateName case
                                // assign by index; because of this, Purposes must be loaded before
                                // Pages.
                                page = new Page(purposeList.Count);
                                for (int i = 0; i < purposeList.Count; i++)
                                    page.TemplateNameList.Add("");
                                pageList.Add(page);
                                continue;
                            }
                        case "PageTitle"     : page.PageTitle      = reader.ReadString(); continue;
                        case "TemplateName"  :
                            {
                                // Names are matched to purposes by position. Extra names are
                                // dropped, and missing trailing names stay empty, which undoes
                                // SavePage's TrimEnd.
                                string[] templateNames = reader.ReadString().Split('|');
                                for (int i = 0; i < templateNames.Length && i < purposeList.Count; i++)
                                {
                                    string templateName = templateNames[i];
                                    if (templateName != string.Empty && Path.IsPathRooted(templateName) == false)
                                        templateName = Path.Combine(Path.GetDirectoryName(fileName), templateName);
                                    page.TemplateNameList[i] = templateName;
                                }
                                continue;
                            }
                        case "OutputFileName": page.OutputFileName = reader.ReadString(); continue;
                        case "Variable"      : variable = new Variable(); page.VariableList.Add(variable)      ; continue;
                        case "Name"          : variable.Name            = reader.ReadString(); continue;
                        case "Value"         : variable.Value           = reader.ReadString(); continue;
                        // LoadParagraph reads up to and including the paragraph's own end element,
                        // so nested paragraphs never reach this switch.
                        case "Paragraph" :
                        case "Section"       :                 // 旧フォーマット用(読込専用)
                            {
                                Paragraph paragraph = new Paragraph();
                                LoadParagraph(reader, paragraph);
                                page.ParagraphList.Add(paragraph);
                                continue;
                            }
                        // The recursive call consumes the child pages and their Pages end element,
                        // so page still refers to the parent when the loop continues.
                        case "Pages"         : LoadPageList(reader, fileName, page.ChildPageList);    continue;
                        case "NoIndex"       : page.NoIndex             = bool.Parse(reader.ReadString()); continue;
                    }
                }
                else
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        if (reader.Name == "Page"  )
                        {
                            // Links are set once the page's paragraphs and child pages are
                            // complete.
                            page.SetParentAndSiblings();
                            page = null;
                        }
                        if (reader.Name == "Variable") variable = null;
                        if (reader.Name == "Pages") return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the attributes of the current element, then its text and nested paragraphs,
        /// recursing for each nested Paragraph or Section and returning at the end element of the
        /// level it reads.
        /// </summary>
        private void LoadParagraph(XmlTextReader reader, Paragraph paragraph)
        {
            // An unknown Type value leaves the type unchanged, and precode is accepted as pretext.
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    if (reader.Name == "Type")
                    {
                        if (reader.Value == "htable"       ) paragraph.ParagraphType = ParagraphType.htable;
                        if (reader.Value == "ntable"       ) paragraph.ParagraphType = ParagraphType.ntable;
                        if (reader.Value == "row"          ) paragraph.ParagraphType = ParagraphType.row;
                        if (reader.Value == "ulist"        ) paragraph.ParagraphType = ParagraphType.ulist;
                        if (reader.Value == "olist"        ) paragraph.ParagraphType = ParagraphType.olist;
                        if (reader.Value == "division"     ) paragraph.ParagraphType = ParagraphType.division;
                        if (reader.Value == "precode" || reader.Value == "pretext") paragraph.ParagraphType = ParagraphType.pretext;
                        if (reader.Value == "data"         ) paragraph.ParagraphType = ParagraphType.data;
                    }
                    if (reader.Name == "ID"            ) paragraph.ID    = reader.Value;
                    if (reader.Name == "Style"         ) paragraph.Style = reader.Value;
                }
            }

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    // Only the last text node is kept; SaveParagraph writes the text once, before
                    // any children.
                    case XmlNodeType.Text: paragraph.Text = reader.Value; break;
                    case XmlNodeType.Element:
                        if (reader.Name == "Section" || reader.Name == "Paragraph")          // 旧フォーマット用(読込専用)
                        {
                            Paragraph childParagraph = new Paragraph();
                            paragraph.ParagraphList.Add(childParagraph);
                            LoadParagraph(reader, childParagraph);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // A nested call consumes its own end element, so this return fires only
                        // for the end of the paragraph this call is reading.
                        if (reader.Name == "Section" || reader.Name == "Paragraph") return;    // 旧フォーマット用(読込専用)
                        break;
                }
            }
        }

        /// <summary>
        /// Builds HTML for one paragraph and its subtree. Tables and lists are chosen by type;
        /// other paragraphs with children become a heading section or a div, and leaf paragraphs
        /// become a pre, raw text or p element.
        /// </summary>
        private string CreateParagraphHTML(int level, Paragraph paragraph, ParagraphType parentParagraphType)
        {
            string html = "";
            // A Style containing @HIDE suppresses the paragraph and its entire subtree.
            if (paragraph.Style.Contains("@HIDE")) return html;

            // Non-empty text becomes the caption, and each ColumnWidth entry becomes a col
            // element.
            if (paragraph.ParagraphType == ParagraphType.htable || paragraph.ParagraphType == ParagraphType.ntable)
            {
                html = string.Format("<table{0}>\r\n", paragraph.Attr);
                if (paragraph.Text != string.Empty) html += string.Format("<caption>{0}</caption>\r\n", paragraph.HtmlText);

                string[] widths = paragraph.ColumnWidth;
                if (widths != null && widths.Length > 0)
                {
                    foreach (string width in widths)
                        html += string.Format("<col width=\"{0}\">", width);
                    html += "\r\n";
                }

                // htable uses th only for the first row: colTag switches to td after each row.
                // ntable uses td throughout.
                string colTag = (paragraph.ParagraphType == ParagraphType.htable ? "th" : "td");

                foreach (Paragraph childParagraph in paragraph.ParagraphList)
                {
                    // A row-type child adds no cells of its own; each of its children supplies
                    // cells. Any other child's own column texts form the first cells of its row,
                    // and its children are appended as more cells in the same row.
                    if (childParagraph.ParagraphType == ParagraphType.row)
                        html += string.Format("<tr{0}>\r\n", childParagraph.Attr);
                    else
                    {
                        html += "<tr>\r\n";
                        html += getColumnString(childParagraph, colTag, level, false);
                    }

                    foreach(Paragraph grandChildParagraph in childParagraph.ParagraphList)
                        html += getColumnString(grandChildParagraph, colTag, level, true);

                    html += "</tr>\r\n";
                    colTag = "td";
                }
                html += "</table>\r\n";
            }
            else if (paragraph.ParagraphType == ParagraphType.ulist || paragraph.ParagraphType == ParagraphType.olist)
            {
                // Each child becomes an li element; a child with children of its own also holds
                // those children rendered at the same level inside the li.
                string listTag = (paragraph.ParagraphType == ParagraphType.ulist ? "ul" : "ol");
                html = string.Format("<{0}{1}>\r\n", listTag, paragraph.Attr);
                foreach (Paragraph childParagraph in paragraph.ParagraphList)
                {
                    if (childParagraph.ParagraphList.Count > 0)
                    {
                        html += string.Format("<li{0}>{1}\r\n", childParagraph.Attr, childParagraph.HtmlText);
                        foreach (Paragraph grandChildParagraph in childParagraph.ParagraphList)
                            html += CreateParagraphHTML(level, grandChildParagraph, ParagraphType.auto);
                        html += string.Format("</li>\r\n");
                    }
                    else html += string.Format("<li{0}>{1}</li>\r\n", childParagraph.Attr, childParagraph.HtmlText);
                }

                html += string.Format("</{0}>\r\n", listTag);
            }
            else if (paragraph.ParagraphList.Count > 0)
            {
                // A section with an h tag is used only when the paragraph is not a division and no
                // ancestor has a non-auto type; content inside tables, lists, divisions and other
                // typed paragraphs falls back to div.
                bool useHeadingTag = (paragraph.ParagraphType != ParagraphType.division);
                for (Paragraph p = paragraph.Parent; useHeadingTag && p != null; p = p.Parent)
                    if (p.ParagraphType != ParagraphType.auto) useHeadingTag = false;

                if (useHeadingTag)
                {
                    // The level sets both the class and the heading tag: a top-level paragraph
                    // gives ollevel1 and h1, and its children render at level 2.
                    html = string.Format("<section class='ollevel{0}'{1}>\r\n", level, paragraph.Attr);
                    if (paragraph.Text != string.Empty) html += string.Format("<h{0}>{1}</h{0}>\r\n", level, paragraph.HtmlText);
                    foreach (Paragraph childParagraph in paragraph.ParagraphList)
                        html += CreateParagraphHTML(level + 1, childParagraph, paragraph.ParagraphType);
                    html += "</section>\r\n";
                }
                else
                {
                    html = string.Format("<div{0}>\r\n", paragraph.Attr);
                    if (paragraph.Text != string.Empty)
                    {
                        // pretext and data text is added as is; other text is wrapped in p.
                        if (paragraph.ParagraphType != ParagraphType.pretext && paragraph.ParagraphType != ParagraphType.data)
                            html += string.Format("<p>{0}</p>\r\n", paragraph.HtmlText);
                        else
                            html += paragraph.HtmlText + "\r\n";
                    }
                    foreach (Paragraph childParagraph in paragraph.ParagraphList)
                        html += CreateParagraphHTML(level + 1, childParagraph, paragraph.ParagraphType);
                    html += "</div>\r\n";
                }
            }
            else if (paragraph.ParagraphType == ParagraphType.pretext)
                html = string.Format("<pre{0}>{1}\r\n", paragraph.Attr, paragraph.HtmlText.Substring(5));
            else if (paragraph.ParagraphType == ParagraphType.data)
                html = paragraph.HtmlText + "\r\n";

            else html = string.Format("<p{0}>{1}</p>\r\n", paragraph.Attr, paragraph.HtmlText);

            return html;
        }

        /// <summary>
        /// Builds one cell per entry in ColumnText, each using colTag.
        /// </summary>
        private string getColumnString(Paragraph paragraph, string colTag, int level, bool createChild)
        {
            string[] textArray = paragraph.ColumnText;
            string children = "";

            foreach (string text in textArray)
            {
                // Each cell is a temporary Paragraph that carries the source Style, so its Attr
                // and HtmlText are computed with that style.
                Paragraph column = new Paragraph();
                column.Text = text;
                column.Style = paragraph.Style;

                // With createChild, every cell gets the paragraph's children rendered inside it; a
                // paragraph with two columns renders its children twice.
                if (createChild && paragraph.ParagraphList.Count > 0)
                {
                    children += string.Format("<{0}{1}>{2}\r\n", colTag, column.Attr, column.HtmlText);
                    foreach (Paragraph childParagraph in paragraph.ParagraphList)
                        children += CreateParagraphHTML(level, childParagraph, ParagraphType.auto);
                    children += string.Format("</{0}>\r\n", colTag);
                }
                else children += string.Format("<{0}{1}>{2}</{0}>\r\n", colTag, column.Attr, column.HtmlText);
            }
            return children;
        }
    }
}

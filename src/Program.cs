/*
 * Starts the program by running MainForm on a single-threaded apartment thread, and defines
 * Variable, a plain holder for a name, a value and a rectangle, each read and written through a
 * property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ikaru
{
    static class Program
    {
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Run blocks until MainForm closes.
			Application.Run(new MainForm());
		}
    }
	/// <summary>
	/// 文書パターンの変数の情報
	/// </summary>
	public class Variable
    {
        /// <summary>
        /// Both strings start empty rather than null, so a Variable made with the parameterless
        /// constructor returns "" from Name and Value.
        /// </summary>
        private string name = "";
        private string value = "";
        /// <summary>
        /// Rectangle is a struct, so Rect returns a copy; changing the returned rectangle does not
        /// change the Variable unless it is assigned back.
        /// </summary>
        private Rectangle rect = new Rectangle();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Variable()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">変数名</param>
        /// <param name="value">値</param>
        public Variable(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// 名前を取得または設定する
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 値を取得または設定する
        /// </summary>
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// 領域を取得または設定する
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return rect;
            }
            set
            {
                rect = value;
            }

        }
    }
}

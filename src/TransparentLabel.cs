using System.Drawing;
using System.Windows.Forms;

namespace Ikaru
{
	/// <summary>
	/// 背景を透過して、下にあるコントロールの上に文字だけを描くラベル。
	/// ページをドラッグしている間、ツリーの上にページのタイトルを表示する。
	/// </summary>
	public class TransparentLabel : System.Windows.Forms.Label
	{
		public TransparentLabel()
		{
			this.AutoSize = true;
		}

		/// <summary>
		/// 背景色の代わりに、このラベルより奥にある兄弟コントロール(ツリーなど)の重なる部分を描く
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			if (this.Parent == null) return;

			// Controls after this one in the parent's list lie beneath it; the farthest is drawn
			// first so that nearer ones cover it.
			int index = this.Parent.Controls.GetChildIndex(this);
			for (int i = this.Parent.Controls.Count - 1; i > index; i--)
			{
				Control control = this.Parent.Controls[i];
				if (!control.Visible || !control.Bounds.IntersectsWith(this.Bounds)) continue;
				using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
				{
					control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
					e.Graphics.DrawImage(bitmap, control.Left - this.Left, control.Top - this.Top);
				}
			}
		}
	}
}

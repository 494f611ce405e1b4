// 替身：代替第三方的 FreeTextBox 编辑器控件，只有本项目调用的 Text，以多行文本框回发。
using System.Web.UI.WebControls;

namespace FreeTextBoxControls {
	/// <summary>
	/// 多行文本框形式的编辑器
	/// </summary>
	public class FreeTextBox : TextBox {
		public FreeTextBox () {
			this.TextMode = TextBoxMode.MultiLine;
		}
	}
}

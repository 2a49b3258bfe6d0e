/*
 * TextBox that adds inline script to swap its background color on focus and blur, and sets a
 * text-align style. Alignment and BackColorOnFocus are kept in ViewState and turned into attribute
 * text while the tag renders.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace com.drarono.web.controls.textbox
{
	/// <summary>
	/// 配列モードのEnum
	/// </summary>
	public enum AlignmentEnum
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// 機能　　 ： 機能拡張テクスト
	/// </summary>
	[DefaultProperty("BackColorOnFocus"),
	ToolboxData("<{0}:LZTextBox runat=server></{0}:LZTextBox>")
	]
	public class LZTextBox : TextBox
	{
		#region プロパティ
		[
		Category("Appearance"),
		Bindable(true),
		Description("テクスト配列"),
		DefaultValue(AlignmentEnum.Left)
		]
		public AlignmentEnum Alignment
		{
			get
			{
				object o = ViewState[Alignment_NAME];
				return null == o ? AlignmentEnum.Left : (AlignmentEnum)o;
			}
			set
			{
				// Rejects any value whose integer lies outside the Left..Right range.
				if ((int)AlignmentEnum.Left > (int)value || (int)AlignmentEnum.Right < (int)value)
				{
					throw new Exception("配列モードは間違います。");
				}
				ViewState[Alignment_NAME] = value;
			}
		}

		[
		Category("Appearance"),
		Bindable(true),
		Description("OnFocusの背景色"),
		TypeConverter(typeof(WebColorConverter)),
		DefaultValue(typeof(System.Drawing.Color), "LemonChiffon")
		]
		public System.Drawing.Color BackColorOnFocus
		{
			get
			{
				object o = ViewState[BackColorOnFocus_NAME];
				return null == o ? System.Drawing.Color.LemonChiffon : (System.Drawing.Color)o;
			}
			set
			{
				ViewState[BackColorOnFocus_NAME] = value;
			}
		}
		#endregion

		public System.Drawing.Color getBackColor()
		{
			// An unset BackColor is Color.Empty; White is used then, so onblur still has a
			// concrete color to restore.
			if (base.BackColor != System.Drawing.Color.Empty)
			{
				return base.BackColor;
			}
			else
			{
				return System.Drawing.Color.White;
			}
		}

		#region 　－－－－－－－　属性を処理　－－－－－－－　
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Attributes added after the base call still land on the same input tag, since the tag
			// opens only after this method returns.
			base.AddAttributesToRender(writer);
			writer.AddAttribute("onfocus", "this.style.backgroundColor='#" + getColorString(this.BackColorOnFocus) + "'");
			writer.AddAttribute("onblur", "this.style.backgroundColor='#" + getColorString(this.getBackColor()) + "'");

			writer.AddStyleAttribute("text-align", getAlignment(Alignment));
		}

		protected string getColorString(System.Drawing.Color poColor)
		{
			string psResult = "";
			// Builds an RRGGBB hex string with alpha dropped, e.g. LemonChiffon (255, 250, 205)
			// becomes "FFFACD".
			psResult += poColor.R.ToString("X2");
			psResult += poColor.G.ToString("X2");
			psResult += poColor.B.ToString("X2");
			return psResult;
		}

		private string getAlignment(AlignmentEnum poAlignmentEnum)
		{
			string psAlignment = "";

			switch (poAlignmentEnum)
			{
				case AlignmentEnum.Left:
					psAlignment = "left";
					break;
				case AlignmentEnum.Center:
					psAlignment = "center";
					break;
				case AlignmentEnum.Right:
					psAlignment = "right";
					break;
			}
			// Returns an empty string for a value outside the three cases.
			return psAlignment;
		}
		#endregion 　－－－－－－－　属性を処理　－－－－－－－　

		/// <summary>
		/// ViewState keys for the two properties above.
		/// </summary>
		private const string BackColorOnFocus_NAME = "BackColorOnFocus_097123498665544321708234563";
		private const string Alignment_NAME = "Alignment_560026815759619057692876912346";
	}
}

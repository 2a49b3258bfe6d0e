/*
 * Numeric input control built from an LZTextBox and a RegularExpressionValidator that checks it.
 * Its own settings live in ViewState, while the pass-through properties call EnsureChildControls
 * before touching a child. Changing isDotRequired, minLength or maxLength rebuilds the validator
 * pattern through getRegExp. Text is trimmed, cut to maxLength and zero-padded by getFillZero.
 * When the inner box changes on postback, its value is copied into Text before this control raises
 * its own TextChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using com.drarono.web.controls.textbox;

namespace com.drarono.web.controls.number
{
	/// <summary>
	/// 機能　　 ： 数字テクスト専用のクラス
	/// </summary>
	[DefaultProperty("Text"),
	ToolboxData("<{0}:NumberTextBox runat=server></{0}:NumberTextBox>"),
	Designer(typeof(CompositeControlDesigner)),
	DefaultEvent("TextChanged"),
	ValidationProperty("Text")]
	public class NumberTextBox : CompositeControl
	{
		#region メンバ変数の初期化
		private com.drarono.web.controls.textbox.LZTextBox _lzTextBox;
		private RegularExpressionValidator _regularExpressionValidator;
		#endregion

		#region プロパティ
		[
		Category("Behavior"),
		Bindable(true),
		Description("ドット必要性"),
		DefaultValue(false)
		]
		public bool isDotRequired
		{
			get
			{
				object o = ViewState[isDotRequired_NAME];
				return null == o ? false : (bool)o;
			}
			set
			{
				// The value goes into ViewState before getRegExp runs, because getRegExp reads
				// isDotRequired back from there.
				ViewState[isDotRequired_NAME] = value;
				EnsureChildControls();
				_regularExpressionValidator.ValidationExpression = getRegExp();
			}
		}

		[
		Category("Behavior"),
		Bindable(true),
		Description("テクスト配列"),
		DefaultValue(false)
		]
		public bool AutoPostBack
		{
			get { EnsureChildControls(); return _lzTextBox.AutoPostBack; }
			set { EnsureChildControls(); _lzTextBox.AutoPostBack = value; }
		}

		[
		Category("Appearance"),
		Bindable(true),
		Description("テクスト配列"),
		DefaultValue(AlignmentEnum.Left)
		]
		public AlignmentEnum Alignment
		{
			get { EnsureChildControls(); return _lzTextBox.Alignment; }
			set { EnsureChildControls(); _lzTextBox.Alignment = value; }
		}

		[
		Category("Behavior"),
		Bindable(true),
		Description("クライアントスクリプト(JS)"),
		DefaultValue(true)
		]
		public bool EnableClientScript
		{
			get { EnsureChildControls(); return _regularExpressionValidator.EnableClientScript; }
			set { EnsureChildControls(); _regularExpressionValidator.EnableClientScript = value; }
		}

		[
		Category("Appearance"),
		Bindable(true),
		Description("OnFocusの背景色"),
		TypeConverter(typeof(WebColorConverter)),
		DefaultValue(typeof(System.Drawing.Color),"LemonChiffon")
		]
		public Color BackColorOnFocus
		{
			get { EnsureChildControls(); return _lzTextBox.BackColorOnFocus; }
			set { EnsureChildControls(); _lzTextBox.BackColorOnFocus = value; }
		}
		
		[
		Category("Appearance"),
		Description("最低長さ"),
		DefaultValue(1)
		]
		public int minLength
		{
			get
			{
				object o = ViewState[minLength_NAME];
				return null == o ? 1 : (int)o;
			}
			set
			{
				ViewState[minLength_NAME] = value;
				EnsureChildControls();
				_regularExpressionValidator.ValidationExpression = getRegExp();
			}
		}

		[
		Category("Appearance"),
		Description("最高長さ"),
		DefaultValue(8)
		]
		public int maxLength
		{
			get
			{
				object o = ViewState[maxLength_NAME];
				return null == o ? 8 : (int)o;
			}
			set
			{
				ViewState[maxLength_NAME] = value;
				EnsureChildControls();
				// Keeps the input box's MaxLength equal to the truncation limit used by the Text
				// setter.
				_lzTextBox.MaxLength = value;
				_regularExpressionValidator.ValidationExpression = getRegExp();
			}
		}

		[
		Category("Appearance"),
		Description("補充モード"),
		DefaultValue(FillZeroEnum.FillNone)
		]
		public FillZeroEnum FillZero
		{
			get
			{
				object o = ViewState[fillZero_NAME];
				return null == o ? FillZeroEnum.FillNone : (FillZeroEnum)o;
			}
			set
			{
				// Rejects any value whose integer lies outside the FillNone..FillBack range.
				if ((int)FillZeroEnum.FillNone > (int)value || (int)FillZeroEnum.FillBack < (int)value)
				{
					throw new Exception("補充ゼルモードは間違います。");
				}

				ViewState[fillZero_NAME] = value;
				getFillZero(Text);
			}
		}

		[
		Category("Default"),
		Bindable(true),
		Description("コントロール値"),
		DefaultValue("")
		]
		public string Text
		{
			get
			{
				object o = ViewState[Text_NAME];
				if (null != o)
				{
					// Values shorter than minLength come back trimmed and unpadded, so with
					// minLength 1 an empty value stays empty instead of becoming a run of zeros;
					// longer ones go through getFillZero, e.g. "12" with FillFront and maxLength 5
					// gives "00012".
					return ((string)o).Trim().Length < minLength ? ((string)o).Trim() : getFillZero((string)o);
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				// A null value throws here on Trim.
				String val = value.Trim();
				// Input is cut from the right, so "123456789" with maxLength 8 is stored as
				// "12345678".
				val = val.Length > maxLength ? val.Substring(0, maxLength) : val;
				ViewState[Text_NAME] = val;
				EnsureChildControls();
				// ViewState keeps the unpadded value, while the child box shows the padded form.
				_lzTextBox.Text = val.Length < minLength ? val : getFillZero(val);
			}
		}
		#endregion

		#region プロパティの初期化
		[
		Category("Appearance"),
		Bindable(true),
		Description("エラーメッセージ"),
		DefaultValue("")
		]
		public string ErrorMessage
		{
			get
			{
				EnsureChildControls();
				return _regularExpressionValidator.ErrorMessage;
			}
			set
			{
				EnsureChildControls();
				_regularExpressionValidator.ErrorMessage = value;
				// Only a non-blank message replaces the validator's display text and tooltip; a
				// blank one leaves the earlier "*" or message in place.
				if (null != value && value.Trim().Length > 0)
				{
					_regularExpressionValidator.Text = value;
					_regularExpressionValidator.ToolTip = value;
				}
			}
		}
		#endregion

		#region イベントの初期化
		private static readonly object EventTextChanged = new object();

		[
		Category("Change"),
		Description("入力した内容は変更された時、イベントが起こる。")
		]
		public event EventHandler TextChanged
		{
			add
			{
				Events.AddHandler(EventTextChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventTextChanged, value);
			}
		}
		#endregion

		#region イベントメソッド
		protected virtual void OnTextChanged(EventArgs e) 
		{    
			EventHandler TextChangedDelegate = (EventHandler)Events[EventTextChanged];
			if (null != TextChangedDelegate) 
			TextChangedDelegate(this, e);
		}
		#endregion

		private void lzTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				String val = _lzTextBox.Text.Trim();
				// Text returns the padded form, so the trimmed box value is compared with that.
				// When they differ, assigning Text trims, truncates and pads the value and writes
				// it back to the box, and only then is TextChanged raised.
				if(!val.Equals(Text))
				{
					Text = val;
					OnTextChanged(EventArgs.Empty);
				}
			}
			catch
			{
				throw;
			}
		}

		#region Control
		protected override void CreateChildControls() 
		{
			//有効文字列
			String vaildMark = "";
			vaildMark = getRegExp();

			this.Controls.Clear();

			//テクストボックス
			_lzTextBox = new LZTextBox();
			// Fixed IDs work because CompositeControl is a naming container, so ControlToValidate
			// resolves to this box within each instance.
			_lzTextBox.ID = "lzNumberTextBox";
			_lzTextBox.BackColor = this.BackColor;
			_lzTextBox.MaxLength = maxLength;
			_lzTextBox.TextChanged += new EventHandler(lzTextBox_TextChanged);
			//テクストボックスを追加
			this.Controls.Add(_lzTextBox);
			
			//検証コントロール
			_regularExpressionValidator = new RegularExpressionValidator();
			_regularExpressionValidator.ID = "regularExpressionValidator1";
			_regularExpressionValidator.ControlToValidate = _lzTextBox.ID;
			_regularExpressionValidator.Text = "*";
			_regularExpressionValidator.Display = ValidatorDisplay.Static;
			_regularExpressionValidator.Enabled = true;
			_regularExpressionValidator.ValidationExpression = vaildMark;
			//検証コントロールを追加
			this.Controls.Add(_regularExpressionValidator);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			Page p = this.Page;
			if (null != p)
			{
				// Throws unless the control sits inside a server-side form; skipped when there is
				// no Page.
				p.VerifyRenderingInServerForm(this);
			}
			base.Render(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer) 
		{
			// Copies the outer control's style and attributes onto the inner box, so settings made
			// on NumberTextBox show on the rendered input.
			_lzTextBox.ApplyStyle(base.ControlStyle);
			_lzTextBox.CopyBaseAttributes(this);
			// Applies the same minLength rule as the Text getter to the value about to be
			// rendered.
			_lzTextBox.Text = _lzTextBox.Text.Trim().Length < minLength ? _lzTextBox.Text.Trim() : getFillZero(_lzTextBox.Text.Trim());
			// 表示
			_lzTextBox.RenderControl(writer);
			// HtmlTextWriter applies an added attribute to the next tag it opens, here the
			// validator's outer element.
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "AbsMiddle");
			_regularExpressionValidator.RenderControl(writer);
		}
		#endregion
		/// <summary>
		/// ViewState keys for the properties above; each must stay distinct within this control's
		/// ViewState.
		/// </summary>
		private const string minLength_NAME = "minLength_568893561924564529127348713";
		private const string maxLength_NAME = "maxLength_571202765756682566519046178";
		private const string fillZero_NAME = "fillZero_61197730867007612345158725727";
		private const string BackColorOnFocus_NAME = "BackColorOnFocus_93845627565983287654760537435";
		private const string Text_NAME = "Text_6221390976073619157025829036721";
		private const string isDotRequired_NAME = "isDotRequired_73120387672469210967859345";

		//－－－－－－－－－－－－－－－補充マーク設定－－－－－－－－－－－－－－－
		private string getFillZero(String content)
		{
			String rtnString = "";
			string strFillMark = "0";
			// With maxLength 5 and input "12": FillNone gives "12", FillFront "00012", FillBack
			// "12000". For "-12", FillFront drops the sign, pads by the length of the whole input
			// including the sign, then restores it: "-0012".
			switch(FillZero)
			{
					//補充ネシ
				case FillZeroEnum.FillNone:
					rtnString = content;
					break;

					//前に補充
				case FillZeroEnum.FillFront:
					rtnString = content;

					if (rtnString.Length > 0 && rtnString[0] == '-')
					{
						rtnString = rtnString.Substring(1);
						// The loop starts at the trimmed input length, so input already at or past
						// maxLength gets no padding.
						for(int i = content.Trim().Length;i < maxLength;i++)
						{
							rtnString = strFillMark + rtnString;
						}
						rtnString = "-" + rtnString;
					}
					else
					{
						for(int i = content.Trim().Length;i < maxLength;i++)
						{
							rtnString = strFillMark + rtnString;
						}
					}					
					break;

					//後に補充
				case FillZeroEnum.FillBack:
					rtnString = content;
					for(int i = content.Trim().Length;i < maxLength;i++)
					{
						rtnString += strFillMark;
					}
					break;
			}

			return rtnString;
		}

		//－－－－－－－－－－－－－－－　有効の型　－－－－－－－－－－－－－－－
		private String getRegExp()
		{
			// -000.01 型
			if (isDotRequired)
			{
				// Accepts an optional minus and digits with at most one dot that has digits on
				// both sides, e.g. "12" or "-3.25" but not ".5" or "5."; minLength and maxLength
				// play no part here.
				return @"^(-?(([0-9]+\.[0-9]*[0-9][0-9]*)|([0-9]*[0-9][0-9]*\.[0-9]+)|([0-9]*[0-9][0-9]*)))$";
			}


			// 0123123 型
			return @"\d{" + minLength + "," + maxLength + "}";
		}
	}
}

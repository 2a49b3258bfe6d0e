/*
 * Wraps a text box and a regular-expression validator into one control that caps input length and
 * limits it to a character set. The text, the length limit, the character set and its negation
 * flag live in this control's view state. Other settings pass straight through to the two
 * children, and each such accessor calls EnsureChildControls first so the children exist. Setting
 * the character set, the flag or the length rebuilds the validator pattern through getRegExp. When
 * the inner box reports a change, the trimmed text is stored through Text and TextChanged is
 * raised to this control's own subscribers.
 */
namespace com.drarono.web.controls.limittext
{
	using System;
    using System.Web.UI;
    using com.drarono.web.controls.textbox;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Text;

    [System.Web.UI.ValidationPropertyAttribute("Text")]
    [System.Web.UI.ToolboxDataAttribute("<{0}:LimitTextBox runat=server></{0}:LimitTextBox>")]
    [System.ComponentModel.DefaultPropertyAttribute("Text")]
    [System.ComponentModel.DefaultEventAttribute("TextChanged")]
    [System.ComponentModel.DesignerAttribute(typeof(com.drarono.web.controls.CompositeControlDesigner))]
    public class LimitTextBox : com.drarono.web.controls.CompositeControl
	{

        // viewstateのキー配列
        private const string Text_NAME = "Text_6010736785071690461349872";
        private const string maxLength_NAME = "maxLength_08710165812105412543120873";
        private const string CharsetGroup_NAME = "CharGroup_219401065013554034834678234";
        private const string isCharsetNative_NAME = "isCharsetNative_00023749082730017341345645723154";

        // コントロールイベントのインスタンス
        
		private static readonly object EventTextChanged = new object();

        // コントロールのインスタンス
        private com.drarono.web.controls.textbox.LZTextBox _limitTextBox;
        /// <summary>
        /// The validator targets the inner text box by its ID; both are built in
        /// CreateChildControls.
        /// </summary>
        private RegularExpressionValidator _regularExpressionValidator;
        /// <summary>
        /// テクスト配列
        /// </summary>
		[
		Bindable(true),
		DefaultValue(false),
		Category("Behavior"),
		Description("テクスト配列")
		]
		public bool AutoPostBack
		{
			get
			{
				EnsureChildControls();
                return _limitTextBox.AutoPostBack;
			}
			set 
			{
				EnsureChildControls();
                _limitTextBox.AutoPostBack = value;
			}			 
		}

		/// <summary>
		/// 許さないストリングフラグ
		/// </summary>
        [Category("Behavior"),
        Bindable(true),
		Description("許さないストリングフラグ"),
		DefaultValue(false)
		]
		public bool isCharsetNative{
			get {
				object value = this.ViewState[isCharsetNative_NAME];
                // A missing entry reads as false, so the pattern lists allowed characters until
                // the flag is set.
                return ((value != null) && ((bool)value));
			}
            set{
				this.ViewState[isCharsetNative_NAME] = value;
				EnsureChildControls();
                // The pattern is rebuilt at once so the validator follows the flag; with
                // CharsetGroup "0-9" and maxLength 8 it becomes "[^0-9]{0,8}".
                this._regularExpressionValidator.ValidationExpression = getRegExp();
			}
		}
		/// <summary>
		/// 許したストリング
		/// </summary>
		[
		DefaultValue(""),
		Category("Behavior"),
		Description("許したストリング")
		]
        public string CharsetGroup
        {
            get
            {
                object obj = this.ViewState[CharsetGroup_NAME];
                if (obj != null)
                {
                    return (string)obj;
                }
                // With nothing stored the set is empty, and getRegExp inserts it as it stands.
                return "";
            }
            set
            {
                this.ViewState[CharsetGroup_NAME] = value;
                EnsureChildControls();
                // The pattern is rebuilt here as well, so the new set takes effect without setting
                // the length again.
                this._regularExpressionValidator.ValidationExpression = getRegExp();
            }
        }

		/// <summary>
		/// 最高長さ
		/// </summary>
		[
		DefaultValue(8),
		Category("Appearance"),
		Description("最高長さ")
		]
		public int maxLength {
			get {
				object value = this.ViewState[maxLength_NAME];
				if (value != null) {
					return ((int)value);
				}
				// The default of 8 matches the MaxLength that CreateChildControls gives the inner
				// box.
				return 8;
			}
            set{
				this.ViewState[maxLength_NAME] = value;
				EnsureChildControls();
				// The inner box's own limit is updated alongside the stored value, so the box and
				// the pattern use the same length.
				_limitTextBox.MaxLength = value;
				// Without a character set the pattern stays the default one, which takes any text.
				if (CharsetGroup.Length > 0)
					this._regularExpressionValidator.ValidationExpression = getRegExp();
			}
		}
		/// <summary>
		/// テキスト配列
		/// </summary>
		[
		Bindable(true),
		DefaultValue(AlignmentEnum.Left),
		Category("Appearance"),
		Description("テキスト配列")
		]
		public AlignmentEnum Alignment
		{
			get 
			{
				EnsureChildControls();
				return _limitTextBox.Alignment;
			}
			set 
			{
				EnsureChildControls();
				_limitTextBox.Alignment = value;
			}			 
		}

		/// <summary>
		/// クライアントスクリプト(JS)
		/// </summary>
		[
		Bindable(true),
		DefaultValue(true),
		Category("Behavior"),
		Description("クライアントスクリプト(JS)")
		]		
        public bool EnableClientScript
        {
            get
            {
                EnsureChildControls();
                return _regularExpressionValidator.EnableClientScript;
            }
            set
            {
                EnsureChildControls();
                _regularExpressionValidator.EnableClientScript = value;
            }
        }


		/// <summary>
		/// OnFocusの背景色
		/// </summary>
		[
		Bindable(true),
		DefaultValue(typeof(Color), "LemonChiffon"),
		Category("Appearance"),
		Description("OnFocusの背景色"),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color BackColorOnFocus
		{
			get 
			{
				EnsureChildControls();
				return _limitTextBox.BackColorOnFocus;
			}
			set 
			{
				EnsureChildControls();
				_limitTextBox.BackColorOnFocus = value;
			}			 
		}
		/// <summary>
		/// コントロール値
		/// </summary>
		[
		Bindable(true),
		DefaultValue(""),
		Category("Default"),
        Description("コントロール値")
        ]
		public string Text
		{
			get 
			{							
				object value = this.ViewState[Text_NAME];					
				return (value == null) ? String.Empty : (string)value;
			}
			set 
			{
                string _value = value.Trim();
                // The value is trimmed, then cut to maxLength: "  abcdefghij " with maxLength 8 is
                // stored as "abcdefgh".
                _value = (_value.Length > maxLength) ? _value.Substring(0,maxLength) : _value;
                this.ViewState[Text_NAME] = _value;
				EnsureChildControls();						
				// The inner box receives the same trimmed and cut value, so the two copies stay
				// equal.
				_limitTextBox.Text = _value;
			}			
		}
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		[
		Bindable(true),
		DefaultValue(""),
		Category("Appearance"),
		Description("エラーメッセージ")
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
                // A blank message leaves the validator's inline text at the "*" set in
                // CreateChildControls, while the tool tip is overwritten either way.
                if(value != null && value.Trim().Length > 0){
                    _regularExpressionValidator.Text = value;
                }
                _regularExpressionValidator.ToolTip = value;
            }
        }

		/// <summary>
		/// 入力した内容は変更された時、イベントが起こる。
		/// </summary> 
		[
		Category("Change"),
		Description("入力した内容は変更された時、イベントが起こる。")
		]
		public event EventHandler TextChanged {
			add{
				Events.AddHandler(EventTextChanged, value);
			}
			remove{
				Events.RemoveHandler(EventTextChanged, value);
			}
		}		 
		/// <summary>
		/// Fires OnChangeEvent
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnTextChanged(EventArgs e) {                       

			// Handlers are kept in the control's Events list under the static EventTextChanged
			// key, so each instance needs no delegate field of its own.
			EventHandler changeHandler = (EventHandler)Events[EventTextChanged];
			if (changeHandler != null) changeHandler(this, e);
		}
        private void limitTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string _text = this._limitTextBox.Text.Trim();
                // The comparison uses trimmed text, so a change made only in leading or trailing
                // spaces raises no event.
                if (!_text.Equals(this.Text))
                {
                    // Assigning through the Text setter also cuts the value to maxLength and
                    // writes the result back into the inner box.
                    this.Text = _text;
                    this.OnTextChanged(EventArgs.Empty);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
		/// コントロールを作成。
		/// </summary>
        protected override void CreateChildControls() 
        {
            // The starting pattern accepts any text until a character-set or flag setter replaces
            // it.
            string _regExp = ".*";
            Controls.Clear();
            _limitTextBox = new com.drarono.web.controls.textbox.LZTextBox();
            _limitTextBox.ID = "lzLimitTextBox";
            _limitTextBox.BackColor = this.BackColor;
            _limitTextBox.MaxLength = 8;
            _limitTextBox.TextChanged += new EventHandler(limitTextBox_TextChanged);
            Controls.Add(_limitTextBox);

            _regularExpressionValidator = new RegularExpressionValidator();
            _regularExpressionValidator.ID = "regularExpressionValidator1"; // composite validator
            // The validator finds its target by this ID inside the naming container, so the two
            // IDs must stay in step.
            _regularExpressionValidator.ControlToValidate = _limitTextBox.ID;
            _regularExpressionValidator.Text = "*";
            _regularExpressionValidator.Display = ValidatorDisplay.Static;
            _regularExpressionValidator.ValidationExpression = _regExp;
            _regularExpressionValidator.Enabled = true;
            Controls.Add(_regularExpressionValidator);  
        }
								 
		protected override void Render(HtmlTextWriter writer)
		{
            if (Page != null)
            {                
                // VerifyRenderingInServerForm throws when the control is not inside a server-side
                // form, which postback and validation need.
                Page.VerifyRenderingInServerForm(this);
            }
			base.Render(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer) {
            // The outer control's style and attributes are copied onto the inner box at render
            // time, so they show on the box itself.
            _limitTextBox.ApplyStyle(ControlStyle);
            _limitTextBox.CopyBaseAttributes(this);            
			_limitTextBox.Text = _limitTextBox.Text;			

            _limitTextBox.RenderControl(writer);            
            // The attribute is applied to the next tag written, which is the validator's own
            // element.
            writer.AddAttribute(HtmlTextWriterAttribute.Align, "AbsMiddle");
            _regularExpressionValidator.RenderControl(writer);
		  
		}
        private string getRegExp(){
            if (isCharsetNative) {
                // With the flag set, the group is negated: CharsetGroup "a-z" and maxLength 5 give
                // "[^a-z]{0,5}", which allows up to five characters, none of them in a-z.
                return new StringBuilder().Append("[^").Append(CharsetGroup).Append("]{0,").Append(maxLength).Append("}").ToString();				
            }			
            // Without the flag, "a-z" and 5 give "[a-z]{0,5}". The ASP.NET validator requires the
            // whole input to match and lets empty input pass.
            return new StringBuilder().Append("[").Append(CharsetGroup).Append("]{0,").Append(maxLength).Append("}").ToString();
            
        }
	}
}

// テスト共通（画面）：主画面を GMain と同じ手順で一つ作り、モーダル画面（メッセージボックス・ダイアログ）に
// テストが指定した応答をする。
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DraroNo.Tests
{
	public static class Ui
	{
		private static frmMain3 main;
		private static Timer timer;
		private static readonly List<Func<Form, bool>> handlers = new List<Func<Form, bool>>();
		private static readonly List<Form> seen = new List<Form>();
		private static readonly List<DateTime> shown = new List<DateTime>();
		private static readonly List<Form> answered = new List<Form>();

		/// <summary>表示されたメッセージボックスの「タイトル：本文」</summary>
		public static readonly List<string> Messages = new List<string>();

		/// <summary>GMain と同じく setup を読み込んだ後の主画面（Load で Action0 が実行済み）</summary>
		public static frmMain3 Main
		{
			get
			{
				if (main == null || main.IsDisposed)
				{
					TestEnv.Init();
					DraroNo.common.frmBaseForm.InitForms();
					// GMain が起動時に読む値
					GVals.Custom_PreString = com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom", "Pre");
					GVals.Custom_BackString = com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom", "Back");
					GVals.Custom_SpaceCountString = com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom", "SpaceCount");
					main = new frmMain3();
					main.Show();
					Application.DoEvents();
					timer = new Timer();
					timer.Interval = 50;
					timer.Tick += delegate { Answer(); };
					timer.Start();
				}
				return main;
			}
		}

		/// <summary>主画面の現在のシート（無ければ作る）</summary>
		public static frmDraroNoDataSheet2 Sheet { get { return Main.GetfrmDraroNoDataSheet2Obj(); } }

		/// <summary>シートに文字列を設定してコマンドを実行し、シートの文字列を返す。</summary>
		public static string Run(int cmd, string text)
		{
			Sheet.Ctrl_txtSqlContent.Text = text;
			Main.Gen_Act_Cmd(cmd);
			Application.DoEvents();
			return Sheet.Ctrl_txtSqlContent.Text;
		}

		/// <summary>
		/// 次に出るモーダル画面への応答を登録する（handler が true を返すと処理済み）。
		/// メッセージボックスは応答が無ければ既定（OK / はい）で閉じる。
		/// </summary>
		public static void OnModal(Func<Form, bool> handler)
		{
			handlers.Add(handler);
		}

		/// <summary>型 T の画面が出たら action を行う（閉じるのは action の役目。画面は DisposeAnswered で捨てる）。</summary>
		public static void OnModal<T>(Action<T> action) where T : Form
		{
			OnModal(f => { T t = f as T; if (t == null) return false; answered.Add(t); action(t); return true; });
		}

		/// <summary>
		/// OnModal&lt;T&gt; で答えた画面を捨てる（テストクラスの Dispose で呼ぶ）。プログラムは ShowDialog した画面を
		/// Dispose しないので、残すとテストの終わり（GDI+ の終了後）にファイナライザーが落ちる。
		/// </summary>
		public static void DisposeAnswered()
		{
			foreach (Form f in answered) f.Dispose();
			answered.Clear();
		}

		/// <summary>次に出るファイル／フォルダ選択ダイアログ（Mono の FileDialog / FolderBrowserDialog）で path を選んで確定する。</summary>
		public static void Pick(string path)
		{
			OnModal(f =>
			{
				FieldInfo fi = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fi == null) return false;
				object dlg = fi.GetValue(f);
				FolderBrowserDialog fb = dlg as FolderBrowserDialog;
				if (fb != null)
				{
					fb.SelectedPath = path;
					Field<Button>(fb, "okButton").PerformClick();
				}
				else
				{
					Field<ComboBox>(dlg, "fileNameComboBox").Text = path;
					Field<Button>(dlg, "openSaveButton").PerformClick();
				}
				return true;
			});
		}

		/// <summary>応答の登録とメッセージの記録を消す。</summary>
		public static void Reset()
		{
			handlers.Clear();
			Messages.Clear();
		}

		private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		/// <summary>画面などの private フィールド（基底クラスのものも）</summary>
		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, Members);
				if (fi != null) return (T)fi.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		/// <summary>画面などの private メソッドを呼ぶ（基底クラスのものも）</summary>
		public static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Members))
					if (m.Name == name && m.GetParameters().Length == args.Length) return m.Invoke(o, args);
			throw new MissingMethodException(name);
		}

		/// <summary>メッセージボックスの本文</summary>
		public static string MessageText(Form f)
		{
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return fi == null ? "" : (string)fi.GetValue(f);
		}

		/// <summary>メッセージボックスを指定の結果で閉じる。</summary>
		public static void Close(Form f, DialogResult result)
		{
			foreach (Control c in f.Controls)
			{
				Button b = c as Button;
				if (b != null && b.DialogResult == result) { b.PerformClick(); return; }
			}
			f.DialogResult = result;
		}

		private static void Answer()
		{
			// A closed form is forgotten, so that it can be collected and, shown again, is answered again.
			for (int i = seen.Count - 1; i >= 0; i--) if (!seen[i].Visible) { seen.RemoveAt(i); shown.RemoveAt(i); }
			foreach (Form f in new List<Form>(FormsOpen()))
			{
				if (!f.Visible || !f.Modal) continue;
				bool isMessage = f.GetType().Name == "MessageBoxForm";
				if (seen.Contains(f))
				{
					// A modal form no handler answered is cancelled after 20 s, so a run never hangs.
					if (DateTime.Now - shown[seen.IndexOf(f)] > TimeSpan.FromSeconds(20))
					{
						Messages.Add("unanswered：" + f.GetType().Name + " " + f.Text);
						f.DialogResult = DialogResult.Cancel;
					}
					continue;
				}
				seen.Add(f);
				shown.Add(DateTime.Now);
				if (isMessage)
				{
					Messages.Add(f.Text + "：" + MessageText(f));
				}
				// Answered from the form's own message loop, not inside this Tick: Mono does not tick
				// a timer again during its Tick, so a dialog that the answer opens is answered too.
				Form form = f;
				f.BeginInvoke((MethodInvoker)delegate { Handle(form, isMessage); });
			}
		}

		private static void Handle(Form f, bool isMessage)
		{
			Func<Form, bool> h = handlers.Find(x => x(f));
			if (h != null) { handlers.Remove(h); return; }
			if (isMessage)
			{
				// Mono's MessageBoxForm keeps its buttons kind in a private field.
				FieldInfo fb = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
				MessageBoxButtons kind = fb == null ? MessageBoxButtons.OK : (MessageBoxButtons)fb.GetValue(f);
				// Yes/No/Cancel is the save prompt of a changed sheet (or the sync overwrite): No.
				Close(f, kind == MessageBoxButtons.YesNo ? DialogResult.Yes : kind == MessageBoxButtons.YesNoCancel ? DialogResult.No : DialogResult.OK);
			}
		}

		private static IEnumerable<Form> FormsOpen()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}
	}
}

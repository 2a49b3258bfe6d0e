/*
 * Shows a modal ProgressForm that runs the given IProgress job, first copying in the title and
 * message set through the write-only properties below.
 */
using System.Windows.Forms;

namespace DraroNo.common
{
	internal class Progress
	{
		private IProgress execClass;

		public Progress(IProgress execClassParam)
		{
			this.execClass = execClassParam;
		}

		private string formTitle; //フォームのタイトル
		private string formMessage; //フォーム本体の文字列
		public void Execute()
		{
			ProgressForm progressForm = new ProgressForm(execClass);
			progressForm.FormTitle = formTitle;
			progressForm.FormMessage = formMessage;
			// ShowDialog blocks until the form closes itself, which happens after the job returns,
			// throws or is cancelled.
			progressForm.ShowDialog();
			progressForm.Close();
			progressForm.Dispose();
		}

		public string FormTitle
		{
			set
			{
				formTitle = value;
			}
		}

		public string FormMessage
		{
			set
			{
				formMessage = value;
			}
		}
	}
}

/*
 * Maps a numeric form id to one of six tool windows and shows it. RunForm is static and keeps no
 * state, so callers need no GRun instance.
 */
using DraroNo.form.ifunc;
namespace DraroNo.common
{
	public class GRun
	{
		public GRun()
		{
		}

		/// <summary>
		/// Each call builds a new form object, so calling twice with the same id opens two separate
		/// windows rather than reusing one.
		/// </summary>
		public static void RunForm(int formid)
		{
			switch(formid)
			{
				// Each id opens one modeless tool form; an unknown id does nothing.
				case 1:
					frmFolderSouji frmsouji= new frmFolderSouji();
					frmsouji.Show();
					break;
				case 2:
					frmFolderList frmlist= new frmFolderList();
					frmlist.Show();
					break;
				case 3:
					frmFolderSubFilesContentReplace frmreplace= new frmFolderSubFilesContentReplace();
					frmreplace.Show();
					break;
				case 4:			
					frmFolderRealSync frmfs= new frmFolderRealSync();
					frmfs.Show();
					break;
				case 5:			
					frmFFDateTimeKaizan frmffkaizan= new frmFFDateTimeKaizan();
					frmffkaizan.Show();
					break;
				case 6:			
					frmFileRename frmfileRename= new frmFileRename();
					frmfileRename.Show();
					break;
				
			}
		}
	}
}

/*
 * Handles several main-window menu, link and control events in the same way: each event handler
 * passes a numeric command to Gen_Act_Cmd, and the matching ActionNN method does the work.
 * Action90 shows the file-list dialog and loads each chosen path into a data sheet window, unless
 * IsOpenedFile finds the path already shown in an MDI child. IsOpenedFile can also offer to reload
 * a changed window. Other actions set tab-to-space conversion on the active sheet, open web pages,
 * or show a message.
 */
using System;
using System.Diagnostics;
using System.Drawing
    ;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.drarono.io;
using com.drarono.util;
using MRU;
using DraroNo.common;
using System.Windows.Forms.Design;

namespace DraroNo
{
    /// <summary>
    /// frmMain3 の概要の説明です。
    /// </summary>
    public partial class frmMain3 : Form, IMRUClient
    {
        /// <summary>
        /// 보여주고 있는 파일인지 감지
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        protected bool IsOpenedFile(string filepath)
        {
            for (int i = 0; i < MdiChildren.Length; i++)
            {
                // The cast assumes every MDI child is a frmDraroNoDataSheet2; another child type
                // would throw InvalidCastException here.
                frmDraroNoDataSheet2 frm = (frmDraroNoDataSheet2)this.MdiChildren[i];
                // Children with no save name are skipped, and both paths are trimmed, made
                // absolute and upper-cased, so "C:\a.sql " and "c:\A.SQL" count as the same file.
                if (frm != null
                    && (!StringUtil.IsNullOrZeroLengthString(frm.SaveFileNM))
                     && (Path.GetFullPath(frm.SaveFileNM.Trim()).ToUpper()) == (Path.GetFullPath(filepath.Trim()).ToUpper()))
                {
                    // Only a window with unsaved changes asks about reloading; an unchanged window
                    // is left as it is.
                    if (frm.ChangeFlg)
                    {
                        if (MessageBox.Show("ファイルを保存せずに再ロードしてよろしいでしょうか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Reloading always uses Encoding.Default, whatever encoding the file
                            // was first opened with. The file's own window is made active first,
                            // because the text is loaded into the active window.
                            frm.Activate();
                            LoadFileContent(filepath.Trim(), Encoding.Default);
                        }
                    }

                    // Returns true whether or not the reload happened, so the caller does not open
                    // a second window for the file.
                    return true;
                }
            }

            return false;
        }
        #region 메뉴파일 리스트
        private void Action90()
        {
            frmFileList frmFileList = new frmFileList();
            frmFileList.FrmMain3 = this;


            frmFileList.ShowDialog();

            if (frmFileList.OKFlg)
            {
                // An empty ReturnString means several files were chosen; the loop then reads
                // WindowShowNameArrayList and FileListArrayList by the same index, so both lists
                // must line up.
                if (StringUtil.IsNullOrZeroLengthString(frmFileList.ReturnString))
                {
                    for (int i = 0; i < frmFileList.WindowShowNameArrayList.Count; i++)
                    {
                        if (!IsOpenedFile(frmFileList.FileListArrayList[i].ToString()))
                        {
                            frmDraroNoDataSheet2 frm = GetfrmDraroNoDataSheet2Obj();
                            // If the current sheet already holds text, Action1 runs first, and
                            // ActiveMdiChild is read again afterwards, so the title and content go
                            // to whichever sheet is active then.
                            if (!StringUtil.IsNullOrZeroLengthString(frm.Ctrl_txtSqlContent.Text))
                            {
                                Action1();
                            }

                            frm = (frmDraroNoDataSheet2)this.ActiveMdiChild;
                            frm.Title = frmFileList.WindowShowNameArrayList[i].ToString();

                            // The highlighting is set from the file path before the file is
                            // opened.
                            SetIHighlightingStrategy(frmFileList.FileListArrayList[i].ToString());

                            this.OpenMRUFile(frmFileList.FileListArrayList[i].ToString());
                        }
                    }
                }
                else // 선택한 파일이 한개일때...
                {
                    if (!IsOpenedFile(frmFileList.ReturnString))
                    {
                        frmDraroNoDataSheet2 frm = GetfrmDraroNoDataSheet2Obj();
                        if(!StringUtil.IsNullOrZeroLengthString(frm.Ctrl_txtSqlContent.Text))
                        {
                            Action1();
                        }

                        frm = (frmDraroNoDataSheet2)this.ActiveMdiChild;
                        frm.Title = (frmFileList.ReturnString01);

                        SetIHighlightingStrategy(frmFileList.ReturnString);

                        this.OpenMRUFile(frmFileList.ReturnString);
                    }
                }
            }
        }

        private void mnuFileList_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(90);
        }
        #endregion
        #region 기부페계지를 연결한다
        private void Action91()
        {
            // An empty GXML.vipname minimizes the main window and opens the web page; otherwise
            // only an information message is shown.
            if (StringUtil.IsNullOrZeroLengthString(GXML.vipname))
            {
                this.WindowState = FormWindowState.Minimized;
                System.Diagnostics.Process.Start("http://www.vendor.example/kifu.htm");
            }
            else
            {
                GCom.ShowInfoMessageBox("ご寄付ありがとうございました。");
            }
        }

        private void lblKifu_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Gen_Act_Cmd(91);
        }
        #endregion

        #region Tab 를 Space 로 변환하는 옵션
        private void Action92()
        {
            // ActiveMdiChild is null when no sheet is open, and then nothing changes.
            frmDraroNoDataSheet2 DataSheet = (frmDraroNoDataSheet2)(this.ActiveMdiChild);
            if (DataSheet != null)
            {

                // The checkbox value applies only to the active sheet, and focus goes back to its
                // editor.
                DataSheet.Ctrl_txtSqlContent.ConvertTabsToSpaces = (ChkTabToSpace);
                DataSheet.Ctrl_txtSqlContent.Focus();
            }
        }

        private void chkTabToSpace_CheckedChanged(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(92);
        }
        #endregion

        #region 당고폼의 Resize 가 발생했을때
        private void frmMain3_Resize(object sender, System.EventArgs e)
        {
            // Invalidate followed by Update repaints pnlADV at once instead of waiting for the
            // next paint cycle.
            pnlADV.Invalidate();
            pnlADV.Update();
        }
        #endregion

        #region AMAZON 버튼을 클릭
        private void Action93()
        {
            Process.Start("http://www.vendor.example/dispatch.php?pageid=vendoramazon");
        }
        #endregion
    }
}

using System.Windows.Forms;

namespace component.dbmeta
{
	/// <summary>
	/// DB別情報のツリーに出すオブジェクト種類（テーブル／ビュー…）のノードです。
	/// 表示名は Name にも入れます（frmDBInfo は Name からノードを作り直します）。
	/// </summary>
	internal class CTreeNode:TreeNode
	{
		/// <summary>
		/// CTreeNode の インスタンスを初期化します。
		/// </summary>
		/// <param name="text">表示名</param>
		/// <param name="imageIndex">イメージ番号</param>
		/// <param name="selectedImageIndex">選択時のイメージ番号</param>
		public CTreeNode(string text,int imageIndex,int selectedImageIndex):base(text,imageIndex,selectedImageIndex)
		{
			this.Name = text;
		}
	}
}

using System;
using System.Collections;

namespace com.drarono.server.xml
{
	/// <summary>
	/// XML解析クラスの基底クラスである。
	/// 開いている要素名をスタックに持ち、"."で連結したパス（例：LOG-CONFIG.LOG）を返す。
	/// スタックはインスタンス毎に持つ（CustomXMLParser は Link 毎に別のインスタンスを入れ子で使う）。
	/// </summary>
	public abstract class XMLParser
	{
		/// <summary>
		/// 開いている要素名のスタック
		/// </summary>
		private ArrayList moNodes = new ArrayList();

		/// <summary>
		/// 生成インスタンスを初期化する。
		/// </summary>
		protected XMLParser()
		{
		}

		/// <summary>
		/// XMLファイルを解析する。
		/// </summary>
		/// <param name="fileXML">XMLファイルパス</param>
		public abstract void parseXML(string fileXML);

		/// <summary>
		/// 要素の開始で要素名を積む。
		/// </summary>
		/// <param name="nodeName">要素名</param>
		protected void addNode(string nodeName)
		{
			moNodes.Add(nodeName);
		}

		/// <summary>
		/// 要素の終了で最後の要素名を降ろす。
		/// </summary>
		protected void removeNode()
		{
			if (moNodes.Count > 0)
			{
				moNodes.RemoveAt(moNodes.Count - 1);
			}
		}

		/// <summary>
		/// 現在のパス（要素名を"."で連結したもの）を取得する。
		/// </summary>
		/// <returns>現在のパス</returns>
		protected string getCurPath()
		{
			return String.Join(".", (string[])moNodes.ToArray(typeof(string)));
		}
	}
}

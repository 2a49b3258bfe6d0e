using System;
using System.Collections;

namespace com.drarono.framework.app
{
	/// <summary>
	/// アプリケーションブロックの環境である。
	/// </summary>
	public class AppEnv
	{
		/// <summary>
		/// アプリケーションブロック 応用名称集合（Application.destroy で空になる）
		/// </summary>
		public static ArrayList Names = new ArrayList();
	}
}

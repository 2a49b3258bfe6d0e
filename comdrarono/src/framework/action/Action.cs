using System;
using com.drarono.util;
using com.drarono.exception;

namespace com.drarono.framework.action
{
	/// <summary>
	/// Actionクラスが全てのクラスを実装するメソッドを規定する
	/// </summary>
	public abstract class Action:BaseObject {   }

}

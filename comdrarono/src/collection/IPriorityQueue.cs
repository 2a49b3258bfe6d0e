/*
 * Declares a cloneable, list-backed priority queue contract: push, pop, peek and update by index.
 */
using System;

namespace com.drarono.collection {
	/// <summary>
	/// 優先度付きキュー
	/// </summary>
    public interface IPriorityQueue : ICloneable, System.Collections.IList {
		int Push(Object O);
		Object Pop();
		Object Peek();

		void Update(int i);
	}
}

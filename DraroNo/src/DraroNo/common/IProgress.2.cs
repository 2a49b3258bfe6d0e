/*
 * Contract for a cancellable long-running task that reports progress, its maximum value and status
 * messages through events.
 */
using System;

using DraroNo.progress;

namespace DraroNo.common
{
	/// <summary>
	/// IProgress
	/// </summary>
	internal interface IProgress
	{
		void ProgressExecute();

		void ProgressCancel();
		event ProgressEventHandler ProgressEvent;
		event MaxValueEventHandler MaxValueEvent;
        event FormMessageEventHandler FormMessageEvent;
	}
}

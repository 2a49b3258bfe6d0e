/*
 * A named group of page forwards, held in a Hashtable from forward name to PageForward. Unlike in
 * CustomSection, this table is not a synchronized wrapper.
 */
using System;
using System.Collections;

using com.drarono.util;

namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for PageForwards.
	/// </summary>
	public class PageForwards {
		private string stName;

		private Hashtable soForwards;

		public PageForwards() {
			this.soForwards = new Hashtable();
		}

		~PageForwards() {
			this.soForwards = null;
		}

		public string Name {
			get {
				return stName;
			}
			set {
				this.stName = value;
			}
		}

		public Hashtable Forwards {
			get {
				return soForwards;
			}
			set {
				this.soForwards = value;
			}
		}

		public void addForward(string key,PageForward poPageForward) {
			try {
				// A null key or null forward is skipped silently. A repeated key throws, and the
				// message names it as group.key, for example Main.Top, when the group has a name.
				if (key != null && poPageForward != null) {
					if (!soForwards.ContainsKey(key)) {
						soForwards.Add(key,poPageForward);
					} else {
						string error = "";
						if (StringUtil.IsNullOrZeroLengthString(stName)) {
							error = "ページ遷移「" + key + "」もう存在しています。";
						} else {
							error = "ページ遷移「" + this.stName + "." + key + "」もう存在しています。";
						}
						throw new Exception(error);
					}
				}
			}catch (Exception e) {
				throw e;
			}
		}
	}
}

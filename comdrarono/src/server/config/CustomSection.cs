/*
 * Stores the properties of one custom XML section. A Hashtable maps each key to its
 * CustomProperty, and a parallel ArrayList keeps the keys in the order they were added.
 * addProperty, RenameKey and DelProperty update both collections together, so PropertyNames stays
 * in step with Section. The constructor creates both as synchronized wrappers; a collection
 * assigned through the Section or PropertyNames setter is used as given and replaces only one of
 * the pair.
 */
using System;
using System.Collections;

using com.drarono.util;

namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for CustomSection.
	/// </summary>
	public class CustomSection {
		private string stName;
        private string mstrPath = "";
        public string Path {
            get {
                return mstrPath;
            }
            set {
                this.mstrPath = value;
            }
        }
		//key ---> CustomProperty
		private Hashtable soSection;
        //keys ---> key
        private ArrayList mobjArrayList;

		public CustomSection() {
			this.soSection = Hashtable.Synchronized(new Hashtable());
            this.mobjArrayList = ArrayList.Synchronized(new ArrayList());
		}

		~CustomSection() {
			this.soSection = null;
		}

		public string Name {
			get {
				return stName;
			}
			set {
				this.stName = value;
			}
		}

		public Hashtable Section {
			get {
				return soSection;
			}
			set {
				this.soSection = value;
			}
		}

        public ArrayList PropertyNames {
            get {
                return mobjArrayList;
            }
            set {
                mobjArrayList = value;
            }
        }

        /// <summary>
        /// 該当なキーのリネーム。
        /// </summary>
        /// <param name="oldname">古いキー</param>
        /// <param name="newname">新しいキー</param>
		public void RenameKey(string oldname, string newname) {
			// Renaming a key to its own name also throws, because newname is then already present.
			// If oldname is missing, the lookup yields null and setting Key throws
			// NullReferenceException.
			if (soSection.ContainsKey(newname)) {
                throw new System.Exception("「" +  newname + "」キーが存在してます。");
            } else {
			    CustomProperty percp = (CustomProperty)soSection[oldname];
                // The property's own Key is changed so that it matches its new key in the map.
                percp.Key = newname;
                soSection.Remove(oldname);
                soSection.Add(newname, percp);

                // Rewrites the key in place, so the renamed property keeps its position in
                // PropertyNames.
                for (int i = 0;i < mobjArrayList.Count;i++) {
                    if (mobjArrayList[i].ToString() == oldname) {
                        mobjArrayList[i] = newname;
                        break;
                    }
                }
			}
        }

        /// <summary>
        /// 該当なキーを削除。
        /// </summary>
        /// <param name="key"></param>
        public void DelProperty(string key)
        {
            // A key that is not present is ignored without error.
            if (soSection.ContainsKey(key))
            {
                soSection.Remove(key);
                mobjArrayList.Remove(key);
            }
        }

		/// <summary>
		/// XMLの単体設定を追加。
		/// </summary>
		/// <param name="key">単体設定のキー項目</param>
		/// <param name="poCustomProperty">単体設定</param>
		public void addProperty(string key,CustomProperty poCustomProperty) {
            try {
                // A null key or a null property is skipped silently; an empty-string key is stored
                // like any other.
                if (key != null && poCustomProperty != null) {
                    if (!soSection.ContainsKey(key)) {
                        soSection.Add(key, poCustomProperty);
                        this.mobjArrayList.Add(key);
                    } else {
                        string error = "";
                        // The message names the duplicate as section.key when the section has a
                        // name, for example Db.Host, and otherwise gives just the key.
                        if (StringUtil.IsNullOrZeroLengthString(stName)) {
                            error = "XML配置「" + key + "」もう存在しています。";
                        } else {
                            error = "XML配置「" + this.stName + "." + key + "」もう存在しています。";
                        }
                        throw new Exception(error);
                    }
                }
            } catch (Exception e) {
                throw e;
            }
		}
    }
}

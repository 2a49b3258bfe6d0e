/*
 * Keeps configuration properties in memory as one default section plus named sections, and writes
 * each add, delete, change and rename into the XML file that the affected section names in its
 * Path. Public methods check the section and key, update the in-memory CustomSection first, then
 * call a private writer. The writer loads that file, finds the matching section element, edits it
 * and saves it back to the same path. In those files the default section is the first section
 * element without a Name attribute, and named sections match on that attribute. All state is
 * static and shared by every caller; a separate table records link paths.
 */
using System;
using System.Xml;
using System.Collections;
using com.drarono.server.config;
using com.drarono.util;

namespace com.drarono.server
{
    internal class CustomXMLConfig
	{
        /// <summary>
        /// Default section, used by the one-argument overloads and by the empty-section branch of
        /// each file writer; its Path names the file those writers load and save.
        /// </summary>
        private static com.drarono.server.config.CustomSection soCustomSection = new com.drarono.server.config.CustomSection();
        /// <summary>
        /// Named sections keyed by section name, each a CustomSection whose Path says which file
        /// holds it.
        /// </summary>
        private static System.Collections.Hashtable soCustomSectiones = Hashtable.Synchronized(new System.Collections.Hashtable());

        /// <summary>
        /// Recorded paths, each stored with the path as both key and value.
        /// </summary>
        private static System.Collections.Hashtable mobjLinks = Hashtable.Synchronized(new System.Collections.Hashtable());

        /// <summary>
        /// The setter stores the given table as is, so the Synchronized wrapper applies only to the
        /// initial table unless the caller supplies a wrapped one.
        /// </summary>
        public static System.Collections.Hashtable Links
        {
            set
            {
                mobjLinks = value;
            }

            get
            {
                return mobjLinks;
            }
        }

        /// <summary>
        /// Paths rejected by StringUtil.IsNullOrZeroLengthString and paths already present are
        /// ignored, so adding the same path twice leaves one entry and raises nothing.
        /// </summary>
        public static void addLink(System.String path)
        {
            if (!com.drarono.util.StringUtil.IsNullOrZeroLengthString(path) && !mobjLinks.ContainsKey(path))
            {
                mobjLinks.Add(path, path);
            }
        }

        public static bool isLinkExist(System.String path)
        {
            // Searches values rather than keys; for entries added by addLink both are the same
            // path, so the answer equals a key lookup, but the search scans every entry.
            return mobjLinks.ContainsValue(path);
        }

        public static CustomSection CustomXMLSection
        {
            set
            {
                soCustomSection = value;
            }

            get
            {
                return soCustomSection;
            }

        }
        /// <summary>
        /// Replacing this table swaps every registered section at once; the file writers look
        /// sections up here and throw for a name the new table lacks.
        /// </summary>
        public static System.Collections.Hashtable CustomXMLSectiones
        {
            set
            {
                soCustomSectiones = value;
            }

            get
            {
                return soCustomSectiones;
            }

        }

        /// <summary>
        /// A null key, a null section or a key already registered is ignored without error, so the
        /// first section registered under a name stays until removed.
        /// </summary>
        public static void addCustomXMLSection(System.String key, CustomSection poCustomSection)
        {
            if ((key != null) && (poCustomSection != null) && (!soCustomSectiones.ContainsKey(key)))
            {
                soCustomSectiones.Add(key, poCustomSection);
            }
        }

        /// <summary>
        /// Returns "" instead of throwing for a null, empty or whitespace-only key and for a key
        /// absent from the default section. Trim is used only for the check; the lookup uses the
        /// key unchanged, so " port" does not find "port".
        /// </summary>
        public static System.String getKeyValueCutNull(System.String key)
        {
            if (key != null && key.Trim().Length != 0)
            {
                if (soCustomSection.Section.ContainsKey(key))
                {
                    return ((CustomProperty)soCustomSection.Section[key]).Value;
                }
                return "";
            }
            return "";
        }

        /// <summary>
        /// Same rules as the default overload, plus "" when no section is registered under the
        /// given name.
        /// </summary>
        public static System.String getKeyValueCutNull(System.String section, System.String key)
        {
            if (section != null && section.Trim().Length != 0 && key != null && key.Trim().Length != 0)
            {
                CustomSection section_Renamed = (CustomSection)soCustomSectiones[section];
                if (section_Renamed != null)
                {
                    if (section_Renamed.Section.ContainsKey(key))
                    {
                        return ((CustomProperty)section_Renamed.Section[key]).Value;
                    }
                    return "";
                }
                return "";
            }
            return "";
        }

        /// <summary>
        /// Removes the key from memory, then from the default section's file; passing an empty
        /// section name is what routes DelKeyValueFromFile to that file.
        /// </summary>
        public static void DelKeyValue(System.String key)
        {
            CustomXMLSection.DelProperty(key);
            DelKeyValueFromFile("", key);
        }

        /// <summary>
        /// A blank section or key, or an unregistered section, throws before anything is removed.
        /// </summary>
        public static void DelKeyValue(System.String section, System.String key)
        {
            if (section != null && section.Trim().Length != 0 && key != null && key.Trim().Length != 0)
            {
                CustomSection section_Renamed = (CustomSection)soCustomSectiones[section];
                if (section_Renamed != null)
                {
                    section_Renamed.DelProperty(key);
                    DelKeyValueFromFile(section, key);
                }
                else
                    throw new System.Exception("「" + section + "」値は空値です。");
            }
            else
                throw new System.Exception("「" + section + " or " + key + "」値は空値です。");
        }

        /// <summary>
        /// Builds the property, adds it to the default section in memory, then appends a matching
        /// property element to the default file.
        /// </summary>
        public static void AddKeyValue(System.String key, System.String keyvalue)
        {
            CustomProperty property = new CustomProperty();
            property.Key = key;
            property.Value = keyvalue;
            CustomXMLSection.addProperty(key, property);
            AddKeyValueToFile("", key, keyvalue);
        }

        public static void AddKeyValue(System.String section, System.String key, System.String keyvalue)
        {
            if (section != null && section.Trim().Length != 0 && key != null && key.Trim().Length != 0)
            {
                CustomSection section_Renamed = (CustomSection)soCustomSectiones[section];
                if (section_Renamed != null)
                {
                    CustomProperty property = new CustomProperty();
                    property.Key = key;
                    property.Value = keyvalue;
                    // Memory is updated before the file, so if loading or saving the XML throws,
                    // the in-memory section already holds the new key.
                    section_Renamed.addProperty(key, property);
                    AddKeyValueToFile(section, key, keyvalue);
                }
                else
                    throw new System.Exception("「" + section + "」値は空値です。");
            }
            else
                throw new System.Exception("「" + section + " or " + key + "」値は空値です。");
        }

        /// <summary>
        /// Unlike getKeyValueCutNull, an absent key is not turned into ""; only a blank key gets
        /// the explicit exception here.
        /// </summary>
        public static System.String getKeyValue(System.String key)
        {
            if (key != null && key.Trim().Length != 0)
            {
                return ((CustomProperty)soCustomSection.Section[key]).Value;
            }
            else
                throw new System.Exception("「" + key + "」値は空値です。");
        }

        /// <summary>
        /// Throws for a blank section or key and for an unregistered section.
        /// </summary>
        public static System.String getKeyValue(System.String section, System.String key)
        {
            if (section != null && section.Trim().Length != 0 && key != null && key.Trim().Length != 0)
            {
                CustomSection section_Renamed = (CustomSection)soCustomSectiones[section];
                if (section_Renamed != null)
                {
                    return ((CustomProperty)section_Renamed.Section[key]).Value;
                }
                else
                    throw new System.Exception("「" + section + "." + key + "」値は空値です。");
            }
            else
                throw new System.Exception("「" + section + "." + key + "」値は空値です。");
        }

        /// <summary>
        /// Only an existing key can be changed: a key whose lookup is null throws, so new keys must
        /// go through AddKeyValue. The value is set in memory before saveKeyValue rewrites the
        /// default file.
        /// </summary>
        public static void setKeyValue(System.String key, System.String keyvalue)
        {
            if (!StringUtil.IsNullOrZeroLengthString(key))
            {
                if (soCustomSection.Section[key] == null)
                    throw new System.Exception("「" + key + "」は存在していません。");
                else
                {
                    ((CustomProperty) soCustomSection.Section[key]).Value = keyvalue;
                    saveKeyValue("", key, keyvalue);
                }
            }
            else
                throw new System.Exception("「" + key + "」値は空値です。");
        }

        /// <summary>
        /// Checks the section name, key and registration, then sets the value in memory before
        /// saveKeyValue rewrites that section's file.
        /// </summary>
        public static void setKeyValue(System.String section, System.String key, System.String keyvalue)
        {
            if (section != null && section.Trim().Length != 0 && key != null && key.Trim().Length != 0)
            {
                CustomSection section_Renamed = (CustomSection)soCustomSectiones[section];
                if (section_Renamed != null)
                {
                    ((CustomProperty) section_Renamed.Section[key]).Value = keyvalue;
                    saveKeyValue(section, key, keyvalue);
                }
                else
                    throw new System.Exception("「" + section + "." + key + "」値は空値です。");
            }
            else
                throw new System.Exception("「" + section + "." + key + "」値は空値です。");
        }

        /// <summary>
        /// Loads the default section's file for an empty name, else the named section's file,
        /// throwing when the name is not registered.
        /// </summary>
        private static void  saveKeyValue(System.String section, System.String key, System.String keyvalue)
        {
            XmlDocument doc = new XmlDocument();
            if (StringUtil.IsNullOrZeroLengthString(section))
            {
                doc.Load(soCustomSection.Path);
            }
            else
            {
                if (CustomXMLConfig.CustomXMLSectiones[section] == null)
                    throw new System.Exception("「" + section + "」は存在していません。");
                else
                {
                    doc.Load(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                }
            }

            // Only direct children of the root are scanned, and element names are compared trimmed
            // and upper-cased, so <Section> and <section> both match; attribute names such as
            // Name, Key and Value must match exactly.
            System.Xml.XmlNode rootNode = doc.DocumentElement;
            bool keepSearching = true;
            foreach (System.Xml.XmlNode childNode in rootNode.ChildNodes)
            {
                if (childNode.Name.Trim().ToUpper() == "SECTION")
                {
                    bool flag = false;
                    // A section element without a Name attribute is taken as the default one and
                    // matches only when the requested section is empty; a named element matches on
                    // an equal Name.
                    if (childNode.Attributes["Name"] == null)
                    {
                        if (StringUtil.IsNullOrZeroLengthString(section))
                        {
                            flag = true;
                        }
                    }
                    else if (childNode.Attributes["Name"].Value == section)
                        flag = true;
                    if (flag)
                    {
                        flag = false;
                        // Walks the properties of the matched section; at the first whose Key
                        // equals key it sets Value, saves to the path it loaded from and stops. If
                        // no property matches, nothing is saved.
                        foreach (System.Xml.XmlNode childNode1 in childNode.ChildNodes)
                        {
                            if (childNode1.Name.Trim().ToUpper() == "PROPERTY")
                            {
                                if (childNode1.Attributes["Key"].Value == key)
                                {
                                    childNode1.Attributes["Value"].Value = keyvalue;
                                    if (StringUtil.IsNullOrZeroLengthString(section)) {
                                        doc.Save(soCustomSection.Path);
                                        break;
                                    }
                                    else
                                    {
                                        if (soCustomSectiones[section] == null)
                                            throw new System.Exception("「" + section + "」は存在していません。");
                                        else
                                            doc.Save(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                                        break;
                                    }
                                }
                            }
                        }
                        // Set once the first matching section element has been handled, whether or
                        // not the key was found, so later section elements with the same name are
                        // never examined.
                        keepSearching = false;
                    }
                }
                if (!keepSearching)
                    break;
            }
        }

        /// <summary>
        /// Loads the file by the same rules as saveKeyValue.
        /// </summary>
        private static void  DelKeyValueFromFile(System.String section, System.String key)
        {
            XmlDocument doc = new XmlDocument();
            if (StringUtil.IsNullOrZeroLengthString(section))
            {
                doc.Load(soCustomSection.Path);
            }
            else
            {
                if (CustomXMLConfig.CustomXMLSectiones[section] == null)
                    throw new System.Exception("「" + section + "」は存在していません。");
                else
                {
                    doc.Load(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                }
            }

            System.Xml.XmlNode rootNode = doc.DocumentElement;
            bool keepSearching = true;
            foreach (System.Xml.XmlNode childNode in rootNode.ChildNodes)
            {
                if (childNode.Name.Trim().ToUpper() == "SECTION")
                {
                    bool flag = false;
                    if (childNode.Attributes["Name"] == null)
                    {
                        if (StringUtil.IsNullOrZeroLengthString(section))
                        {
                            flag = true;
                        }
                    }
                    else if (childNode.Attributes["Name"].Value == section)
                        flag = true;
                    if (flag)
                    {
                        flag = false;
                        foreach (System.Xml.XmlNode childNode1 in childNode.ChildNodes)
                        {
                            if (childNode1.Name.Trim().ToUpper() == "PROPERTY")
                            {
                                if (childNode1.Attributes["Key"].Value == key)
                                {
                                    // The break after the save leaves the loop straight after the
                                    // removal, so enumeration does not go on over the changed
                                    // ChildNodes.
                                    childNode.RemoveChild(childNode1);
                                    if (StringUtil.IsNullOrZeroLengthString(section))
                                    {
                                        doc.Save(soCustomSection.Path);
                                        break;
                                    }
                                    else
                                    {
                                        if (soCustomSectiones[section] == null)
                                            throw new System.Exception("「" + section + "」は存在していません。");
                                        else
                                            doc.Save(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                                        break;
                                    }
                                }
                            }
                        }
                        // Only the first matching section is searched; a key absent from it leaves
                        // the file unsaved.
                        keepSearching = false;
                    }
                }
                if (!keepSearching)
                    break;
            }
        }

        /// <summary>
        /// Loads the file as saveKeyValue does, then appends a new property element at the end of
        /// the first matching section and saves. If no section element matches, the file is left
        /// unchanged.
        /// </summary>
        private static void  AddKeyValueToFile(System.String section, System.String key, System.String keyvalue)
        {
            XmlDocument doc = new XmlDocument();
            if (StringUtil.IsNullOrZeroLengthString(section))
            {
                doc.Load(soCustomSection.Path);
            }
            else
            {
                if (CustomXMLConfig.CustomXMLSectiones[section] == null)
                    throw new System.Exception("「" + section + "」は存在していません。");
                else
                {
                    doc.Load(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                }
            }

            System.Xml.XmlNode rootNode = doc.DocumentElement;
            bool keepSearching = true;
            foreach (System.Xml.XmlNode childNode in rootNode.ChildNodes)
            {
                if (childNode.Name.Trim().ToUpper() == "SECTION")
                {
                    bool flag = false;
                    if (childNode.Attributes["Name"] == null)
                    {
                        if (StringUtil.IsNullOrZeroLengthString(section))
                        {
                            flag = true;
                        }
                    }
                    else if (childNode.Attributes["Name"].Value == section)
                        flag = true;
                    if (flag)
                    {
                        flag = false;

                        // The element is created as lowercase "property" with no namespace; the
                        // other writers still find it because they compare element names
                        // case-insensitively.
                        XmlNode propertyNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "property", "");
                        // Giving the element text keeps it from being written as a self-closing
                        // tag; the text is a line break followed by what StringUtil.rightSpace
                        // returns for an empty string and 4.
                        propertyNode.InnerText = "\r\n" + StringUtil.rightSpace("",4);
                        XmlAttribute keyAttribute = doc.CreateAttribute("Key");
                        keyAttribute.Value = key;
                        propertyNode.Attributes.Append(keyAttribute);
                        XmlAttribute valueAttribute = doc.CreateAttribute("Value");
                        valueAttribute.Value = keyvalue;
                        propertyNode.Attributes.Append(valueAttribute);

                        childNode.AppendChild(propertyNode);

                        if (StringUtil.IsNullOrZeroLengthString(section))
                        {
                            doc.Save(soCustomSection.Path);
                        }
                        else
                        {
                            if (soCustomSectiones[section] == null)
                                throw new System.Exception("「" + section + "」は存在していません。");
                            else
                                doc.Save(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                        }
                        keepSearching = false;
                    }
                }
                if (!keepSearching)
                    break;
            }
        }

        /// <summary>
        /// The section is removed and then added again under the new name. An unregistered old
        /// name, or a new name already used by another section, throws before anything changes.
        /// </summary>
        public static void RenameSectionName(System.String oldname, System.String newname)
        {
            if (StringUtil.IsNullOrZeroLengthString(oldname) || StringUtil.IsNullOrZeroLengthString(newname))
                throw new System.Exception("Section名称は空文字に設定できません。");
            CustomSection section = (CustomSection)soCustomSectiones[oldname];
            if (section == null)
                throw new System.Exception("Section「" + oldname + "」は存在していません。");
            if (newname != oldname && soCustomSectiones.ContainsKey(newname))
                throw new System.Exception("Section「" + newname + "」は既に存在しています。");
            // Without this Remove the old name would stay registered alongside the new one, and
            // when newname equals oldname the re-add below would be ignored.
            soCustomSectiones.Remove(oldname);
            // The section's own Name is changed too, so the object and its table key agree.
            section.Name = newname;
            addCustomXMLSection(newname, section);
            saveRenameSectionName(oldname, newname);
        }

        /// <summary>
        /// Reads the path from the entry under newname because RenameSectionName has already
        /// re-registered the section there; called before that, the lookup would be null and it
        /// would throw. The file is saved once, at the first section element whose Name equals
        /// oldname, and left unsaved if there is none.
        /// </summary>
        private static void saveRenameSectionName(System.String oldname, System.String newname)
        {
            XmlDocument doc = new XmlDocument();
            if (soCustomSectiones[newname] == null)
                throw new System.Exception("Section「" + newname + "」は存在していません。");
            else
            {
                doc.Load(((com.drarono.server.config.CustomSection)soCustomSectiones[newname]).Path);
            }

            System.Xml.XmlNode rootNode = doc.DocumentElement;
            foreach (System.Xml.XmlNode childNode in rootNode.ChildNodes)
            {
                if (childNode.Name.Trim().ToUpper() == "SECTION")
                {
                    // Elements without a Name attribute are skipped, so the default section in the
                    // file is never renamed.
                    if (childNode.Attributes["Name"] != null && childNode.Attributes["Name"].Value == oldname)
                    {
                        childNode.Attributes["Name"].Value = newname;
                        doc.Save(((com.drarono.server.config.CustomSection)soCustomSectiones[newname]).Path);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Both names must be non-empty and the old key must exist in the chosen section; an empty
        /// section selects the default one. The key is renamed in memory through
        /// CustomSection.RenameKey, then saveRenameKeyName changes the Key attribute in the file.
        /// </summary>
        public static void RenameKeyName(System.String section, System.String oldname, System.String newname)
        {
            if (StringUtil.IsNullOrZeroLengthString(oldname) || StringUtil.IsNullOrZeroLengthString(newname))
                throw new System.Exception("Key名称は空文字に設定できません。");
            if (StringUtil.IsNullOrZeroLengthString(section))
            {
                if (soCustomSection.Section[oldname] == null)
                    throw new System.Exception("キー「" + oldname + "」は存在していません。");
                soCustomSection.RenameKey(oldname, newname);
                saveRenameKeyName(section, oldname, newname);
            }
            else
            { 
                if (soCustomSectiones[section] == null)
                    throw new System.Exception("Section「" + section + "」は存在していません。");
                CustomSection customSection = (CustomSection)soCustomSectiones[section];
                if (customSection.Section[oldname] == null)
                    throw new System.Exception("キー「" + section + "." + oldname + "」は存在していません。");
                customSection.RenameKey(oldname, newname);
                saveRenameKeyName(section, oldname, newname);
            }
        }

        /// <summary>
        /// Follows the same load and scan as saveKeyValue, but matches the Key attribute against
        /// oldname and replaces it with newname, leaving Value untouched.
        /// </summary>
        private static void saveRenameKeyName(System.String section, System.String oldname, System.String newname)
        {
            XmlDocument doc = new XmlDocument();
            if (StringUtil.IsNullOrZeroLengthString(section))
            {
                doc.Load(soCustomSection.Path);
            }
            else
            {
                if (soCustomSectiones[section] == null)
                    throw new System.Exception("「" + section + "」は存在していません。");
                else
                {
                    doc.Load(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                }
            }

            System.Xml.XmlNode rootNode = doc.DocumentElement;
            bool keepSearching = true;
            foreach (System.Xml.XmlNode childNode in rootNode.ChildNodes)
            {
                if (childNode.Name.Trim().ToUpper() == "SECTION")
                {
                    bool flag = false;
                    if (childNode.Attributes["Name"] == null)
                    {
                        if (StringUtil.IsNullOrZeroLengthString(section))
                        {
                            flag = true;
                        }
                    }
                    else if (childNode.Attributes["Name"].Value == section)
                        flag = true;
                    if (flag)
                    {
                        flag = false;
                        foreach (System.Xml.XmlNode childNode1 in childNode.ChildNodes)
                        {
                            if (childNode1.Name.Trim().ToUpper() == "PROPERTY")
                            {
                                if (childNode1.Attributes["Key"].Value == oldname)
                                {
                                    childNode1.Attributes["Key"].Value = newname;
                                    if (StringUtil.IsNullOrZeroLengthString(section))
                                    {
                                        doc.Save(soCustomSection.Path);
                                        break;
                                    }
                                    else
                                    {
                                        if (soCustomSectiones[section] == null)
                                            throw new System.Exception("「" + section + "」は存在していません。");
                                        else
                                            doc.Save(((com.drarono.server.config.CustomSection)soCustomSectiones[section]).Path);
                                        break;
                                    }

                                }
                            }
                        }
                        // As in the other writers, only the first matching section element is
                        // searched.
                        keepSearching = false;
                    }
                }
                if (!keepSearching)
                    break;
            }
        }
	}
}

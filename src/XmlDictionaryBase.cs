/*
 * Stores string pairs as XML files made of repeated elements, each with a "source" and a "target"
 * child under a root element. XmlDictionaryBase loads or creates the document and writes it back.
 * XmlDictionary mirrors the pairs into an in-memory Dictionary used for lookups. Each Add updates
 * both copies, but nothing reaches disk until Save is called.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MultiTranslator
{
    public abstract class XmlDictionaryBase
    {
        /// <summary>
        /// Names of the child elements that hold a pair's key and value.
        /// </summary>
        internal const string source = "source";
        internal const string target = "target";

        /// <summary>
        /// Always has a DocumentElement after construction, because a missing or unreadable file
        /// falls back to an empty root.
        /// </summary>
        internal XmlDocument xmlDictionary;
        internal string fileName;
        internal string tagName;

        public abstract int Count {get;}

        /// <summary>
        /// A missing file starts an empty root so appends always have a DocumentElement. A load
        /// error is shown to the user and starts the same empty root.
        /// </summary>
        protected XmlDictionaryBase(string fileName, string tagName)
        {
            this.fileName = fileName;
            this.tagName = tagName;
            try
            {
                xmlDictionary = new XmlDocument();
                if (File.Exists(fileName))
                {
                    xmlDictionary.Load(fileName);
                }
                else
                {
                    xmlDictionary.LoadXml("<translator></translator>");
                }
            }
            catch (Exception exception) 
            {
                MessageBox.Show("Unable to read the file " + fileName + "/.dat" + Environment.NewLine + Environment.NewLine + exception.Message, "Multi Translator - Error");
                xmlDictionary.LoadXml("<translator></translator>");
            }
        }

        /// <summary>
        /// An empty document is never written, so an empty dictionary leaves any existing file
        /// untouched.
        /// </summary>
        public virtual void Save()
        {
            if (xmlDictionary.DocumentElement.ChildNodes.Count > 0)
            {
                xmlDictionary.Save(fileName);
            }
        }

        public bool Exists()
        {
            return File.Exists(fileName);
        }

        public void Delete()
        {
            File.Delete(fileName);
        }
    }

    /// <summary>
    /// The in-memory dictionary and the XML stay in step through Add. SortXml rebuilds the XML from
    /// the dictionary.
    /// </summary>
    public abstract class XmlDictionary: XmlDictionaryBase
    {
        internal Dictionary<string,string> dictionary;

        internal bool allowKeyUppercase = false;
        internal bool allowValueUppercase = false;

        /// <summary>
        /// Elements lacking either child are skipped. A duplicate source makes Dictionary.Add
        /// throw, so the first entry is kept and the duplicate is reported. The message names the
        /// item only when its source text is non-empty.
        /// </summary>
        protected XmlDictionary(string fileName, string tagName):base(fileName, tagName)
        {
            dictionary = new Dictionary<string,string>();
            
            foreach (XmlNode element in xmlDictionary.DocumentElement.SelectNodes(tagName))
            {
                if (element.SelectSingleNode(source) != null && element.SelectSingleNode(target) != null)
                {
                    string text = "";

                    try
                    {
                        text = element.SelectSingleNode(source).InnerText;

                        dictionary.Add(element.SelectSingleNode(source).InnerText, element.SelectSingleNode(target).InnerText);

                    }
                    catch (Exception exception)
                    {
                        if (text.Length == 0)
                        {
                            MessageBox.Show("An error occured while loading '" + fileName + "':" + Environment.NewLine + Environment.NewLine + exception.Message, "Multi Translator - Error");
                        }
                        else
                        {
                            MessageBox.Show("An error occured while adding the item '" + text + "' to '" + fileName + "':" + Environment.NewLine + Environment.NewLine + exception.Message, "Multi Translator - Error");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Affects only later Add calls. Entries already loaded keep their case.
        /// </summary>
        public virtual void AllowUppercase(bool key, bool value)
        {
            allowKeyUppercase = key;
            allowValueUppercase = value;
        }

        /// <summary>
        /// Setting InnerText lets XmlDocument escape characters such as '&lt;' and '&amp;'.
        /// </summary>
        private void AddToXml(string key, string value)
        {
            XmlNode element = xmlDictionary.CreateNode(XmlNodeType.Element, tagName, "");

            element.InnerXml = "<" + source + " /><" + target + " />";
            element.SelectSingleNode(source).InnerText = key;
            element.SelectSingleNode(target).InnerText = value;

            xmlDictionary.DocumentElement.AppendChild(element);
        }

        /// <summary>
        /// Lowercasing happens before the checks. With the defaults, Add("Hello","Hola") stores
        /// "hello" → "hola", and a later Add("HELLO","x") returns false because "hello" exists.
        /// Blank keys or values are also rejected.
        /// </summary>
        public virtual bool Add(string key, string value)
        {
            if (!allowKeyUppercase)
            {
                key = key.ToLower();
            }

            if (!allowValueUppercase)
            {
                value = value.ToLower();
            }

            if (key.Trim().Length > 0 && value.Trim().Length > 0 && !dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);

                AddToXml(key, value);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The key is not lowercased here, so a lookup must match the stored case exactly.
        /// </summary>
        public virtual bool ContainsKey(string key)
        {
            return dictionary.ContainsKey(key);
        }

        public override int Count
        {
            get 
            {
                return dictionary.Count;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a missing key.
        /// </summary>
        public string this[string key]
        {
            get 
            {
                return dictionary[key];
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return dictionary.GetEnumerator();
        }

        /// <summary>
        /// Keys and Values copy out in matching order, so Array.Sort keeps each value paired with
        /// its key. Only the XML is reordered. Save must be called to persist it.
        /// </summary>
        public void SortXml()
        {
            string[] keys = new string[dictionary.Count];
            string[] values = new string[dictionary.Count];

            dictionary.Keys.CopyTo(keys, 0);
            dictionary.Values.CopyTo(values, 0);

            Array.Sort(keys, values);

            xmlDictionary.DocumentElement.InnerXml = "";

            for (int i = 0; i < keys.Length; i++)
            {
                AddToXml(keys[i], values[i]);
            }
        }
    }

    public class WordDictionary: XmlDictionary
    {
        public WordDictionary(string fileName, string tagName):base(fileName, tagName) { }
    }
}

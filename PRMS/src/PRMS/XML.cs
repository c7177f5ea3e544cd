/*
 * Loads an XML file once at construction and reads values from it by section and key. Connected is
 * true only when the file exists, is not blank and parses. GetValue returns the text of the first
 * element named key under the first element named section, or an empty string when either is
 * missing.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
namespace PRMS
{
	public class XML
	{
		private bool connected;
		public bool Connected
		{
			get
			{
				return connected;
			}
			set
			{
				connected=value;
			}

		}
		XmlDocument xmlDoc = new XmlDocument();
		private string pathname;
		public XML(string pathname)
		{
			// A missing file sets Connected to false with no message. An empty file or a parse
			// error shows a message first.
			if(File.Exists(pathname))
			{
				this.pathname = pathname;
				StreamReader sr = File.OpenText(this.pathname);
				if(sr.ReadToEnd().Trim().Length==0)
				{
					sr.Close();
					MessageBox.Show("Sorry, file is empty.");
					Connected=false;
					return;
				}
				try
				{
					// Without a resolver, the loader does not fetch external resources such as
					// DTDs referenced by the file.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(pathname);
				}
				catch(XmlException ex)
				{
					MessageBox.Show(ex.ToString());
					Connected=false;
					sr.Close();
					return;
				}
				sr.Close();
			}
			else
			{
                Connected=false;
				return;
			}
			Connected=true;
		}
		public string GetValue(string section,string key)
		{
			if(SectionExists(section)&&KeyExists(section,key))
				return NodeList(section,key).Item(0).InnerText;

			return "";

		}
		private bool SectionExists(string section)
		{
			return (xmlDoc.GetElementsByTagName(section).Count!=0);

		}
		/// <summary>
		/// When NodeList returns null, reading Count throws, and the catch turns that into false.
		/// </summary>
		private bool KeyExists(string section, string key)
		{
			XmlNodeList node= NodeList(section, key);
			try
			{
				Convert.ToInt32(node.Count);
			}
			catch
			{
				return false;
			}
			if(node.Count!=0)
				return true;
			return false;
		}

		/// <summary>
		/// The section is the first matching element anywhere in the document, and keys are
		/// searched among all of its descendants. A missing section makes the inner call throw,
		/// which is shown as a message before null is returned.
		/// </summary>
		private XmlNodeList NodeList(string section,string key)
		{
			XmlNodeList node=null;
			XmlNode mNode;
			mNode=xmlDoc.SelectSingleNode("//"+section);
			try
			{
			node=mNode.SelectNodes(".//"+key);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			
			return node;

		}
	}
}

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
		public string GetValue(string s,string k)
		{
			if(sExists(s)&&kExists(s,k))
				return NodeList(s,k).Item(0).InnerText.ToString();

			return "";

		}
		private bool sExists(string s)
		{
			return (xmlDoc.GetElementsByTagName(s).Count!=0);

		}
		private bool kExists(string s, string k)
		{
			XmlNodeList node= NodeList(s, k);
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

		private XmlNodeList NodeList(string s,string k)
		{
			XmlNodeList node=null;
			XmlNode mNode;
			mNode=xmlDoc.SelectSingleNode("//"+s);
			try
			{
			node=mNode.SelectNodes(".//"+k);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			
			return node;

		}
	}
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using HexSiteTemplateManager.PelranixWebservice;


namespace HexSiteTemplateManager
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListView listViewFiles;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ToolStripMenuItem filerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem afslutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem funktionerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem opdaterFilerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hjælpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem omHexSiteTemplateManagerToolStripMenuItem;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ToolStripMenuItem opdaterSkabelonToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem genindlæsSkabelonerToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem udsendNyhedsbrevToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redigerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem opretWebsiteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem opretSkabelonToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem opretUnderskabelonToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tilføjFilToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem scanEfterBounceEmailsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem opretSideFraSkabelonToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem redigerSideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fjernFilToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redigerHjemmesideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redigerSkabelonToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem redigerSkabelonSideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem opdaterHjemmesideToolStripMenuItem;
		//Bestem stien til konfigurationsfilen.
		private string sCfgPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Pelranix\\MelbeZo\\MelbeZo.dat";
		//Konfigurationsfilen
		private XmlDocument cfgXml = new XmlDocument();

        public Form1()
        {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
        }

        private void opdaterFilerToolStripMenuItem_Click(object sender, EventArgs e)
        {
			TemplateItem ti = new TemplateItem();
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{	
				ti = (TemplateItem)treeView1.SelectedNode.Tag;
			}
			if(!string.IsNullOrEmpty(ti.TemplateId) && ti.TemplateId != "0")
			{
				UpdateFiles(ti.WebsiteId, ti.TemplateId);
				MessageBox.Show("Fil(erne) er blevet opdateret", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

			}
			else
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Kontrollerer, at konfigurationsfilen eksisterer.
			if(!File.Exists(sCfgPath))
			{
				DirectoryInfo di = new DirectoryInfo(sCfgPath.Substring(0,sCfgPath.LastIndexOf("\\")));
				if(!di.Exists)
					di.Create();

				//Der opsættes en string for en config fil med standardindstillingerne.
				string sCfgXml = "<melbezo><configuration version=\"" + Application.ProductVersion + "\"><structure template=\"1\" file=\"1\" website=\"1\"></structure></configuration><websites></websites></melbezo>";
				cfgXml.LoadXml(sCfgXml);
				cfgXml.Save(sCfgPath);
			}

			//Herefter indlæses konfigurationsfilen.
			cfgXml.Load(sCfgPath);

			Thread checkForUpdatesThread = new Thread(checkForUpdates);
			checkForUpdatesThread.Start(true);
			loadWebsites("0");
		}

		private void listViewTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void loadWebsiteTemplates(string websiteId)
		{
			TreeNode tn = new TreeNode();
			WebsiteItem wi = new WebsiteItem();
			for(int i=0;i<treeView1.Nodes.Count;i++)
			{
				wi = (WebsiteItem)treeView1.Nodes[i].Tag;
				if(websiteId == wi.WebsiteId)
				{
					tn = treeView1.Nodes[i];
					break;
				}
			}
			tn.Nodes.Clear();
			loadTemplates(tn,true);
		}

		private void loadWebsites(string id) 
		{  
			treeView1.Nodes.Clear();
			listViewFiles.Items.Clear();

			XmlNodeList webSiteNodes = cfgXml.SelectNodes("//websites/website");
		
			for(int i= 0;i<webSiteNodes.Count; i++) 
			{  
				TreeNode tn = new TreeNode(); 
				tn.Text = webSiteNodes[i].Attributes.GetNamedItem("name").Value; 
				string tid = webSiteNodes[i].Attributes.GetNamedItem("id").Value; 
				WebsiteItem wi = new WebsiteItem(); 
				wi.WebsiteId = tid; 
				tn.Tag = wi;

				treeView1.Nodes.Add(tn);
				loadTemplates(tn,false);

			} 
		}

		private void loadTemplates(TreeNode tn, bool expandAll)
		{
			TreeNode tn1 = new TreeNode();
			WebsiteItem wi = (WebsiteItem)tn.Tag;
			tn1.Text = "Skabeloner";
			TemplateItem ti = new TemplateItem();
			ti.TemplateId = "0";
			ti.WebsiteId = wi.WebsiteId;
			tn1.Tag = ti;
			tn.Nodes.Add(tn1);

			XmlNodeList tmplNodes = cfgXml.SelectNodes("//websites/website[@id='" + ti.WebsiteId + "']/templates/*");
			for(int i=0;i<tmplNodes.Count;i++)
			{
				XmlNode templates = tmplNodes[i];
				if(templates.Name == "template")
				{
					tn = new TreeNode();
					ti = new TemplateItem();
					ti.TemplateId = templates.Attributes.GetNamedItem("id").Value;
					ti.WebsiteId = wi.WebsiteId;
					tn.Tag = ti;
					tn.Text = templates.Attributes.GetNamedItem("name").Value;
					tn1.Nodes.Add(tn);
					FolderChildren(tn, ti.TemplateId, "",wi.WebsiteId);
				}
			}
			if(expandAll)
				tn1.ExpandAll();

		}

		private void FolderChildren(TreeNode tn, string templateId, string id, string websiteId)
		{
			XmlNodeList xNodes = cfgXml.SelectNodes("//template[@id='" + templateId + "']/*");
			for(int i=0;i<xNodes.Count;i++)
			{
				XmlNode x = xNodes[i];
				if(x.Name == "template")
				{
					TreeNode tn1 = new TreeNode();
					TemplateItem ti = new TemplateItem();
					ti.TemplateId = x.Attributes.GetNamedItem("id").Value;
					ti.WebsiteId = websiteId;
					tn1.Tag = ti;
					tn1.Text = x.Attributes.GetNamedItem("name").Value;
					tn.Nodes.Add(tn1);
					FolderChildren(tn1, ti.TemplateId,id,websiteId);
				}
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(e.Node.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem")
			{
				TemplateItem ti = (TemplateItem)e.Node.Tag;
				listFiles(ti.TemplateId);
			}
		}

		private void listFiles(string templateId)
		{
			XmlNodeList fileNodes = cfgXml.SelectNodes("//template[@id='" + templateId + "']/file");
			listViewFiles.Items.Clear();
			for(int i=0;i<fileNodes.Count;i++)
			{
				ListViewItem lv = new ListViewItem(fileNodes[i].InnerText);
				lv.Tag = fileNodes[i].Attributes.GetNamedItem("id").Value;
				listViewFiles.Items.Add(lv);			
			}
		}

		private void opdaterSkabelonToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			TemplateItem ti = new TemplateItem();
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{	
				ti = (TemplateItem)treeView1.SelectedNode.Tag;
			}
			if(!string.IsNullOrEmpty(ti.TemplateId) && ti.TemplateId != "0")
			{
				UpdateSubTemplates(ti.WebsiteId, ti.TemplateId, false);
				MessageBox.Show("Underskabelon(erne) er blevet opdateret", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void UpdateSubTemplates(string websiteId, string templateId, bool updateFiles)
		{

			XmlNodeList childSubTemplateNodes = cfgXml.SelectNodes("//template[@id='" + templateId + "']/template");
			XmlNode templateNode = cfgXml.SelectSingleNode("//template[@id='" + templateId + "']");
			string templatePath = templateNode.Attributes.GetNamedItem("path").Value;
			XmlNode websiteNode = cfgXml.SelectSingleNode("//website[@id='" + websiteId + "']");
			string homepath = "";

			if(websiteNode.Attributes.GetNamedItem("homepath") != null)
				homepath = websiteNode.Attributes.GetNamedItem("homepath").Value;


			for(int i=0;i<childSubTemplateNodes.Count;i++)
			{
				string subTemplatePath = childSubTemplateNodes[i].Attributes.GetNamedItem("path").Value;
				TemplateMerge.MergeTemplate(templatePath,subTemplatePath, homepath);
				if(updateFiles)
					UpdateFiles(websiteId, childSubTemplateNodes[i].Attributes.GetNamedItem("id").Value);
			}
			

		}
		#region UpdateFiles
		private void UpdateFiles(string websiteId, string templateId)
		{
			XmlNode templateNode = cfgXml.SelectSingleNode("//template[@id='" + templateId + "']");
			string templatePath = templateNode.Attributes.GetNamedItem("path").Value;
			XmlNode websiteNode = cfgXml.SelectSingleNode("//website[@id='" + websiteId + "']");
			string homepath = "";

			if(websiteNode.Attributes.GetNamedItem("homepath") != null)
				homepath = websiteNode.Attributes.GetNamedItem("homepath").Value;

			XmlNodeList fileNodes = cfgXml.SelectNodes("//template[@id='" + templateId + "']/file");
			for(int i=0;i<fileNodes.Count;i++)
			{
				string filePath = fileNodes[i].InnerText;
				TemplateMerge.MergePage(templatePath,filePath, homepath);
			}
		}
		#endregion

		private void checkForUpdates(object bShowDialog)
		{
			try
			{
				#region Checkversion
				Service1 ws = new Service1(); 
				if(ws.checkForUpdates(Application.ProductName, Application.ProductVersion))
				{ 
					if(MessageBox.Show("Der findes en nyere version af MelbeZo.\n\nØnsker du at hente den nye version?\n\nMelbeZo lukker automatisk, hvis du svarer 'Ja'.", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) 
					{ 
						System.Diagnostics.Process.Start("http://vendor.example/MelbeZo.html"); 
						afslutToolStripMenuItem_Click(null, new EventArgs()); 
					} 
				} 
				#endregion 
			} 
			catch 
			{ 
				if(bool.Parse(bShowDialog.ToString())) 
				{ 
					MessageBox.Show("Det er i øjeblikket ikke muligt at undersøge, om der findes en ny version af MelbeZo.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); 
				} 
			} 
		}
		#region Get Id
		/// <summary>
		/// Genererer næste ID i følge med den aktuelle ID for filen/mappen/skabelonen/skabelonfilen
		/// </summary>
		/// <param name="structurename">Hvilken type elementet er</param>
		/// <returns>Næste ID for den valgte type</returns>
		private string getId(string structurename)
		{
			XmlNode cfgStructureNode = cfgXml.SelectSingleNode("//configuration//structure");
			string sId = cfgStructureNode.Attributes.GetNamedItem(structurename).Value;
			cfgStructureNode.Attributes.GetNamedItem(structurename).Value = (int.Parse(sId) + 1).ToString();
			return sId;
		}
		#endregion
		private void afslutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void genindlæsSkabelonerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cfgXml.Load(sCfgPath);
			loadWebsites("0");
			MessageBox.Show("Data er blevet genindlæst", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void udsendNyhedsbrevToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string websiteId = "";
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{
				TemplateItem ti = (TemplateItem)treeView1.SelectedNode.Tag;
				websiteId = ti.WebsiteId;
			}
			else if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.WebsiteItem"))
			{
				WebsiteItem wi = (WebsiteItem)treeView1.SelectedNode.Tag;
				websiteId = wi.WebsiteId;
			}
			
			if(websiteId != "")
			{
				XmlNode websiteNode = cfgXml.SelectSingleNode("//website[@id='" + websiteId + "']");
				string mailserver = "";
				if(websiteNode.Attributes.GetNamedItem("mailserver") != null)
					mailserver = websiteNode.Attributes.GetNamedItem("mailserver").Value;
				string sendername = "";
				if(websiteNode.Attributes.GetNamedItem("sendername") != null)
					sendername = websiteNode.Attributes.GetNamedItem("sendername").Value;
				string senderemail = "";
				if(websiteNode.Attributes.GetNamedItem("senderemail") != null)
					senderemail = websiteNode.Attributes.GetNamedItem("senderemail").Value;
				FormNewsletter fn = new FormNewsletter(mailserver, sendername, senderemail);
				fn.Show();
			}
		}

		private void opretWebsiteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormWebsite frm = new FormWebsite();
			frm.ShowDialog();
			if(frm.DialogResult == DialogResult.OK)
			{
				XmlNode websiteNode = cfgXml.CreateElement("website");
				XmlAttribute xAtt = cfgXml.CreateAttribute("id");
				xAtt.Value = getId("website");
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("name");
				xAtt.Value = frm.name;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("mailserver");
				xAtt.Value = frm.mailserver;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("sendername");
				xAtt.Value = frm.sendername;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("senderemail");
				xAtt.Value = frm.senderemail;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("bouncemailserver");
				xAtt.Value = frm.bounceMailServer;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("bounceusername");
				xAtt.Value = frm.bounceUsername;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("bouncepassword");
				xAtt.Value = frm.bouncePassword;
				websiteNode.Attributes.Append(xAtt);
				xAtt = cfgXml.CreateAttribute("homepath");
				xAtt.Value = frm.homePath;
				websiteNode.Attributes.Append(xAtt);

				XmlNode websitesNode = cfgXml.SelectSingleNode("//websites");
				websitesNode.AppendChild(websiteNode);

				// først en skabelon til hjemmesiden
				XmlNode templatesNode = cfgXml.CreateElement("templates");
				websiteNode.AppendChild(templatesNode);
				cfgXml.Save(sCfgPath);
				loadWebsites("0");
			}
		}

		private void opretSkabelonToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			createTemplate(false);
		}

		private void createTemplate(bool child)
		{
			string websiteId = "";
			if((child) && ((treeView1.SelectedNode == null) || (treeView1.SelectedNode.Tag.GetType().ToString() != "HexSiteTemplateManager.TemplateItem") || (((TemplateItem)treeView1.SelectedNode.Tag).TemplateId == "0")))
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			else
			{
				if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
				{
					TemplateItem ti = (TemplateItem)treeView1.SelectedNode.Tag;
					websiteId = ti.WebsiteId;
				}
				else if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.WebsiteItem"))
				{
					WebsiteItem wi = (WebsiteItem)treeView1.SelectedNode.Tag;
					websiteId = wi.WebsiteId;
				}
			
				if(websiteId != "")
				{
					TemplateItem ti = new TemplateItem();
					if(child)
					{
						TreeNode tn = treeView1.SelectedNode;
						ti = (TemplateItem)tn.Tag;
					}

					FormTemplate frm = new FormTemplate();
					frm.ShowDialog();
					if(frm.DialogResult == DialogResult.OK)
					{
						XmlNode templateNode = cfgXml.CreateElement("template");
						XmlAttribute xAtt = cfgXml.CreateAttribute("id");
						xAtt.Value = getId("template");
						templateNode.Attributes.Append(xAtt);
						xAtt = cfgXml.CreateAttribute("name");
						xAtt.Value = frm.name;
						templateNode.Attributes.Append(xAtt);
						xAtt = cfgXml.CreateAttribute("path");
						xAtt.Value = frm.path;
						templateNode.Attributes.Append(xAtt);

						XmlNode templatesNode = cfgXml.SelectSingleNode("//websites/website[@id='" + websiteId + "']/templates");
						if(child)
							templatesNode = cfgXml.SelectSingleNode("//websites/website[@id='" + websiteId + "']/templates//template[@id='" + ti.TemplateId + "']");
						templatesNode.AppendChild(templateNode);
						cfgXml.Save(sCfgPath);

						loadWebsiteTemplates(websiteId);
					}
				}
				else
					MessageBox.Show("Du skal vælge en hjemmeside eller skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void opretUnderskabelonToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			createTemplate(true);
		}

		private void tilføjFilToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{
				TreeNode tn = treeView1.SelectedNode;
				if(openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					XmlNode fileNode = cfgXml.CreateElement("file");
					XmlAttribute tempAtt = cfgXml.CreateAttribute("id");
					tempAtt.Value = getId("file");
					fileNode.Attributes.Append(tempAtt);
					fileNode.InnerText = openFileDialog1.FileName;

					TemplateItem ti = (TemplateItem)tn.Tag;
					XmlNode templateNode = cfgXml.SelectSingleNode("//template[@id='" + ti.TemplateId + "']");
					templateNode.AppendChild(fileNode);

					cfgXml.Save(sCfgPath);
					listFiles(ti.TemplateId);
				}
			}
			else
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void scanEfterBounceEmailsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string websiteId = "";
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{
				TemplateItem ti = (TemplateItem)treeView1.SelectedNode.Tag;
				websiteId = ti.WebsiteId;
			}
			else if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.WebsiteItem"))
			{
				WebsiteItem wi = (WebsiteItem)treeView1.SelectedNode.Tag;
				websiteId = wi.WebsiteId;
			}
			
			if(websiteId != "")
			{
				XmlNode websiteNode = cfgXml.SelectSingleNode("//website[@id='" + websiteId + "']");
				string bounceMailServer = "";
				if(websiteNode.Attributes.GetNamedItem("bouncemailserver") != null)
					bounceMailServer = websiteNode.Attributes.GetNamedItem("bouncemailserver").Value;
				string bounceUsername = "";
				if(websiteNode.Attributes.GetNamedItem("bounceusername") != null)
					bounceUsername = websiteNode.Attributes.GetNamedItem("bounceusername").Value;
				string bouncePassword = "";
				if(websiteNode.Attributes.GetNamedItem("bouncepassword") != null)
					bouncePassword = websiteNode.Attributes.GetNamedItem("bouncepassword").Value;
				FormBounceScanner fBounce = new FormBounceScanner(bounceMailServer,bounceUsername,bouncePassword);
				fBounce.ShowDialog();
			}

		}

		private void opretSideFraSkabelonToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{
				TreeNode templateTreeNode = treeView1.SelectedNode;
				TemplateItem ti = (TemplateItem)templateTreeNode.Tag;
				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					XmlNode templateNode = cfgXml.SelectSingleNode("//template[@id='" + ti.TemplateId + "']");
					string sTemplatePath = templateNode.Attributes.GetNamedItem("path").Value;
					try
					{
						// først skal filen kopieres til den angivne mappe
						File.Copy(sTemplatePath, saveFileDialog1.FileName, true);

						// herefter tilføjes filen til konfigurationsfilen
						XmlNode fileNode = cfgXml.CreateElement("file");
						XmlAttribute tempAtt = cfgXml.CreateAttribute("id");
						tempAtt.Value = getId("file");
						fileNode.Attributes.Append(tempAtt);
						fileNode.InnerText = saveFileDialog1.FileName;
						templateNode.AppendChild(fileNode);
						cfgXml.Save(sCfgPath);

						// til sidst skal filen også vises i den aktuelle liste
						listFiles(ti.TemplateId);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);	

		}

		private void redigerSideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(listViewFiles.SelectedItems.Count > 0)
			{
				string sFilePath = listViewFiles.SelectedItems[0].Text;
				FormFileEditor fEditor = new FormFileEditor(sFilePath);
				fEditor.ShowDialog();
			}
			else
				MessageBox.Show("Du skal vælge en side", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void fjernFilToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(listViewFiles.SelectedItems.Count > 0)
			{
				string fileId = listViewFiles.SelectedItems[0].Tag.ToString();
				XmlNode fileNode = cfgXml.SelectSingleNode("//file[@id='" + fileId + "']");
				fileNode.ParentNode.RemoveChild(fileNode);
				cfgXml.Save(sCfgPath);
				listViewFiles.Items.Remove(listViewFiles.SelectedItems[0]);
			}
			
		}

		private void redigerSkabelonToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{
				TreeNode tn = treeView1.SelectedNode;
				TemplateItem ti = (TemplateItem)tn.Tag;
				if(ti.TemplateId != "0")
				{
					XmlNode templateNode = cfgXml.SelectSingleNode("//template[@id='" + ti.TemplateId + "']");

					FormTemplate frm = new FormTemplate();
					frm.name = templateNode.Attributes.GetNamedItem("name").Value;
					frm.path = templateNode.Attributes.GetNamedItem("path").Value;
					frm.ShowDialog();
					if(frm.DialogResult == DialogResult.OK)
					{
						templateNode.Attributes.GetNamedItem("name").Value = frm.name;
						templateNode.Attributes.GetNamedItem("path").Value = frm.path;
						cfgXml.Save(sCfgPath);
						tn.Text = frm.name;
                    }
                }
			}
			else
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void redigerHjemmesideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.WebsiteItem"))
			{
				TreeNode tn = treeView1.SelectedNode;
				WebsiteItem wi = (WebsiteItem)tn.Tag;

				XmlNode websiteNode = cfgXml.SelectSingleNode("//website[@id='" + wi.WebsiteId + "']");
				FormWebsite frm = new FormWebsite();
				frm.name = websiteNode.Attributes.GetNamedItem("name").Value;
				frm.mailserver = websiteNode.Attributes.GetNamedItem("mailserver").Value;
				frm.sendername = websiteNode.Attributes.GetNamedItem("sendername").Value;
				frm.senderemail = websiteNode.Attributes.GetNamedItem("senderemail").Value;
				if(websiteNode.Attributes.GetNamedItem("bouncemailserver") != null)
					frm.bounceMailServer = websiteNode.Attributes.GetNamedItem("bouncemailserver").Value;
				if(websiteNode.Attributes.GetNamedItem("bounceusername") != null)
					frm.bounceUsername = websiteNode.Attributes.GetNamedItem("bounceusername").Value;
				if(websiteNode.Attributes.GetNamedItem("bouncepassword") != null)
					frm.bouncePassword = websiteNode.Attributes.GetNamedItem("bouncepassword").Value;
				if(websiteNode.Attributes.GetNamedItem("homepath") != null)
					frm.homePath = websiteNode.Attributes.GetNamedItem("homepath").Value;
				frm.ShowDialog();
				if(frm.DialogResult == DialogResult.OK)
				{
					websiteNode.Attributes.GetNamedItem("name").Value = frm.name;
					websiteNode.Attributes.GetNamedItem("mailserver").Value = frm.mailserver;
					websiteNode.Attributes.GetNamedItem("sendername").Value = frm.sendername;
					websiteNode.Attributes.GetNamedItem("senderemail").Value = frm.senderemail;
					XmlAttribute xAtt = cfgXml.CreateAttribute("bouncemailserver");
					xAtt.Value = frm.bounceMailServer;
					websiteNode.Attributes.Append(xAtt);
					xAtt = cfgXml.CreateAttribute("bounceusername");
					xAtt.Value = frm.bounceUsername;
					websiteNode.Attributes.Append(xAtt);
					xAtt = cfgXml.CreateAttribute("bouncepassword");
					xAtt.Value = frm.bouncePassword;
					websiteNode.Attributes.Append(xAtt);
					xAtt = cfgXml.CreateAttribute("homepath");
					xAtt.Value = frm.homePath;
					websiteNode.Attributes.Append(xAtt);
					
					cfgXml.Save(sCfgPath);
					tn.Text = frm.name;
				}

			}
			else
				MessageBox.Show("Vælg en hjemmeside", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void redigerSkabelonSideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.TemplateItem"))
			{
				TreeNode tn = treeView1.SelectedNode;
				TemplateItem ti = (TemplateItem)tn.Tag;
				XmlNode templateNode = cfgXml.SelectSingleNode("//template[@id='" + ti.TemplateId + "']");
				FormFileEditor fEditor = new FormFileEditor(templateNode.Attributes.GetNamedItem("path").Value);
				fEditor.ShowDialog();
			}
			else
				MessageBox.Show("Du skal vælge en skabelon", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void testToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void omHexSiteTemplateManagerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("http://vendor.example"); 
		}

		private void opdaterHjemmesideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string websiteId = "";
			if((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag.GetType().ToString() == "HexSiteTemplateManager.WebsiteItem"))
			{
				WebsiteItem wi = (WebsiteItem)treeView1.SelectedNode.Tag;
				websiteId = wi.WebsiteId;
			}
			if(websiteId != "")
			{
				
				XmlNodeList templateNodes = cfgXml.SelectNodes("//websites/website[@id='" + websiteId + "']/templates/template");
				for(int i=0;i<templateNodes.Count;i++)
				{
					UpdateSubTemplates(websiteId, templateNodes[i].Attributes.GetNamedItem("id").Value, true);
					UpdateFiles(websiteId, templateNodes[i].Attributes.GetNamedItem("id").Value);
				}
				MessageBox.Show("Skabeloner og filer er blevet opdateret", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
				MessageBox.Show("Du skal vælge en hjemmeside", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afslutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redigerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opretWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redigerHjemmesideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.opretSkabelonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opretUnderskabelonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redigerSkabelonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redigerSkabelonSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tilføjFilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fjernFilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.opretSideFraSkabelonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redigerSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funktionerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opdaterFilerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opdaterSkabelonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.udsendNyhedsbrevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanEfterBounceEmailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.genindlæsSkabelonerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.omHexSiteTemplateManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.opdaterHjemmesideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 359);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(772, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filerToolStripMenuItem,
            this.redigerToolStripMenuItem,
            this.funktionerToolStripMenuItem,
            this.hjælpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(772, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // filerToolStripMenuItem
            // 
            this.filerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.afslutToolStripMenuItem});
            this.filerToolStripMenuItem.Name = "filerToolStripMenuItem";
            this.filerToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.filerToolStripMenuItem.Text = "Filer";
            // 
            // afslutToolStripMenuItem
            // 
            this.afslutToolStripMenuItem.Name = "afslutToolStripMenuItem";
            this.afslutToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.afslutToolStripMenuItem.Text = "Afslut";
            this.afslutToolStripMenuItem.Click += new System.EventHandler(this.afslutToolStripMenuItem_Click);
            // 
            // redigerToolStripMenuItem
            // 
            this.redigerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opretWebsiteToolStripMenuItem,
            this.redigerHjemmesideToolStripMenuItem,
            this.toolStripSeparator5,
            this.opretSkabelonToolStripMenuItem,
            this.opretUnderskabelonToolStripMenuItem,
            this.redigerSkabelonToolStripMenuItem,
            this.redigerSkabelonSideToolStripMenuItem,
            this.toolStripSeparator4,
            this.tilføjFilToolStripMenuItem,
            this.fjernFilToolStripMenuItem,
            this.toolStripSeparator3,
            this.opretSideFraSkabelonToolStripMenuItem,
            this.redigerSideToolStripMenuItem});
            this.redigerToolStripMenuItem.Name = "redigerToolStripMenuItem";
            this.redigerToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.redigerToolStripMenuItem.Text = "Rediger";
            // 
            // opretWebsiteToolStripMenuItem
            // 
            this.opretWebsiteToolStripMenuItem.Name = "opretWebsiteToolStripMenuItem";
            this.opretWebsiteToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.opretWebsiteToolStripMenuItem.Text = "Opret hjemmeside";
            this.opretWebsiteToolStripMenuItem.Click += new System.EventHandler(this.opretWebsiteToolStripMenuItem_Click);
            // 
            // redigerHjemmesideToolStripMenuItem
            // 
            this.redigerHjemmesideToolStripMenuItem.Name = "redigerHjemmesideToolStripMenuItem";
            this.redigerHjemmesideToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.redigerHjemmesideToolStripMenuItem.Text = "Rediger hjemmeside";
            this.redigerHjemmesideToolStripMenuItem.Click += new System.EventHandler(this.redigerHjemmesideToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(268, 6);
            // 
            // opretSkabelonToolStripMenuItem
            // 
            this.opretSkabelonToolStripMenuItem.Name = "opretSkabelonToolStripMenuItem";
            this.opretSkabelonToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.opretSkabelonToolStripMenuItem.Text = "Opret skabelon";
            this.opretSkabelonToolStripMenuItem.Click += new System.EventHandler(this.opretSkabelonToolStripMenuItem_Click);
            // 
            // opretUnderskabelonToolStripMenuItem
            // 
            this.opretUnderskabelonToolStripMenuItem.Name = "opretUnderskabelonToolStripMenuItem";
            this.opretUnderskabelonToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.opretUnderskabelonToolStripMenuItem.Text = "Opret underskabelon";
            this.opretUnderskabelonToolStripMenuItem.Click += new System.EventHandler(this.opretUnderskabelonToolStripMenuItem_Click);
            // 
            // redigerSkabelonToolStripMenuItem
            // 
            this.redigerSkabelonToolStripMenuItem.Name = "redigerSkabelonToolStripMenuItem";
            this.redigerSkabelonToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.redigerSkabelonToolStripMenuItem.Text = "Rediger skabelon/underskabelon";
            this.redigerSkabelonToolStripMenuItem.Click += new System.EventHandler(this.redigerSkabelonToolStripMenuItem_Click);
            // 
            // redigerSkabelonSideToolStripMenuItem
            // 
            this.redigerSkabelonSideToolStripMenuItem.Name = "redigerSkabelonSideToolStripMenuItem";
            this.redigerSkabelonSideToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.redigerSkabelonSideToolStripMenuItem.Text = "Rediger skabelon/underskabelon side";
            this.redigerSkabelonSideToolStripMenuItem.Click += new System.EventHandler(this.redigerSkabelonSideToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(268, 6);
            // 
            // tilføjFilToolStripMenuItem
            // 
            this.tilføjFilToolStripMenuItem.Name = "tilføjFilToolStripMenuItem";
            this.tilføjFilToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.tilføjFilToolStripMenuItem.Text = "Tilføj fil";
            this.tilføjFilToolStripMenuItem.Click += new System.EventHandler(this.tilføjFilToolStripMenuItem_Click);
            // 
            // fjernFilToolStripMenuItem
            // 
            this.fjernFilToolStripMenuItem.Name = "fjernFilToolStripMenuItem";
            this.fjernFilToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.fjernFilToolStripMenuItem.Text = "Fjern fil";
            this.fjernFilToolStripMenuItem.Click += new System.EventHandler(this.fjernFilToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(268, 6);
            // 
            // opretSideFraSkabelonToolStripMenuItem
            // 
            this.opretSideFraSkabelonToolStripMenuItem.Name = "opretSideFraSkabelonToolStripMenuItem";
            this.opretSideFraSkabelonToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.opretSideFraSkabelonToolStripMenuItem.Text = "Opret side fra skabelon";
            this.opretSideFraSkabelonToolStripMenuItem.Click += new System.EventHandler(this.opretSideFraSkabelonToolStripMenuItem_Click);
            // 
            // redigerSideToolStripMenuItem
            // 
            this.redigerSideToolStripMenuItem.Name = "redigerSideToolStripMenuItem";
            this.redigerSideToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.redigerSideToolStripMenuItem.Text = "Rediger side";
            this.redigerSideToolStripMenuItem.Click += new System.EventHandler(this.redigerSideToolStripMenuItem_Click);
            // 
            // funktionerToolStripMenuItem
            // 
            this.funktionerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opdaterFilerToolStripMenuItem,
            this.opdaterSkabelonToolStripMenuItem,
            this.opdaterHjemmesideToolStripMenuItem,
            this.toolStripSeparator2,
            this.udsendNyhedsbrevToolStripMenuItem,
            this.scanEfterBounceEmailsToolStripMenuItem,
            this.toolStripSeparator1,
            this.genindlæsSkabelonerToolStripMenuItem});
            this.funktionerToolStripMenuItem.Name = "funktionerToolStripMenuItem";
            this.funktionerToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.funktionerToolStripMenuItem.Text = "Funktioner";
            // 
            // opdaterFilerToolStripMenuItem
            // 
            this.opdaterFilerToolStripMenuItem.Name = "opdaterFilerToolStripMenuItem";
            this.opdaterFilerToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.opdaterFilerToolStripMenuItem.Text = "Opdater filer";
            this.opdaterFilerToolStripMenuItem.Click += new System.EventHandler(this.opdaterFilerToolStripMenuItem_Click);
            // 
            // opdaterSkabelonToolStripMenuItem
            // 
            this.opdaterSkabelonToolStripMenuItem.Name = "opdaterSkabelonToolStripMenuItem";
            this.opdaterSkabelonToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.opdaterSkabelonToolStripMenuItem.Text = "Opdater underskabeloner";
            this.opdaterSkabelonToolStripMenuItem.Click += new System.EventHandler(this.opdaterSkabelonToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(278, 6);
            // 
            // udsendNyhedsbrevToolStripMenuItem
            // 
            this.udsendNyhedsbrevToolStripMenuItem.Name = "udsendNyhedsbrevToolStripMenuItem";
            this.udsendNyhedsbrevToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.udsendNyhedsbrevToolStripMenuItem.Text = "Udsend nyhedsbrev";
            this.udsendNyhedsbrevToolStripMenuItem.Click += new System.EventHandler(this.udsendNyhedsbrevToolStripMenuItem_Click);
            // 
            // scanEfterBounceEmailsToolStripMenuItem
            // 
            this.scanEfterBounceEmailsToolStripMenuItem.Name = "scanEfterBounceEmailsToolStripMenuItem";
            this.scanEfterBounceEmailsToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.scanEfterBounceEmailsToolStripMenuItem.Text = "Scan efter bounce e-mails";
            this.scanEfterBounceEmailsToolStripMenuItem.Click += new System.EventHandler(this.scanEfterBounceEmailsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(278, 6);
            // 
            // genindlæsSkabelonerToolStripMenuItem
            // 
            this.genindlæsSkabelonerToolStripMenuItem.Name = "genindlæsSkabelonerToolStripMenuItem";
            this.genindlæsSkabelonerToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.genindlæsSkabelonerToolStripMenuItem.Text = "Genindlæs data";
            this.genindlæsSkabelonerToolStripMenuItem.Click += new System.EventHandler(this.genindlæsSkabelonerToolStripMenuItem_Click);
            // 
            // hjælpToolStripMenuItem
            // 
            this.hjælpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.omHexSiteTemplateManagerToolStripMenuItem});
            this.hjælpToolStripMenuItem.Name = "hjælpToolStripMenuItem";
            this.hjælpToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.hjælpToolStripMenuItem.Text = "Hjælp";
            // 
            // omHexSiteTemplateManagerToolStripMenuItem
            // 
            this.omHexSiteTemplateManagerToolStripMenuItem.Name = "omHexSiteTemplateManagerToolStripMenuItem";
            this.omHexSiteTemplateManagerToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.omHexSiteTemplateManagerToolStripMenuItem.Text = "Om MelbeZo";
            this.omHexSiteTemplateManagerToolStripMenuItem.Click += new System.EventHandler(this.omHexSiteTemplateManagerToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewFiles);
            this.splitContainer1.Size = new System.Drawing.Size(772, 335);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(257, 335);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // listViewFiles
            // 
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFiles.Location = new System.Drawing.Point(0, 0);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(511, 335);
            this.listViewFiles.TabIndex = 0;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Filnavn";
            this.columnHeader1.Width = 480;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "Åbn fil";
            this.openFileDialog1.Filter = "HTML filer (*.htm;*.html)|*.htm;*.html";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "html";
            this.saveFileDialog1.Filter = "HTML filer (*.html)|*.html";
            this.saveFileDialog1.Title = "Ny side fra skabelon";
            // 
            // opdaterHjemmesideToolStripMenuItem
            // 
            this.opdaterHjemmesideToolStripMenuItem.Name = "opdaterHjemmesideToolStripMenuItem";
            this.opdaterHjemmesideToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.opdaterHjemmesideToolStripMenuItem.Text = "Opdater hjemmeside (skabeloner+filer)";
            this.opdaterHjemmesideToolStripMenuItem.Click += new System.EventHandler(this.opdaterHjemmesideToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 381);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "MelbeZo";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}

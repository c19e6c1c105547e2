/*
 * Shows the whole text of one file in a monospaced, non-wrapping editor that fills the window,
 * above a bottom panel with Save and Cancel. The file is read once in the constructor, so a read
 * failure throws before the form exists. Save writes the box text back over the same path and
 * closes with OK. Cancel closes without writing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace HexSiteTemplateManager
{
	/// <summary>
	/// Redigerer en HTML-fil og gemmer den igen.
	/// </summary>
	public class FormFileEditor : System.Windows.Forms.Form
	{
		private string path;
		private TextBox textBoxFile = new TextBox();

		public FormFileEditor(string path)
		{
			this.path = path;
			this.Text = path;
			this.ClientSize = new System.Drawing.Size(700, 500);
			this.StartPosition = FormStartPosition.CenterParent;
			textBoxFile.Multiline = true;
			textBoxFile.ScrollBars = ScrollBars.Both;
			textBoxFile.WordWrap = false;
			textBoxFile.Dock = DockStyle.Fill;
			textBoxFile.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
			textBoxFile.Text = File.ReadAllText(path);
			Panel panelButtons = new Panel();
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 35;
			Button buttonSave = new Button();
			buttonSave.Text = "Gem";
			// Anchored right so the buttons stay at the panel's right edge when the window is
			// resized.
			buttonSave.SetBounds(532, 6, 75, 23);
			buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonSave.Click += new EventHandler(this.buttonSave_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "Annuller";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(613, 6, 75, 23);
			buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			panelButtons.Controls.Add(buttonSave);
			panelButtons.Controls.Add(buttonCancel);
			this.Controls.Add(textBoxFile);
			this.Controls.Add(panelButtons);
			this.CancelButton = buttonCancel;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			File.WriteAllText(path, textBoxFile.Text);
			this.DialogResult = DialogResult.OK;
		}
	}
}

/*
 * Base dialog that lays out one label and one text box per label name, a row every 28 pixels, and
 * sizes the window to the rows plus a button row. A subclass supplies Values. OnLoad copies each
 * entry into the box at the same index. The OK click collects the boxes' text in the same order,
 * assigns it back to Values and closes with OK. Cancel closes without touching Values, so the
 * subclass fields keep what they held before.
 */
using System;
using System.Windows.Forms;

namespace HexSiteTemplateManager
{
	/// <summary>
	/// Dialog med et tekstfelt for hver værdi, fælles for FormWebsite og FormTemplate.
	/// </summary>
	public abstract class FormFields : System.Windows.Forms.Form
	{
		private TextBox[] textBoxes;

		protected FormFields(string title, params string[] labels)
		{
			this.Text = title;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			// For example, two labels give 2*28+55 = 111 pixels, leaving room for the buttons
			// placed at y = 2*28+20 = 76.
			this.ClientSize = new System.Drawing.Size(420, labels.Length * 28 + 55);
			textBoxes = new TextBox[labels.Length];
			for(int i=0;i<labels.Length;i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.SetBounds(12, 15 + i * 28, 130, 20);
				this.Controls.Add(label);
				textBoxes[i] = new TextBox();
				textBoxes[i].SetBounds(145, 12 + i * 28, 263, 20);
				this.Controls.Add(textBoxes[i]);
			}
			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.SetBounds(252, labels.Length * 28 + 20, 75, 23);
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.Controls.Add(buttonOK);
			this.AcceptButton = buttonOK;
			Button buttonCancel = new Button();
			buttonCancel.Text = "Annuller";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(333, labels.Length * 28 + 20, 75, 23);
			this.Controls.Add(buttonCancel);
			this.CancelButton = buttonCancel;
		}

		/// <summary>
		/// Felternes værdier i samme rækkefølge som deres navne.
		/// </summary>
		protected abstract string[] Values { get; set; }

		protected TextBox Box(int index)
		{
			return textBoxes[index];
		}

		protected override void OnLoad(EventArgs e)
		{
			// The getter must return at least one entry per label, or the indexing below throws.
			string[] values = Values;
			for(int i=0;i<textBoxes.Length;i++)
				textBoxes[i].Text = values[i];
			base.OnLoad(e);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string[] values = new string[textBoxes.Length];
			for(int i=0;i<textBoxes.Length;i++)
				values[i] = textBoxes[i].Text;
			Values = values;
			this.DialogResult = DialogResult.OK;
		}
	}
}

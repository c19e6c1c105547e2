namespace HexSiteTemplateManager
{
	/// <summary>
	/// Opret eller rediger en skabelon: navn og sti til HTML-filen.
	/// </summary>
	public class FormTemplate : FormFields
	{
		public string name = "";
		public string path = "";

		public FormTemplate() : base("Skabelon", "Navn", "Sti til HTML-fil")
		{
		}

		protected override string[] Values
		{
			get { return new string[] {name, path}; }
			set
			{
				name = value[0];
				path = value[1];
			}
		}
	}
}
